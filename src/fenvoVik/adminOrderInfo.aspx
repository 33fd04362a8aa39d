<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminOrderInfo" %>
<html>
<head><meta charset="utf-8"><title>订单查询</title></head>
<body>
<form runat="server">
<h3>订单查询</h3>
<asp:DataList id="dlOrderList" runat="server" DataKeyField="orderID">
	<ItemTemplate>订单号 <%# DataBinder.Eval(Container.DataItem, "orderID") %> 会员 <%# DataBinder.Eval(Container.DataItem, "cusID") %> <%# DataBinder.Eval(Container.DataItem, "proName") %> ￥<%# DataBinder.Eval(Container.DataItem, "proMoney") %> 数量 <%# DataBinder.Eval(Container.DataItem, "proCount") %> 产品编号 <%# DataBinder.Eval(Container.DataItem, "proID") %> <asp:LinkButton runat="server" CommandName="select" Text="选择" /></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
