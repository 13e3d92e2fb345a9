namespace Infragistics.WebUI.WebSchedule {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Resources;
	using System.Web.UI;
	using System.Windows.Forms;
	using Infragistics.WebUI.Design;



	// <summary>
	// Encapsulates client-side eventing properties for WebCalendar.  Used for 
	// reasuring complex categories without exposing properties we don't want to expose. 
	// </summary>	
	public class CalendarClientSideEvents : IStateManager {

		/// <summary>
		/// Keys for this object's own bag. They only need to be unique within it, and they must not
		/// change, since saved state is read back by them.
		/// </summary>
		internal const string InitializeCalendarID = "A";
        internal const string DateClickedID        = "B";
		internal const string MonthChangedID       = "C";
		internal const string MonthChangingID      = "D";
		internal const string ValueChangedID       = "E";
		internal const string ValueChangingID      = "F";
        internal const string RenderDayID          = "G";

		/// <summary>
		/// Given as a type-name string, so the editor type is resolved only when a designer asks
		/// for it.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, " 
			+ "Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		internal StateBag viewState;
		/// <summary>
		/// Remembered so that a bag created later by the ViewState getter starts tracking too.
		/// </summary>
		internal	bool	isTrackingViewState = false;

		// <summary>
		// Initializes a new instance of the CalendarClientSideEvents class.
		// </summary>
		public CalendarClientSideEvents() 
			{
			}

		// <summary>
		// Initializes a new instance of the CalendarClientSideEvents class.
		// </summary>
		internal CalendarClientSideEvents( bool trackViewState )
			{
			// Lets an owner that already tracks hand out an instance that tracks from the start.
			if ( trackViewState )
				((IStateManager)this).TrackViewState();
			}

		// <summary>
		// Specifies a client-side event which will be fired when the calendar is
		// client-side initialized.  You can specify a string which represents
		// the function to handle the event.
		// </summary>
		[ LocalizedDescription("LD_CalendarClientSideEvents_InitializeCalendar")]
		[ Editor(ClientSideEventEditor, typeof(UITypeEditor)) ]
		[ ClientSideEventArguments("oCalendar") ]
		// Set the default to empty string so it doesn't get serialized in the properties
		// code.
		//
		[ DefaultValue("")]
		[ NotifyParentProperty(true) ]
		public string InitializeCalendar 
			{
			get
				{
					// Anything other than a string, null included, reads as empty, so assigning
					// null and assigning "" look the same.
					object v = ViewState[ InitializeCalendarID ];
					return (v is string) ? (string)v : string.Empty;
				}

			set 
				{ 
					 ViewState[ InitializeCalendarID ] = value; 
				}
			}

		// <summary>
		// Specifies a client-side event which will be fired when a date on the calendar
		// is clicked.  You can specify a string which represents the function to handle the event.
		// </summary>
		[ LocalizedDescription("LD_CalendarClientSideEvents_DateClicked") ]
		[ DefaultValue("") ]
		[ ClientSideEventArguments("oCalendar, oDate, oEvent") ]
		[ Editor(ClientSideEventEditor, typeof(UITypeEditor)) ]
		[ NotifyParentProperty(true) ]
		public string DateClicked
		{
			get
			{
				object oValue = ViewState[ DateClickedID ];
				return oValue is string ? (string)oValue : string.Empty;
			}

			set
			{
				ViewState[ DateClickedID ] = value;
			}
		}


		// <summary>
		// Specifies a client-side event which will be fired when the calendar month is
		// changed.  You can specify a string which represents the function to handle the event.
		// </summary>
		[ LocalizedDescription("LD_CalendarClientSideEvents_MonthChanged") ]
		[ DefaultValue("") ]
		[ ClientSideEventArguments("oCalendar, oDate, oEvent") ]
		[ Editor(ClientSideEventEditor, typeof(UITypeEditor)) ]
		[ NotifyParentProperty(true) ]
		public string MonthChanged 
			{
			get
				{
					object v = ViewState[ MonthChangedID ];
					return (v is string) ? (string)v : string.Empty;
				}

			set 
				{ 
					 ViewState[ MonthChangedID ] = value; 
				}
			}

		// <summary>
		// Specifies a client-side event which will be fired when the calendar month is
		// being changed.  You can specify a string which represents the function to handle the event.
		// </summary>
		[ LocalizedDescription("LD_CalendarClientSideEvents_MonthChanging") ]
		[ DefaultValue("") ]
		[ ClientSideEventArguments("oCalendar, oDate, oEvent") ]
		[ Editor(ClientSideEventEditor, typeof(UITypeEditor)) ]
		[ NotifyParentProperty(true) ]
		public string MonthChanging 
			{
			get
				{
					object v = ViewState[ MonthChangingID ];
					return (v is string) ? (string)v : string.Empty;
				}

			set 
				{ 
					 ViewState[ MonthChangingID ] = value; 
				}
			}

		// <summary>
		// Specifies a client-side event which will be fired when the calendar value has 
		// changed.  You can specify a string which represents the function to handle the event.
		// </summary>
		[ LocalizedDescription("LD_CalendarClientSideEvents_ValueChanged") ]
		[ DefaultValue("") ]
		[ ClientSideEventArguments("oCalendar, oDate, oEvent") ]
		[ Editor(ClientSideEventEditor, typeof(UITypeEditor)) ]
		[ NotifyParentProperty(true) ]
		public string ValueChanged 
			{
			get
				{
					object v = ViewState[ ValueChangedID ];
					return (v is string) ? (string)v : string.Empty;
				}

			set 
				{ 
					 ViewState[ ValueChangedID ] = value; 
				}
			}

		// <summary>
		// Specifies a client-side event which will be fired when the calendar is
		// changing.  You can specify a string which represents the function to handle the event.
		// </summary>
		[ LocalizedDescription("LD_CalendarClientSideEvents_ValueChanging") ]
		[ DefaultValue("") ]
		[ ClientSideEventArguments("oCalendar, oDate, oEvent") ]
		[ Editor(ClientSideEventEditor, typeof(UITypeEditor)) ]
		[ NotifyParentProperty(true) ]
		public string ValueChanging 
			{
			get
				{
					object v = ViewState[ ValueChangingID ];
					return (v is string) ? (string)v : string.Empty;
				}

			set 
				{ 
					 ViewState[ ValueChangingID ] = value; 
				}
			}

		// <summary>
		// Specifies a client-side event which will be fired when dates are rendered
		// in the calendar day-view and month navigator of the scheduler.
		// </summary>
		[ LocalizedDescription("LD_CalendarClientSideEvents_RenderDay") ]
		[ ClientSideEventArguments("oCalendar, oDay, oEvent") ]
		[ Editor(ClientSideEventEditor, typeof(UITypeEditor)) ]
		[ DefaultValue("") ]
		[ NotifyParentProperty(true) ]
		public string RenderDay
			{
			get
				{
					object v = ViewState[ RenderDayID ];
					return (v is string) ? (string)v : string.Empty;
				}

			set 
				{ 
					ViewState[ RenderDayID ] = value; 
				}
			}
		

		// <summary>
		// Overrides the ToString() method.  If no data has been changed, it returns 
		// an empty string.  Otherwise, it returns a localized string which states that
		// the data has changed.
		// </summary>
		public override string ToString() 
		{
			string str = string.Empty;

			// HasData checks that a bag exists before reading any property, so ToString on an
			// untouched instance allocates nothing.
			if ( this.HasData() )
			{
				try
				{
					str = SR.GetString( "ToString_HasData" );
				}
				catch ( MissingManifestResourceException )
				{
				}
			}

			return str;
		}

		// <summary>
		// Resets the values back to their default values.
		// </summary>
		public void Reset() 
		{
			// Clears the values but keeps the bag and its tracking state. A bag that was never
			// created stays null.
			if ( this.viewState != null )
            {
				this.viewState.Clear();
            }
		}

		// <summary>
		// Returns true if any properties have been array or by default have
        // data (by default they can contain data always).
		// </summary>
		internal bool HasData()
		{
			// Checked first because every property getter creates the bag on first access.
			if ( !IsDataPossible( this ) )
				return false;

			return InitializeCalendar.Length > 0 || 
				DateClicked.Length > 0 || 
				MonthChanged.Length > 0 || 
				MonthChanging.Length > 0 || 
				ValueChanged.Length > 0 || 
				ValueChanging.Length > 0 ||
				RenderDay.Length > 0;
		}

		// <summary>
		// Copies data from the specified object.
		// </summary>
		public void Copy( CalendarClientSideEvents evts )
		{
			// Only non-empty source values are copied, so an empty one never clears a value
			// already set here. A null source, or one with no stored values, is skipped entirely.
			if ( !IsDataPossible( evts ) )
				return;

			string s = evts.InitializeCalendar;
			if ( s.Length > 0 )
				this.InitializeCalendar = s;

			s = evts.DateClicked;
			if ( s.Length > 0 )
				this.DateClicked = s;

			s = evts.MonthChanged;
			if ( s.Length > 0 )
				this.MonthChanged = s;

			s = evts.MonthChanging;
			if ( s.Length > 0 )
				this.MonthChanging = s;

			s = evts.ValueChanged;
			if ( s.Length > 0 )
				this.ValueChanged = s;

			s = evts.ValueChanging;
			if ( s.Length > 0 )
				this.ValueChanging = s;

			s = evts.RenderDay;
			if ( s.Length > 0 )
				this.RenderDay = s;
		}

        /// <summary>
        /// Reads the field, not the ViewState property, so it never creates a bag. Returns false
        /// for null, for no bag, and for an empty bag.
        /// </summary>
        internal static bool IsDataPossible( CalendarClientSideEvents evts ) 
		{
            return null != evts && null != evts.viewState && evts.viewState.Count > 0;
		}


        #region IStateManager Members

        internal StateBag ViewState
        {
            get
            {
                // Created on first access with case-sensitive keys. A bag made after tracking has
                // started is put into tracking at once.
                if ( null == this.viewState )
                {
                    this.viewState = new StateBag(false);

                    if ( this.isTrackingViewState )
                        ((IStateManager)this.viewState).TrackViewState();
                }

                return this.viewState;
            }
        }

        bool IStateManager.IsTrackingViewState
        {
            get { return this.isTrackingViewState; }
        }

        /// <summary>
        /// Loading goes through the property, so it creates the bag when needed.
        /// </summary>
        void IStateManager.LoadViewState(object savedState)
        {
            ((IStateManager)this.ViewState).LoadViewState(savedState);
        }

        /// <summary>
        /// Null when the bag was never created.
        /// </summary>
        object IStateManager.SaveViewState()
        {
            if ( null != this.viewState )
                return ((IStateManager)this.viewState).SaveViewState();

            return null;
        }

        void IStateManager.TrackViewState()
        {
            // Repeat calls are ignored.
            if ( this.isTrackingViewState )
                return;

            this.isTrackingViewState = true;

            if ( null != this.viewState )
                ((IStateManager)this.viewState).TrackViewState();
        }

        #endregion
    }
}
