<%@ Control language="c#" AutoEventWireup="false" Inherits="QuareRel.zkModule.ucTopForm" %>
<h1>QuareRel 网络服务</h1>
<p>
	<a href="index.aspx">首页</a> | <a href="dnsList.aspx">域名注册</a> | <a href="hostList.aspx">虚拟主机</a> |
	<a href="mailList.aspx">企业邮局</a> | <a href="webExtend.aspx">网站推广</a> | <a href="webDesign.aspx">网站建设</a> |
	<a href="dnsCheck.aspx">域名查询</a> | <a href="serverCenter.aspx">客服中心</a> | <a href="userCenter.aspx">会员中心</a> |
	<a href="addToCart.aspx">购物车</a> | <a href="register.aspx">注册</a>
</p>
<hr>
