<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.loginIn" %>
<html>
<head><meta charset="utf-8"><title>会员登录</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>会员登录</h3>
<p>请先登录。欢迎：<asp:Label id="Label1" runat="server" /></p>
用户名：<asp:TextBox id="txtusersName" runat="server" /><br>
密码：<asp:TextBox id="txtusersPwd" runat="server" TextMode="Password" /><br>
<asp:Button id="btnLogin" runat="server" Text="登录" />
<asp:Button id="btnRegister" runat="server" Text="注册" />
<uc:foot runat="server" />
</form>
</body>
</html>
