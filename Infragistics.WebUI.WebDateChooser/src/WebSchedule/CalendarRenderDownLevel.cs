/*
 * Renders the calendar as nested HTML tables styled through attributes, inline styles and font
 * tags, where each clickable part is an anchor whose href is calendar.postMethod followed by a
 * numeric code and a closing parenthesis. RenderControl writes the hidden field and the outer
 * table, then the header row (DrawButtons), the day grid (DrawCalendar) and the footer
 * (DrawFooter). The height field is a budget shared by these steps: each row drawn takes its
 * share, and DrawCalendar splits what is left over six week rows.
 */
using System;
using System.Web.UI;
using System.Text;
using System.Globalization;
using System.Drawing;
using RenderFontStyle = Infragistics.WebUI.Shared.RenderFontStyle;
using Style = Infragistics.WebUI.Shared.Style;
using Unit = System.Web.UI.WebControls.Unit;
using WebCtlStyle = System.Web.UI.WebControls.Style;
using UnitType = System.Web.UI.WebControls.UnitType;
using BorderStyle = System.Web.UI.WebControls.BorderStyle;			
using NextPrevFormat = System.Web.UI.WebControls.NextPrevFormat;


namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// WebCalendarRenderDownLevel
	/// </summary>
	internal class CalendarRenderDownLevel : CalendarRendererBase
	{
		/// <summary>
		/// Height budget in the calendar's height unit; it is 0 when the height is unset or a
		/// percentage, and then no row subtracts from it. The divisors 9 (header with a footer), 8
		/// (footer) and 7 (day names) give every row an equal share: 280 with all rows shown loses
		/// about 31.1 at each step, leaving 186.7, or 31.1 per week row.
		/// </summary>
		private double height = 0.0;
		/// <summary>
		/// Width attribute of the outer table, reused on the header and day tables so all three
		/// match; empty when no width is set.
		/// </summary>
		private string widthString = string.Empty;
		/// <summary>
		/// Set by DrawCalendar and written by DrawDay on the first cell of each week row only.
		/// </summary>
		private string dayHeight = string.Empty;

		#region constructor
		public CalendarRenderDownLevel(WebCalendar calendar)
		{
			this.calendar = calendar;
		}
		#endregion constructor

        #region methods
        #region methodsPrivate
        private void RenderSpecificJavaScript()
        {
        }

		#region rendering
		#region public
		public override void RenderControl(HtmlTextWriter output)
		{
			RenderField();
			iw("<table cellspacing=\"0\" cellpadding=\"0\"");
			if (!calendar.Enabled)
				w(" disabled");
			Unit width = calendar.width;
			widthString = string.Empty;
			if (!width.IsEmpty)
			{
				widthString = " width=\"" + width.ToString(CultureInfo.InvariantCulture) + "\"";
				w(widthString);
			}
			Unit height = calendar.height;
			this.height = 0;
			if (!height.IsEmpty)
			{
				w(" height=\"");
				w(height.ToString(CultureInfo.InvariantCulture));
				w("\"");
				if (height.Type != UnitType.Percentage)
					this.height = height.Value;
			}
			WebCtlStyle cs = calendar.ControlStyle;
			// An explicit positive width is used as is; a border style other than NotSet with no
			// width gets 1; in every other case no border attribute is written.
			int borderWidth = 0;
			Unit bw = cs.BorderWidth;
            if (cs.BorderStyle != BorderStyle.None)
            {
                if (bw.IsEmpty || bw.Value > 0)
                {
                    if (!bw.IsEmpty)
                        borderWidth = (int)bw.Value;
                    else if (cs.BorderStyle != BorderStyle.NotSet)
                        borderWidth = 1;
                }
            }
			if (borderWidth > 0)
			{
				w(" border=\"" + borderWidth);
				w("\"");
				Color bc = cs.BorderColor;
				if (!bc.IsEmpty)
				{
					w(" borderColor=\"");
					w(System.Drawing.ColorTranslator.ToHtml(bc));
					w("\"");
				}
			}
			w(" rules=\"none\"");
			WriteStyle(cs);
			wl(">");
			indent();
			DrawButtons();
			// The footer's own height is used when its unit matches the calendar's, else an eighth
			// of what the header left.
			if (this.height > 7 && calendar.Layout.ShowFooter)
			{
				Unit h = footerStyle.Height;
				if (!h.IsEmpty && h.Type == calendar.height.Type)
					this.height -= h.Value;
				else
					this.height -= this.height / 8;
			}
			iwl("<tr><td>");
			indent();
			DrawCalendar(output);
			outdent();
			iwl("</td></tr>");
            DrawFooter();
			outdent();
			iwl("</table>");
            if (!calendar.designMode)
                RenderSpecificJavaScript();
		}
		#endregion public
		#region private
		private void DrawTitle()
		{
			iw("<td nowrap align=\"center\"");
			WriteStyle(titleStyle);
			w(">");            
			DrawText(titleStyle, title);
			wl("</td>");
		}

		/// <summary>
		/// Writes the header row as its own table. titleFlag has bit 1 for the title and bit 2 for
		/// the dropdowns: 0 gives an empty middle cell, 1 the title, and 2 the dropdowns in the
		/// same row. With 3, the title sits above a second row of dropdowns, and the prev and next
		/// cells get rowspan=2 so they stand beside both rows.
		/// </summary>
		private void DrawButtons()
		{
			int titleFlag = 0;
			bool dd = calendar.Layout.ShowMonthDropDown || 
				calendar.Layout.ShowYearDropDown;
			bool nextPrevMonth = calendar.Layout.ShowNextPrevMonth;
			bool showTitle = calendar.Layout.ShowTitle;
			if (dd)
			{
				titleFlag = 2;
			}
			if (showTitle)
			{
				titleFlag |= 1;
			}
			if (titleFlag ==0 && !showTitle && !nextPrevMonth) {
				return;
			}
			iwl("<tr><td>");
			indent();
			iw("<table cellspacing=\"0\" cellpadding=\"");
			w(calendar.Layout.CellPadding.ToString());
			w("\"");
			if (css != null) {
				w(" class=\"");
				w(css);
				w("\"");
			}
			w(widthString);
			Unit bw = nextPrevStyle.BorderWidth;
			int border = !nextPrevMonth || bw.IsEmpty ? 0 : (int)bw.Value;
			w(" border=\"" + border);
			w("\"");
			// With only dropdowns the header takes their back color, otherwise the title's; an
			// empty or transparent color writes no bgcolor.
			Color bg = titleFlag == 2 ? dropDownStyle.BackColor : titleStyle.BackColor;
			if (!bg.IsEmpty && !bg.Equals(Color.Transparent))
			{
				w(" bgcolor=\"");
				w(System.Drawing.ColorTranslator.ToHtml(bg));
				w("\"");
			}
			wl("><tr>");
			indent();
			StringBuilder sb = new StringBuilder("nowrap align=\"center\"");
			if (titleFlag == 3)
			{
				sb.Append(" rowspan=2");
			}
			Unit size = nextPrevStyle.Width;
			if (!size.IsEmpty)
			{
				sb.Append(" width=\"").Append(size.ToString(CultureInfo.InvariantCulture)).Append("\"");
			}
			string td = sb.ToString();
			string img = null;
			string text = null;
			if (nextPrevMonth)
			{
				// The header's share is its own height if the unit matches, else a ninth with a
				// footer or an eighth without, so that all rows share equally.
				if (height > 8)
				{
					size = nextPrevStyle.Height;
					if (!size.IsEmpty && size.Type == calendar.height.Type)
						height -= size.Value;
					else
						height -= height / (calendar.Layout.ShowFooter ? 9 : 8);
				}
				// ShortMonth and FullMonth label the button with the previous month's name; any
				// other format uses the image when ImagePath finds one, else the escaped
				// PrevMonthText. The previous-month button sends code 350 and the next-month one
				// 351.
				switch (calendar.Layout.NextPrevFormat)
				{
					case NextPrevFormat.ShortMonth: text = monthsShort[monthBefore.Month-1]; break;
					case NextPrevFormat.FullMonth: text = months[monthBefore.Month-1]; break;
					default:
						if ((img = ImagePath(calendar.Layout.PrevMonthImageUrl)) == null)
							text = Fix(calendar.Layout.PrevMonthText);
						break;
				}
                iw("<td ");
				w(td);
				WriteStyle(nextPrevStyle);
				w(">");
				w("<a href=");
				w(calendar.postMethod + "350)\">");
				if (img == null)
					DrawText(nextPrevStyle, text);
				else
				{
					w("<IMG border=\"0\" src=\"");
					w(img);
					w("\" align=\"middle\">");
				}
				w("</a>");
                wl("</td>");
			}
			if (titleFlag == 0)
			{
                iwl("<td></td>");
			}
			else
			{
				if ((titleFlag & 1) == 1)
					DrawTitle();
				if (titleFlag == 2)
					DrawDropDown(false);
			}
			if (nextPrevMonth)
			{
				switch (calendar.Layout.NextPrevFormat)
				{
					case NextPrevFormat.ShortMonth: text = monthsShort[monthAfter.Month-1]; break;
					case NextPrevFormat.FullMonth: text = months[monthAfter.Month-1]; break;
					default:
						if ((img = ImagePath(calendar.Layout.NextMonthImageUrl)) == null)
							text = Fix(calendar.Layout.NextMonthText);
						break;
				}
                iw("<td ");
				w(td);
				WriteStyle(nextPrevStyle);
				w(">");
				w("<a href=");
				w(calendar.postMethod + "351)\">");
				if (img == null)
					DrawText(nextPrevStyle, text);
				else
				{
					w("<IMG border=\"0\" src=\"");
					w(img);
					w("\" align=\"middle\">");
				}
				w("</a>");
                wl("</td>");
			}
			iwl("</tr>");
			if (titleFlag == 3)
				DrawDropDown(true);
			outdent();
            iwl("</table>");
			outdent();
			iwl("</td></tr>");
		}

		/// <summary>
		/// Writes one cell holding the month select, the year select or both, wrapped in its own
		/// row when tr is true. A change posts a code built in the browser from selectedIndex: 300
		/// to 311 for months, and for years the first listed year plus the index, which is the
		/// chosen year itself.
		/// </summary>
		private void DrawDropDown(bool tr)
		{
			wi();
			if (tr)
				w("<tr>");
			w("<td nowrap align=\"center\"");
			WriteStyle(titleStyle);
			w(">");
            wl("");
			if (calendar.Layout.ShowMonthDropDown)
			{
				indent();
                iw("<select onchange=");
				w(calendar.postMethod + "300+this.selectedIndex)\"");
				if (!calendar.Enabled)
					w(" disabled");
				WriteStyle(dropDownStyle);
				if (! calendar.Layout.MonthSelectorWidth.IsEmpty) {
					w(" width=\"");
					w(calendar.Layout.MonthSelectorWidth.ToString(CultureInfo.InvariantCulture));
					w("\"");
				}
				w(">");
				int m = date.Month-1;
				for (int n = 0; n < 12; n++)
				{
					w(n == m ? "<option selected>" : "<option>");
					w(months[n]);
					w("</option>");
				}
				w("</select>");
                wl("");
				outdent();
			}
			if (calendar.Layout.ShowYearDropDown)
			{
				indent();
				// The year list is centred on the shown year, then clipped to MinDate and MaxDate.
				// With DropDownYearsNumber 10 and year Y, it runs from Y-5 to Y+5 when both limits
				// allow, which is num+1 entries; if Y falls outside the clipped range, no option
				// is marked selected.
				int num = calendar.Layout.DropDownYearsNumber;
				int y = date.Year;
				int firstYear = y - num/2;
				int minYear = calendar.Layout.MinDate.Year;
				if (minYear > firstYear)
					firstYear = minYear;
				int lastYear = calendar.Layout.MaxDate.Year;
				int maxYear = firstYear + num;
				if (lastYear > maxYear)
					lastYear = maxYear;
                iw("<select onchange=");
				w(calendar.postMethod);
				w(firstYear.ToString()+"+this.selectedIndex)\"");
				if (!calendar.Enabled)
					w(" disabled");
				WriteStyle(dropDownStyle);
				if (!calendar.Layout.YearSelectorWidth.IsEmpty) {
					w(" width=\"");
					w(calendar.Layout.YearSelectorWidth.ToString(CultureInfo.InvariantCulture));
					w("\"");
				}
				w(">");
				for (int yy = firstYear; yy <= lastYear; yy++)
				{
					w((yy == y) ? "<option selected>": "<option>");
					w(""+yy);
					w("</option>");
				}
				w("</select>");
                wl("");
				outdent();
			}
			w("</td>");
			if (tr)
				w("</tr>");
			wl();
		}

		private void DrawCalendar(HtmlTextWriter output)
		{
			iw("<table");
			w(widthString);
			w(" cellspacing=\""+ calendar.Layout.CellSpacing+"\" cellpadding=\""+calendar.Layout.CellPadding+"\"");
			if (css != null) {
				w(" class=\"");
				w(css);
				w("\"");
			}
			string gridStyle = null;
			switch (calendar.Layout.ShowGridLines)
			{
				case GridLinesType.Both: gridStyle = "all"; break;
				case GridLinesType.Horizontal: gridStyle = "rows"; break;
				case GridLinesType.Vertical: gridStyle = "cols"; break;
			}
			if (gridStyle != null)
			{
				w(" rules=\"");
				w(gridStyle);
				w("\" border=\"1\"");
			}
			else
				w(" border=\"0\"");
			wl(">");
			DrawDOW();
			// An explicit day style height wins. Otherwise, the budget left after the header,
			// footer and day names is split evenly over the six week rows, in the calendar's
			// height unit.
			dayHeight = string.Empty;
			{
				Unit dh = dayStyle.Height;
				if (!dh.IsEmpty)
					dayHeight = dayStyle.Height.ToString(CultureInfo.InvariantCulture);
				else if (height > 6)
					dayHeight = new Unit(height/6, this.calendar.height.Type).ToString(CultureInfo.InvariantCulture);
                if (dayHeight.Length > 0)
                    dayHeight = " height=\"" + dayHeight + "\"";
			}
			// With dow 0 Sunday is column 0 and Saturday column 6; with dow 1 (Monday first)
			// Sunday is column 6 and Saturday column 5. These two columns get the weekend styles.
			int sundayColumn = (7-dow) % 7;
			for (int w = 0; w < 6 ; w++)
			{
				iwl("<tr>");
				indent();
				for (int d = 0; d < 7; d++)
				{
					// i is the offset from the first of the month: negative for previous-month
					// days, numOfDays or more for the next month. With firstDay 3 and a 31-day
					// previous month, cell 0 has i -3 and shows 31-2 = 29. With numOfDays 30, i 30
					// shows 1. DrawDay gets the cell index, while today and selected compare i.
					int i = d + w * 7 - firstDay;
					int day = i + 1;
					if (day > numOfDays)
						day -= numOfDays;
					else if (day <= 0)
						day = monthBefore.Day + day;
					DrawDay(i + firstDay, day,
						i < 0 || i >= numOfDays,
						d == sundayColumn ||
						d == (sundayColumn + 6) % 7,
						toDay == i,
						selDay == i);
				}
				outdent();
				iwl("</tr>");
			}
			iwl("</table>");
		}

		/// <summary>
		/// Writes the day-name row after taking its share of the height budget; only the first cell
		/// carries an explicit height. Names come from the weekday of each date counted from date0,
		/// so the headers follow the chosen first day of the week.
		/// </summary>
		private void DrawDOW()
		{
			VisibleDays vd = calendar.Layout.VisibleDayNames;
			if (vd == VisibleDays.None) 
				return;
			
			Unit headerHeight = dayHeaderStyle.Height;
			if (height > 7) 
			{
				if (!headerHeight.IsEmpty && headerHeight.Type == calendar.height.Type)
					height -= headerHeight.Value;
				else
					height -= height/7;
			}
			iw("<tr>");
			indent();
			for (int i = 0; i < 7; ++i)
			{
				iw("<td align=\"center\"");
				if (i == 0 && !headerHeight.IsEmpty) 
				{
					w(" height=\"");
					w(headerHeight.ToString(CultureInfo.InvariantCulture));
					w("\"");
				}
				WriteStyle(dayHeaderStyle);
				w(">");
				DateTime day = date0.AddDays(i);				
				DrawText(dayHeaderStyle, dows[(int)day.DayOfWeek]);
				wl("</td>");
			}
			outdent();
			iwl("</tr>");
		}


		/// <summary>
		/// If the calendar has child controls, each is rendered into the shared writer, and a child
		/// throwing NullReferenceException or HttpException is passed over so the rest still
		/// render. Otherwise the footer is a left-aligned link sending code 352, whose text is
		/// FooterFormat applied to today's date.
		/// </summary>
		private void DrawFooter()
		{
			if (!calendar.Layout.ShowFooter) 
				return;

			bool hasControls = calendar.HasControls();
			iw("<tr><td nowrap");
			WriteStyle(footerStyle);
			if (!footerStyle.Height.IsEmpty) 
			{
				w(" height=\"");
				w(footerStyle.Height.ToString(CultureInfo.InvariantCulture));
				w("\"");
			}
			if (!hasControls)
			{
				w(" align=\"left\"");
			}
			w(">");

			if (hasControls) 
			{
				wl();
				foreach (System.Web.UI.Control child in calendar.Controls)
				{
					try
					{
						child.RenderControl(o);
					}
					catch (NullReferenceException)
					{
						
					}
                    catch (System.Web.HttpException)
                    {
                    }
				}
				w("\r");
				wi();
			}
			else 
			{
				indent();
				w("<a href=");
				w(calendar.postMethod + "352)\">");
				DrawText(footerStyle, string.Format(calendar.Layout.FooterFormat
					, DateTime.Today));
				w("</a>");
				wl();
				outdent();
			}
			iwl("</td></tr>");
		}

		/// <summary>
		/// Style priority is selected, today, other month (weekend or not), weekend, then plain
		/// day. The link code sends the bare day (1 to 31) for previous-month days, 100 plus the
		/// day for the shown month and 200 plus the day for the next month. The cell index decides
		/// which applies: in cells 0 to 9 a day under 10 is this month, cells 10 to 27 are always
		/// this month, and from cell 28 a day under 20 is next month. With firstDay 3, cell 1
		/// showing 30 sends 30 and cell 5 sends 103.
		/// </summary>
		private void DrawDay(int i, int day, bool other, bool weekend, bool today, bool selected)
		{
			iw("<td align=\"center\"");
            Style style = dayStyle;
			if (selected)
				style = selectedDayStyle;
			else if (today)
				style = todayDayStyle;
			else if (other)
				style = weekend ? otherWeekendDayStyle : otherMonthDayStyle;
			else if (weekend)
				style = weekendDayStyle;
			WriteStyle(style);
			if (i % 7 == 0)
				w(dayHeight);
			w(">");
			// a date has a unique id associated with it that is more than simply its position on the calendar
			if (i < 10)
				i = day < 10 ? 100+day : day;
			else if (i < 28)
				i = 100+day;
			else
				i = day < 20 ? 200+day : 100+day;
			w("<a href=");
			w(calendar.postMethod+(i));
			w(")\">");
			DrawText(style, day.ToString());
			w("</a>");
			wl("</td>");
		}

		/// <summary>
		/// Turns a style into a bgColor attribute, a class attribute, and one inline style holding
		/// fore color, padding, margin, background image and custom rules. Custom rules are
		/// lowercased and split on semicolons, and parts of two characters or fewer are dropped. A
		/// style text shorter than five characters is not written.
		/// </summary>
		private void WriteStyle(WebCtlStyle style)
		{
			if (style == null)
				return;
			Color c = style.BackColor;
			if (!c.IsEmpty && !c.Equals(Color.Transparent))
			{
				w(" bgColor=\"");
				w(System.Drawing.ColorTranslator.ToHtml(c));
				w("\"");
			}
			string ss = style.CssClass;
			if (ss.Length > 0)
			{
				w(" class=\"");
				w(ss);
				w("\"");
			}
			StringBuilder sb = new StringBuilder();
			c = style.ForeColor;
			if (!c.IsEmpty && !c.Equals(Color.Transparent))
			{
				sb.Append("color:").Append(System.Drawing.ColorTranslator.ToHtml(c)).Append(';');
			}
			if (style is Style)
			{
				Style ws = (Style)style;
				WriteRect(sb, ws.Padding);
				WriteRect(sb, ws.Margin);
				ss = ImagePath(ws.BackgroundImage);
				if (ss != null)
				{
					sb.Append("background-image:url(").Append(ss).Append(");");
				}
				ss = ws.CustomRules;
				if (ss != null && ss.Length > 0)
				{
					foreach(string s in ss.ToLower(CultureInfo.InvariantCulture).Split(';'))
					{
						ss = s;
						if (ss.Length > 2)
						{
							sb.Append(ss).Append(';');
						}
					}
				}
			}
			if (sb.Length < 5)
				return;
			w(" style=\"");
			w(sb.ToString());
			w("\"");
		}
		#endregion private
		#endregion rendering
		#endregion methodsPrivate
		#endregion methods
	}
}
