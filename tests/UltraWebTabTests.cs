/*
 * Checks the tab control's rendering and postback handling through the hosted page, and the Tabs
 * collection and selection rules directly. Rendering tests cut the first control's markup out of
 * the page by its name attribute and inspect strip, pane and styles per orientation. Postback
 * tests drive UltraWebTabBrowser through clicks and plain posts, then read the hidden selection
 * fields, the event labels and the visible panes.
 */
using System;
using System.Text.RegularExpressions;
using Infragistics.WebUI.UltraWebTab;
using Xunit;

namespace Infragistics.WebUI.Tests
{
	using UltraWebTab = Infragistics.WebUI.UltraWebTab.UltraWebTab;

	public class UltraWebTabTests
	{
		// the first UltraWebTab's part of the page
		static string FirstTabs(string html)
		{
			// Slices from the first control up to the second, which the page always adds after it;
			// start > 0 fails with the whole page, or the exception text, as the message.
			int start = html.IndexOf("name=\"Tabs\"");
			Assert.True(start > 0, html);
			return html.Substring(start, html.IndexOf("name=\"UpLevelTabs\"") - start);
		}

		static string HiddenValue(string html, string name)
		{
			// Needs this exact attribute order and self-closing form; with no match it returns "",
			// since a failed match's group is empty.
			return Regex.Match(html, "<input type=\"hidden\" name=\"" + name + "\" id=\"" + name + "\" value=\"(\\d+)\"/>").Groups[1].Value;
		}

		[Fact]
		public void DownLevelRendersTheStripAndTheSelectedPaneWithMergedStyles()
		{
			// The empty query gives TopLeft orientation and, with the desktop user agent,
			// down-level rendering.
			string html = new UltraWebTabBrowser("").Html;
			string tabs = FirstTabs(html);

			Assert.Equal("0", HiddenValue(html, "Tabs"));
			Assert.Contains("<td bgcolor=\"Yellow\"><div  style=\"border-width: 2px 2px 0 2px;", tabs);
			// The tab font comes from DefaultTabStyle, while Text's Navy comes from its own style,
			// so the two styles are merged.
			Assert.Contains("<font color=\"Black\" style=\"color:Black; font-family:Arial;\"><nobr> Form </nobr></font>", tabs);
			Assert.Contains("<td bgcolor=\"Silver\">", tabs);
			Assert.Contains("<font color=\"Navy\" style=\"color:Navy; font-family:Arial; text-decoration:none;\"><nobr> Text </nobr></font>", tabs);
			Assert.Contains("name=\"Message\"", tabs);
			// Down-level output holds only the selected pane: no text from the Text pane and no
			// iframe for Page.
			Assert.DoesNotContain("A plain pane with text.", tabs);
			Assert.DoesNotContain("<iframe", tabs);
			// the strip sits in a cell of its own row, above the pane
			Assert.Matches("<tr><td>\\s*<table[^>]*>\\s*<tr>\\s*<td bgcolor=\"Yellow\">", tabs);
			Assert.True(tabs.IndexOf(" Form ") < tabs.IndexOf("name=\"Message\""));

			tabs = FirstTabs(new UltraWebTabBrowser("orientation=BottomRight").Html);
			// BottomRight places the pane before the strip and pads the strip with an 80% empty
			// cell.
			Assert.True(tabs.IndexOf(" Form ") > tabs.IndexOf("name=\"Message\""));
			Assert.Contains("<td width=\"80%\"></td>", tabs);

			tabs = FirstTabs(new UltraWebTabBrowser("orientation=LeftTop").Html);
			// Vertical orientation gives each item its own row: three tabs plus the separator make
			// 4.
			Assert.Equal(4, Regex.Matches(tabs, "<tr>\\s*<td[^>]*><div[^>]*>[\\s\\S]*?</td>\\s*</tr>").Count);
			Assert.True(tabs.IndexOf(" Form ") < tabs.IndexOf("name=\"Message\""));
		}

		[Fact]
		public void UpLevelRendersEveryPaneTheScriptAndTheHiddenField()
		{
			string html = new UltraWebTabBrowser("").Html;
			string upLevel = html.Substring(html.IndexOf("name=\"UpLevelTabs\""));

			Assert.Contains("<script Language=\"javascript\" src=\"/ig_scripts/ig_webtab.js\"></script>", html);
			Assert.Equal("0", HiddenValue(html, "UpLevelTabs"));
			// Up-level output renders every pane, hides the unselected ones with display:none and
			// shows the Page pane as an iframe.
			Assert.Contains("<td id=\"UpLevelTabs_0\" igTab=\"SelectedTab\"", upLevel);
			Assert.Contains("<td id=\"UpLevelTabs_1\" igTab=\"DefaultTab\"", upLevel);
			Assert.Contains("onclick=\"igtab_click(event,'UpLevelTabs',1)\"", upLevel);
			Assert.Matches("<div id=\"UpLevelTabs_div0\" style=\"display:block;[^>]*>\\s*First pane.", upLevel);
			Assert.Matches("<div id=\"UpLevelTabs_div1\" style=\"display:none;[^>]*>\\s*<iframe id=\"UpLevelTabs_frame\" src=\"Default.aspx\"", upLevel);
			Assert.Contains("igtab_initTab(\"UpLevelTabs\",\"form1\",0,false,", upLevel);
		}

		[Fact]
		public void UnderAutoATwoDigitIEGetsTheUpLevelRendering()
		{
			// Under automatic targeting, a reported IE 10.0 is rendered with the up-level script.
			string tabs = FirstTabs(new UltraWebTabBrowser("ie=10.0").Html);

			Assert.Contains("igtab_initTab(\"Tabs\"", tabs);
			Assert.Contains("onclick=\"igtab_click(event,'Tabs',2)\"", tabs);
		}

		[Fact]
		public void TabClickPostsBackSelectsTheTabAndRaisesTabClickOnce()
		{
			UltraWebTabBrowser browser = new UltraWebTabBrowser("");
			// Tab index 2 is Text, because the separator is skipped.
			string html = browser.ClickTab(2);
			string tabs = FirstTabs(html);

			Assert.Contains("<span id=\"Clicked\">Clicked: Text;</span>", html);
			Assert.Equal("2", HiddenValue(html, "Tabs"));
			Assert.Contains("A plain pane with text.", tabs);
			Assert.DoesNotContain("name=\"Message\"", tabs);
			// Form, no longer selected, now renders as a postback link.
			Assert.Contains("__doPostBack('Tabs','0');", tabs);
		}

		[Fact]
		public void PaneControlsKeepTheirPostedValuesAndRaiseTheirEvents()
		{
			UltraWebTabBrowser browser = new UltraWebTabBrowser("");
			// Send is passed explicitly because the browser does not scrape buttons.
			string html = browser.Post("Message", "hello", "Send", "Send");

			Assert.Contains("<span id=\"Sent\">Sent: hello</span>", html);
			Assert.Contains("<input type=\"text\" value=\"hello\" name=\"Message\"", html);
			// A plain re-post keeps the text and the label, while Clicked stays empty because no
			// tab event is raised.
			html = browser.Post();
			Assert.Contains("<input type=\"text\" value=\"hello\" name=\"Message\"", html);
			Assert.Contains("<span id=\"Sent\">Sent: hello</span>", html);
			Assert.Contains("<span id=\"Clicked\"></span>", html);
		}

		[Theory]
		[InlineData("bias=0", "Default.aspx")]
		[InlineData("bias=1&url=Other.aspx", "Other.aspx")]
		public void TheSelectedTabSurvivesFurtherPostbacksWithoutAnotherTabClick(string query, string url)
		{
			UltraWebTabBrowser browser = new UltraWebTabBrowser(query);
			browser.ClickTab(1);
			// Sets the up-level hidden field as its client script would; the two further posts
			// check that neither selection reverts and that TabClick is not raised again.
			browser.Post("UpLevelTabs", "1");
			string html = browser.Post();
			html = browser.Post();

			Assert.Equal("1", HiddenValue(html, "Tabs"));
			Assert.Contains("<span id=\"Clicked\">Clicked: Page;</span>", html);
			Assert.Equal("1", HiddenValue(html, "UpLevelTabs"));
			Assert.Matches("<div id=\"UpLevelTabs_div1\" style=\"display:block;[^>]*>\\s*<iframe id=\"UpLevelTabs_frame\" src=\"" + url + "\"", html);
		}

		[Fact]
		public void WithoutViewStateTheClickIsRaisedByThePostBackEvent()
		{
			UltraWebTabBrowser browser = new UltraWebTabBrowser("viewstate=0");
			// With view state off, clicking still raises TabClick and updates the hidden field.
			string html = browser.ClickTab(2);

			Assert.Contains("<span id=\"Clicked\">Clicked: Text;</span>", html);
			Assert.Equal("2", HiddenValue(html, "Tabs"));
		}

		[Fact]
		public void TabsCollectionCountsTabsApartFromSeparators()
		{
			// The indexer and IndexOf count every item, while GetTab counts tabs only; Insert(2,
			// b) gives a, separator, b, c, so b is tab 1 but item 2.
			Tabs tabs = new Tabs();
			Tab a = new Tab("A"), b = new Tab("B"), c = new Tab("C");
			TabSeparator separator = new TabSeparator();
			tabs.Add(a);
			tabs.Add(separator);
			tabs.Add(c);
			Assert.Same(b, tabs.Insert(2, b));

			Assert.Same(b, tabs.GetTab(1));
			Assert.Same(c, tabs.GetTab(2));
			Assert.Null(tabs.GetTab(3));
			Assert.Equal(2, tabs.IndexOf(b));
			Assert.Null(tabs[4]);
			TabItem[] copy = new TabItem[5];
			tabs.CopyTo(copy, 1);
			Assert.Equal(new TabItem[] { null, a, separator, b, c }, copy);

			// Removing a shifts everything: the separator becomes item 0 and b becomes tab 0.
			tabs.Remove(a);
			Assert.Same(b, tabs.GetTab(0));
			Assert.Same(separator, tabs[0]);
		}

		[Fact]
		public void SelectionSkipsSeparatorsAndHiddenTabs()
		{
			UltraWebTab control = new UltraWebTab();
			control.SelectedTab = 1; // as markup sets it, before the tabs are added
			control.Tabs.Add(new TabSeparator());
			control.Tabs.Add(new TabSeparator());
			control.Tabs.Add(new Tab("A"));
			Tab b = new Tab("B");
			b.Visible = false;
			control.Tabs.Add(b);
			control.Tabs.Add(new Tab("C"));
			control.Tabs.Add(new Tab("D"));

			// Index 1 is the hidden B, so the selection moves on to C at tab index 2.
			Assert.Equal(2, control.SelectedTab);
			Assert.Equal("C", control.GetSelectedTabReference().Text);

			b.Visible = true;
			control.SelectedTab = 1;
			Assert.Same(b, control.GetSelectedTabReference());
			b.Visible = false;
			Assert.Equal(2, control.SelectedTab);
			Assert.Equal("C", control.GetSelectedTabReference().Text);

			// An index past the end resolves to the last tab, D.
			control.SelectedTab = 9;
			Assert.Equal("D", control.GetSelectedTabReference().Text);
		}
	}
}
