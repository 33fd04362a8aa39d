<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.webDesign" %>
<html>
<head><meta charset="utf-8"><title>网站建设</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>网站建设</h3>
<asp:DataList id="dgDomain" runat="server">
	<ItemTemplate><%# Container.DataItem %></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
