<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.hostList" %>
<html>
<head><meta charset="utf-8"><title>虚拟主机</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>虚拟主机</h3>
<asp:DataList id="dgDomain" runat="server">
	<ItemTemplate><b><%# DataBinder.Eval(Container.DataItem, "dnsName") %></b> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %> <%# DataBinder.Eval(Container.DataItem, "dnsDescription") %> <a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'>详细</a> <a href='hostShop.aspx?hostid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>&amp;type=虚拟主机'>订购</a></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
