<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminBanner" %>
<html>
<head><meta charset="utf-8"><title>广告管理</title></head>
<body>
<form runat="server">
<h3>广告管理</h3>
<p>暂无广告管理。</p>
</form>
</body>
</html>
