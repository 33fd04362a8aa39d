<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminNewManage" %>
<html>
<head><meta charset="utf-8"><title>新闻管理</title></head>
<body>
<form runat="server">
<h3>新闻管理</h3>
<asp:DataGrid id="dgNewList" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:TemplateColumn>
			<HeaderTemplate><asp:LinkButton runat="server" CommandName="CheckAll" Text="全选" /> <asp:LinkButton runat="server" CommandName="Delete" Text="删除" /></HeaderTemplate>
			<ItemTemplate><asp:CheckBox id="CheckBox1" runat="server" /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="ID" HeaderText="编号" />
		<asp:BoundColumn DataField="title" HeaderText="标题" />
		<asp:BoundColumn DataField="author" HeaderText="作者" />
		<asp:BoundColumn DataField="addDate" HeaderText="日期" />
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
