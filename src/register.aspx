<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.register" %>
<html>
<head><meta charset="utf-8"><title>会员注册</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<asp:Panel id="plReg" runat="server">
	<h3><asp:Label id="Label2" runat="server" Text="注册第一步：选择用户名" /></h3>
	用户名：<asp:TextBox id="txtRegUserName" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtRegUserName" ErrorMessage="请输入用户名" />
	<asp:Button id="btnNextReg" runat="server" Text="下一步" />
	<asp:Label id="lbMessage" runat="server" Text="该用户名已被注册，请换一个" />
</asp:Panel>
<asp:Panel id="plRegNext" runat="server">
	<h3><asp:Label id="Label1" runat="server" Text="注册第二步：填写资料" /></h3>
	用户名：<asp:TextBox id="txtuserName" runat="server" /><br>
	密码：<asp:TextBox id="txtuserPwd" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtuserPwd" ErrorMessage="请输入密码" /><br>
	确认密码：<asp:TextBox id="txtuserPwd1" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtuserPwd1" ErrorMessage="请确认密码" />
	<asp:CompareValidator id="cvPwd" runat="server" ControlToValidate="txtuserPwd1" ControlToCompare="txtuserPwd" ErrorMessage="两次密码不一致" /><br>
	真实姓名：<asp:TextBox id="txtChinaName" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtChinaName" ErrorMessage="请输入姓名" /><br>
	省份：<select id="cbProvince" runat="server"><option>北京</option><option>上海</option><option>广东</option><option>江苏</option><option>浙江</option><option>其他</option></select><br>
	地址：<asp:TextBox id="txtAddress" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtAddress" ErrorMessage="请输入地址" /><br>
	电话：<asp:TextBox id="txtTel" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="txtTel" ErrorMessage="请输入电话" /><br>
	Email：<asp:TextBox id="txtEmail" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="txtEmail" ErrorMessage="请输入Email" /><br>
	QQ：<asp:TextBox id="txtQq" runat="server" /><br>
	<asp:Button id="btnRegPost" runat="server" Text="提交注册" />
	<asp:Button id="txtRepeat" runat="server" Text="重填" CausesValidation="false" />
</asp:Panel>
<uc:foot runat="server" />
</form>
</body>
</html>
