<%@ Control language="c#" AutoEventWireup="false" Inherits="QuareRel.zkModule.ucFootForm" %>
<hr>
<p>
	<a href="friend.aspx">友情链接</a> | <a href="hireList.aspx">诚聘英才</a> | <a href="serverCenter.aspx">联系我们</a> |
	<a href="adminDefault.aspx">管理入口</a>
</p>
<p>Copyright &copy; QuareRel</p>
