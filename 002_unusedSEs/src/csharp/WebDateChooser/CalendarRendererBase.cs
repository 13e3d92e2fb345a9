using System;
using System.Web.UI;
using System.Drawing;
using WebControl = System.Web.UI.Control;
using WebRenderer = Infragistics.WebUI.Shared.RendererBase;
using RenderFontStyle = Infragistics.WebUI.Shared.RenderFontStyle;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// WebCalendarRendererBase
	/// </summary>
	internal abstract class CalendarRendererBase : WebRenderer
	{
		#region constructor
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
        #endregion constructor
        #region methods

        #region methodsPublic

        #region rendering
        public abstract void RenderControl(HtmlTextWriter o);
        #endregion rendering
        #endregion methodsPublic
        #region methodsInternal

        #region rendering
        internal string Fix(string s)
        {
            return s.Replace(">", "&gt").Replace("<", "&lt");
        }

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
