<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminDealOrder" %>
<html>
<head><meta charset="utf-8"><title>开通服务</title></head>
<body>
<form runat="server">
<h3>开通服务</h3>
<asp:DataList id="dlOrderList" runat="server" DataKeyField="orderID">
	<ItemTemplate>订单号 <%# DataBinder.Eval(Container.DataItem, "orderID") %> 会员 <%# DataBinder.Eval(Container.DataItem, "cusID") %> <%# DataBinder.Eval(Container.DataItem, "proName") %> ￥<%# DataBinder.Eval(Container.DataItem, "proMoney") %> 数量 <%# DataBinder.Eval(Container.DataItem, "proCount") %> <asp:LinkButton runat="server" CommandName="update" Text="开通" /></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
