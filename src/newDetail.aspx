<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.newDetail" %>
<html>
<head><meta charset="utf-8"><title>新闻</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>新闻</h3>
<h4><asp:Label id="lbTopic" runat="server" /></h4>
<p><asp:Label id="lbAuthor" runat="server" /> <asp:Label id="lbDate" runat="server" /></p>
<p><asp:Label id="lbBody" runat="server" /></p>
<h4>新闻列表</h4>
<asp:DataList id="dlNewList" runat="server">
	<ItemTemplate><a href='newDetail.aspx?newid=<%# DataBinder.Eval(Container.DataItem, "ID") %>'><%# DataBinder.Eval(Container.DataItem, "title") %></a></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
