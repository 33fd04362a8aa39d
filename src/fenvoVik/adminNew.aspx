<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.adminNew" %>
<html>
<head><meta charset="utf-8"><title>发布新闻</title></head>
<body>
<form runat="server">
<h3>发布新闻</h3>
<asp:Label id="Label1" runat="server" Text="标题（20字以内）：" /><asp:TextBox id="txtTitle" runat="server" /><br>
作者：<asp:TextBox id="txtAuthor" runat="server" /><br>
类别：<asp:DropDownList id="cbNewType" runat="server" /><br>
内容：<asp:TextBox id="txtBody" runat="server" TextMode="MultiLine" /><br>
<asp:Button id="btnAddNew" runat="server" Text="发布" />
</form>
</body>
</html>
