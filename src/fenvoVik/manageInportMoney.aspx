<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.manageInportMoney" %>
<html>
<head><meta charset="utf-8"><title>汇款确认</title></head>
<body>
<form runat="server">
<h3>汇款确认</h3>
<asp:DataGrid id="dgBankList" runat="server" AutoGenerateColumns="false" DataKeyField="ID">
	<Columns>
		<asp:BoundColumn DataField="ID" HeaderText="编号" />
		<asp:BoundColumn DataField="userID" HeaderText="会员" />
		<asp:BoundColumn DataField="cName" HeaderText="姓名" />
		<asp:BoundColumn DataField="email" HeaderText="Email" />
		<asp:BoundColumn DataField="inMoney" HeaderText="金额" />
		<asp:BoundColumn DataField="sendType" HeaderText="方式" />
		<asp:BoundColumn DataField="sendDate" HeaderText="日期" />
		<asp:BoundColumn DataField="receive" HeaderText="已确认" />
		<asp:TemplateColumn><ItemTemplate><asp:LinkButton id="lbtnKtong" runat="server" CommandName="update" Text="确认" /></ItemTemplate></asp:TemplateColumn>
		<asp:ButtonColumn CommandName="delete" Text="删除" />
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
