/*
 * Writes a preset look into a WebCalendar's layout. The layout's appearance is reset first when
 * asked or for Default, and the preset is recorded on the calendar. For any other preset, one row
 * of the looks table is copied into the layout's styles, with empty entries becoming Color.Empty.
 * Last, the next/previous month format is applied, and this step runs independently of the preset.
 * The class holds only static members and has no instances.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Drawing;
	using System.Web.UI.WebControls;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
	///     Applies the preset looks of <see cref="CalendarStylePreset"/> to the layout of a <see cref="WebCalendar"/>.
	/// </summary>
	internal sealed class CalendarStylePresets
	{
		#region looks

		// One row a preset, in the order of CalendarStylePreset (Default has no row):
		// font, back, fore, border, title back, title fore, day header back, day header fore,
		// weekend back, other month fore, selected back, selected fore, today back, footer back
		private static readonly string[][] looks = new string[][]
		{
			new string[]{ "Verdana",		"#FFFFFF", "#000000", "#999999", "#999999", "#FFFFFF", "#FFFFFF", "#333333", "",		"#999999", "#666666", "#FFFFFF", "#CCCCCC", ""		  }, // Simple
			new string[]{ "Verdana",		"#FFFFFF", "#003399", "#3366CC", "#003399", "#CCCCFF", "#99CCCC", "#336666", "",		"#999999", "#009999", "#CCFF99", "#99CCCC", "#CCCCFF" }, // Professional1
			new string[]{ "Tahoma",		"#FFFFFF", "#000000", "#000000", "#333399", "#FFFFFF", "#CCCCCC", "#333333", "#EEEEEE", "#999999", "#333399", "#FFFFFF", "#CCCCCC", "#CCCCCC" }, // Professional2
			new string[]{ "Times New Roman","#FFFFFF", "#000000", "#000000", "#FFFFFF", "#000000", "#FFFFFF", "#000000", "",		"#808080", "#000000", "#FFFFFF", "#CCCCCC", ""		  }, // Classic
			new string[]{ "Verdana",		"#FFFFCC", "#663399", "#FFCC66", "#990000", "#FFFFCC", "#FFCC66", "#663399", "#FFFFEE", "#CC9966", "#CCCCFF", "#663399", "#FFCC66", "#FFCC66" }, // Colorful1
			new string[]{ "Verdana",		"#FFFFFF", "#000000", "#CC3333", "#CC3333", "#FFFFFF", "#FFCC00", "#660000", "#FFFFCC", "#999999", "#CC3333", "#FFFFFF", "#FFCC00", "#FFCC00" }, // Colorful2
			new string[]{ "Verdana",		"#FFFFFF", "#003366", "#336699", "#336699", "#FFFFFF", "#C6DBEF", "#003366", "#EFF3FB", "#99AACC", "#336699", "#FFFFFF", "#C6DBEF", "#C6DBEF" }, // Blue1
			new string[]{ "Tahoma",		"#EFF3FB", "#000066", "#000066", "#000066", "#FFFFFF", "#6699CC", "#FFFFFF", "#DDE7F7", "#8899BB", "#000066", "#FFFFFF", "#6699CC", "#6699CC" }, // Blue2
			new string[]{ "Arial",			"#DDEEFF", "#003399", "#6699FF", "#6699FF", "#FFFFFF", "#99BBFF", "#003399", "#CCDDFF", "#6688BB", "#003399", "#FFFFFF", "#FFFFFF", "#99BBFF" }, // Blue3
			new string[]{ "Verdana",		"#FFF5F5", "#660033", "#CC6699", "#CC6699", "#FFFFFF", "#FFCCDD", "#660033", "#FFE8EE", "#CC99AA", "#990033", "#FFFFFF", "#FFCCDD", "#FFCCDD" }, // Rose
			new string[]{ "Tahoma",		"#F5F5F5", "#333333", "#A0A0A0", "#C0C0C0", "#000000", "#E0E0E0", "#333333", "#EBEBEB", "#A0A0A0", "#808080", "#FFFFFF", "#DCDCDC", "#E0E0E0" }, // Silver
			new string[]{ "Arial",			"#E8E8E8", "#222222", "#666666", "#666666", "#FFFFFF", "#999999", "#FFFFFF", "#DDDDDD", "#888888", "#333333", "#FFFFFF", "#BBBBBB", "#999999" }, // Metal
			new string[]{ "Verdana",		"#FAFAFA", "#333333", "#CCCCCC", "#EEEEEE", "#333333", "#F5F5F5", "#666666", "",		"#AAAAAA", "#CCCCCC", "#000000", "#EEEEEE", "#F5F5F5" }, // LightGray1
			new string[]{ "Tahoma",		"#FFFFFF", "#333333", "#D3D3D3", "#D3D3D3", "#000000", "#F0F0F0", "#333333", "#F7F7F7", "#B0B0B0", "#A9A9A9", "#FFFFFF", "#F0F0F0", "#F0F0F0" }, // LightGray2
			new string[]{ "Arial",			"#F0F0F0", "#000000", "#C0C0C0", "#DCDCDC", "#000000", "#E8E8E8", "#000000", "#E4E4E4", "#999999", "#696969", "#FFFFFF", "#FFFFFF", "#DCDCDC" }, // LightGray3
			new string[]{ "Verdana",		"#FFFFFF", "#333333", "#999999", "#E0E0E0", "#000000", "#EEEEEE", "#333333", "#F5F5F5", "#AAAAAA", "#999999", "#FFFFFF", "#E0E0E0", "#EEEEEE" }, // LightGrayWithBorders
			new string[]{ "Verdana",		"#FFFFFF", "#003366", "#336699", "#336699", "#FFFFFF", "#DDE7F7", "#003366", "#EFF3FB", "#99AACC", "#003366", "#FFFFFF", "#C6DBEF", "#DDE7F7" }, // BlueWithBorders
			new string[]{ "Verdana",		"#000000", "#FFFFFF", "#666666", "#333333", "#FFFFFF", "#222222", "#CCCCCC", "#111111", "#666666", "#FFFFFF", "#000000", "#444444", "#222222" }  // Black
		};

		#endregion looks

		private CalendarStylePresets()
		{
		}

		/// <summary>
		///     Applies a preset look and a next/previous month format to the calendar's layout.
		/// </summary>
		/// <param name="calendar">The calendar to change.</param>
		/// <param name="preset">The look to apply.</param>
		/// <param name="nextPrevMonthFormat">The next/previous month format, or NoChange.</param>
		/// <param name="reset">Reset the appearance of the layout first.</param>
		internal static void Preset(WebCalendar calendar, CalendarStylePreset preset, CalendarPresetNextPrevFormat nextPrevMonthFormat, bool reset)
		{
			CalendarLayout layout = calendar.Layout;

			// Default restores the appearance even without reset; after that, only the
			// month-format step below acts.
			if ( reset || preset == CalendarStylePreset.Default )
				layout.ResetAppearance();
			// The preset is stored after any reset, so the calendar records it even for Default.
			calendar.preset = preset;

			if ( preset != CalendarStylePreset.Default )
			{
				// The table comment puts the rows in CalendarStylePreset order with no row for
				// Default, so a preset whose value is 1 reads row 0.
				string[] look = looks[(int)preset - 1];

				// The font size is fixed at 8 points and the border at 1 solid pixel for every
				// preset; only the font name and the colors come from the row.
				layout.CalendarStyle.Font.Names = new string[]{ look[0] };
				layout.CalendarStyle.Font.Size = FontUnit.Point(8);
				layout.CalendarStyle.BackColor = ToColor(look[1]);
				layout.CalendarStyle.ForeColor = ToColor(look[2]);
				layout.CalendarStyle.BorderColor = ToColor(look[3]);
				layout.CalendarStyle.BorderStyle = BorderStyle.Solid;
				layout.CalendarStyle.BorderWidth = Unit.Pixel(1);
				SetColors(layout.TitleStyle, look[4], look[5], true);
				// DropDownStyle reuses the title back color, and NextPrevStyle the title fore
				// color.
				SetColors(layout.DropDownStyle, look[4], "", false);
				SetColors(layout.NextPrevStyle, "", look[5], true);
				SetColors(layout.DayHeaderStyle, look[6], look[7], true);
				// An empty weekend entry, as in several rows, becomes Color.Empty like each ""
				// passed here.
				SetColors(layout.WeekendDayStyle, look[8], "", false);
				SetColors(layout.OtherMonthDayStyle, "", look[9], false);
				SetColors(layout.SelectedDayStyle, look[10], look[11], true);
				SetColors(layout.TodayDayStyle, look[12], "", true);
				SetColors(layout.FooterStyle, look[13], "", false);

				// Only these two presets turn on both grid lines, and they reuse the border color
				// from look[3].
				if ( preset == CalendarStylePreset.LightGrayWithBorders || preset == CalendarStylePreset.BlueWithBorders )
				{
					layout.ShowGridLines = GridLinesType.Both;
					layout.GridLineColor = ToColor(look[3]);
				}
			}

			switch ( nextPrevMonthFormat )
			{
				case CalendarPresetNextPrevFormat.NoChange:
					break;
				// Both triangle formats switch to custom text and set the arrows from the escaped
				// characters.
				case CalendarPresetNextPrevFormat.SmallTriangle:
					layout.NextPrevFormat = NextPrevFormat.CustomText;
					layout.PrevMonthText = "\u25C2";
					layout.NextMonthText = "\u25B8";
					break;
				case CalendarPresetNextPrevFormat.Triangle:
					layout.NextPrevFormat = NextPrevFormat.CustomText;
					layout.PrevMonthText = "\u25C0";
					layout.NextMonthText = "\u25B6";
					break;
				default:
					// Any other format is cast by its number to the NextPrevFormat member with the
					// same value.
					layout.NextPrevFormat = (NextPrevFormat)nextPrevMonthFormat;
					break;
			}
		}

		private static void SetColors(Style style, string back, string fore, bool bold)
		{
			// Both colors are always written, so a "" replaces an earlier color with Color.Empty.
			// Bold is only ever set, never cleared.
			style.BackColor = ToColor(back);
			style.ForeColor = ToColor(fore);
			if ( bold )
				style.Font.Bold = true;
		}

		private static Color ToColor(string html)
		{
			// Empty text gives Color.Empty. Anything else goes through ColorTranslator.FromHtml,
			// which parses the #-prefixed hex form used in the table.
			return html.Length == 0 ? Color.Empty : ColorTranslator.FromHtml(html);
		}
	}
}
