<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.userCenter" %>
<html>
<head><meta charset="utf-8"><title>会员中心</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>会员中心</h3>
<asp:Image id="Image1" runat="server" AlternateText="会员中心" />
<h4>域名注册</h4>
<asp:DataList id="dgDnsList" runat="server">
	<ItemTemplate><b><%# DataBinder.Eval(Container.DataItem, "dnsName") %></b> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %> <%# DataBinder.Eval(Container.DataItem, "dnsDescription") %> <a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'>详细</a> <a href="dnsShop.aspx">订购</a></ItemTemplate>
</asp:DataList>
<h4>虚拟主机</h4>
<asp:DataList id="dgHostList" runat="server">
	<ItemTemplate><b><%# DataBinder.Eval(Container.DataItem, "dnsName") %></b> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %> <%# DataBinder.Eval(Container.DataItem, "dnsDescription") %> <a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'>详细</a> <a href='hostShop.aspx?hostid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>&amp;type=虚拟主机'>订购</a></ItemTemplate>
</asp:DataList>
<h4>企业邮局</h4>
<asp:DataList id="dgMailList" runat="server">
	<ItemTemplate><b><%# DataBinder.Eval(Container.DataItem, "dnsName") %></b> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %> <%# DataBinder.Eval(Container.DataItem, "dnsDescription") %> <a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'>详细</a> <a href='mailShop.aspx?mailid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>&amp;type=企业邮局'>订购</a></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
