<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminOrder" %>
<html>
<head><meta charset="utf-8"><title>今日订单</title></head>
<body>
<form runat="server" id="Form1">
<h3>今日订单</h3>
<asp:Button id="btnAllOrder" runat="server" Text="全部订单" />
<asp:DataGrid id="dgOrderList" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:BoundColumn DataField="orderID" HeaderText="订单号" />
		<asp:BoundColumn DataField="cusID" HeaderText="会员" />
		<asp:BoundColumn DataField="proName" HeaderText="产品" />
		<asp:BoundColumn DataField="serverType" HeaderText="类型" />
		<asp:BoundColumn DataField="proPrice" HeaderText="价格" />
		<asp:BoundColumn DataField="buyTime" HeaderText="时间" />
		<asp:TemplateColumn><ItemTemplate><a href='orderDetail.aspx?orderid=<%# DataBinder.Eval(Container.DataItem, "orderID") %>&amp;type=<%# DataBinder.Eval(Container.DataItem, "serverType") %>'>详细</a></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
