<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.dnsList" %>
<html>
<head><meta charset="utf-8"><title>域名注册</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>域名注册</h3>
<asp:DataList id="dgDomain" runat="server">
	<ItemTemplate><b><%# DataBinder.Eval(Container.DataItem, "dnsName") %></b> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %> <%# DataBinder.Eval(Container.DataItem, "dnsDescription") %> <a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'>详细</a> <a href="dnsShop.aspx">订购</a></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
