<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminMain" %>
<html>
<head><meta charset="utf-8"><title>管理首页</title></head>
<body>
<form runat="server">
<h3>管理首页</h3>
<p>欢迎使用 QuareRel 后台管理，请从左侧菜单选择操作。</p>
</form>
</body>
</html>
