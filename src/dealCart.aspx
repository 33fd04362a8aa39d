<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.dealCart" %>
<html>
<head><meta charset="utf-8"><title>结算</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>结算</h3>
<asp:DataList id="dlAddOrder" runat="server" DataKeyField="proID">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "proID") %> <%# DataBinder.Eval(Container.DataItem, "proName") %> <%# DataBinder.Eval(Container.DataItem, "serverType") %> ￥<%# DataBinder.Eval(Container.DataItem, "proPrice") %> <%# DataBinder.Eval(Container.DataItem, "useDate") %>年 <asp:LinkButton runat="server" CommandName="update" Text="付款" /></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
