<%@ Page language="c#" AutoEventWireup="false" Inherits="QuareRel.fenvoVik.adminMenu" %>
<html>
<head><meta charset="utf-8"><title>管理菜单</title></head>
<body>
<form runat="server">
<h3>管理菜单</h3>
<p><a href="adminMain.aspx" target="main">管理首页</a></p>
<p>新闻：<br><a href="adminNew.aspx" target="main">发布新闻</a><br><a href="adminNewManage.aspx" target="main">新闻管理</a></p>
<p>产品：<br><a href="adminDomain.aspx" target="main">添加产品</a><br><a href="adminDomainManage.aspx" target="main">产品管理</a></p>
<p>订单：<br><a href="adminOrder.aspx" target="main">今日订单</a><br><a href="adminOrderInfo.aspx" target="main">订单查询</a><br><a href="adminDealOrder.aspx" target="main">开通服务</a></p>
<p>会员：<br><a href="manageUser.aspx" target="main">会员列表</a><br><a href="inportMoney.aspx" target="main">充值扣费</a><br><a href="manageInportMoney.aspx" target="main">汇款确认</a><br><a href="manageQuestions.aspx" target="main">问题回复</a></p>
<p>站点：<br><a href="adminAddFriendLink.aspx" target="main">友情链接</a><br><a href="adminBanner.aspx" target="main">广告管理</a><br><a href="adminModifyPwd.aspx" target="main">修改密码</a></p>
<p><a href="../index.aspx" target="_top">返回首页</a></p>
</form>
</body>
</html>
