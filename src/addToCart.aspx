<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.addToCart" %>
<html>
<head><meta charset="utf-8"><title>购物车</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>购物车</h3>
<asp:DataList id="dlCartList" runat="server" DataKeyField="proID">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "proID") %> <%# DataBinder.Eval(Container.DataItem, "proName") %> <%# DataBinder.Eval(Container.DataItem, "serverType") %> ￥<%# DataBinder.Eval(Container.DataItem, "proPrice") %> <asp:LinkButton runat="server" CommandName="delete" Text="删除" /></ItemTemplate>
</asp:DataList>
未付款合计：<asp:Label id="lbAllSeilMoney" runat="server" /><br>
<asp:Button id="btnBuy" runat="server" Text="充值购买" />
<asp:Button id="btnSeil" runat="server" Text="结算" />
<asp:HyperLink id="lkReturn" runat="server" NavigateUrl="index.aspx" Text="继续购物" />
<uc:foot runat="server" />
</form>
</body>
</html>
