<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.manageQuestions" %>
<html>
<head><meta charset="utf-8"><title>问题回复</title></head>
<body>
<form runat="server">
<h3>问题回复</h3>
<h4>问题</h4>
<asp:DataList id="dlProblemList" runat="server">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "ID") %>. <%# DataBinder.Eval(Container.DataItem, "userID") %> <%# DataBinder.Eval(Container.DataItem, "problem") %> <%# DataBinder.Eval(Container.DataItem, "subDate") %> <a href='replay.aspx?id=<%# DataBinder.Eval(Container.DataItem, "ID") %>'>回复</a></ItemTemplate>
</asp:DataList>
<h4>回复</h4>
<asp:DataList id="dlReplayList" runat="server" DataKeyField="ID">
	<ItemTemplate><%# DataBinder.Eval(Container.DataItem, "ID") %>. <%# DataBinder.Eval(Container.DataItem, "userID") %> <%# DataBinder.Eval(Container.DataItem, "replay") %> <asp:LinkButton runat="server" CommandName="delete1" Text="删除" /></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
