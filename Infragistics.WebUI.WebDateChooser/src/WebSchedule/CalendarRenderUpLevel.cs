/*
 * Renders a calendar for rich browsers as an HTML table plus a script call that sets it up on the
 * client. RenderControl drives the output: a style block of per-instance day classes, the field,
 * an outer table holding a header row, a six-week day grid and an optional footer, and finally an
 * igcal_init call. That call's arguments are comma-separated fields built by RenderDates,
 * RenderScriptMain and RenderStrings in a fixed order the client must read in the same order.
 * WriteStyle turns a style into inline CSS for every part. In design mode the class block and
 * script are skipped and inline styles replace classes.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Drawing;
	using System.Globalization;

	//  *****************************************************************************************
	//		JavaScript code generator
	//  *****************************************************************************************
	internal class CalendarRenderUpLevel : CalendarRendererBase
	{
		// *****************************************************************************************
		//		Constructor
		// *****************************************************************************************
		public CalendarRenderUpLevel(WebCalendar calendar)
		{
			this.calendar = calendar;
		}

		// *****************************************************************************************
		//		RenderSpecificJavaScript
		// *****************************************************************************************
		private void RenderSpecificJavaScript()
		{
			// The call gets four quoted arguments in order: the HTML id, the date fields, the
			// settings fields and the string fields; if it throws on the client, the catch only
			// sets the window status text.
			System.Text.StringBuilder str = new System.Text.StringBuilder(@"<script language=""javascript"">try{igcal_init(""");
			str.Append(calendar.htmlID).Append(@""", """);

			RenderDates(str);
			str.Append(@""", """);
			RenderScriptMain(str);
			str.Append(@""", """);
			RenderStrings(str);

			str.Append("\");}catch(e){status = \"Error to load calendar\";}</script>");

			iwl(str.ToString());
		}

		// *****************************************************************************************
		//		RenderDates
		// *****************************************************************************************
		private void RenderDates(System.Text.StringBuilder str)
		{
			DateTime dt = calendar.SelectedDate;
			// An unset selected date still writes three empty fields, so every later field keeps
			// its position. The result has eleven fields: selected Y,M,D, then visible Y,M (no
			// day), then min Y,M,D and max Y,M,D.
			if(CalendarLayout.EqualDay(DateTime.MinValue, dt))
				str.Append(",,,");
			else
			{
				str.Append(dt.Year).Append(',').Append(dt.Month).Append(',').Append(dt.Day).Append(',');	//SelectedDate
			}
			dt = calendar.Layout.GetVisibleMonth(false);																//Current displayed dt
			str.Append(dt.Year).Append(',').Append(dt.Month);
			dt = calendar.Layout.MinDate;																			//Min Date
			str.Append(',').Append(dt.Year).Append(',').Append(dt.Month).Append(',').Append(dt.Day);
			dt = calendar.Layout.MaxDate;																			//Max Date
			str.Append(',').Append(dt.Year).Append(',').Append(dt.Month).Append(',').Append(dt.Day);
		}

		// *****************************************************************************************
		//		RenderScriptMain
		// *****************************************************************************************
		private void RenderScriptMain(System.Text.StringBuilder str)
		{
			// Each flag below writes '1' when true and nothing when false, but the comma is always
			// written, so an empty field reads as false and positions never shift. The block
			// yields 18 fields in all.
			str.Append(calendar.UniqueID).Append(',');				// Set Field man
			if(calendar.Enabled)		str.Append('1');			// Set Enabled
			str.Append(',');

			if(calendar.Layout.AllowNull)	str.Append('1');		// Set AllowNull
			str.Append(',');

			if(calendar.Layout.ReadOnly)	str.Append('1');		// Set readonly
			str.Append(',');

			if(calendar.Layout.TitleFormat == TitleFormat.MonthYear)		str.Append('1');	// MonthYear
			str.Append(',');

			str.Append(dow).Append(',');															// numerical(0..6) uniqueID of first day in week

			// 0 means image or text buttons, and it is also sent when next/prev buttons are
			// hidden; 1 is short month names and 2 is full month names.
			int nextPrev = 0;
			if(calendar.Layout.ShowNextPrevMonth)
				switch(calendar.Layout.NextPrevFormat)
				{
					case NextPrevFormat.ShortMonth:		nextPrev = 1;	break;
					case NextPrevFormat.FullMonth:		nextPrev = 2;	break;
				}
			str.Append(nextPrev).Append(',');

			if(calendar.Layout.ChangeMonthToDateClicked)	str.Append('1');
			str.Append(',');

			if(calendar.autoPostValue)			str.Append('1');		// Set PostBack on select dt
			str.Append(',');

			if(calendar.autoPostMonth)			str.Append('1');		// Set PostBack on Select Month/Year
			str.Append(',');

			// Both enums go as their numeric values, so the client must use the same numbering as
			// these enums.
			str.Append((int)calendar.Layout.DayNameFormat).Append(',');
			str.Append((int)calendar.Layout.VisibleDayNames);
			str.Append(',');

			// The six day-style classes follow in this order: normal, selected, other month,
			// other-month weekend, weekend, today. The last one has no trailing comma because
			// RenderSpecificJavaScript writes the separator before the next argument.
			string css = dayStyle.CssClass;
			if(css.Length > 0)		str.Append(css);
			str.Append(',');

			css = selectedDayStyle.CssClass;
			if(css.Length > 0)		str.Append(css);
			str.Append(',');

			css = otherMonthDayStyle.CssClass;
			if(css.Length > 0)		str.Append(css);
			str.Append(',');

			css = otherWeekendDayStyle.CssClass;
			if(css.Length > 0)		str.Append(css);
			str.Append(',');

			css = weekendDayStyle.CssClass;
			if(css.Length > 0)		str.Append(css);
			str.Append(',');

			css = todayDayStyle.CssClass;
			if(css.Length > 0)		str.Append(css);
		}

		// *****************************************************************************************
		//		RenderStrings
		// *****************************************************************************************
		private void RenderStrings(System.Text.StringBuilder str)
		{
			int i;

			// The twelve full month names come first, each followed by a comma.
			for(i = 0; i < 12; ++i)
				str.Append(months[i]).Append(',');

			CalendarClientSideEvents clientSideEvents = calendar.ClientSideEvents;
			// Seven client event handler names follow, the last without a comma, so the field
			// count is 19 without short names and 31 with them.
			str.Append(clientSideEvents.InitializeCalendar).Append(',');
			str.Append(clientSideEvents.DateClicked).Append(',');
			str.Append(clientSideEvents.MonthChanged).Append(',');
			str.Append(clientSideEvents.MonthChanging).Append(',');
			str.Append(clientSideEvents.ValueChanged).Append(',');
			str.Append(clientSideEvents.ValueChanging).Append(',');
			str.Append(clientSideEvents.RenderDay);

			// Short names are appended only when that array exists, each with a leading comma.
			if(monthsShort != null)			// Has short month names
			{
				for(int i1 = 0; i1 < 12; ++i1)
					str.Append(',').Append(monthsShort[i1]);
			}
		}

		// *****************************************************************************************
		//		RenderClass
		// *****************************************************************************************
		private void RenderClass(System.Text.StringBuilder str, Infragistics.WebUI.Shared.Style s
										, string sName, int element)
		{
			// Each rule's selector is the HTML id joined to the class suffix, so several calendars
			// on one page get separate rules.
			str.Append("\r\n\t."). Append(calendar.htmlID). Append(sName);
			str.Append('{'). Append(WriteStyle(s, element)). Append('}');
		}

		// *****************************************************************************************
		//		RenderStyleClasses
		// *****************************************************************************************
		private String RenderStyleClasses()
		{
			// Design-time output uses inline styles in DrawDay and DrawDOW, so no class block is
			// needed there.
			if(calendar.designMode)			return string.Empty;

			System.Text.StringBuilder str = new System.Text.StringBuilder("\r<style type=text/css>");

			// These suffixes match the class names DrawDay and DrawDOW write at runtime.
			RenderClass(str, dayStyle				, DayClass, Day);
			RenderClass(str, weekendDayStyle		, WeekendClass, Day);
			RenderClass(str, todayDayStyle			, TodayClass, Day);
			RenderClass(str, selectedDayStyle		, SelectedClass, Day);
			RenderClass(str, otherMonthDayStyle		, OtherClass, Day);
			RenderClass(str, otherWeekendDayStyle	, OtherWeekendClass, Day);
			RenderClass(str, dayHeaderStyle			, HeaderClass, DayHeader);

			return str.Append("\r\n</style>\r").ToString();
		}

		// *****************************************************************************************
		//		RenderControl
		// *****************************************************************************************
		public override void RenderControl(HtmlTextWriter output)
		{
			// The style block is written ahead of the table so its classes are defined before the
			// cells that use them.
			w(RenderStyleClasses());
			RenderField();
			iw(@"<table cellspacing=""0"" cellpadding=""0"" id=""igcal"); w(calendar.htmlID); w(@"""");
			if(!calendar.Enabled)
				w(" disabled");
			w(@" style=""");
			// Passing Control makes WriteStyle add the calendar's own attributes as well as its
			// style.
			w(WriteStyle(calendar.ControlStyle, Control));					// render both: Control attributes and style

			w("\"");
			string tt = calendar.ToolTip;
			if(tt.Length > 0)
			{
				w(" title=\"");
				w(tt);
				w(@"""");
			}

			// This css field is shared with the inner tables; it is null when there is no class to
			// write.
			if(css != null)				// CssClass has some content
			{
				w(@" class="""); w(css); w(@"""");
			}

			wl(">");
			indent();

			// The header row and the footer row each decide on their own whether to render; the
			// day grid always renders, in a cell of height 100%.
			DrawButtons();
			iwl("<tr><td height=\"100%\">");
			indent();
			DrawCalendar(output);
			outdent();
			iwl("</td></tr>");

			DrawFooter();
			outdent();
			iwl("</table>");

			// The script is written only after the whole table has closed.
			if(!calendar.designMode)
				RenderSpecificJavaScript();
		}

		// *****************************************************************************************
		//		DrawTitle
		// *****************************************************************************************
		private void DrawTitle()
		{
			// The cell gets the id suffix TitleID and shows the title text.
			iw("<td nowrap align=\"center\" width=\"100%\" id=\"");
			w(calendar.htmlID); w("_" + TitleID);
			w(@""" style=""");
			w(WriteStyle(titleStyle, Title));
			w("\"");

			string css = titleStyle.CssClass;
			if(css.Length > 0)
			{
				w(" class=\"");
				w(css); w("\"");
			}

			w(">");
			w(title);
			wl("</td>");
		}

		// *****************************************************************************************
		//		DrawButtons : Draw Title, Next/Prev Buttons
		// *****************************************************************************************
		private void DrawButtons()
		{
			// titleFlag is a bit set: bit 1 means the title is shown and bit 2 means a month or
			// year drop-down is shown. So 0 is neither, 1 is title only, 2 is drop-downs only and
			// 3 is both.
			bool monthYear = calendar.Layout.ShowMonthDropDown || calendar.Layout.ShowYearDropDown;
			int titleFlag = monthYear ? 2 : 0;
			if(calendar.Layout.ShowTitle)
				titleFlag |= 1;

			// With nothing to show in the title area and no next/prev buttons, the whole header
			// row is left out.
			if(titleFlag == 0 && !calendar.Layout.ShowTitle && !calendar.Layout.ShowNextPrevMonth)
				return;

			iwl("<tr><td>");
			indent();
			iw(@"<table width=""100%"" height=""100%"" cellspacing=""0"" ");

			w(@"cellpadding="""); w(calendar.Layout.CellPadding.ToString()); w("\"");
			if(css != null)				// CssClass has some content
			{
				w(@" class="""); w(css); w(@"""");
			}

			// When only drop-downs are shown, the header takes the drop-down background; otherwise
			// it takes the title background. Empty and transparent colors write no bgcolor.
			Color bc = titleFlag == 2 ? dropDownStyle.BackColor : titleStyle.BackColor;
			if(!bc.IsEmpty && !bc.Equals(Color.Transparent))
			{
				w(" bgcolor=\"");
				w(ColorTranslator.ToHtml(bc));
				w(@"""");
			}
			wl("><tr>");
			indent();

			System.Text.StringBuilder row = new System.Text.StringBuilder(@"nowrap align=""center""");
			// With both title and drop-downs, the drop-downs go in a second row, so the buttons
			// span both rows.
			if(titleFlag == 3)
				row.Append(" rowspan=2");

			Unit pw = nextPrevStyle.Width;
			// Invariant culture keeps the width's decimal separator independent of the server
			// culture.
			if(!pw.IsEmpty)
				row.Append(" width=\"").Append(pw.ToString(CultureInfo.InvariantCulture)).Append("\"");

			// The same cell attributes in td are reused by the previous and next buttons.
			String image = null, monthText = null, td = row.ToString();
			string cls;

			if(calendar.Layout.ShowNextPrevMonth)
			{
				switch(calendar.Layout.NextPrevFormat)
				{
					// Month numbers are one-based and the name arrays are zero-based; a previous
					// month of February reads index 1.
					case NextPrevFormat.ShortMonth:		monthText = monthsShort[monthBefore.Month - 1];
														break;
					case NextPrevFormat.FullMonth:		monthText = months[monthBefore.Month - 1];
														break;
					// In the default format an image is used when ImagePath returns a path;
					// otherwise the fixed text is written.
					default:							image = ImagePath(calendar.Layout.PrevMonthImageUrl);
														if(image == null)
															monthText = Fix(calendar.Layout.PrevMonthText);
														break;
				}
				iw("<td ");
				w(td);
				w(" id=\""); w(calendar.htmlID); w("_"); w(PrevMonthID.ToString());
				w(@""" style=""");
				w	(WriteStyle(nextPrevStyle, PrevNext));

				w("\"");
				cls = nextPrevStyle.CssClass;
				if(cls.Length > 0)
				{
					w(" class=\"");
					w(cls); w("\"");
				}

				w(">");
				if(image == null)
					w(monthText);
				else
				{
					w("<IMG border=\"0\" src=\"");
					w(image);
					w(@""" align=""middle"">");
				}
				wl("</td>");
			}

			// Without a title or drop-downs, an empty stretching cell keeps the buttons at the two
			// edges.
			if(titleFlag == 0)
			{
				iwl("<td width=\"100%\" style=\"");
				w(WriteStyle(titleStyle, Title));
				w("\"");

				cls = titleStyle.CssClass;
				if(cls.Length > 0)
				{
					w(" class=\"");
					w(cls); w("\"");
				}

				wl("></td>");
			}
			else
			{
				if((titleFlag & 1) == 1)
					DrawTitle();
				// Drop-downs alone share the buttons' row; with a title too they are drawn after
				// this row closes (titleFlag 3).
				if(titleFlag == 2)
					DrawDropDown(false);
			}

			if(calendar.Layout.ShowNextPrevMonth)
			{
				switch(calendar.Layout.NextPrevFormat)
				{
					case NextPrevFormat.ShortMonth:		monthText = monthsShort[monthAfter.Month - 1];
														break;
					case NextPrevFormat.FullMonth:		monthText = months[monthAfter.Month - 1];
														break;
					// image can only be non-null in this default branch, and the format is the
					// same as for the previous button, so a leftover value cannot leak into the
					// text formats.
					default:							image = ImagePath(calendar.Layout.NextMonthImageUrl);
														if(image == null)
															monthText = Fix(calendar.Layout.NextMonthText);
														break;
				}
				iw("<td ");
				w(td);
				w(" id=\""); w(calendar.htmlID); w("_" + NextMonthID);
				w(@""" style=""");
				w(WriteStyle(nextPrevStyle, PrevNext));

				w("\"");
				cls = nextPrevStyle.CssClass;
				if(cls.Length > 0)
				{
					w(" class=\"");
					w(cls); w("\"");
				}

				w(">");
				if(image == null)
					w(monthText);
				else
				{
					w("<IMG border=\"0\" src=\"");
					w(image);
					w(@""" align=""middle"">");
				}
				wl("</td>");
			}
			iwl("</tr>");
			if(titleFlag == 3)
				DrawDropDown(true);

			outdent();
			iwl("</table>");
			outdent();
			iwl("</td></tr>");
		}

		// *****************************************************************************************
		//		DrawDropDown
		// *****************************************************************************************
		private void DrawDropDown(bool tr)
		{
			// Clearing the indent lets the cell start its line directly, including the optional tr
			// opening.
			wi();							// clear current indent
			if(tr)							// two lines row
				w("<tr>");
			w("<td nowrap align=\"center\" width=\"100%\" style=\"");
			w(WriteStyle(titleStyle, Title));
			w("\"");

			string css = titleStyle.CssClass;
			if(css.Length > 0)
			{
				w(" class=\"");
				w(css); w("\"");
			}
			w(">");
			wl("");

			if(calendar.Layout.ShowMonthDropDown)
			{
				indent();
				iw("<select id=\"");
				w(calendar.htmlID); w("_" + MonthDropID);
				w(@""" style=""");
				w(WriteStyle(dropDownStyle, DropDownMonth));
				w("\"");
				if(!calendar.Enabled)
					w(" disabled");

				css = dropDownStyle.CssClass;
				if(css.Length > 0)
				{
					w(" class=\"");
					w(css); w("\"");
				}
				w(">");

				// The month is taken from date, and its option is pre-selected.
				int curSelMonth = date.Month- 1;
				for(int i = 0; i < 12; ++i)
				{
					w(i == curSelMonth ? "<option selected>" : "<option>");
					w(months[i]);
					w("</option>");
				}
				w("</select>");
				wl("");
				outdent();
			}

			if(calendar.Layout.ShowYearDropDown)
			{
				indent();
				iw("<select id=\"");
				w(calendar.htmlID); w("_" + YearDropID);
				w(@""" style=""");
				w(WriteStyle(dropDownStyle, DropDownYear));
				w("\"");

				if(!calendar.Enabled)
					w(" disabled");

				css = dropDownStyle.CssClass;
				if(css.Length > 0)
				{
					w(" class=\"");
					w(css); w("\"");
				}
				w(">");

				// The year list starts count/2 years before the current year and is raised to
				// MinDate's year if lower. It ends at MaxDate's year or count years past the
				// start, whichever is smaller. For example, year 2000 with count 10 and a wide
				// min/max range gives 1995 through 2005, eleven options.
				int count = calendar.Layout.DropDownYearsNumber;
				int curDateYear = date.Year;
				int i = curDateYear - count / 2;

				int y = calendar.Layout.MinDate.Year;
				if(y > i)		i = y;

				y = calendar.Layout.MaxDate.Year;
				if(y > i + count)	y = i + count;

				for(; i <= y; ++i)
				{
					w(i == curDateYear ? "<option selected>" : "<option>");
					// Years under 1000 get one leading zero and years under 100 get a second, so
					// 150 shows as 0150 and 50 as 0050.
					if(i < 1000)		w("0");
					if(i < 100)			w("0");
					w(i.ToString(CultureInfo.InvariantCulture));
					w("</option>");
				}
				w("</select>");
				wl("");
				outdent();
			}
			w("</td>");
			if(tr)							// two lines row
				w("</tr>");
			wl();
		}

		// *****************************************************************************************
		//		DrawCalendar
		// *****************************************************************************************
		private void DrawCalendar(HtmlTextWriter output)
		{
			iw("<table width=\"100%\" height=\"100%\" cellspacing=\"");

			w(calendar.Layout.CellSpacing.ToString());			w("\" cellpadding=\"");
			w(calendar.Layout.CellPadding.ToString());			w("\"");

			if(css != null)				// CssClass has some content
			{
				w(@" class="""); w(css); w(@"""");
			}

			// With no grid lines, rules stays none and the border becomes 0; every other setting
			// keeps border 1 and sets the matching rules value.
			String rules = "none", border = "1";
			switch(calendar.Layout.ShowGridLines)
			{
				case GridLinesType.Both:		rules = "all";		break;
				case GridLinesType.Horizontal:	rules = "rows";		break;
				case GridLinesType.Vertical:	rules = "cols";		break;
				default:						border = "0";		break;
			}

			// The line color is the layout's grid color, else the control's border color, else
			// gray.
			Color color = calendar.Layout.GridLineColor;
			if(color.IsEmpty)
			{
				color = calendar.ControlStyle.BorderColor;
				if(color.IsEmpty)				color = Color.Gray;
			}
			w(" rules=\"");			w(rules);
			w("\" style=\"border-collapse:collapse;\" border=\"");			w(border);
			w(@""" bordercolor="""); w(ColorTranslator.ToHtml(color)); w(@"""");

			w(" id=\"");			w(calendar.htmlID); w("_" + CalendarID); w(@"""");
			wl(">");

			DrawDOW();

			// The grid is always 6 rows by 7 columns, 42 cells. sundayColumn is the column holding
			// Sunday given the first weekday dow: dow 1 gives column 6, and the Saturday column is
			// (6+6)%7 = 5. dow 0 gives columns 0 and 6.
			int i, sundayColumn = (7 - dow) % 7, j, k, day;
			for(i = 0; i < 6; ++i)		// weeks
			{
				iwl("<tr>"); indent();
				for(j = 0; j < 7; ++j)		// days
				{
					// k is the cell's offset from the first of the month, which sits in column
					// firstDay. Offsets past the month wrap to next-month numbering, and offsets
					// before it count back from monthBefore.Day. For example, firstDay 3 and
					// monthBefore.Day 31 make cell 0 have k -3 and day 29.
					k = j + i * 7 - firstDay;
					day = k + 1;
					if(day > numOfDays)
						day -= numOfDays;
					else if(day <= 0)
					{
						day = monthBefore.Day + day;
					}

					// The first argument is the cell index 0..41, used in the cell id. A cell is
					// "other" when k is outside 0..numOfDays-1. toDay and selDay are compared with
					// k, so they are offsets within the month.
					DrawDay(k + firstDay, day, k < 0 || !(k < numOfDays), j == sundayColumn ||
							j == ((sundayColumn + 6) % 7),
							(toDay == k), (selDay == k) );
				}
				outdent();
				iwl("</tr>");
			}
			iwl("</table>");
		}

		// *****************************************************************************************
		//		DrawDOW : Draw DOW header (MO TU WE ...
		// *****************************************************************************************
		private void DrawDOW()
		{
			// With no day names visible, the header row is left out entirely.
			if(calendar.Layout.VisibleDayNames == VisibleDays.None)	return;
			iw("<tr id=\""); w(calendar.htmlID); w("_" + DowID); wl(@""">");
			indent();

			string css = dayHeaderStyle.CssClass;
			for(int i = 0; i < 7; ++i)
			{
				iw(@"<td align=""center""");

				// Design mode writes an inline style with any user class; runtime writes the
				// shared header class plus the user class.
				if(calendar.designMode)
				{
					w(@" style=""");
					w(WriteStyle(dayHeaderStyle, Dow));
					if(css.Length > 0)
					{
						w(@""" class=""");
						w(css);
					}
				}
				else
				{
					w(@" class=""");
					w(calendar.htmlID); w(HeaderClass);
					if(css.Length > 0)
					{
						w(" ");
						w(css);
					}
				}
				w(@""">");

				// Adding i days to date0 gives the weekday of column i, and dows is indexed by
				// DayOfWeek, where Sunday is 0.
				DateTime dt = date0.AddDays(i);
				w(dows[(int)dt.DayOfWeek]);

				wl("</td>");
			}
			outdent();
			iwl("</tr>");
		}

		// *****************************************************************************************
		//		DrawFooter
		// *****************************************************************************************
		private void DrawFooter()
		{
			if(!calendar.Layout.ShowFooter)		return;

			// Child controls replace the formatted text, and then the cell gets no id and no left
			// alignment.
			bool hasControls = calendar.HasControls();
			iw(@"<tr><td nowrap style=""");
			w(WriteStyle(footerStyle, Footer));
			w("\"");

			string css = footerStyle.CssClass;
			if(css.Length > 0)
			{
				w(" class=\"");
				w(css); w("\"");
			}

			if(!hasControls)
			{
				w(" align=\"left\" id=\"");
				w(calendar.htmlID); w("_" + FooterID); w("\"");
			}

			w(">");
			if(hasControls)
			{
				wl();

				foreach(System.Web.UI.Control child in calendar.Controls)
				{
					try	{
						// A child that throws NullReferenceException or HttpException is passed
						// over, and the remaining children still render.
						child.RenderControl(o);
					}
					catch(System.NullReferenceException) {		}
					catch(System.Web.HttpException) {		}
				}

				w("\r");
				wi();
			}
			else
			{
				indent();
				// The footer format receives today's date as argument {0}, formatted under the
				// current culture.
				w(string.Format(calendar.Layout.FooterFormat, DateTime.Today));
				wl();
				outdent();
			}
			iwl("</td></tr>");
		}

		// *****************************************************************************************
		//		DrawDay : o_index to numOfDays + futureDays + firstDay
		//		DOW(0_index) - DOW(numOfDays + futureDays+ firstDay)
		// *****************************************************************************************
		private void DrawDay(int i, int day, bool other, bool weekend, bool today, bool selected)
		{
			// The style is chosen in order of priority: selected, then today, then other-month
			// (split by weekend), then weekend, then normal.
			iw(@"<td align=""center""");

			String sDay = day.ToString();
			string css;
			String className = DayClass;
			Infragistics.WebUI.Shared.Style s = dayStyle;

			if(selected)
			{
				s = selectedDayStyle;
				className = SelectedClass;
			}
			else if(today)
			{
				s = todayDayStyle;
				className = TodayClass;
			}
			else if(other)
			{
				s = weekend ? otherWeekendDayStyle : otherMonthDayStyle;
				className = weekend ? OtherWeekendClass : OtherClass;
			}
			else if(weekend)
			{
				s = weekendDayStyle;
				className = WeekendClass;
			}

			css = s.CssClass;
			if(calendar.designMode)
			{
				w(@" style=""");
				w(WriteStyle(s, Day));

				if(css.Length > 0)
				{
					w(@""" class=""");
					w(css);
				}
			}
			else
			{
				// At runtime the cell gets the id suffix "_d" plus its grid index, and the class
				// is the per-instance class from RenderStyleClasses followed by any user class.
				w(" id=\"");
				w(calendar.htmlID); w("_d" + i); w("\"");
				w(" class=\"");
				w(calendar.htmlID); w(className);
				if(css.Length > 0)
				{
					w(" ");
					w(css);
				}
			}
			w("\">");

			w(sDay);

			wl("</td>");
		}


		// *****************************************************************************************
		//		WriteStyle
		// *****************************************************************************************
		private string WriteStyle(System.Web.UI.WebControls.Style style, int element)
		{
			// Returns only CSS declarations without the surrounding quotes; a null style gives an
			// empty string.
			if(style == null)
				return string.Empty;

			System.Text.StringBuilder str = new System.Text.StringBuilder();

			if(element == Control)		// render control style and attributes
				RenderAttributes(str, calendar);

			WriteFont(str, style.Font);
			WriteBorder(str, style, null, (element == Control));

			Color color = style.BackColor;
			if(!color.IsEmpty && !color.Equals(Color.Transparent))
			{
				str.Append("background-color:").Append(ColorTranslator.ToHtml(color)).Append(';');
			}
			color = style.ForeColor;
			if(!color.IsEmpty && !color.Equals(Color.Transparent))
			{
				str.Append("color:").Append(ColorTranslator.ToHtml(color)).Append(';');
			}

			String s = null;

			switch(element)
			{
				// 14.3% is about one seventh of the row, and days and headers get it whatever
				// their style width is. Selector widths come from the layout; other elements use
				// the style width when it is set.
				case Day:		s = "14.3%";			break; //(14.3%)
				case Footer:		s = "100%";				break; // left & right trnsparent IE
				case DayHeader:		s = "14.3%";			break; // Days width
				case DropDownMonth:		s = calendar.Layout.MonthSelectorWidth.ToString(CultureInfo.InvariantCulture);	break;
				case DropDownYear:		s = calendar.Layout.YearSelectorWidth.ToString(CultureInfo.InvariantCulture);	break;
				default:	if(!style.Width.IsEmpty)
								s = style.Width.ToString(CultureInfo.InvariantCulture);
							break;
			}

			// Day cells never get a height, so the rows share the grid's height.
			if(element != Day && !style.Height.IsEmpty)
			{
				str.Append("height:");
				str.Append(style.Height.ToString(CultureInfo.InvariantCulture));
				str.Append(';');
			}

			if(s != null && s.Length > 0)
			{
				str.Append("width:");
				str.Append(s);
				str.Append(';');
			}

			// Plain web-control styles stop here, without padding, margin, cursor, background
			// image or custom rules.
			if(!(style is Infragistics.WebUI.Shared.Style))
			{
				return str.ToString();
			}

			Infragistics.WebUI.Shared.Style istyle = (Infragistics.WebUI.Shared.Style)style;

			// When WriteRect returns false for padding, the footer falls back to the layout cell
			// padding as a unitless number.
			if(!WriteRect(str, istyle.Padding))			// Padding
			{
				if(element == Footer && calendar.Layout.CellPadding > 0)
				{
					str.Append("padding:");
					str.Append(calendar.Layout.CellPadding);
					str.Append(';');
				}
			}

			WriteRect(str, istyle.Margin);				// Margin

			Infragistics.WebUI.Shared.Cursors cursor = istyle.Cursor;
			// Read-only mode forces the default cursor, so clickable parts no longer show a
			// pointer.
			if(calendar.Layout.ReadOnly)	cursor = Infragistics.WebUI.Shared.Cursors.Default;

			// Auto resolves to a pointer for clickable parts (days, buttons, drop-downs, footer)
			// and to the default cursor for all others.
			if(cursor == Infragistics.WebUI.Shared.Cursors.Auto)
			{
				switch(element)
				{
					case Day:
					case PrevNext:
					case DropDownMonth:
					case DropDownYear:
					case Footer:		cursor = Infragistics.WebUI.Shared.Cursors.Pointer;		break;
					default:	cursor = Infragistics.WebUI.Shared.Cursors.Default;		break;
				}
			}

			// For a pointer outside IE the literal "pointer" is written; every other case writes
			// the enum's name.
			s = ((!calendar.IsIE) && cursor == Infragistics.WebUI.Shared.Cursors.Pointer) ? "pointer" : cursor.ToString();
			str.Append("cursor:");
			str.Append(s);
			str.Append(';');

			s = ImagePath(istyle.BackgroundImage);		// Background image
			if(s != null)
			{
				str.Append("background-image:url(");
				str.Append(s);
				str.Append(");");
			}

			s = istyle.CustomRules;							// Custom style
			if(s != null && s.Length > 0)
			{
				// Custom rules are lower-cased and split on ';', and fragments of two characters
				// or fewer are dropped. Each kept fragment is re-terminated, so "Color:Red;;"
				// becomes "color:red;".
				string[] rules = s.ToLower(CultureInfo.InvariantCulture).Split(';');

				foreach(String cs in rules)
				{
					s = cs;
					if(s.Length > 2)
					{
						str.Append(s);
						str.Append(';');
					}
				}
			}

			return str.ToString();
		}
	}
}
