<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.WebForm2" %>
<html>
<head><meta charset="utf-8"><meta http-equiv="refresh" content="0;url=index.aspx"><title>QuareRel</title></head>
<body><p><a href="index.aspx">进入首页</a></p></body>
</html>
