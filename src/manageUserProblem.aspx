<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.manageUserProblem" %>
<html>
<head><meta charset="utf-8"><title>提交问题</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>提交问题</h3>
Email：<asp:TextBox id="txtEmail" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" /><br>
问题：<asp:TextBox id="txtProblem" runat="server" TextMode="MultiLine" /><br>
<asp:Button id="btnSubmit" runat="server" Text="提交" />
<asp:DataList id="dlReplayList" runat="server">
	<ItemTemplate><%# Container.DataItem %></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
