<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.friend" %>
<html>
<head><meta charset="utf-8"><title>友情链接</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>友情链接</h3>
<p>暂无友情链接。</p>
<uc:foot runat="server" />
</form>
</body>
</html>
