namespace Infragistics.WebUI.WebSchedule
{
	using System;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Web.UI.WebControls;

	/// <summary>
	/// Base calendar, used for public class member visibility.
	/// </summary>
	public abstract class CalendarBase : WebControl, ICalendar
	{
		/// <summary>Gets or sets the currently selected date. </summary>
		/// <value>The selected date.</value>
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.DateTime SelectedDate
		{
			// The base setter discards the value; only an override can keep a selection.
			set{}
			// Without an override this always returns today's date.
			get { return System.DateTime.Today; }
		}
	}
}
