<%@ Page language="c#" %>
<html>
<head><meta charset="utf-8"><title>付款成功</title></head>
<body>
<h3>付款成功</h3>
<p>您的订单已提交，我们将尽快为您开通服务。<a href="userCenter.aspx">返回会员中心</a></p>
</body>
</html>
