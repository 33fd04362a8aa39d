<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.WebForm1" %>
<html>
<head><meta charset="utf-8"><title>QuareRel 首页</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>会员登录</h3>
用户名：<asp:TextBox id="txtUserName" runat="server" />
密码：<asp:TextBox id="txtPassword" runat="server" TextMode="Password" />
<asp:ImageButton id="btnLogin" runat="server" AlternateText="登录" />
<asp:ImageButton id="btnCancel" runat="server" AlternateText="取消" />
<p>域名查询：<input type="text" id="Text1" runat="server"> <a href="dnsCheck.aspx">查询</a></p>
<h3>新闻公告</h3>
<asp:DataList id="dgNews" runat="server">
	<ItemTemplate><a href='newDetail.aspx?newid=<%# DataBinder.Eval(Container.DataItem, "ID") %>'><%# DataBinder.Eval(Container.DataItem, "title") %></a> <%# DataBinder.Eval(Container.DataItem, "addDate") %></ItemTemplate>
</asp:DataList>
<h3>推荐产品</h3>
<asp:DataList id="dlHostList" runat="server">
	<ItemTemplate><a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'><%# DataBinder.Eval(Container.DataItem, "dnsName") %></a> <%# DataBinder.Eval(Container.DataItem, "dnsType") %> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %></ItemTemplate>
</asp:DataList>
<h3>产品列表</h3>
<asp:DataList id="dlHostList1" runat="server">
	<ItemTemplate><a href='detail.aspx?proid=<%# DataBinder.Eval(Container.DataItem, "dnsID") %>'><%# DataBinder.Eval(Container.DataItem, "dnsName") %></a> <%# DataBinder.Eval(Container.DataItem, "dnsType") %> ￥<%# DataBinder.Eval(Container.DataItem, "dnsPrice") %></ItemTemplate>
</asp:DataList>
<uc:foot runat="server" />
</form>
</body>
</html>
