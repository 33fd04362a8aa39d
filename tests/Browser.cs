global using Xunit;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QuareRel.Tests;

// A browser for the tests: keeps the session cookie, follows redirects, and posts the page's form with its
// hidden fields (__VIEWSTATE, __EVENTVALIDATION, ...) and the values a browser would send, plus a button's
// click or a LinkButton's __EVENTTARGET.
public class Browser
{
	public static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("QUAREREL_URL") ?? "http://127.0.0.1:8081/quareRel/");
	readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

	// a customer signed up through register.aspx, which logs it in; its password is "pw1"
	public static Browser SignUp(out string name)
	{
		name = "u" + Guid.NewGuid().ToString("N")[..10];
		var browser = new Browser();
		browser.Get("register.aspx");
		browser.Post(("txtRegUserName", name), ("btnNextReg", "x"));
		browser.Post(("txtuserPwd", "pw1"), ("txtuserPwd1", "pw1"), ("txtChinaName", "张三"), ("txtAddress", "上海市"),
			("txtTel", "021-1234"), ("txtEmail", name + "@example.com"), ("txtQq", "12345"), ("btnRegPost", "x"));
		return browser;
	}

	// logged in from the home page
	public static Browser LogIn(string name, string password)
	{
		var browser = new Browser();
		browser.Get("index.aspx");
		browser.ClickImage("btnLogin", ("txtUserName", name), ("txtPassword", password));
		return browser;
	}

	public static Browser Admin(string password = "admin")
	{
		var browser = new Browser();
		browser.Get("adminDefault.aspx");
		browser.Post(("txtAdminName", "admin"), ("txtAdminPwd", password), ("btnLogin", "x"));
		return browser;
	}

	public string Html { get; private set; } = "";
	public Uri Url { get; private set; } = Root;

	// the page as a person reads it: no tags, scripts or hidden state, white space folded
	public string Text => Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Html,
		@"<script.*?</script>|<div class=""aspNetHidden"">.*?</div>", "", RegexOptions.Singleline), "<[^>]+>", " ")), @"\s+", " ");

	public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Root, path)));

	// posts the form as it stands, with the fields given changed or added
	public string Post(params (string name, string value)[] changes) =>
		Send(new HttpRequestMessage(HttpMethod.Post, Action()) { Content = new FormUrlEncodedContent(Fields(changes)) });

	public string Click(string button) => Post((button, "x"));
	public string ClickImage(string button, params (string name, string value)[] changes) =>
		Post(changes.Append((button + ".x", "1")).Append((button + ".y", "1")).ToArray());

	// the LinkButton with this caption that comes first after the text, posting the fields given too
	public string Command(string after, string caption, params (string name, string value)[] changes)
	{
		var link = new Regex(@"__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)"">" + Regex.Escape(caption) + "<");
		int start = Html.IndexOf(after, StringComparison.Ordinal);
		Assert.True(start >= 0, "no " + after);
		var match = link.Match(Html, start);
		Assert.True(match.Success, "no " + caption + " after " + after);
		return Post(changes.Append(("__EVENTTARGET", match.Groups[1].Value)).ToArray());
	}

	// posts the form as multipart/form-data, with a file in the file field
	public string Upload(string field, string fileName, string contentType, byte[] data, params (string name, string value)[] changes)
	{
		var content = new MultipartFormDataContent();
		foreach (var pair in Fields(changes)) content.Add(new StringContent(pair.Value, Encoding.UTF8), pair.Key);
		var file = new ByteArrayContent(data);
		file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
		content.Add(file, field, fileName);
		return Send(new HttpRequestMessage(HttpMethod.Post, Action()) { Content = content });
	}

	public HttpStatusCode Status(string path) => client.GetAsync(new Uri(Root, path)).Result.StatusCode;

	// the value a named input has, or null
	public string Value(string name)
	{
		var input = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>");
		return input.Success ? Attribute(input.Value, "value") ?? "" : null;
	}

	// the fields a browser would post from the form as it stands, with the changes made
	Dictionary<string, string> Fields((string name, string value)[] changes)
	{
		var fields = new Dictionary<string, string>();
		foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
		{
			string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
			if (name != null && (type == "hidden" || type == "text" || type == "password" || (type == "checkbox" && input.Value.Contains("checked"))))
				fields[name] = Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
		}
		foreach (Match area in Regex.Matches(Html, @"<textarea[^>]*name=""([^""]+)""[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
			fields[WebUtility.HtmlDecode(area.Groups[1].Value)] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
		foreach (Match select in Regex.Matches(Html, @"<select[^>]*name=""([^""]+)""[^>]*>(.*?)</select>", RegexOptions.Singleline))
		{
			var option = Regex.Match(select.Groups[2].Value, @"<option[^>]*selected[^>]*>");
			if (!option.Success) option = Regex.Match(select.Groups[2].Value, "<option[^>]*>");
			if (option.Success) fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = Attribute(option.Value, "value") ?? "";
		}
		foreach (var (name, value) in changes) fields[name] = value;
		return fields;
	}

	Uri Action() => new Uri(Url, WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value));

	static string Attribute(string tag, string name)
	{
		var match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
		return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
	}

	string Send(HttpRequestMessage request)
	{
		var response = client.Send(request);
		Url = response.RequestMessage.RequestUri;
		Html = response.Content.ReadAsStringAsync().Result;
		Assert.True(response.IsSuccessStatusCode, Url + ": " + (int)response.StatusCode + " " + Regex.Match(Html, "<title>(.*?)</title>").Groups[1].Value);
		return Html;
	}
}
