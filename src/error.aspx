<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.error" %>
<html>
<head><meta charset="utf-8"><title>出错了</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>出错了</h3>
<p>对不起，页面出错了。<a href="index.aspx">返回首页</a></p>
<uc:foot runat="server" />
</form>
</body>
</html>
