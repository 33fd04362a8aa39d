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
		browser.Command("商务型虚拟主机", "删除");
		browser.Get("addToCart.aspx");
		Assert.DoesNotContain("商务型虚拟主机", browser.Text);
		Assert.Contains("未付款合计： 1800", browser.Text);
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
		Assert.Contains("未付款合计： 2300", browser.Text);
		var admin = Browser.Admin();
		admin.Get("fenvoVik/adminOrderInfo.aspx?userid=" + name);
		var orderId = System.Text.RegularExpressions.Regex.Match(admin.Text, "订单号 (\\d+) 会员 " + name + " 经济型虚拟主机 ￥300").Groups[1].Value;
		Assert.NotEqual("", orderId);
		Assert.DoesNotContain("企业邮局", admin.Text);
		admin.Get("fenvoVik/orderDetail.aspx?orderid=" + orderId + "&type=虚拟主机");
		Assert.Contains("产品： 经济型虚拟主机 会员： " + name, admin.Text);
		Assert.Contains("下单时间： " + DateTime.Now.ToString("d", System.Globalization.CultureInfo.InvariantCulture), admin.Text);
	}

	[Fact]
	public void AnUnpaidItemIsBoughtFromTheBalance()
	{
		var browser = Browser.LogIn("demo", "demo");
		Order(browser, "mailShop.aspx?mailid=5&type=企业邮局", "demo.com");
		browser.Get("manageUserPro.aspx");
		browser.Command("企业邮局 5 用户", "购买");
		Assert.Contains("alert('确认购买')", browser.Html);
		Assert.DoesNotContain("企业邮局 5 用户", browser.Text);
		browser.Get("manageUserMoney.aspx");
		Assert.Contains("5 企业邮局 5 用户 企业邮局 ￥500", browser.Text);
	}

	[Fact]
	public void ABalanceBelowThePriceIsRefused()
	{
		var browser = CustomerWithCart(out _);
		browser.Get("manageUserPro.aspx");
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
		Order(browser, "hostShop.aspx?hostid=3&type=虚拟主机", "a.b");
		Assert.Contains("alert('请输入完整的域名')", browser.Html);
		browser.Get("addToCart.aspx");
		Assert.DoesNotContain("经济型虚拟主机", browser.Text);
	}

	[Fact]
	public void DomainOrderPageShowsTheErrorItCatches()
	{
		var browser = Browser.LogIn("demo", "demo");
		browser.Get("dnsShop.aspx");
		Assert.Contains("convert", browser.Html.Substring(0, browser.Html.IndexOf("<html>")));
		Assert.Contains("txtDnsName", browser.Html);
	}
}
