/*
 * Base for the calendar renderers: VisitObjects first fills the month model with PrepareMonth,
 * then hands off to the subclass's RenderControl, which reads the styles, grid offsets, names and
 * title stored here. It also supplies helpers for font-tagged text, the hidden field and image
 * paths, which write through the shared writer methods.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Globalization;
using System.Text;
using RenderFontStyle = Infragistics.WebUI.Shared.RenderFontStyle;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// WebCalendarRendererBase
	/// </summary>
	internal abstract class CalendarRendererBase : Infragistics.WebUI.Shared.RendererBase
	{
		#region fields
        #region constants
        internal static readonly Color SelectedBackColor = Color.Silver;
        internal static readonly Color SelectedForeColor = Color.White;
        internal static readonly Color TitleBackColor = Color.Silver;

        internal const string DayClass    = "0";
        internal const string SelectedClass = "1";
        internal const string OtherClass = "2";
        internal const string OtherWeekendClass = "3";
        internal const string WeekendClass = "4";
        internal const string TodayClass = "5";
        internal const string HeaderClass  = "7";

        internal const char Sep1 = ',';

        internal const int Control     = -1;
        internal const int Day         = 0;
        internal const int DayHeader   = 1;
        internal const int Dow         = 2;
        internal const int DropDownList= 3;
        internal const int PrevNext    = 4;
        internal const int Footer      = 5;
        internal const int MonthYear   = 6;
        internal const int Title       = 7;
        internal const int DropDownMonth= 8;
        internal const int DropDownYear= 9;

        internal const int PrevMonthID = 500;
        internal const int NextMonthID = 502;
        internal const int MonthDropID = 504;
        internal const int YearDropID  = 506;
        internal const int FooterID    = 508;
        internal const int TitleID     = 510;
        internal const int CalendarID  = 512;
        internal const int DowID       = 514;
        #endregion constants

        #region variables
        internal WebCalendar calendar;
        internal Style dayStyle;
		internal Style dayHeaderStyle;
		internal Style weekendDayStyle;
		internal Style todayDayStyle;
		internal Style selectedDayStyle;
		internal Style otherMonthDayStyle;
		internal Style nextPrevStyle;
		internal Style titleStyle;
		internal Style footerStyle;
		internal Style dropDownStyle;
		internal Style otherWeekendDayStyle;

        /// <summary>
        /// Month model, relative to date, the first of the shown month. firstDay is how many
        /// previous-month days open the grid and date0 the date of the first cell. toDay and selDay
        /// are the offsets of today and the selected day from date, with -100 meaning none, since
        /// no cell offset goes below -7.
        /// </summary>
        internal int numOfDays = 30;
        internal DateTime date;
        internal DateTime date0;
		internal int dow = 0;
        internal int firstDay = 0;
        internal DateTime monthBefore;
        internal DateTime monthAfter;
        internal int toDay = -100;
        internal int selDay = -100;
        internal string[] months = new string[12];
        internal string[] monthsShort;
        internal string[] dows = new string[7];

        internal string title;
        internal string css;
        #endregion variables
        #endregion fields
        #region methods

        #region methodsPublic

        #region rendering
        public abstract void RenderControl(HtmlTextWriter o);

        /// <summary>
        /// Prepares the month model and renders the calendar.
        /// </summary>
        public override void VisitObjects(HtmlTextWriter output)
        {
            PrepareMonth();
            RenderControl(output);
        }
        #endregion rendering
        #endregion methodsPublic
        #region methodsInternal

        #region month
        /// <summary>
        /// Fills the styles, the month grid, the names, the title and the css class
        /// from the calendar's layout and the current culture.
        /// </summary>
        internal void PrepareMonth()
        {
            CalendarLayout layout = calendar.Layout;
            DateTimeFormatInfo info = DateTimeFormatInfo.CurrentInfo;

            dayStyle = layout.DayStyle;
            dayHeaderStyle = layout.DayHeaderStyle;
            weekendDayStyle = layout.WeekendDayStyle;
            todayDayStyle = layout.TodayDayStyle;
            selectedDayStyle = layout.SelectedDayStyle;
            otherMonthDayStyle = layout.OtherMonthDayStyle;
            nextPrevStyle = layout.NextPrevStyle;
            titleStyle = layout.TitleStyle;
            footerStyle = layout.FooterStyle;
            dropDownStyle = layout.DropDownStyle;
            // A new style, built by CopyFrom of the other-month style and then MergeWith of the
            // weekend style, so the layout's own style objects are not the ones changed.
            otherWeekendDayStyle = new Style();
            otherWeekendDayStyle.CopyFrom(otherMonthDayStyle);
            otherWeekendDayStyle.MergeWith(weekendDayStyle);

            DateTime visible = layout.GetVisibleMonth(false);
            date = new DateTime(visible.Year, visible.Month, 1);
            dow = layout.FirstDayOfWeek == FirstDayOfWeek.Default
                ? (int)info.FirstDayOfWeek : (int)layout.FirstDayOfWeek;
            // 1..7: the first row always shows some days of the month before, as the day codes of DrawDay assume
            firstDay = ((int)date.DayOfWeek - dow + 6) % 7 + 1;
            date0 = date.AddDays(-firstDay);
            numOfDays = DateTime.DaysInMonth(date.Year, date.Month);
            monthBefore = date.AddDays(-1);
            monthAfter = date.AddMonths(1);
            toDay = (DateTime.Today - date).Days;
            DateTime selected = layout.SelectedDate;
            selDay = CalendarLayout.EqualDay(DateTime.MinValue, selected) ? -100 : (selected.Date - date).Days;

            Array.Copy(info.MonthNames, months, 12);
            monthsShort = new string[12];
            Array.Copy(info.AbbreviatedMonthNames, monthsShort, 12);
            // DayNames is indexed by DayOfWeek with Sunday at 0, which DrawDOW relies on when it
            // looks names up by weekday.
            for (int i = 0; i < 7; i++)
            {
                string name = info.DayNames[i];
                switch (layout.DayNameFormat)
                {
                    case DayNameFormat.Short: name = info.AbbreviatedDayNames[i]; break;
                    case DayNameFormat.Shortest: name = info.ShortestDayNames[i]; break;
                    case DayNameFormat.FirstLetter: name = name.Substring(0, 1); break;
                    case DayNameFormat.FirstTwoLetters: name = name.Substring(0, Math.Min(2, name.Length)); break;
                }
                dows[i] = name;
            }

            // TitleFormat.Month shows the month name only; any other format uses the culture's
            // year-month pattern.
            title = layout.TitleFormat == TitleFormat.Month
                ? months[date.Month - 1] : date.ToString("y", info);
            // Null rather than empty so renderers can skip the class attribute.
            css = calendar.CssClass.Length > 0 ? calendar.CssClass : null;
        }
        #endregion month

        #region rendering
        /// <summary>
        /// Writes text with the font and color of a style as font tags, for down-level browsers.
        /// </summary>
        internal void DrawText(Style style, string text)
        {
            // The font tag gets face names, an HTML size and the fore color, and is written only
            // if at least one is present. Each style tag opened is prepended to end, so the tags
            // close in reverse: with bold and italic, italic closes before bold and both close
            // before the font tag.
            FontInfo font = style.Font;
            StringBuilder tag = new StringBuilder();
            if (font.Names.Length > 0)
                tag.Append(" face=\"").Append(string.Join(",", font.Names)).Append("\"");
            int size = FontSize(font.Size);
            if (size > 0)
                tag.Append(" size=\"").Append(size).Append("\"");
            if (!style.ForeColor.IsEmpty)
                tag.Append(" color=\"").Append(ColorTranslator.ToHtml(style.ForeColor)).Append("\"");
            string end = string.Empty;
            if (tag.Length > 0)
            {
                w("<font" + tag + ">");
                end = "</font>";
            }
            if (font.Bold) { w("<b>"); end = "</b>" + end; }
            if (font.Italic) { w("<i>"); end = "</i>" + end; }
            if (font.Underline) { w("<u>"); end = "</u>" + end; }
            if (font.Strikeout) { w("<strike>"); end = "</strike>" + end; }
            w(text);
            w(end);
        }

        // the HTML font size 1..7 of a font unit, or 0 when it has none
        private static int FontSize(FontUnit size)
        {
            // Named sizes XXSmall to XXLarge map to 1 to 7 by their distance from XXSmall; NotSet,
            // Smaller and Larger give 0.
            if (size.Type >= System.Web.UI.WebControls.FontSize.XXSmall)
                return size.Type - System.Web.UI.WebControls.FontSize.XXSmall + 1;
            if (size.Type != System.Web.UI.WebControls.FontSize.AsUnit)
                return 0;
            // Pixels become points at 0.75; other units are taken as points. The limits 8, 10, 12,
            // 14, 18 and 24 pick sizes 1 to 7, each bound inclusive: 16px is 12pt and gives 3, and
            // 30pt passes every limit and gives 7.
            double pt = size.Unit.Type == UnitType.Pixel ? size.Unit.Value * 0.75 : size.Unit.Value;
            int[] limits = { 8, 10, 12, 14, 18, 24 };
            int n = 0;
            while (n < limits.Length && pt > limits[n])
                n++;
            return n + 1;
        }

        internal string Fix(string s)
        {
            // The ampersand is replaced first, so the entities added for the angle brackets are
            // not escaped a second time.
            return s.Replace("&", "&amp;").Replace(">", "&gt;").Replace("<", "&lt;");
        }

		/// <summary>
		/// Writes a hidden input using the calendar's htmlID as both name and id; nothing is
		/// written in design mode.
		/// </summary>
		internal void RenderField()
		{
			if (calendar.designMode)
				return;
			wl();
			w("<input type=\"hidden\" name=\"");
			w(calendar.htmlID);
			w("\" id=\"");
			w(calendar.htmlID);
			wl("\"/>");
		}
		
		/// <summary>
		/// Returns null when the path is null or under two characters, which callers read as no
		/// image. Backslashes become slashes. Paths starting with a dot or slash, or with a colon
		/// after the first character, are returned as they are; anything else is put under
		/// ImageDirectory, so next.gif becomes ImageDirectory followed by next.gif.
		/// </summary>
		internal string ImagePath(string img)
		{
			if (img == null || img.Length < 2) return null;
			img = img.Replace("\\", "/");
			char ch = img[0];
			if (ch == '.' || ch == '/' || img.IndexOf(':') > 0)
				return img;
			return calendar.ImageDirectory+img;
		}
        #endregion rendering
        #endregion methodsInternal
        #endregion methods
	}
}
