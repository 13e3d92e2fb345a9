using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Infragistics.WebUI.WebDropDown;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Client side events for the WebDateChooser. There are CalendarClientSideEvents nested
	/// in this class for scripting Calendar specific events.
	/// </summary>
	public class WebDateChooserClientSideEvents : ClientSideEvents
	{
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		
	    private WebDateChooser dateChooser = null;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WebDateChooserClientSideEvents"/> class with a given WebDateChooser.
		/// </summary>
		public WebDateChooserClientSideEvents(WebDateChooser dateChooser)
		{
			this.dateChooser = dateChooser;
		}
		
		/// <summary>
		/// Gets the <see cref="WebDateChooser"/> WebCalendar client side events.
		/// </summary>
		private CalendarClientSideEvents CalendarEvents
		{
			get
			{
				// Needs a non-null dateChooser. Every Calendar* property goes through here.
				return dateChooser.Calendar.ClientSideEvents;
			}
		}
		
		/// <summary>
		/// Gets the name of the client script function for the initialization of the drop down's editing combo box.
		/// </summary>
		/// <value>
		/// 	<para>Always an empty string.</para>
		/// </value>
		[
		EditorBrowsable(EditorBrowsableState.Never), 
		DefaultValue(""), 
		Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public string InitializeCombo
		{
			get
			{
				// Hidden from the designer, editor and serialization, and always empty.
				return "";
			}
		}
		
	    /// <summary>
	    /// Gets or sets the name of the client script function that will be invoked to initialize the dropdown panel that will be shown when the user clicks on the trigger for it.
	    /// </summary>
	    /// <remarks>
	    /// Use this property if you need to programmatically customize the dropdown and the way in which the control behavior after initialization.
	    /// The event will fire when the dropdown is initialized on the client. You should specify the name of the client script function to handle the event.
	    /// </remarks>
		[
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_InitializeDateChooser"),
		NotifyParentProperty(true), DefaultValue(""), 
		Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oDropDown, oEvent"),
		]
		public string InitializeDateChooser
		{
			get
			{
				object o = ViewState["InitializeDateChooser"];
				// An unset value reads as "", matching DefaultValue(""), so a default is not
				// persisted.
				return (o == null) ? "" : (string)o;
			}
			set
			{
				ViewState["InitializeDateChooser"] = value;
			}
		}
	
	    /// <summary>
	    /// Gets or sets the name of the client script function that will be invoked when the control loses focus.
	    /// </summary>
		[
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_OnBlur"),
		NotifyParentProperty(true),
		DefaultValue(""), 
		Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oDropDown, oEvent"),
		]
		public string OnBlur
		{
			get
			{
				object o = ViewState["OnBlur"];
				return (o == null) ? "" : (string)o;
			}
			set
			{
				ViewState["OnBlur"] = value;
			}
		}
	    /// <summary>
	    /// Gets or sets the name of the client script function that should be invoked when the user enters an invalid date in the dropdown's text area.
	    /// </summary>
	    /// <remarks>
	    /// This event will fire on any attempt by the user to enter an invalid date via the dropdown text box (keyboard or clipboard).
	    /// </remarks>
		[
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_InvalidDateEntered"),
		NotifyParentProperty(true),
		DefaultValue(""), Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oDropDown,oInvalidEventArgs,oEvent"),
		]
		public string InvalidDateEntered
		{
			get
			{
				object o = ViewState["InvalidDateEntered"];
				return (o == null) ? "" : (string)o;
			}
			set
			{
				ViewState["InvalidDateEntered"] = value;
			}
		}
		
		/// <summary>
		/// Calendar specific events.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(""), 
		Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oCalendar, dateClicked, oEvent"),
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_CalendarDateClicked"),
		]
		public string CalendarDateClicked
		{
			get
			{
				return CalendarEvents.DateClicked;
			}
			set
			{
				// The Calendar* properties live on the calendar's own client events, not in this
				// ViewState, and are persisted through slot 1 of SaveViewState.
				CalendarEvents.DateClicked = value;   
			}
		}
		
		[
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_CalendarMonthChanged"),
		NotifyParentProperty(true),
		DefaultValue(""), 
		Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oCalendar, month, oEvent"),
		]
		public string CalendarMonthChanged
		{
			get
			{
				return CalendarEvents.MonthChanged;
			}
			set
			{
				CalendarEvents.MonthChanged = value;   
			}
		}
		
		[
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_CalendarMonthChanging"),
		NotifyParentProperty(true),
		DefaultValue(""), 
		Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oCalendar, month, oEvent"),
		]
		public string CalendarMonthChanging
		{
			get
			{
				return CalendarEvents.MonthChanging;
			}
			set
			{
				CalendarEvents.MonthChanging = value;   
			}
		}

		[
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_CalendarValueChanged"),
		NotifyParentProperty(true),
		DefaultValue(""), 
		Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oCalendar, newValue, oEvent"),
		]
		public string CalendarValueChanged
		{
			get
			{
				return CalendarEvents.ValueChanged;
			}
			set
			{
				CalendarEvents.ValueChanged = value;   
			}
		}
		
		[
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_CalendarValueChanging"),
		NotifyParentProperty(true),
		DefaultValue(""), 
		Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oCalendar, newValue, oEvent"),
		]
		public string CalendarValueChanging
		{
			get
			{
				return CalendarEvents.ValueChanging;
			}
			set
			{
				CalendarEvents.ValueChanging = value;   
			}
		}
		
		[
		LocalizedDescription("LD_WebDateChooserClientSideEvents_P_CalendarRenderDay"),
		NotifyParentProperty(true),
		DefaultValue(""), 
		Editor(ClientSideEventEditor, typeof(UITypeEditor)), 
		ClientSideEventArguments("oCalendar, day, oEvent"),
		]
		public string CalendarRenderDay
		{
			get
			{
				return CalendarEvents.RenderDay;
			}
			set
			{
				CalendarEvents.RenderDay = value;   
			}
		}
		#region ViewState Overrides
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void LoadViewState(object savedState)
		{
			// Slot 0 holds this object's own state and slot 1 the calendar's events, matching
			// SaveViewState. A non-array state, an empty array or a one-slot array loads less,
			// without failing.
			if ( savedState is object[] )
			{
				object[] savedValues = (object[])savedState;
				
				if ( savedValues.Length > 0 )
				{
					base.LoadViewState( savedValues[0] );

					if ( savedValues.Length > 1 )
						((IStateManager)CalendarEvents).LoadViewState( savedValues[1] );
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object SaveViewState()
		{
			// The array always has two slots, even when the second is null.
			object[] objects = new object[2];
			objects[0] = base.SaveViewState();
			// Reads the calendar field instead of going through CalendarEvents, so calendar event
			// state is only saved when a calendar exists and its events hold data. Otherwise slot
			// 1 stays null.
			objects[1] = dateChooser != null && dateChooser.calendar != null && dateChooser.calendar.ClientSideEvents.HasData() ? ((IStateManager)CalendarEvents).SaveViewState() : null;
			return objects;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void TrackViewState()
		{
			base.TrackViewState();

			// Calendar events only start tracking under the same condition used when saving them.
			if ( dateChooser != null && dateChooser.calendar != null && dateChooser.calendar.ClientSideEvents.HasData() )
				((IStateManager)CalendarEvents).TrackViewState();
		}
		#endregion
	}
	
    /// <summary>
    /// PostBack class. This class is exposed through the <see cref="AutoPostBack"/> property on the <see cref="WebDateChooser"/>.
    /// By setting values in this class, you control at run time when the WebDateChooser postbacks to the server.
    /// </summary>
    public class WebDateChooserAutoPostBack : IStateManager
    {
		private WebDateChooser dateChooser;

		public WebDateChooserAutoPostBack()
		{

		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="T:WebDateChooserAutoPostBack"/> class using the specified <param name="dateChooser">dateChooser</param>.
		/// </summary>		
	    public WebDateChooserAutoPostBack(WebDateChooser dateChooser)
	    {
			this.dateChooser = dateChooser;	
	    }

		/// <summary>
				/// Gets or sets a value indicating if the editor's value will be send to the server anytime when it has been changed.
				/// </summary>
		[
		LocalizedDescription("LD_WebDateChooserAutoPostBack_P_ValueChanged"),
		DefaultValue(false),
		NotifyParentProperty(true),
		]
		public bool ValueChanged 
		{
			get
			{
				// An unset value reads as false, matching DefaultValue(false).
				if (ViewState["ValueChanged"] == null)
					return false;

				return (bool)ViewState["ValueChanged"];
			}

			set
			{
				ViewState["ValueChanged"] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether a change of the calendar's visible month posts back to the server.
		/// </summary>
		[
		DefaultValue(false),
		LocalizedDescription("LD_WebDateChooserAutoPostBack_P_CalendarMonthChanged"),
		NotifyParentProperty(true),
		]
		public bool CalendarMonthChanged
		{
			get
			{
				// When unset, this falls back to the calendar's own VisibleMonthChanged flag. This
				// requires a WebDateChooser, because the parameterless constructor leaves
				// dateChooser null.
				if (ViewState["CalendarMonthChanged"] == null)
					return dateChooser.Calendar.AutoPostBack.VisibleMonthChanged;

				return (bool)ViewState["CalendarMonthChanged"];
			}

			set
			{
				// The chained assignment stores the value here and on the calendar's AutoPostBack,
				// so the two stay in step.
				ViewState["CalendarMonthChanged"] = dateChooser.Calendar.AutoPostBack.VisibleMonthChanged = value;
			}
		}
		
		#region State Management
		
		private bool isTrackingViewState;
		private StateBag _viewState;
	
		// *****************************************************************************
		// PROTECTED PROPERTIES: State Management
		// *****************************************************************************
		#region State Management Protected Properties
	
		protected bool IsTrackingViewState
		{
			get
			{
				return isTrackingViewState;
			}
			set
			{
				isTrackingViewState = value;
			}	
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected StateBag ViewState
		{
			get
			{
				if (_viewState == null)
				{
					_viewState = new StateBag(false);
					// A bag created after tracking has begun must track at once, or values set now
					// would not be marked dirty and would be lost from the saved state.
					if (IsTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}
	
		#endregion

		// *****************************************************************************
		// PRIVATE METHODS: State Management
		// *****************************************************************************
		#region State Management Private Methods
	
		#region IStateManager Members
	
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return IsTrackingViewState;
			}
		}
	
		void IStateManager.LoadViewState(object savedState)
		{
			// A null saved state is skipped, so no bag is created for it.
			if (savedState != null)
			{
				((IStateManager)ViewState).LoadViewState(savedState);
			}
		}
	
		object IStateManager.SaveViewState()
		{
			object retVal = null;
			// Returns null when no property was ever touched, rather than creating an empty bag
			// just to save it.
			if (_viewState != null) 
			{
				retVal = ((IStateManager)ViewState).SaveViewState();
			}
			return retVal;
		}
	
		void IStateManager.TrackViewState()
		{
			// Calling this twice has no further effect.
			if (IsTrackingViewState)
				return;
		
			IsTrackingViewState = true;
			// With no bag yet, the ViewState getter starts tracking when the bag is first created.
			if (_viewState != null) 
			{
				((IStateManager)_viewState).TrackViewState();
			}
		}
		#endregion
		#endregion
		#endregion

    }

	/// <summary>
	/// Drop-down panel that hosts either the parent's custom calendar or its built-in calendar.
	/// </summary>
	public class DateChooserPanel : DropDownPanel
	{
		private WebDateChooser parent;

		public DateChooserPanel( WebDateChooser parent ) : base()
		{
			this.parent = parent;
			// Child control IDs are built from this fixed ID, so it must stay the same across
			// requests for posted data and view state to map back.
			this.ID = "DrpPnl";
		}
		
		protected override void CreateChildControls()
		{
			// Clearing first keeps a repeated call from adding the calendar twice.
			this.Controls.Clear();

			if ( parent != null )
			{
				// A custom calendar takes precedence over the built-in one. With no parent, the
				// panel stays empty.
				if ( parent.CustomCalendar != null )
					this.Controls.Add( (System.Web.UI.Control)parent.CustomCalendar );
				else
			        this.Controls.Add( parent.Calendar );
			}
		}
	}
}
