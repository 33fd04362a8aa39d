<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.dns" %>
<html>
<head><meta charset="utf-8"><title>域名查询</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>域名查询</h3>
域名：<asp:TextBox id="txtDnsName" runat="server" />
<asp:ImageButton id="txtCheck" runat="server" AlternateText="查询" />
<uc:foot runat="server" />
</form>
</body>
</html>
