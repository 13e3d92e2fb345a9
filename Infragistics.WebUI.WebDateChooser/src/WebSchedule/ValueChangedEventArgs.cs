namespace Infragistics.WebUI.WebSchedule
{
	using System;

	// <summary>
	// Provides data occurring when the WebCalendar's 
	// <see cref="WebCalendar.ValueChanged">ValueChanged</see> event is raised.
	// 	</summary>
	public class ValueChangedEventArgs : EventArgs
	{ 
		private WebCalendar calendar;
		private DateTime oldValue;
		private DateTime value;
		private bool cancel = false;

		/// <summary>
		/// The new value comes before the old one here, opposite to the field order, so callers
		/// must pass them in that order.
		/// </summary>
		internal ValueChangedEventArgs(WebCalendar calendar,
			DateTime value,DateTime oldValue)
		{
			this.calendar = calendar;
			this.oldValue = oldValue;
			this.value = value;
		}

		// <summary>
		// Represents a reference to the WebCalendar that raised this event.
		// 	</summary>
		public WebCalendar Calendar
		{
			get
			{
				return calendar;
			}
		}
		// <summary>
		// Represents the previous value of the WebCalendar.
		// 	</summary>
		public DateTime OldValue
		{
			get
			{
				return oldValue;
			}
		}

		// <summary>
		// Represents the current value of the WebCalendar.
		// 	</summary>
		public DateTime Value
		{
			get
			{
				return value;
			}
			// A handler can replace Value, while Calendar and OldValue stay read-only.
			set
			{
				this.value = value;
			}
		}

		// <summary>
		// Used to handle events raised before a change is actually made.
		// 	</summary>
		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}
	}
}
