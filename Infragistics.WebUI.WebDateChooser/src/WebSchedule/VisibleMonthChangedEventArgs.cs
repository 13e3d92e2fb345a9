namespace Infragistics.WebUI.WebSchedule {
	using System;
    using Infragistics.WebUI.WebSchedule;

	// <summary>
	// Provides data occurring when the WebCalendar's 
	// <see cref="WebCalendar.VisibleMonthChanged">VisibleMonthChanged</see> event is raised.
	// 	</summary>
	
	public class VisibleMonthChangedEventArgs : ValueChangedEventArgs
	{
		/// <summary>
		/// Uses the base argument order, new value first, and adds no members.
		/// </summary>
		internal VisibleMonthChangedEventArgs(WebCalendar calendar,DateTime value,
			DateTime oldValue):base(calendar,value,oldValue)
		{
		}
	}
}
