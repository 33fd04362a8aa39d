<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.mailList" %>
<html>
<head><meta charset="utf-8"><title>企业邮局</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>企业邮局</h3>
<asp:Image id="Image1" runat="server" AlternateText="企业邮局" />
<asp:DataList id="dgMailList" runat="server">
	<ItemTemplate><b><%# DataBinder.Eval(Container.DataItem, "dnsName") %></b> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %> <%# DataBinder.Eval(Container.DataItem, "dnsDescription") %> <a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'>详细</a> <a href='mailShop.aspx?mailid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>&amp;type=企业邮局'>订购</a></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
