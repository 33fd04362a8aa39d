<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminDomainManage" %>
<html>
<head><meta charset="utf-8"><title>产品管理</title></head>
<body>
<form runat="server">
<h3>产品管理</h3>
<asp:DataGrid id="dgDomainList" runat="server" AutoGenerateColumns="false" DataKeyField="ID">
	<Columns>
		<asp:BoundColumn DataField="ID" HeaderText="编号" />
		<asp:BoundColumn DataField="dnsName" HeaderText="名称" />
		<asp:BoundColumn DataField="dnsType" HeaderText="类型" />
		<asp:BoundColumn DataField="dnsPrice" HeaderText="价格" />
		<asp:HyperLinkColumn DataNavigateUrlField="ID" DataNavigateUrlFormatString="adminDomainEdit.aspx?ID={0}" Text="编辑" />
		<asp:ButtonColumn CommandName="delete" Text="删除" />
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
