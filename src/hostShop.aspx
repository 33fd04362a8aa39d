<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.hostShop" %>
<html>
<head><meta charset="utf-8"><title>订购虚拟主机</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>订购虚拟主机</h3>
产品编号：<asp:Label id="lbProID" runat="server" /><br>
产品名称：<asp:Label id="lbProName" runat="server" /><br>
价格（元/年）：<asp:Label id="lbProPrice" runat="server" /><br>
<asp:Image id="imgProPic" runat="server" AlternateText="虚拟主机" /><br>
名称：<asp:TextBox id="txtFirstName" runat="server" /><br>
绑定域名：<asp:TextBox id="txtBindDns" runat="server" /><br>
年限：<asp:DropDownList id="cbUseTime" runat="server">
	<asp:ListItem Value="1">1年</asp:ListItem><asp:ListItem Value="2">2年</asp:ListItem><asp:ListItem Value="3">3年</asp:ListItem>
</asp:DropDownList><br>
<asp:Button id="btnAddToCart" runat="server" Text="放入购物车" />
<uc:foot runat="server" />
</form>
</body>
</html>
