/*
 * These tests drive the web shop through Browser sessions. A freshly signed-up customer orders two
 * hosting plans and one mailbox into a cart. The tests then check the cart's list and unpaid
 * total, deleting and paying items, buying from the balance, the admin's view of a written order,
 * and domain orders. Order and OrderDomain fill in and submit the shop forms, and CustomerWithCart
 * gives each test its own customer and cart. Some tests log in as the demo account and depend on
 * its existing balance and services.
 */
namespace QuareRel.Tests;

// Ordering hosting and mailboxes, the cart, paying, and the paid and opened services.
public class OrderTests
{
	static void Order(Browser browser, string page, string domain)
	{
		browser.Get(page);
		browser.Post(("txtFirstName", "www"), ("txtBindDns", domain), ("cbUseTime", "2"), ("btnAddToCart", "x"));
	}

	static Browser CustomerWithCart(out string name)
	{
		var browser = Browser.SignUp(out name);
		// The three items cost 300, 800 and 1500, so the cart's unpaid total is 2600.
		Order(browser, "hostShop.aspx?hostid=3&type=虚拟主机", name + ".com");
		Order(browser, "hostShop.aspx?hostid=4&type=虚拟主机", name + ".com");
		Order(browser, "mailShop.aspx?mailid=6&type=企业邮局", name + ".com");
		return browser;
	}

	[Fact]
	public void OrderedHostsAndMailboxAreInTheCartWithTheirTotal()
	{
		var browser = CustomerWithCart(out _);
		Assert.EndsWith("/addToCart.aspx", browser.Url.AbsolutePath);
		Assert.Contains("3 经济型虚拟主机 虚拟主机 ￥300 删除 4 商务型虚拟主机 虚拟主机 ￥800 删除 6 企业邮局 20 用户 企业邮局 ￥1500 删除", browser.Text);
		Assert.Contains("未付款合计： 2600", browser.Text);
	}

	[Fact]
	public void AnItemIsDeletedFromTheCart()
	{
		var browser = CustomerWithCart(out _);
		// Deleting the 800 plan leaves 300 + 1500 = 1800 unpaid.
		browser.Command("商务型虚拟主机", "删除");
		browser.Get("addToCart.aspx");
		Assert.DoesNotContain("商务型虚拟主机", browser.Text);
		Assert.Contains("未付款合计： 1800", browser.Text);
	}

	[Fact]
	public void DeletingAndPayingLeaveAnotherCustomersCartAlone()
	{
		var first = CustomerWithCart(out _);
		var second = CustomerWithCart(out _);
		first.Command("商务型虚拟主机", "删除");
		first.Get("dealCart.aspx");
		first.Command("经济型虚拟主机", "付款");
		second.Get("addToCart.aspx");
		// The second customer's total is still 2600 after the first customer deletes and pays.
		Assert.Contains("未付款合计： 2600", second.Text);
	}

	[Fact]
	public void PayingOnDealCartMarksTheClickedItemPaidAndWritesItsOrder()
	{
		var browser = CustomerWithCart(out var name);
		browser.Click("btnSeil");
		Assert.EndsWith("/dealCart.aspx", browser.Url.AbsolutePath);
		browser.Command("经济型虚拟主机", "付款");
		Assert.EndsWith("/buyProduct.aspx", browser.Url.AbsolutePath);
		browser.Get("manageUserMoney.aspx");
		Assert.Contains("3 经济型虚拟主机 虚拟主机 ￥300", browser.Text);
		browser.Get("addToCart.aspx");
		// Paying the 300 plan moves it to the money list and lowers the unpaid total from 2600 to
		// 2300.
		Assert.Contains("未付款合计： 2300", browser.Text);
		var admin = Browser.Admin();
		admin.Get("fenvoVik/adminOrderInfo.aspx?userid=" + name);
		// The regex takes the order number for this user's paid plan from the admin's order list.
		var orderId = System.Text.RegularExpressions.Regex.Match(admin.Text, "订单号 (\\d+) 会员 " + name + " 经济型虚拟主机 ￥300 数量 1 ").Groups[1].Value;
		Assert.True(int.Parse(orderId) > 100, orderId); // after the sample order's number
		// The unpaid mailbox has no order, so only the clicked item was written.
		Assert.DoesNotContain("企业邮局", admin.Text);
		admin.Get("fenvoVik/orderDetail.aspx?orderid=" + orderId + "&type=虚拟主机");
		Assert.Contains("产品： 经济型虚拟主机 会员： " + name, admin.Text);
		Assert.Contains("交费： 已交费 开通： 未开通", admin.Text);
		// The order date is expected in the invariant culture's short date form of today.
		Assert.Contains("下单时间： " + DateTime.Now.ToString("d", System.Globalization.CultureInfo.InvariantCulture), admin.Text);
	}

	[Fact]
	public void AnUnpaidItemIsBoughtFromTheBalance()
	{
		// Another customer orders the same mailbox, so the test can show that buying the demo's
		// item leaves theirs unpaid.
		var other = Browser.SignUp(out _);
		Order(other, "mailShop.aspx?mailid=5&type=企业邮局", "other.com");
		var browser = Browser.LogIn("demo", "demo");
		// The balance is read from the page shown after login, so the later check expects exactly
		// 500 less.
		int balance = int.Parse(System.Text.RegularExpressions.Regex.Match(browser.Text, "余额： (\\d+)").Groups[1].Value);
		Order(browser, "mailShop.aspx?mailid=5&type=企业邮局", "demo.com");
		browser.Get("manageUserPro.aspx");
		browser.Command("企业邮局 5 用户", "购买");
		Assert.Contains("alert('确认购买')", browser.Html);
		Assert.DoesNotContain("企业邮局 5 用户", browser.Text);
		browser.Get("manageUserMoney.aspx");
		Assert.Contains("5 企业邮局 5 用户 企业邮局 ￥500", browser.Text);
		browser.Get("userCenter.aspx");
		Assert.Contains("余额： " + (balance - 500) + " ", browser.Text);
		other.Get("manageUserPro.aspx");
		Assert.Contains("企业邮局 5 用户", other.Text);
	}

	[Fact]
	public void ABalanceBelowThePriceIsRefused()
	{
		var browser = CustomerWithCart(out _);
		browser.Get("manageUserPro.aspx");
		// A new customer's balance is below the 300 price, so the item stays listed.
		browser.Command("经济型虚拟主机", "购买");
		Assert.Contains("alert('您的金额不足')", browser.Html);
		Assert.Contains("经济型虚拟主机", browser.Text);
	}

	[Fact]
	public void OpenedServicesAreListed()
	{
		var browser = Browser.LogIn("demo", "demo");
		browser.Get("manageUserKtServer.aspx");
		Assert.Contains("1 .com 国际域名 域名注册 ￥60 1年", browser.Text);
	}

	[Fact]
	public void ADomainOfThreeCharactersIsRefused()
	{
		var browser = Browser.SignUp(out _);
		// "a.b" has only three characters, so it is refused and nothing reaches the cart.
		Order(browser, "hostShop.aspx?hostid=3&type=虚拟主机", "a.b");
		Assert.Contains("alert('请输入完整的域名')", browser.Html);
		browser.Get("addToCart.aspx");
		Assert.DoesNotContain("经济型虚拟主机", browser.Text);
	}

	static void OrderDomain(Browser browser, string domain, params (string name, string value)[] choice)
	{
		browser.Get("dnsShop.aspx");
		// The caller's choices come first, followed by the fixed domain, years and contact fields.
		browser.ClickImage("txtAddToCart", choice.Concat(new[] { ("txtDnsName", domain), ("cbUseYears", "2"), ("txtEngName", "Zhang San"),
			("txtContry", "China"), ("txtTel", "1"), ("txtEmail", "zs@example.com") }).ToArray());
	}

	[Fact]
	public void DomainsOfTheChosenAndTheFirstTypeAreOrderedIntoTheCart()
	{
		var browser = Browser.SignUp(out var name);
		OrderDomain(browser, name + ".cn", ("cbDnsType", ".cn 国内域名"));
		Assert.EndsWith("/addToCart.aspx", browser.Url.AbsolutePath);
		// With no type chosen, the first type is used: .com at 60, so the total is 40 + 60 = 100.
		OrderDomain(browser, name + ".com");
		Assert.Contains("dns21000 .cn 国内域名 域名注册 ￥40 删除 dns11000 .com 国际域名 域名注册 ￥60 删除", browser.Text);
		Assert.Contains("未付款合计： 100", browser.Text);
	}
}
