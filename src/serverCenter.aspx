<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.serverCenter" %>
<html>
<head><meta charset="utf-8"><title>客服中心</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>客服中心</h3>
<p>有问题请登录后<a href="manageUserProblem.aspx">提交问题</a>，或<a href="manageUserBank.aspx">发送汇款通知</a>。</p>
<uc:foot runat="server" />
</form>
</body>
</html>
