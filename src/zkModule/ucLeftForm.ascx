<%@ Control language="c#" AutoEventWireup="false" Inherits="QuareRel.zkModule.ucLeftForm" %>
<div id="left">
	<asp:Panel id="plReg" runat="server">
		<h3>会员登录</h3>
		用户名：<asp:TextBox id="txtUserName" runat="server" /><br>
		密码：<asp:TextBox id="txtUserPwd" runat="server" TextMode="Password" /><br>
		<asp:ImageButton id="txtLogin" runat="server" AlternateText="登录" />
		<asp:ImageButton id="btnCancel" runat="server" AlternateText="取消" />
		<a href="register.aspx">注册新会员</a>
	</asp:Panel>
	<asp:Panel id="plUserInfo" runat="server">
		<h3>会员信息</h3>
		用户名：<asp:Label id="lbUserName" runat="server" /><br>
		等级：<asp:Label id="lbUserLevel" runat="server" /><br>
		余额：<asp:Label id="lbUserMoney" runat="server" /><br>
		订购总额：<asp:Label id="lbAll" runat="server" /><br>
		已交款：<asp:Label id="lbJkuan" runat="server" />
	</asp:Panel>
	<asp:Panel id="plUserManage" runat="server">
		<h3>会员管理</h3>
		<a href="manageUserPro.aspx">未付款服务</a><br>
		<a href="manageUserMoney.aspx">已付款服务</a><br>
		<a href="manageUserKtServer.aspx">已开通服务</a><br>
		<a href="addToCart.aspx">购物车</a><br>
		<a href="manageUserBank.aspx">汇款通知</a><br>
		<a href="manageUserInfo.aspx">修改资料</a><br>
		<a href="manageUserProblem.aspx">提交问题</a>
	</asp:Panel>
</div>
