using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.WebDropDown
{
	/// <summary>
	/// A value between <b>Left</b>, <b>Center</b> or <b>Right</b> that specifies the horizontal alignment of a
	/// dropdown control's dropdown list or panel in relation to the dropdown.
	/// </summary>
	public enum DropDownAlignment
	{
		/// <summary>
		/// The left edge of the dropdown is aligned with the left edge of the control.
		/// </summary> 
		Left,
		/// <summary>
		/// The dropdown is centered in the middle of the dropdown.
		/// </summary> 
		Center,
		/// <summary>
		/// The right edge of the dropdown is aligned with the right edge of the control.
		/// </summary> 
		Right
	}

	/// <summary>
	/// The type of effect to use when showing a dropdown control's list or panel.
	/// </summary>
	public enum ExpandEffectType 
	{
		/// <summary>
		/// No effect type has been set.
		/// </summary>
		NotSet,                                
		/// <summary>
		/// The dropdown is faded in.
		/// </summary>
		Fade,   
		/// <summary>
		/// The dropdown's rectangular region is expanded in an uniform fashion. 
		/// </summary>
		Iris,
		/// <summary>
		/// Animates the dropdown by sliding it in a diagonal motion from one corner to the other.
		/// </summary>
		Slide,
		/// <summary>
		/// Animates the dropdown by creating a random disolve effect. 
		/// </summary>
		RandomDissolve,
		/// <summary>
		/// 	<para>Animates the dropdown by gradually revealing it as a gradient wipe.</para>
		/// </summary>
		GradientWipe,
		/// <summary>
		/// Animates the dropdown by gradually pixelating it.
		/// </summary>
		Pixelate 
    }
    
	/// <summary>
	/// The values for specifying the layout mode of a dropdown panel.
	/// </summary>
	public enum PanelLayout
	{
		/// <summary>
		/// The dropdown panel grows to accommodate its content. The width of the dropdown panel may be less
		/// or more than that of the dropdown.
		/// </summary>       
		/// <remarks>In this mode, the width of the panel is determined by the contents of the panel even if that
		///     width is less than, or wider than the width of the dropdown. There is no scrollbar in this mode
		///     and the full width of the dropdown panel's contents will be displayed.</remarks> 
		Auto,
		/// <summary>
		/// The dropdown panel has the same width as the dropdown control when expanded. 
		/// while the height is that of the panel's contents.
		/// </summary>
		/// <remarks>
		///     A scrollbar appears when the panel's contents are wider than the panel's width causing parts
		///     of the dropdown panel's content to be clipped off.</remarks>
		Fixed
	}
	
	/// <summary>
	/// StyleType type.
	/// </summary>
	internal enum StyleType
	{
		/// <summary>
		/// Default is the first member, so it has the value zero. An unassigned StyleType field, or
		/// default(StyleType), therefore reads as Default. Keep it first so that stays true.
		/// </summary>
		Default,
		/// <summary>
		/// Hover gets the value one from its position, since no values are assigned explicitly.
		/// Adding a member before it would change that number, which matters anywhere the value is
		/// stored or cast to an integer.
		/// </summary>
		Hover
    }
}
namespace Infragistics.WebUI.WebSchedule 
{
	/// <summary>
	/// A value that specifies the target where the 
	/// WebDateChooser is rendered.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>
		/// A value representing an uplevel browser that supports Cascading
		/// Style sheets.
		/// </summary>
		UpLevel,
		/// <summary>
		/// A value representing a downlevel browser that does not
		/// support Cascading Style sheets.
		/// </summary>
		DownLevel,
		/// <summary>
		/// A value for automatically determining the rendering based on the
		/// HTTP User Agent request.
		/// </summary>
		Auto
	}	
	/// <summary>
	/// Specify a value that specifies if the next / prev text is a triangle or small triangle
	/// </summary>
	public enum CalendarPresetNextPrevFormat
	{
		/// <summary>
		/// No Change is applied
		/// </summary>
		NoChange = -1,
		/// <summary>
		/// The Next Prev text is the same as the text in the NextPrevText Properties
		/// </summary>
		CustomText = 0,
		/// <summary>
		/// The Next Prev text is the three letter (short) abbreviation for the month
		/// </summary>
		ShortMonth = 1,
		/// <summary>
		/// The Next Prev text is the full month name
		/// </summary>
		FullMonth = 2,
		/// <summary>
		/// Will only show a small triangle for Next and Prev
		/// </summary>
		SmallTriangle = 3,
		/// <summary>
		/// Will show a big triangle for Next and Prev
		/// </summary>
		Triangle = 4
	}
	/// <summary>
	/// Specifies a value that indicates the preset style the <see cref="Calendar"/>  will use.
	/// These styles use the following properties to create the appearance:
	/// <ul>
	/// <li><see cref="Calendar.BorderColor"/></li>
	/// <li><see cref="Calendar.BorderStyle"/></li>
	/// <li><see cref="Calendar.BorderWidth"/></li>
	/// <li><see cref="Calendar.DayCss"/></li>
	/// <li><see cref="Calendar.DayHeaderCss"/></li>
	/// <li><see cref="DatesCollection.Add(DateTime, DateTime, string, System.Drawing.Color, System.Drawing.Color, System.Drawing.Color, string)"/></li>
	/// <li><see cref="Calendar.FontBold"/></li>
	/// <li><see cref="Calendar.FontItalic"/></li>
	/// <li><see cref="Calendar.FontName"/></li>
	/// <li><see cref="Calendar.FontNames"/></li>
	/// <li><see cref="Calendar.FontSize"/></li>
	/// <li><see cref="Calendar.FontUnderline"/></li>
	/// <li><see cref="Calendar.NextPrevCss"/></li>
	/// <li><see cref="Calendar.NextPrevFormat"/></li>
	/// <li><see cref="Calendar.NextPrevImages"/></li>
	/// <li><see cref="Calendar.NextPrevStyle"/></li>
	/// <li><see cref="Calendar.NextPrevText"/></li>
	/// <li><see cref="Calendar.OtherMonthDayCss"/></li>
	/// <li><see cref="Calendar.SelectedDayCss"/></li>
	/// <li><see cref="Calendar.SelectType" /></li>
	/// <li><see cref="Calendar.TitleCss"/></li>
	/// <li><see cref="Calendar.TodayDayCss"/></li>
	/// <li><see cref="Calendar.TrailingForeColor"/></li>
	/// </ul>
	/// </summary>
	public enum CalendarStylePreset
	{
		/// <summary>
		/// Default style
		/// </summary>
		Default = 0,
		/// <summary>
		/// Simple style
		/// </summary>
		Simple = 1,
		/// <summary>
		/// Professional I style
		/// </summary>
		Professional1 = 2,
		/// <summary>
		/// Professional II style
		/// </summary>
		Professional2 = 3,
		/// <summary>
		/// Classic style
		/// </summary>
		Classic = 4,
		/// <summary>
		/// Colorful I style
		/// </summary>
		Colorful1 = 5,
		/// <summary>
		/// Colorful II style
		/// </summary>
		Colorful2 = 6,
		/// <summary>
		/// Blue I style
		/// </summary>
		Blue1 = 7,
		/// <summary>
		/// Blue II style
		/// </summary>
		Blue2 = 8,
		/// <summary>
		/// Blue III style
		/// </summary>
		Blue3 = 9,
		/// <summary>
		/// Rose style
		/// </summary>
		Rose = 10,
		/// <summary>
		/// Silver style
		/// </summary>
		Silver = 11,
		/// <summary>
		/// Metal style
		/// </summary>
		Metal = 12,
		/// <summary>
		/// Light Gray I style
		/// </summary>
		LightGray1 = 13,
		/// <summary>
		/// Light Gray II style
		/// </summary>
		LightGray2 = 14,
		/// <summary>
		/// Light Gray III style
		/// </summary>
		LightGray3 = 15,
		/// <summary>
		/// Light Gray with Borders style
		/// </summary>
		LightGrayWithBorders = 16,
		/// <summary>
		/// Blue with Borders style
		/// </summary>
		BlueWithBorders = 17,
		/// <summary>
		/// Black style
		/// </summary>
		Black = 18
	
	}
	/// <summary>
	/// This enumeration describe valid DateFormats
	/// </summary>
	public enum DateFormat
	{
		/// <summary>
		/// Short format. For example: 1/3/2002
		/// </summary>
		Short,
		/// <summary>
		/// Long Format. For Example: Thursday, January 03, 2002
		/// </summary>
		Long
	}
	/// <summary>
	/// Specifies a value that determines what type of grid lines are visible in the <see cref="WebSchedule.Calendar"/>.
	/// </summary>
	/// <seealso cref="Calendar.GridLines" />
	public enum GridLinesType
	{
		/// <summary>
		/// No grid lines.
		/// </summary>
		None, 
		/// <summary>
		/// Vertical grid lines only.
		/// </summary> 
		Vertical, 
		/// <summary>
		/// Horizontal grid lines only. 
		/// </summary>
		Horizontal, 
		/// <summary>
		/// Both horizontal and vertical grid lines.
		/// </summary> 
		Both
	}
	/// <summary>
	/// An interface for WebDateChooser.Calendar 
	/// </summary>
	public interface ICalendar 
	{
		/// <summary>
		/// Gets/Sets the Calendar SelectedDate
		/// </summary>
		DateTime SelectedDate { get; set; }
	}
	/// <summary>
	/// An interface for the WebDateChooser.DropDownVisible
	/// </summary>
	public interface ICanDropDown 
	{
		/// <summary>
		/// Gets or sets a value that determines the visibility of a control that implemented this interface
		/// </summary>
		bool DropDownVisible { get; set; }
	}
	/// <summary>
	/// This enumeration describe if the either all days are visible, week days only are visible or no
	/// days are visible at all.
	/// </summary>
	public enum VisibleDays
	{
		/// <summary>
		/// All Days of the month are visible 
		/// </summary>
		AllDays, 
		/// <summary>
		/// Monday - Friday are visible, 
		/// Saturday and Sunday are not visible
		/// </summary>
		WeekDays,
		/// <summary>
		/// Not Visible, none of the days are visible
		/// </summary>
		None
	}
	
}
