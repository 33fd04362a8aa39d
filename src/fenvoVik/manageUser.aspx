<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.manageUser" %>
<html>
<head><meta charset="utf-8"><title>会员列表</title></head>
<body>
<form runat="server">
<h3>会员列表</h3>
<asp:DataList id="dlUserList" runat="server">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "ID") %>. <a href='adminOrderInfo.aspx?userid=<%# DataBinder.Eval(Container.DataItem, "userID") %>'><%# DataBinder.Eval(Container.DataItem, "userID") %></a> <%# DataBinder.Eval(Container.DataItem, "province") %> <%# DataBinder.Eval(Container.DataItem, "email") %> 余额 <%# DataBinder.Eval(Container.DataItem, "allMoney") %> 注册 <%# DataBinder.Eval(Container.DataItem, "regDate") %></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
