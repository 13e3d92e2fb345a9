/*
 * Tests the date chooser's helper types, since both licensed controls refuse construction.
 * ClientStateXmlParser copies URL-decoded XML attributes onto matching properties of a target,
 * fills arrays by Index, recurses into child elements and can limit names or ignore case. DateUtil
 * and the date exceptions are checked for their formats and messages. The remaining tests save
 * view state from one object and load it into a fresh one: changes made after TrackViewState
 * survive, earlier ones do not, and ToString and Reset report or undo changes from defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.WebDropDown;
using Infragistics.WebUI.WebSchedule;
using Infragistics.WebUI.WebSchedule.Util;
using Xunit;

namespace Infragistics.WebUI.Tests
{
	public class WebDateChooserTests
	{
		[Fact]
		public void ConstructingTheLicensedControlsIsRefused()
		{
			// Both constructors throw LicenseException, so only the helper classes are exercised.
			Assert.Throws<LicenseException>(() => new WebDateChooser());
			Assert.Throws<LicenseException>(() => new WebCalendar());
		}

		#region ClientStateXmlParser

		public class Inner
		{
			private DateTime when;
			public DateTime When { get { return when; } set { when = value; } }
		}

		public class Target
		{
			private string text;
			private int count;
			private object tag;
			/// <summary>
			/// Numbers and Inner have getters only, so the parser must fill the existing array and
			/// object rather than assign new ones.
			/// </summary>
			private int[] numbers = new int[3];
			private Inner inner = new Inner();
			public string Text { get { return text; } set { text = value; } }
			public int Count { get { return count; } set { count = value; } }
			public object Tag { get { return tag; } set { tag = value; } }
			public int[] Numbers { get { return numbers; } }
			public Inner Inner { get { return inner; } }
		}

		private static XmlNode Node(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return doc.DocumentElement;
		}

		[Fact]
		public void ParserSetsPropertiesFromDecodedAttributesAndSkipsUnknownOnes()
		{
			Target target = new Target();
			// %20 and %2C decode to a space and a comma, the object-typed Tag receives the string,
			// and Missing, having no property, is ignored.
			ClientStateXmlParser.ProcessXmlData(new Panel(), Node("<S Text=\"a%20b\" Count=\"3\" Tag=\"x%2Cy\" Missing=\"1\"/>"), target);

			Assert.Equal("a b", target.Text);
			Assert.Equal(3, target.Count);
			Assert.Equal("x,y", target.Tag);

			Target limited = new Target();
			// The name list limits which attributes are applied, so Text stays null.
			ClientStateXmlParser.ProcessXmlData(new Panel(), Node("<S Text=\"a\" Count=\"3\"/>"), limited, false, new string[] { "Count" });
			Assert.Null(limited.Text);
			Assert.Equal(3, limited.Count);
		}

		[Fact]
		public void ParserFillsArraysByIndexAndRecursesIntoChildNodes()
		{
			Target target = new Target();
			// Items inside Numbers are placed by Index, and an item with no Value leaves its slot
			// at 0; the Inner child is parsed into the existing Inner.
			ClientStateXmlParser.ProcessXmlData(new Panel(), Node("<S><Numbers><I Index=\"2\" Value=\"7\"/><I Index=\"0\"/></Numbers><Inner When=\"2024-02-03\"/></S>"), target);

			Assert.Equal(new int[] { 0, 0, 7 }, target.Numbers);
			Assert.Equal(new DateTime(2024, 2, 3), target.Inner.When);
		}

		[Fact]
		public void ParserMatchesNamesIgnoringCaseOnlyWhenAsked()
		{
			Target exact = new Target();
			Target ignoring = new Target();
			// Lower-case names match nothing unless the case flag is true, and the flag also
			// applies to child elements.
			ClientStateXmlParser.ProcessXmlData(new Panel(), Node("<s TEXT=\"a\"><inner when=\"2020-01-01\"/></s>"), exact);
			ClientStateXmlParser.ProcessXmlData(new Panel(), Node("<s TEXT=\"a\"><inner when=\"2020-01-01\"/></s>"), ignoring, true);

			Assert.Null(exact.Text);
			Assert.Equal(DateTime.MinValue, exact.Inner.When);
			Assert.Equal("a", ignoring.Text);
			Assert.Equal(new DateTime(2020, 1, 1), ignoring.Inner.When);
		}

		#endregion ClientStateXmlParser

		[Fact]
		public void DateUtilSplitsADateIntoYearMonthDay()
		{
			DateTime date = new DateTime(2024, 3, 9);
			// Parts are not zero-padded: March gives "3".
			Assert.Equal(new string[] { "2024", "3", "9" }, DateUtil.ConvertDateToStringArray(date));
			Assert.Equal(new int[] { 2024, 3, 9 }, DateUtil.ConvertDateToIntArray(date));
		}

		[Fact]
		public void DateExceptionsExplainTheRejectedDate()
		{
			Assert.Equal("The date may not be null.", new NullDateException().Message);
			Assert.Contains("(13/13)", new DateFormatException("13/13").Message);
			DateTime day = new DateTime(2024, 1, 2), min = new DateTime(2024, 2, 1), max = new DateTime(2024, 3, 1);
			string message = new DateOutOfRangeException(day, min, max).Message;
			Assert.Contains(day.ToShortDateString(), message);
			// The message uses the current culture's short date format and joins min and max with
			// " and ".
			Assert.Contains(min.ToShortDateString() + " and " + max.ToShortDateString(), message);
		}

		#region CalendarLayout

		[Fact]
		public void CalendarLayoutDefaultsAndResetComeBackToThem()
		{
			CalendarLayout layout = new CalendarLayout();
			Assert.Equal(DateTime.MinValue, layout.SelectedDate);
			Assert.Equal(DateTime.MaxValue, layout.MaxDate);
			Assert.Equal(2, layout.CellPadding);
			Assert.Equal("Today: {0:d}", layout.FooterFormat);
			// ToString is empty at defaults and "(Modified)" after any change, style changes
			// included.
			Assert.Equal("", layout.ToString());

			layout.CellPadding = 5;
			layout.DayStyle.BackColor = Color.Red;
			Assert.Equal("(Modified)", layout.ToString());
			layout.Reset();
			Assert.Equal(2, layout.CellPadding);
			Assert.True(layout.DayStyle.BackColor.IsEmpty);
			Assert.Equal("", layout.ToString());
		}

		[Fact]
		public void CalendarLayoutViewStateKeepsChangesMadeAfterTrackingToStylesMadeBefore()
		{
			CalendarLayout layout = new CalendarLayout();
			// The style reference is taken before tracking, yet changes made through it afterwards
			// are still saved.
			Infragistics.WebUI.Shared.Style day = layout.DayStyle;
			((IStateManager)layout).TrackViewState();
			day.BackColor = Color.Red;
			layout.TitleStyle.Font.Bold = true;
			layout.FirstDayOfWeek = FirstDayOfWeek.Monday;

			CalendarLayout copy = new CalendarLayout();
			((IStateManager)copy).LoadViewState(((IStateManager)layout).SaveViewState());

			Assert.Equal(Color.Red, copy.DayStyle.BackColor);
			Assert.True(copy.TitleStyle.Font.Bold);
			Assert.Equal(FirstDayOfWeek.Monday, copy.FirstDayOfWeek);
			// A style never changed stays empty in the copy.
			Assert.True(copy.WeekendDayStyle.BackColor.IsEmpty);
		}

		#endregion CalendarLayout

		#region DropButton and ClientSideEvents

		[Fact]
		public void DropButtonViewStateKeepsImagesAndStylesChangedAfterTracking()
		{
			DropButton button = new DropButton();
			Infragistics.WebUI.Shared.Style style = button.Style;
			((IStateManager)button).TrackViewState();
			style.BorderWidth = Unit.Pixel(2);
			button.HoverStyle.CssClass = "hover";
			button.ImageUrl2 = "down.gif";

			DropButton copy = new DropButton();
			((IStateManager)copy).LoadViewState(((IStateManager)button).SaveViewState());

			Assert.Equal(Unit.Pixel(2), copy.Style.BorderWidth);
			Assert.Equal("hover", copy.HoverStyle.CssClass);
			Assert.Equal("down.gif", copy.ImageUrl2);
			// ImageUrl1 was never set, so the copy keeps its default path.
			Assert.Equal("/ig_common/webschedule1/igsch_xpblueup.gif", copy.ImageUrl1);
		}

		[Fact]
		public void ExpandEffectsShadowColorResetsToItsDefaultAndIsNotSavedThere()
		{
			ExpandEffects effects = new ExpandEffects();
			PropertyDescriptor shadowColor = TypeDescriptor.GetProperties(effects)["ShadowColor"];
			// At its default, LightGray, the property is not serialized; ResetValue returns it
			// there.
			Assert.False(shadowColor.ShouldSerializeValue(effects));
			effects.ShadowColor = Color.Red;
			Assert.True(shadowColor.ShouldSerializeValue(effects));
			shadowColor.ResetValue(effects);
			Assert.Equal(Color.LightGray, effects.ShadowColor);
		}

		[Fact]
		public void ClientSideEventsKeepOnlyWhatIsSetAfterTracking()
		{
			ClientSideEvents events = new ClientSideEvents();
			// Set before tracking, so it is not saved, and the copy reads "".
			events.InitializeCombo = "init";
			events.TrackViewState();
			events.ValueChanged = "changed";

			ClientSideEvents copy = new ClientSideEvents();
			copy.LoadViewState(events.SaveViewState());

			Assert.Equal("changed", copy.ValueChanged);
			Assert.Equal("", copy.InitializeCombo);
		}

		[Fact]
		public void CalendarClientSideEventsHaveDataOnlyWhenAHandlerIsNamed()
		{
			CalendarClientSideEvents events = new CalendarClientSideEvents();
			Assert.Equal("", events.ToString());
			// An empty handler name still counts as no data.
			events.DateClicked = "";
			Assert.Equal("", events.ToString());
			events.DateClicked = "onDate";
			Assert.Equal("(Modified)", events.ToString());

			CalendarClientSideEvents copy = new CalendarClientSideEvents();
			((IStateManager)events).TrackViewState();
			events.MonthChanged = "onMonth";
			((IStateManager)copy).LoadViewState(((IStateManager)events).SaveViewState());
			Assert.Equal("onMonth", copy.MonthChanged);
			Assert.Equal("", copy.DateClicked);

			// Reset clears the handlers, so ToString is empty again.
			events.Reset();
			Assert.Equal("", events.ToString());
		}

		#endregion DropButton and ClientSideEvents
	}
}
