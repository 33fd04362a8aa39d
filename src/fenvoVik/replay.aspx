<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.replay" %>
<html>
<head><meta charset="utf-8"><title>回复问题</title></head>
<body>
<form runat="server">
<h3>回复问题</h3>
会员：<asp:Label id="lbUserName" runat="server" /> Email：<asp:Label id="lbUserEmail" runat="server" /><br>
<asp:TextBox id="txtReplay" runat="server" TextMode="MultiLine" /><br>
<asp:Button id="btnSubmit" runat="server" Text="回复" />
<a href="manageQuestions.aspx">返回</a>
</form>
</body>
</html>
