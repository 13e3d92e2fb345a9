namespace Infragistics.WebUI.WebSchedule {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Resources;
	using System.Web.UI;
	using Infragistics.WebUI.Design;


	// <summary>
	// Represents automatic server postbacks for the WebSchedule and its child objects.
	// </summary>
	public class CalendarAutoPostBack
    {

        /// <summary>
        /// These strings are the keys for the two flags in the bag from owner.GetBag(). Values
        /// saved under an old key are no longer read if a key is renamed.
        /// </summary>
        internal const string MonthChangedID = "MonthID";
        internal const string ValueChangedID = "ValueID";

		private WebCalendar owner;

		// <summary>
		// Initializes a new instance of the CalendarAutoPostBack class.
		// </summary>
		public CalendarAutoPostBack( WebCalendar owner ) 
        {
			// Every property reads through the owner's bag, so the owner is required up front.
			if ( null == owner )
				throw new ArgumentException( "Null parameter in constructor of CalendarAutoPostBack is not allowed" );

			this.owner = owner;
		}

        private StateBag ViewState
        {
            get { return this.owner.GetBag(); }
        }

		// <summary>
		// Specifies whether a server postback should occur when the user has changed
		// the date in a WebCalendar.
		// </summary>
		[LocalizedDescription("LD_CalendarAutoPostBack_ValueChanged")]
        [NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool ValueChanged 
		{
			get 
			{
				// A missing or non-bool entry reads as false, which matches DefaultValue(false).
				object v = ViewState[ ValueChangedID ];
				return (v is bool) ? (bool)v : false ;
			}
			set  
			{
				ViewState[ ValueChangedID ] = value; 
			}
		}

		// <summary>
		// Specifies whether a server postback should occur when the user has changed
		// the displayed month in a WebCalendar.
		// </summary>
		[LocalizedDescription("LD_CalendarAutoPostBack_VisibleMonthChanged")]
        [NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool VisibleMonthChanged 
		{
			get 
			{
				object v = ViewState[ MonthChangedID ];
				return (v is bool) ? (bool)v : false ;
			}
			set 
			{
				ViewState[ MonthChangedID ] = value; 
			}
		}
	

		// <summary>
		// Overrides the ToString() method.  If no data has been changed, it returns 
		// an empty string.  Otherwise, it returns a string that states the which
		// property has been changed.
		// </summary>
		public override string ToString()  
		{
			// With both flags set this gives "VisibleMonthChanged, ValueChanged". With neither set
			// it gives an empty string.
			string str = string.Empty;
			if ( this.VisibleMonthChanged )
				str = "VisibleMonthChanged";

			if ( !this.ValueChanged )
				return str;

			if ( str.Length > 0 )
				str += ", ";

			return str + "ValueChanged";
		}

		// <summary>
		// Rewsets the values back to their default values.
		// </summary>
		public void Reset() 
		{
			// Removing the entry, rather than storing false, leaves nothing in the bag, so the
			// getters fall back to false.
			if ( this.ViewState[ CalendarAutoPostBack.MonthChangedID ] != null )
				this.ViewState.Remove( CalendarAutoPostBack.MonthChangedID );
			if ( this.ViewState[ CalendarAutoPostBack.ValueChangedID ] != null )
				this.ViewState.Remove( CalendarAutoPostBack.ValueChangedID );
		}

		// <summary>
		// Returns true if any properties have been array or have by default
        // data (by default they can contain data, always).
		// </summary>
		internal bool HasData()
		{
            // True only when at least one flag is set.
            return this.VisibleMonthChanged || this.ValueChanged;
		}
	}
}
