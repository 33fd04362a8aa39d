/*
 * Checks the customer-facing pages against the sample data: the demo account's centre, the four
 * product list pages, product and news details, and the account pages of a newly signed-up
 * customer, some of whose changes are checked from the admin side. Theories fetch pages with a new
 * Browser that has no session, to check that the account pages send a guest to the login page and
 * that plain pages render.
 */
namespace QuareRel.Tests;

// The customer's centre, the product lists and details, news, and the customer's own account pages.
public class CustomerPagesTests
{
	[Fact]
	public void CustomerCentreShowsThreeTypesWithTheirOrderLinks()
	{
		// Logging in from the home page lands on the customer centre, which lists products with a
		// link to each type's shop.
		var browser = Browser.LogIn("demo", "demo");
		Assert.Contains(".cn 国内域名", browser.Text);
		Assert.Contains("href=\"dnsShop.aspx\"", browser.Html);
		Assert.Contains("href='hostShop.aspx?hostid=4&amp;type=虚拟主机'", browser.Html);
		Assert.Contains("href='mailShop.aspx?mailid=6&amp;type=企业邮局'", browser.Html);
		// The promotion product is not among the centre's lists.
		Assert.DoesNotContain("网址导航推广", browser.Text);
	}

	/// <summary>
	/// Each row gives a page, a product of its type, a link it must hold and a product of another
	/// type it must not show.
	/// </summary>
	[Theory]
	[InlineData("dnsList.aspx", ".cn 国内域名", "href=\"dnsShop.aspx\"", "经济型虚拟主机")]
	[InlineData("hostList.aspx", "商务型虚拟主机", "href='hostShop.aspx?hostid=4&amp;type=虚拟主机'", "企业邮局 5 用户")]
	[InlineData("mailList.aspx", "企业邮局 20 用户", "href='mailShop.aspx?mailid=6&amp;type=企业邮局'", "搜索引擎推广")]
	[InlineData("webExtend.aspx", "网址导航推广", "href='detail.aspx?proid=8'", ".com 国际域名")]
	public void ListPageShowsOnlyItsOwnType(string page, string product, string link, string otherType)
	{
		var browser = new Browser();
		browser.Get(page);
		Assert.Contains(product, browser.Text);
		Assert.Contains(link, browser.Html);
		Assert.DoesNotContain(otherType, browser.Text);
	}

	[Fact]
	public void DetailShowsTheProductAndEachPartOfItsDescription()
	{
		var browser = new Browser();
		browser.Get("detail.aspx?proid=4");
		Assert.Contains("编号： 4 名称： 商务型虚拟主机 类型： 虚拟主机 价格： 800", browser.Text);
		// The description is shown whole in the text, and each of its parts is also written in an
		// li of its own.
		Assert.Contains("说明： 1G 空间 独立 IP 赠送 100M 数据库", browser.Text);
		foreach (var part in new[] { "1G 空间", "独立 IP", "赠送 100M 数据库" })
			Assert.Contains("<li>" + part, browser.Html);
	}

	[Fact]
	public void NewsDetailShowsTheItemAndTheList()
	{
		var browser = new Browser();
		browser.Get("newDetail.aspx?newid=3");
		Assert.Contains("企业邮局支持手机收信 管理员 2026-12-03 企业邮局全面支持手机客户端收发邮件。", browser.Text);
		Assert.Contains("href='newDetail.aspx?newid=1'", browser.Html);
	}

	[Fact]
	public void BankReportIsSent()
	{
		var browser = Browser.SignUp(out var name);
		browser.Get("manageUserBank.aspx");
		// The page fills in the Chinese name the customer signed up with.
		Assert.Equal("张三", browser.Value("txtUserName"));
		// An empty amount is refused with an alert.
		browser.Post(("txtMoney", ""), ("txtDate", "2026-12-10"), ("txtSendType", "工商银行"), ("btnSubmit", "x"));
		Assert.Contains("alert('请输入正确的金额')", browser.Html);
		browser.Post(("txtMoney", "300"), ("txtDate", "2026-12-10"), ("txtSendType", "工商银行"), ("btnSubmit", "x"));
		Assert.Contains("alert('提交成功')", browser.Html);
		// After a successful report the form's fields are emptied.
		Assert.Equal("", browser.Value("txtMoney"));
		Assert.Equal("", browser.Value("txtUserName"));
	}

	[Fact]
	public void ChangedPasswordLogsIn()
	{
		var browser = Browser.SignUp(out var name);
		browser.Get("manageUserInfo.aspx");
		browser.Post(("txtuserPwd", "new2"), ("txtuserPwd1", "new2"), ("txtAddress", "杭州"), ("txtTel", "0571"),
			("txtQq", "999"), ("cbProvince", "浙江"), ("txtEmail", name + "@new.example.com"), ("btnModUserInfo", "x"));
		// The page's own success script has a space before the bracket.
		Assert.Contains("alert ('修改成功')", browser.Html);
		Assert.EndsWith("/userCenter.aspx", Browser.LogIn(name, "new2").Url.AbsolutePath);
		// The old password no longer logs in and the customer is sent to the login page.
		Assert.EndsWith("/loginIn.aspx", Browser.LogIn(name, "pw1").Url.AbsolutePath);
		var admin = Browser.Admin();
		admin.Get("fenvoVik/manageUser.aspx");
		// The admin list shows the province and email the customer changed.
		Assert.Contains(name + " 浙江 " + name + "@new.example.com", admin.Text);
	}

	[Fact]
	public void QuestionIsStored()
	{
		var browser = Browser.SignUp(out var name);
		browser.Get("manageUserProblem.aspx");
		browser.Post(("txtEmail", name + "@example.com"), ("txtProblem", "问题" + name), ("btnSubmit", "x"));
		Assert.Contains("alert('发送成功')", browser.Html);
		var admin = Browser.Admin();
		admin.Get("fenvoVik/manageQuestions.aspx");
		Assert.Contains("问题" + name, admin.Text);
	}

	[Fact]
	public void ABadEmailIsRefusedByTheValidator()
	{
		var browser = Browser.SignUp(out _);
		browser.Get("manageUserProblem.aspx");
		browser.Post(("txtEmail", "not-an-address"), ("txtProblem", "?"), ("btnSubmit", "x"));
		// Browser runs no script, so the red validator message is rendered by the server on the
		// post.
		Assert.Matches("<span id=\"RegularExpressionValidator1\" style=\"color:Red;\">Email格式不正确", browser.Html);
	}

	[Theory]
	[InlineData("manageUserBank.aspx")]
	[InlineData("manageUserInfo.aspx")]
	[InlineData("manageUserProblem.aspx")]
	[InlineData("hostShop.aspx?hostid=3&type=虚拟主机")]
	[InlineData("addToCart.aspx")]
	[InlineData("dealCart.aspx")]
	public void AGuestIsSentToLogIn(string page)
	{
		var browser = new Browser();
		browser.Get(page);
		Assert.EndsWith("/loginIn.aspx", browser.Url.AbsolutePath);
	}

	[Theory]
	[InlineData("dnsCheck.aspx", "域名查询")]
	[InlineData("error.aspx", "出错了")]
	[InlineData("friend.aspx", "友情链接")]
	[InlineData("hireList.aspx", "诚聘英才")]
	[InlineData("serverCenter.aspx", "客服中心")]
	[InlineData("webDesign.aspx", "网站建设")]
	[InlineData("default.aspx", "进入首页")]
	public void PlainPageRenders(string page, string caption)
	{
		var browser = new Browser();
		browser.Get(page);
		Assert.Contains(caption, browser.Text);
	}
}
