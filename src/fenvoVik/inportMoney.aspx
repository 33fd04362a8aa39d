<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.inportMoney" %>
<html>
<head><meta charset="utf-8"><title>充值扣费</title></head>
<body>
<form runat="server">
<h3>充值扣费</h3>
会员：<asp:TextBox id="txtUserID" runat="server" /> <asp:Button id="btnQueery" runat="server" Text="查询" CausesValidation="false" />
<asp:Panel id="Panel1" runat="server">
	会员：<asp:Label id="lbUserName" runat="server" /> 余额：<asp:Label id="lbMoney" runat="server" /><br>
	金额：<asp:TextBox id="txtMoney" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtMoney" ErrorMessage="请输入金额" /><br>
	操作：<asp:DropDownList id="cbType" runat="server" AutoPostBack="true">
		<asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="add">增加金额</asp:ListItem><asp:ListItem Value="sub">减少金额</asp:ListItem>
	</asp:DropDownList>
	<asp:RequiredFieldValidator runat="server" ControlToValidate="cbType" ErrorMessage="请选择操作" /><br>
	<asp:Button id="btnImportMoney" runat="server" Text="确认" />
	更改后余额：<asp:Label id="Label1" runat="server" />
</asp:Panel>
</form>
</body>
</html>
