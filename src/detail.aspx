<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.detail" %>
<html>
<head><meta charset="utf-8"><title>产品详情</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>产品详情</h3>
编号：<asp:Label id="lbProID" runat="server" /><br>
名称：<asp:Label id="lbProName" runat="server" /><br>
类型：<asp:Label id="lbProType" runat="server" /><br>
价格：<asp:Label id="lbProPrice" runat="server" /><br>
<asp:Image id="imgFile" runat="server" AlternateText="产品图片" /><br>
说明：<asp:Label id="lbMemo" runat="server" />
<asp:PlaceHolder id="PlaceHolder1" runat="server" />
<uc:foot runat="server" />
</form>
</body>
</html>
