<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.manageUserMoney" %>
<html>
<head><meta charset="utf-8"><title>已付款服务</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>已付款服务</h3>
<asp:DataList id="dlCartList" runat="server">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "proID") %> <%# DataBinder.Eval(Container.DataItem, "proName") %> <%# DataBinder.Eval(Container.DataItem, "serverType") %> ￥<%# DataBinder.Eval(Container.DataItem, "proPrice") %></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
