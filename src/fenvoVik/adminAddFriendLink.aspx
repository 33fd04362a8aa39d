<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminAddFriendLink" %>
<html>
<head><meta charset="utf-8"><title>友情链接</title></head>
<body>
<form runat="server">
<h3>友情链接</h3>
<p>暂无友情链接管理。</p>
</form>
</body>
</html>
