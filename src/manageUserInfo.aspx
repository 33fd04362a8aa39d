<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.manageUserInfo" %>
<html>
<head><meta charset="utf-8"><title>修改资料</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>修改资料</h3>
新密码：<asp:TextBox id="txtuserPwd" runat="server" TextMode="Password" /><br>
确认密码：<asp:TextBox id="txtuserPwd1" runat="server" TextMode="Password" />
<asp:CompareValidator id="cvPwd" runat="server" ControlToValidate="txtuserPwd1" ControlToCompare="txtuserPwd" ErrorMessage="两次密码不一致" /><br>
联系人：<asp:TextBox id="txtAttack" runat="server" /><br>
地址：<asp:TextBox id="txtAddress" runat="server" /><br>
省份：<select id="cbProvince" runat="server"><option>北京</option><option>上海</option><option>广东</option><option>江苏</option><option>浙江</option><option>其他</option></select><br>
电话：<asp:TextBox id="txtTel" runat="server" /><br>
QQ：<asp:TextBox id="txtQq" runat="server" /><br>
Email：<asp:TextBox id="txtEmail" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" /><br>
<asp:Button id="btnModUserInfo" runat="server" Text="修改" />
<uc:foot runat="server" />
</form>
</body>
</html>
