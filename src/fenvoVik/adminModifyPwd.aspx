<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminModifyPwd" %>
<html>
<head><meta charset="utf-8"><title>修改密码</title></head>
<body>
<form runat="server">
<h3>修改密码</h3>
<asp:Label id="Label1" runat="server" Text="旧密码：" /><asp:TextBox id="txtOldPwd" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtOldPwd" ErrorMessage="请输入旧密码" /><br>
<asp:Label id="Label2" runat="server" Text="新密码：" /><asp:TextBox id="txtNewPwd" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtNewPwd" ErrorMessage="请输入新密码" /><br>
<asp:Button id="btnModifyPwd" runat="server" Text="修改" />
</form>
</body>
</html>
