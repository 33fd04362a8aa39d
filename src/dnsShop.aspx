<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.dnsShop" %>
<html>
<head><meta charset="utf-8"><title>域名注册</title></head>
<body>
<form runat="server">
<uc:top runat="server" />
<uc:left id="left" runat="server" />
<h3>域名注册</h3>
会员：<asp:Label id="Label1" runat="server" /><br>
<asp:Label id="Label2" runat="server" Text="域名类型：" />
<asp:DropDownList id="cbDnsType" runat="server" AutoPostBack="true" DataTextField="dnsName" DataValueField="dnsName" />
<asp:Label id="Label3" runat="server" Text="价格：" /><asp:Label id="lbDnsPrice" runat="server" /><br>
域名：<asp:TextBox id="txtDnsName" runat="server" /><br>
年限：<asp:DropDownList id="cbUseYears" runat="server">
	<asp:ListItem Value="1">1年</asp:ListItem><asp:ListItem Value="2">2年</asp:ListItem><asp:ListItem Value="3">3年</asp:ListItem>
</asp:DropDownList><br>
英文名称：<asp:TextBox id="txtEngName" runat="server" /><br>
国家：<asp:TextBox id="txtContry" runat="server" /><br>
电话：<asp:TextBox id="txtTel" runat="server" /><br>
Email：<asp:TextBox id="txtEmail" runat="server" />
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不正确" /><br>
<asp:ImageButton id="txtAddToCart" runat="server" AlternateText="放入购物车" />
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="dnsCheck.aspx" Text="域名查询" />
<asp:DataGrid id="dgDnsList" runat="server" />
<uc:foot runat="server" />
</form>
</body>
</html>
