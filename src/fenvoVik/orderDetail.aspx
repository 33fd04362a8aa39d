<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.orderDetail" %>
<html>
<head><meta charset="utf-8"><title>订单详细</title></head>
<body>
<form runat="server">
<h3>订单详细</h3>
<asp:Label id="Label9" runat="server" Text="订单号：" /><asp:Label id="lbOrderID" runat="server" /><br>
<asp:Label id="Label10" runat="server" Text="产品：" /><asp:Label id="lbproName" runat="server" /><br>
<asp:Label id="Label11" runat="server" Text="会员：" /><asp:Label id="lbUserID" runat="server" /><br>
<asp:Label id="Label12" runat="server" Text="域名：" /><asp:Label id="lbDnsName" runat="server" /><br>
<asp:Label id="Label13" runat="server" Text="金额：" /><asp:Label id="lbMoney" runat="server" /><br>
<asp:Label id="Label14" runat="server" Text="下单时间：" /><asp:Label id="lbSubTime" runat="server" /><br>
<asp:Label id="Label15" runat="server" Text="交费：" /><asp:Label id="lbJfei" runat="server" /><br>
<asp:Label id="Label16" runat="server" Text="开通：" /><asp:Label id="lbKtong" runat="server" /><br>
<asp:Panel id="Panel1" runat="server">
	<h4>域名注册信息</h4>
	<asp:Label id="Label17" runat="server" Text="注册域名：" /><asp:Label id="lbUserDns" runat="server" /><br>
	<asp:Label id="Label18" runat="server" Text="年限：" /><asp:Label id="lbUseDate" runat="server" /><br>
	<asp:Label id="Label19" runat="server" Text="注册人：" /><asp:Label id="lbUserName" runat="server" /><br>
	<asp:Label id="Label20" runat="server" Text="Email：" /><asp:Label id="lbEmail" runat="server" /><br>
	电话：<asp:Label id="lbRegTel" runat="server" />
</asp:Panel>
<a href="adminOrder.aspx">返回订单</a>
</form>
</body>
</html>
