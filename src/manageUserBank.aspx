<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.manageUserBank" %>
<html>
<head><meta charset="utf-8"><title>汇款通知</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>汇款通知</h3>
姓名：<asp:TextBox id="txtUserName" runat="server" /><br>
Email：<asp:TextBox id="txtEmail" runat="server" /><br>
金额：<asp:TextBox id="txtMoney" runat="server" /><br>
汇款日期：<asp:TextBox id="txtDate" runat="server" /><br>
汇款方式：<asp:TextBox id="txtSendType" runat="server" /><br>
<asp:Button id="btnSubmit" runat="server" Text="提交" />
<uc:foot runat="server" />
</form>
</body>
</html>
