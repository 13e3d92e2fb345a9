/*
 * Serves a tab test page, built in code, through an ASP.NET application domain, and drives it with
 * a minimal browser. UltraWebTabBrowser calls UltraWebTabHost.Get, which creates the shared host
 * once. Each Request wraps a FormRequest in an HttpContext, runs a fresh UltraWebTabPage and
 * returns the page output or the exception text. The browser keeps the last HTML, scrapes its
 * hidden and text inputs, overlays the caller's fields and posts them back as a urlencoded body.
 * Query options (ie, orientation, bias, viewstate, url) are read by the page on every request, so
 * the browser resends the same query each time.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebTab;

namespace Infragistics.WebUI.Tests
{
	using UltraWebTab = Infragistics.WebUI.UltraWebTab.UltraWebTab;

	// The example site's Tab.aspx built in code; the query string sets the first UltraWebTab's options.
	public class UltraWebTabPage : Page
	{
		/// <summary>
		/// Kept in a field so OnLoad can change the second pane's URL after the control tree
		/// exists.
		/// </summary>
		UltraWebTab upLevel;

		/// <summary>
		/// The whole tree is built here, before view state and posted data are loaded, so every
		/// control is present to receive them; the browser override is applied before any control
		/// is created.
		/// </summary>
		protected override void FrameworkInitialize()
		{
			base.FrameworkInitialize();
			NameValueCollection query = Request.QueryString;
			// For "ie=10.0" the version is "10.0", the major version "10" and the minor ".0"; the
			// value must contain a dot, because the second Split element is read.
			if (query["ie"] != null)
			{
				// an IE of that version, which Mono's browser detection does not know
				HttpBrowserCapabilities browser = new HttpBrowserCapabilities();
				browser.Capabilities = new System.Collections.Hashtable();
				browser.Capabilities["browser"] = "IE";
				browser.Capabilities["version"] = query["ie"];
				browser.Capabilities["majorversion"] = query["ie"].Split('.')[0];
				browser.Capabilities["minorversion"] = "." + query["ie"].Split('.')[1];
				Request.Browser = browser;
			}
			HtmlForm form = new HtmlForm();
			form.ID = "form1";
			Controls.Add(form);
			Label clicked = new Label();
			clicked.ID = "Clicked";
			form.Controls.Add(clicked);
			Label sent = new Label();
			sent.ID = "Sent";
			form.Controls.Add(sent);

			UltraWebTab tabs = new UltraWebTab();
			tabs.ID = "Tabs";
			tabs.DefaultTabStyle.BackColor = System.Drawing.Color.Silver;
			tabs.DefaultTabStyle.Font.Name = "Arial";
			tabs.SelectedTabStyle.BackColor = System.Drawing.Color.Yellow;
			// A missing parameter falls back to TopLeft; a name that is not a TabOrientation
			// member makes Enum.Parse throw.
			tabs.TabOrientation = (TabOrientation)Enum.Parse(typeof(TabOrientation), query["orientation"] ?? "TopLeft");
			// Bias is on only for exactly "1", while view state stays on unless the value is
			// exactly "0".
			tabs.ViewStateBias = query["bias"] == "1";
			tabs.EnableViewState = query["viewstate"] != "0";
			// Appends rather than assigns, so a test can tell whether the event fired more than
			// once in one request.
			tabs.TabClick += delegate(object sender, WebTabEvent e) { clicked.Text += "Clicked: " + e.Tab.Text + ";"; };
			Tab tab = new Tab("Form");
			TextBox message = new TextBox();
			message.ID = "Message";
			tab.ContentPane.Controls.Add(message);
			Button send = new Button();
			send.ID = "Send";
			send.Click += delegate { sent.Text = "Sent: " + message.Text; };
			tab.ContentPane.Controls.Add(send);
			tabs.Tabs.Add(tab);
			// The tests address tabs as Form 0, Page 1 and Text 2, so this separator does not take
			// a tab index.
			tabs.Tabs.Add(new TabSeparator());
			tab = new Tab("Page");
			tab.ContentPane.TargetUrl = "Default.aspx";
			tabs.Tabs.Add(tab);
			tab = new Tab("Text");
			tab.Style.ForeColor = System.Drawing.Color.Navy;
			tab.ContentPane.Controls.Add(new LiteralControl("A plain pane with text."));
			tabs.Tabs.Add(tab);
			form.Controls.Add(tabs);

			// The second control always uses up-level rendering, whatever browser is reported, and
			// has view state bias on.
			upLevel = new UltraWebTab();
			upLevel.ID = "UpLevelTabs";
			upLevel.BrowserTarget = BrowserTarget.UpLevel;
			upLevel.ViewStateBias = true;
			upLevel.Tabs.Add(new Tab("First"));
			((Tab)upLevel.Tabs[0]).ContentPane.Controls.Add(new LiteralControl("First pane."));
			upLevel.Tabs.Add(new Tab("Page"));
			((Tab)upLevel.Tabs[1]).ContentPane.TargetUrl = "Default.aspx";
			form.Controls.Add(upLevel);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Only the first GET sets the URL; on later posts the value the tests see must come
			// back from the control's own state.
			if (!IsPostBack && Request.QueryString["url"] != null)
				((Tab)upLevel.Tabs[1]).ContentPane.TargetUrl = Request.QueryString["url"];
		}
	}

	// Runs UltraWebTabPage in an ASP.NET application domain, as the example site's server does.
	public class UltraWebTabHost : MarshalByRefObject
	{
		/// <summary>
		/// One host per process, shared by every test.
		/// </summary>
		static UltraWebTabHost host;

		public static UltraWebTabHost Get()
		{
			if (host == null)
			{
				// The ASP.NET host loads assemblies from dir/bin, so each DLL beside the test
				// assembly is copied into a fresh temporary directory, which is deleted at process
				// exit.
				string dir = Path.Combine(Path.GetTempPath(), "UltraWebTabTests" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(Path.Combine(dir, "bin"));
				foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
					File.Copy(file, Path.Combine(dir, "bin", Path.GetFileName(file)));
				AppDomain.CurrentDomain.ProcessExit += delegate { Directory.Delete(dir, true); };
				// CreateApplicationHost starts a new application domain rooted at dir and returns
				// a remoting proxy to an instance created there.
				host = (UltraWebTabHost)ApplicationHost.CreateApplicationHost(typeof(UltraWebTabHost), "/", dir);
			}
			return host;
		}

		/// <summary>
		/// A null lease means the remote instance never expires, so the cached proxy stays usable
		/// across tests.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		// Processes one request for Tab.aspx and returns the page, or the error.
		public string Request(string query, string body)
		{
			StringWriter output = new StringWriter();
			HttpContext context = new HttpContext(new FormRequest(query, body, output));
			// The page and its controls read HttpContext.Current; the finally block clears it
			// whatever happens.
			HttpContext.Current = context;
			try
			{
				((IHttpHandler)new UltraWebTabPage()).ProcessRequest(context);
				// Flush moves buffered response text into output before it is read.
				context.Response.Flush();
			}
			catch (Exception e)
			{
				// The exception text is returned in place of HTML, so assertions that print the
				// HTML show it.
				return e.ToString();
			}
			finally
			{
				HttpContext.Current = null;
			}
			return output.ToString();
		}

		class FormRequest : SimpleWorkerRequest
		{
			byte[] body;

			public FormRequest(string query, string body, TextWriter output) : base("Tab.aspx", query, output)
			{
				// A null body means GET and a non-null one means POST, even when it is empty.
				this.body = body == null ? null : Encoding.UTF8.GetBytes(body);
			}

			public override string GetHttpVerbName()
			{
				return body == null ? "GET" : "POST";
			}

			public override byte[] GetPreloadedEntityBody()
			{
				return body;
			}

			public override string GetKnownRequestHeader(int index)
			{
				// A fixed desktop user agent makes browser detection give the same result each
				// run; content headers are sent only with a body, so the form fields get parsed.
				if (index == HeaderUserAgent)
					return "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
				if (body != null && index == HeaderContentType)
					return "application/x-www-form-urlencoded";
				if (body != null && index == HeaderContentLength)
					return body.Length.ToString();
				return base.GetKnownRequestHeader(index);
			}
		}
	}

	// A browser on UltraWebTabPage: it posts back every field of the last page, as a form submit does.
	public class UltraWebTabBrowser
	{
		readonly string query;
		public string Html;

		public UltraWebTabBrowser(string query)
		{
			this.query = query;
			Html = UltraWebTabHost.Get().Request(query, null);
		}

		public string Post(params string[] fields)
		{
			NameValueCollection form = new NameValueCollection();
			// Only hidden and text inputs are collected, so a button press must be passed in
			// fields; values are HTML-decoded, and a missing value becomes "".
			foreach (Match input in Regex.Matches(Html, "<input [^>]*type=\"(?:hidden|text)\"[^>]*>"))
				form[Attribute(input.Value, "name")] = HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? "");
			// Fields are name/value pairs that override the scraped ones; an odd count reads past
			// the end.
			for (int i = 0; i < fields.Length; i += 2)
				form[fields[i]] = fields[i + 1];
			StringBuilder body = new StringBuilder();
			foreach (string name in form)
				body.Append(HttpUtility.UrlEncode(name) + "=" + HttpUtility.UrlEncode(form[name]) + "&");
			// Html is replaced by the reply, so the next call posts the new page's fields.
			return Html = UltraWebTabHost.Get().Request(query, body.ToString());
		}

		// Follows the down-level link of a tab: it sets the hidden field and calls __doPostBack.
		public string ClickTab(int index)
		{
			// Group 1 is the hidden field's id, group 2 the postback target and group 3 its
			// argument.
			Match link = Regex.Match(Html, @"javascript:document\.getElementById\('(\w+)'\)\.value='" + index + @"';__doPostBack\('(\w+)','(\d+)'\);");
			if (!link.Success)
				throw new InvalidOperationException("no link to tab " + index);
			// ClickTab(2) posts the hidden field as "2" plus __EVENTTARGET and __EVENTARGUMENT
			// from the link, as the script would.
			return Post(link.Groups[1].Value, index.ToString(), "__EVENTTARGET", link.Groups[2].Value, "__EVENTARGUMENT", link.Groups[3].Value);
		}

		// The value of a tag's attribute, or null.
		public static string Attribute(string tag, string name)
		{
			// Matches only a double-quoted attribute preceded by a space; the first match wins.
			Match match = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
			return match.Success ? match.Groups[1].Value : null;
		}
	}
}
