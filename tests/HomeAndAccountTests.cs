/*
 * Covers the home page's lists of news and products, signing up, and the three login forms: the
 * home page's, loginIn.aspx's and the left panel's, whose fields carry the "left$" prefix. A wrong
 * password and the cancel buttons are checked on the same forms.
 */
namespace QuareRel.Tests;

// The home page, signing up and logging in.
public class HomeAndAccountTests
{
	[Fact]
	public void HomePageListsNewsAndProducts()
	{
		var browser = new Browser();
		browser.Get("index.aspx");
		Assert.Contains("新一代虚拟主机上线", browser.Text);
		Assert.Contains("href='newDetail.aspx?newid=2'", browser.Html);
		Assert.Contains("商务型虚拟主机", browser.Text);
		Assert.Contains("href='detail.aspx?proid=4'", browser.Html);
		Assert.DoesNotContain("网址导航推广", browser.Text); // the eighth product: seven are listed
		// recommended products are those with tj set: .cn is not one of them
		var recommended = browser.Html.Substring(browser.Html.IndexOf("id=\"dlHostList\""));
		// Only the recommended list is searched: from its id to the first closing table tag after
		// it.
		Assert.DoesNotContain(".cn 国内域名", recommended.Substring(0, recommended.IndexOf("</table>")));
	}

	[Fact]
	public void SignUpLandsLoggedIn()
	{
		var browser = Browser.SignUp(out var name);
		// Signing up ends on default.aspx with the session logged in, as userCenter then shows the
		// name.
		Assert.EndsWith("/default.aspx", browser.Url.AbsolutePath);
		browser.Get("userCenter.aspx");
		Assert.Contains("用户名： " + name, browser.Text);
	}

	[Fact]
	public void SignUpRefusesATakenNameAndUnequalPasswords()
	{
		var browser = new Browser();
		browser.Get("register.aspx");
		browser.Post(("txtRegUserName", "demo"), ("btnNextReg", "x"));
		Assert.Contains("该用户名已被注册", browser.Text);
		// A taken name keeps the form on its first step, so the password input is not on the page
		// and Value gives null.
		Assert.Null(browser.Value("txtuserPwd"));

		// The same browser, with a new name, goes on to the second step, where unequal passwords
		// keep it on register.aspx.
		browser.Post(("txtRegUserName", "u" + Guid.NewGuid().ToString("N")[..10]), ("btnNextReg", "x"));
		browser.Post(("txtuserPwd", "a"), ("txtuserPwd1", "b"), ("txtChinaName", "张三"), ("txtAddress", "上海"),
			("txtTel", "1"), ("txtEmail", "x@example.com"), ("btnRegPost", "x"));
		Assert.EndsWith("/register.aspx", browser.Url.AbsolutePath);
		Assert.Contains("两次密码不一致", browser.Text);
	}

	[Fact]
	public void LogInFromTheHomePage()
	{
		Browser.SignUp(out var name);
		var browser = Browser.LogIn(name, "pw1");
		Assert.EndsWith("/userCenter.aspx", browser.Url.AbsolutePath);
		Assert.Contains("用户名： " + name, browser.Text);
		Assert.Contains("余额： 0", browser.Text);
	}

	[Fact]
	public void LogInFromTheLogInPage()
	{
		Browser.SignUp(out var name);
		var browser = new Browser();
		browser.Get("loginIn.aspx");
		browser.Post(("txtusersName", name), ("txtusersPwd", "pw1"), ("btnLogin", "x"));
		Assert.Contains("欢迎： " + name, browser.Text);
		browser.Get("userCenter.aspx");
		Assert.Contains("用户名： " + name, browser.Text);
	}

	[Fact]
	public void LogInFromTheLeftPanel()
	{
		var browser = new Browser();
		browser.Get("detail.aspx?proid=1");
		// ClickImage posts the .x and .y fields an image button sends when clicked.
		browser.ClickImage("left$txtLogin", ("left$txtUserName", "demo"), ("left$txtUserPwd", "demo"));
		Assert.EndsWith("/userCenter.aspx", browser.Url.AbsolutePath);
		Assert.Contains("用户名： demo", browser.Text);
		Assert.Contains("余额： ", browser.Text);
		// The demo account's balance is not 0.
		Assert.DoesNotContain("余额： 0 ", browser.Text);
	}

	[Fact]
	public void AWrongPasswordDoesNotLogIn()
	{
		// A wrong password on the home page leads to the login page.
		var home = Browser.LogIn("demo", "wrong");
		Assert.EndsWith("/loginIn.aspx", home.Url.AbsolutePath);
		Assert.Contains("会员登录", home.Text);

		home.Post(("txtusersName", "demo"), ("txtusersPwd", "wrong"), ("btnLogin", "x"));
		Assert.Contains("alert('用户名或者密码错误')", home.Html);

		// A wrong password in the left panel leaves no session, so the customer centre does not
		// show the account.
		home.ClickImage("left$txtLogin", ("left$txtUserName", "demo"), ("left$txtUserPwd", "wrong"));
		home.Get("userCenter.aspx");
		Assert.DoesNotContain("用户名： demo", home.Text);
	}

	[Fact]
	public void CancelEmptiesTheLogInFields()
	{
		var browser = new Browser();
		browser.Get("index.aspx");
		// Each cancel image button posts its form with a name filled in and gets the field back
		// empty.
		browser.ClickImage("btnCancel", ("txtUserName", "demo"), ("left$txtUserName", "demo"));
		Assert.Equal("", browser.Value("txtUserName"));
		browser.ClickImage("left$btnCancel", ("left$txtUserName", "demo"));
		Assert.Equal("", browser.Value("left$txtUserName"));
	}
}
