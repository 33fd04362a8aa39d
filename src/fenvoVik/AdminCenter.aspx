<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.AdminCenter" %>
<html>
<head><meta charset="utf-8"><title>管理中心</title></head>
<body>
<table width="100%"><tr>
	<td width="200" valign="top"><iframe name="menu" src="adminMenu.aspx" width="200" height="600" frameborder="0"></iframe></td>
	<td valign="top"><iframe name="main" src="adminMain.aspx" width="100%" height="600" frameborder="0"></iframe></td>
</tr></table>
</body>
</html>
