<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.hireList" %>
<html>
<head><meta charset="utf-8"><title>诚聘英才</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>诚聘英才</h3>
<p>暂无招聘信息。</p>
<uc:foot runat="server" />
</form>
</body>
</html>
