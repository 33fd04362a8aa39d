<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminDomainEdit" %>
<html>
<head><meta charset="utf-8"><title>编辑产品</title></head>
<body>
<form runat="server" enctype="multipart/form-data">
<h3>编辑产品</h3>
名称：<asp:TextBox id="txtProName" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtProName" ErrorMessage="请输入名称" /><br>
类型：<asp:DropDownList id="cbType" runat="server"><asp:ListItem>域名注册</asp:ListItem><asp:ListItem>虚拟主机</asp:ListItem><asp:ListItem>企业邮局</asp:ListItem><asp:ListItem>网站推广</asp:ListItem></asp:DropDownList><br>
价格：<asp:TextBox id="txtDnsPrice" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtDnsPrice" ErrorMessage="请输入价格" /><br>
会员价：<asp:TextBox id="txtCusPrice" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="txtCusPrice" ErrorMessage="请输入会员价" EnableClientScript="false" /><br>
代理价：<asp:TextBox id="txtDlPrice" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="txtDlPrice" ErrorMessage="请输入代理价" EnableClientScript="false" /><br>
说明（以 | 分项）：<asp:TextBox id="txtDnsdesCription" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="txtDnsdesCription" ErrorMessage="请输入说明" /><br>
图片：<input type="file" id="upImgFile" runat="server"> <asp:Button id="btnUpLoad" runat="server" Text="上传" CausesValidation="false" />
<asp:Image id="imgPostImg" runat="server" AlternateText="产品图片" /><br>
<asp:Button id="btnModDomain" runat="server" Text="修改" />
<a href="adminDomainManage.aspx">返回产品管理</a>
</form>
</body>
</html>
