<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminDefault" %>
<html>
<head><meta charset="utf-8"><title>管理员登录</title></head>
<body>
<form runat="server">
<h3>管理员登录</h3>
<asp:Label id="Label1" runat="server" Text="账号：" /><asp:TextBox id="txtAdminName" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtAdminName" ErrorMessage="请输入账号" /><br>
<asp:Label id="Label2" runat="server" Text="密码：" /><asp:TextBox id="txtAdminPwd" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtAdminPwd" ErrorMessage="请输入密码" /><br>
<asp:Button id="btnLogin" runat="server" Text="登录" />
<a href="index.aspx">返回首页</a>
</form>
</body>
</html>
