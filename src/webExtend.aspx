<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.webExtend" %>
<html>
<head><meta charset="utf-8"><title>网站推广</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>网站推广</h3>
<asp:DataList id="dgExtendList" runat="server">
	<ItemTemplate><b><%# DataBinder.Eval(Container.DataItem, "dnsName") %></b> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %> <%# DataBinder.Eval(Container.DataItem, "dnsDescription") %> <a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'>详细</a></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
