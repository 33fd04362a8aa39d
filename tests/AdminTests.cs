/*
 * Drives the admin pages of the running site through Browser, each test logging in with
 * Browser.Admin and checking either the raw Html or the reader-facing Text. Several tests first
 * create data from the customer side, such as signing up, ordering, reporting a bank transfer or
 * asking a question, then check that the admin pages list it and act on it. Names and titles built
 * from a new Guid keep each test's rows apart from rows stored earlier, because the site keeps its
 * data between tests. The password test sets the admin password back at its end so later logins
 * with the default still succeed.
 */
using System.Net;
using System.Text;

namespace QuareRel.Tests;

// The admin side, logged in as the sample admin.
public class AdminTests
{
	/// <summary>
	/// Bytes sent as the image file of product uploads, declared as image/png.
	/// </summary>
	static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

	[Fact]
	public void LogInLandsOnTheAdminCentreAndAWrongPasswordIsRefused()
	{
		// Logging in lands on AdminCenter, which loads adminMenu.aspx in a frame; the menu is
		// fetched on its own to check it links to order handling.
		var admin = Browser.Admin();
		Assert.EndsWith("/fenvoVik/AdminCenter.aspx", admin.Url.AbsolutePath);
		Assert.Contains("src=\"adminMenu.aspx\"", admin.Html);
		admin.Get("fenvoVik/adminMenu.aspx");
		Assert.Contains("href=\"adminDealOrder.aspx\"", admin.Html);

		// A wrong password stays on the login page and answers with an alert script.
		var wrong = Browser.Admin("wrong");
		Assert.EndsWith("/adminDefault.aspx", wrong.Url.AbsolutePath);
		Assert.Contains("alert('请确认输入的账号和密码正确')", wrong.Html);
	}

	[Theory]
	[InlineData("fenvoVik/adminDomain.aspx")]
	[InlineData("fenvoVik/adminDomainEdit.aspx?ID=1")]
	[InlineData("fenvoVik/adminDomainManage.aspx")]
	[InlineData("fenvoVik/adminNew.aspx")]
	[InlineData("fenvoVik/adminNewManage.aspx")]
	[InlineData("fenvoVik/inportMoney.aspx")]
	[InlineData("fenvoVik/manageQuestions.aspx")]
	[InlineData("fenvoVik/replay.aspx?id=1")]
	public void AGuestIsSentToTheAdminLogIn(string page)
	{
		// A new Browser has no session cookie; since Send follows redirects and records the final
		// Url, the check sees where the page sent the guest.
		var browser = new Browser();
		browser.Get(page);
		Assert.EndsWith("/adminDefault.aspx", browser.Url.AbsolutePath);
	}

	static void AddNews(Browser admin, string title)
	{
		// The form is fetched first so that Post carries its hidden fields and posts to its
		// action; the button's value only marks which button was pressed.
		admin.Get("fenvoVik/adminNew.aspx");
		admin.Post(("txtTitle", title), ("txtAuthor", "编辑"), ("txtBody", "正文"), ("cbNewType", "站外新闻"), ("btnAddNew", "x"));
	}

	[Fact]
	public void AddedNewsShowsOnTheHomePageAndALongTitleIsRefused()
	{
		var admin = Browser.Admin();
		// Eight hex digits of a new Guid give a title no earlier run has stored.
		var title = "新闻" + Guid.NewGuid().ToString("N")[..8];
		AddNews(admin, title);
		AddNews(admin, "这是一个超过二十个字的新闻标题这是一个超过二十个字");
		Assert.Contains("alert('输入题目太长')", admin.Html);
		admin.Get("index.aspx");
		Assert.Contains(title, admin.Text);
		Assert.DoesNotContain("超过二十个字", admin.Text);
	}

	[Fact]
	public void CheckedNewsAreDeleted()
	{
		var admin = Browser.Admin();
		var titles = new[] { "删" + Guid.NewGuid().ToString("N")[..8], "删" + Guid.NewGuid().ToString("N")[..8] };
		AddNews(admin, titles[0]);
		AddNews(admin, titles[1]);
		admin.Get("fenvoVik/adminNewManage.aspx");
		// Select-all must leave every checkbox with a checked attribute, so no box tag may end
		// right after its name.
		admin.Command("dgNewList", "全选");
		Assert.DoesNotMatch("type=\"checkbox\" name=\"[^\"]+\" />", admin.Html);
		// The delete below is posted from a freshly fetched list, not from the select-all
		// postback.
		admin.Get("fenvoVik/adminNewManage.aspx");
		// Finds each title's row by the id cell before the title and takes its CheckBox1 field
		// name; "on" is what a browser posts for a ticked box without a value.
		var boxes = titles.Select(title =>
			(System.Text.RegularExpressions.Regex.Match(admin.Html, "name=\"([^\"]+CheckBox1)\"[^>]*/></td><td>\\d+</td><td>" + title).Groups[1].Value, "on")).ToArray();
		admin.Command("dgNewList", "删除", boxes);
		Assert.EndsWith("/adminNewManage.aspx", admin.Url.AbsolutePath);
		Assert.DoesNotContain(titles[0], admin.Text);
		Assert.DoesNotContain(titles[1], admin.Text);
		// The sample news item is still listed, so only the ticked rows were deleted.
		Assert.Contains("新一代虚拟主机上线", admin.Text);
	}

	static string AddProduct(Browser admin, string name)
	{
		admin.Get("fenvoVik/adminDomain.aspx");
		// The image is uploaded first, and the product form is then posted from the page the
		// upload returned.
		admin.Upload("upImgFile", name + ".png", "image/png", Png, ("btnUpLoad", "x"));
		admin.Post(("txtProName", name), ("DropDownList1", "虚拟主机"), ("txtDnsPrice", "999"), ("txtCusPrice", "900"),
			("txtDlPrice", "800"), ("txtDnsdesCription", "甲|乙"), ("btnAddDomain", "x"));
		admin.Get("fenvoVik/adminDomainManage.aspx");
		// The product's id from its row in the manage list; an empty string when no row has that
		// name, because a failed match yields an empty group.
		return System.Text.RegularExpressions.Regex.Match(admin.Html, "<td>(\\d+)</td><td>" + name + "</td>").Groups[1].Value;
	}

	[Fact]
	public void AnAddedProductWithItsImageShowsInItsList()
	{
		var admin = Browser.Admin();
		var name = "P" + Guid.NewGuid().ToString("N")[..8];
		Assert.NotEqual("", AddProduct(admin, name));
		// The upload is served from zkUpFile under the file name it was sent with.
		Assert.Equal(HttpStatusCode.OK, admin.Status("zkUpFile/" + name + ".png"));
		admin.Get("hostList.aspx");
		// The list shows the price given in txtDnsPrice and the description as entered, separator
		// and all.
		Assert.Contains(name + " ￥999 甲|乙", admin.Text);
	}

	[Fact]
	public void AFileThatIsNotAnImageIsNotUploaded()
	{
		var admin = Browser.Admin();
		admin.Get("fenvoVik/adminDomain.aspx");
		admin.Upload("upImgFile", "notes.txt", "text/plain", Encoding.UTF8.GetBytes("text"), ("btnUpLoad", "x"));
		Assert.Contains("alert('不是图型文件')", admin.Html);
		Assert.DoesNotContain("src=\"notes.txt\"", admin.Html);
		// The refused file is not stored, so fetching it gives 404.
		Assert.Equal(HttpStatusCode.NotFound, admin.Status("zkUpFile/notes.txt"));

		// a text file whose request claims an image type, on the add and the edit page
		foreach (var page in new[] { "fenvoVik/adminDomain.aspx", "fenvoVik/adminDomainEdit.aspx?ID=1" })
		{
			admin.Get(page);
			// The request claims image/png for a .txt file; the refusal shows the check does not
			// rest on the declared type alone.
			admin.Upload("upImgFile", "readme.txt", "image/png", Encoding.UTF8.GetBytes("text"), ("btnUpLoad", "x"));
			Assert.Contains("alert('不是图型文件')", admin.Html);
			Assert.Equal(HttpStatusCode.NotFound, admin.Status("zkUpFile/readme.txt"));
		}
	}

	static void ImageShowsOnDetail(Browser admin, string id, string name)
	{
		admin.Get("detail.aspx?proid=" + id);
		// The page writes the image path with a backslash, while the file itself is fetched with a
		// forward slash.
		Assert.Contains("src=\"zkUpFile\\" + name + ".png\"", admin.Html);
		Assert.Equal(HttpStatusCode.OK, admin.Status("zkUpFile/" + name + ".png"));
	}

	[Fact]
	public void AProductIsEditedAndKeepsItsImage()
	{
		var admin = Browser.Admin();
		var name = "P" + Guid.NewGuid().ToString("N")[..8];
		var id = AddProduct(admin, name);
		ImageShowsOnDetail(admin, id, name);
		admin.Get("fenvoVik/adminDomainEdit.aspx?ID=" + id);
		// Only name, type and price are posted and no image is uploaded, so the later check shows
		// the edit keeps the stored image.
		admin.Post(("txtProName", "改名" + id), ("cbType", "企业邮局"), ("txtDnsPrice", "777"), ("btnModDomain", "x"));
		Assert.Contains("alert('修改成功')", admin.Html);
		admin.Get("detail.aspx?proid=" + id);
		Assert.Contains("名称： 改名" + id + " 类型： 企业邮局 价格： 777", admin.Text);
		ImageShowsOnDetail(admin, id, name);
	}

	[Fact]
	public void AProductIsDeleted()
	{
		var admin = Browser.Admin();
		var name = "P" + Guid.NewGuid().ToString("N")[..8];
		AddProduct(admin, name);
		// Clicks the first 删除 link after the product's name in the manage list that AddProduct
		// left open.
		admin.Command(name, "删除");
		Assert.EndsWith("/adminDomainManage.aspx", admin.Url.AbsolutePath);
		admin.Get("hostList.aspx");
		Assert.DoesNotContain(name, admin.Text);
	}

	static string CustomerOrder(out string name)
	{
		// A new customer puts product 6 in the cart with a domain made from its name, then pays
		// for it with the 付款 link after that product's text in the cart.
		var customer = Browser.SignUp(out name);
		customer.Get("mailShop.aspx?mailid=6&type=企业邮局");
		customer.Post(("txtFirstName", "mail"), ("txtBindDns", name + ".com"), ("btnAddToCart", "x"));
		customer.Get("dealCart.aspx");
		customer.Command("企业邮局 20 用户", "付款");
		var admin = Browser.Admin();
		admin.Get("fenvoVik/adminOrderInfo.aspx?userid=" + name);
		// The order number from the customer's order list, or an empty string when the order is
		// not there.
		return System.Text.RegularExpressions.Regex.Match(admin.Text, "订单号 (\\d+) 会员 " + name).Groups[1].Value;
	}

	[Fact]
	public void OrdersOfAllAndOfOneCustomerListACustomersOrder()
	{
		var orderId = CustomerOrder(out var name);
		var admin = Browser.Admin();
		admin.Get("fenvoVik/adminOrder.aspx"); // today's orders
		// The row shows order number, customer, product, type and the price 1500.
		Assert.Contains(orderId + " " + name + " 企业邮局 20 用户 企业邮局 1500", admin.Text);
		Assert.Contains("href='orderDetail.aspx?orderid=" + orderId + "&amp;type=企业邮局'", admin.Html);
		admin.Click("btnAllOrder");
		Assert.Contains(orderId + " " + name + " 企业邮局 20 用户 企业邮局 1500", admin.Text);
		// The sample order 100 shows too once all orders are listed.
		Assert.Contains("100 demo .com 国际域名 域名注册 60", admin.Text);
		admin.Get("fenvoVik/adminOrderInfo.aspx");
		// Opens this order's detail through its 选择 link.
		admin.Command("订单号 " + orderId + " 会员 " + name, "选择");
		Assert.EndsWith("/orderDetail.aspx", admin.Url.AbsolutePath);
		Assert.Contains("订单号： " + orderId + " 产品： 企业邮局 20 用户 会员： " + name, admin.Text);
	}

	[Fact]
	public void AnOpenedOrderIsAmongTheCustomersOpenedServices()
	{
		var orderId = CustomerOrder(out var name);
		var admin = Browser.Admin();
		admin.Get("fenvoVik/adminDealOrder.aspx");
		// Opening the order takes it off the list of orders to handle.
		admin.Command("订单号 " + orderId + " 会员 " + name, "开通");
		Assert.DoesNotContain("会员 " + name, admin.Text);
		var customer = Browser.LogIn(name, "pw1");
		customer.Get("manageUserKtServer.aspx");
		// The customer's opened services then list product 6 at its price.
		Assert.Contains("6 企业邮局 20 用户 企业邮局 ￥1500", customer.Text);
	}

	[Fact]
	public void OrderDetailOfTheDomainOrderShowsTheDomain()
	{
		var admin = Browser.Admin();
		admin.Get("fenvoVik/orderDetail.aspx?orderid=100&type=域名注册");
		Assert.Contains("订单号： 100 产品： .com 国际域名 会员： demo 域名： demo.com 金额： 60", admin.Text);
		Assert.Contains("交费： 已交费 开通： 已开通", admin.Text);
		Assert.Contains("年限： 1 注册人： Zhang Yanshi Email： demo@example.com", admin.Text);
	}

	[Fact]
	public void ATopUpIsSeenByTheCustomer()
	{
		Browser.SignUp(out var name);
		Browser.SignUp(out var other);
		var admin = Browser.Admin();
		admin.Get("fenvoVik/inportMoney.aspx");
		// A fresh customer starts with a balance of 0.
		admin.Post(("txtUserID", name), ("btnQueery", "x"));
		Assert.Contains("会员： " + name + " 余额： 0", admin.Text);
		admin.Post(("cbType", "add"), ("__EVENTTARGET", "cbType")); // the operation before the amount
		var second = Browser.Admin(); // meanwhile another admin chooses an amount for another customer
		second.Get("fenvoVik/inportMoney.aspx");
		second.Post(("txtUserID", other), ("btnQueery", "x"));
		second.Post(("txtMoney", "50"), ("cbType", "add"), ("__EVENTTARGET", "cbType"));
		// The second admin's postback for another customer does not change what this admin's
		// import applies to: its own customer gets 700.
		admin.Post(("txtMoney", "700"), ("btnImportMoney", "x"));
		Assert.Contains("更改后余额： 700", admin.Text);
		// Choosing subtract posts back first; the click then takes 200 off, 700 − 200 = 500.
		admin.Post(("txtMoney", "200"), ("cbType", "sub"), ("__EVENTTARGET", "cbType"));
		admin.Click("btnImportMoney");
		Assert.Contains("余额： 500", admin.Text);
		admin.Post(("txtMoney", "100"), ("cbType", ""), ("btnImportMoney", "x")); // no operation chosen
		Assert.Contains("style=\"color:Red;\">请选择操作", admin.Html);
		// The customer sees the balance the admin left.
		Assert.Contains("余额： 500", Browser.LogIn(name, "pw1").Text);
	}

	[Fact]
	public void ABankReportIsConfirmedThenDeleted()
	{
		var customer = Browser.SignUp(out var name);
		customer.Get("manageUserBank.aspx");
		customer.Post(("txtMoney", "321"), ("txtDate", "2026-12-11"), ("txtSendType", "邮局汇款"), ("btnSubmit", "x"));
		var admin = Browser.Admin();
		admin.Get("fenvoVik/manageInportMoney.aspx");
		// The new report shows the sender, the amount, the way it was sent and False, as it is not
		// yet confirmed.
		Assert.Contains(name + " 张三 " + name + "@example.com 321 邮局汇款 2026-12-11 False", admin.Text);
		// The first 确认 link after the customer's email is the one on this report's row.
		admin.Command(name + "@example.com", "确认");
		Assert.Contains(name + "@example.com 321 邮局汇款 2026-12-11 True", admin.Text);
		admin.Command(name + "@example.com", "删除");
		Assert.DoesNotContain(name, admin.Text);
	}

	[Fact]
	public void AQuestionIsAnsweredAndTheReplyDeleted()
	{
		var customer = Browser.SignUp(out var name);
		customer.Get("manageUserProblem.aspx");
		customer.Post(("txtEmail", name + "@example.com"), ("txtProblem", "问" + name), ("btnSubmit", "x"));
		var admin = Browser.Admin();
		admin.Get("fenvoVik/manageQuestions.aspx");
		// The question's number as the list shows it before its text.
		var id = System.Text.RegularExpressions.Regex.Match(admin.Text, "(\\d+)\\. 问" + name).Groups[1].Value;
		admin.Get("fenvoVik/replay.aspx?id=" + id);
		Assert.Contains("Email： " + name + "@example.com", admin.Text);
		admin.Post(("txtReplay", "答" + name), ("btnSubmit", "x"));
		admin.Get("fenvoVik/manageQuestions.aspx");
		// The reply then shows under the same number.
		Assert.Contains(id + ". 答" + name, admin.Text);
		admin.Command("答" + name, "删除");
		Assert.DoesNotContain(name, admin.Text);
	}

	[Fact]
	public void TheCustomerListShowsANewCustomerWithALinkToItsOrders()
	{
		Browser.SignUp(out var name);
		var admin = Browser.Admin();
		admin.Get("fenvoVik/manageUser.aspx");
		Assert.Contains(name + " 北京 " + name + "@example.com 余额 0", admin.Text);
		Assert.Contains("href='adminOrderInfo.aspx?userid=" + name + "'", admin.Html);
	}

	[Fact]
	public void TheAdminPasswordIsChangedAndAWrongOldOneRefused()
	{
		var admin = Browser.Admin();
		admin.Get("fenvoVik/adminModifyPwd.aspx");
		new Browser().Get("fenvoVik/adminModifyPwd.aspx"); // a visitor opens the page meanwhile
		admin.Post(("txtOldPwd", "wrong"), ("txtNewPwd", "next"), ("btnModifyPwd", "x"));
		Assert.Contains("alert('请确认旧密码')", admin.Html);
		// The default password "admin" is accepted as the old one.
		admin.Post(("txtOldPwd", "admin"), ("txtNewPwd", "next"), ("btnModifyPwd", "x"));
		Assert.Contains("alert('修改成功')", admin.Html);
		var again = Browser.Admin("next");
		Assert.EndsWith("/fenvoVik/AdminCenter.aspx", again.Url.AbsolutePath);
		again.Get("fenvoVik/adminModifyPwd.aspx");
		again.Post(("txtOldPwd", "next"), ("txtNewPwd", "admin"), ("btnModifyPwd", "x"));
		// With the password set back, a login with the default lands on the admin centre again.
		Assert.EndsWith("/fenvoVik/AdminCenter.aspx", Browser.Admin().Url.AbsolutePath);
	}
}
