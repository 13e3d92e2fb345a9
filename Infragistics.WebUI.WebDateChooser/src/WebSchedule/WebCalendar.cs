namespace Infragistics.WebUI.WebSchedule
{
    using System;
    using System.IO;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml;
    using Infragistics.WebUI.WebSchedule.Util;

    using Infragistics.WebUI.Shared;
    using Infragistics.WebUI.Design;
    using Infragistics.WebUI.Util.Serialization;

	/// <summary>
	///     <para>
	///         Represents a UI control that displays a calendar,
	///         allowing the user to "click" on an entry
	///         to select a specific date.
	///     </para>
	/// </summary>
	/// <example>
	///     <para>Class in C# that demonstrates the WebCalendar web server control.</para>
	///     <code>
	///         using System;
	///          
	///         namespace MyNamespace
	///         { 
	///              
	///             public class MyPageControl : WebControl
	///             { 
	///                 protected Infragistics.WebUI.WebSchedule.WebCalendar beginDate;
	///                 protected Infragistics.WebUI.WebSchedule.WebCalendar endDate;
	///                 protected System.Web.UI.WebControls.Label listBox1;
	///          
	///                 private void Page_Load(object sender, EventArgs e)
	///                 {
	///                     if ( !IsPostBack )
	///                     {
	///                         // Initialize startDate to the current date
	///                         DateTime startDate = DateTime.Now;
	///          
	///                         // Set startDate object to label
	///                         this.listBox1.Text = startDate.ToLongDateString( );
	///                     } 
	///                 }
	///          
	///                 /// <summary>
	///                 /// ValueChanged event is fired when a user clicks on a calendar
	///                 /// date or nav button to receive a new set of dates.
	///                 /// </summary>
	///                 /// <param name="sender">Object WebCalendar</param>
	///                 /// <remarks>Event delegate handler.</remarks>
	///                 public void beginDate_ValueChanged( WebCalendar sender )
	///                 {
	///                     DateTime startDate  = sender.SelectedDate;
	///          
	///                     this.listBox1.Text = startDate.ToLongDateString( );
	///                 }
	///             }
	///         }
	///     </code>
	/// </example>
	[Designer("Infragistics.WebUI.WebSchedule.Design.CalendarDesigner, " + AssemblyRef.DesignerAssembly)]
	[ToolboxData("<{0}:WebCalendar runat=server></{0}:WebCalendar>")]
    [DefaultProperty("Layout"),DefaultEvent("ValueChanged")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicenseAttribute ("WebCalendar")]
    [IntellisenseTargetNamespace("http://schemas.controls.example/ASPNET/WebControls/WebSchedule")]
    public partial class WebCalendar : CalendarBase, IPostBackDataHandler, IPostBackEventHandler, INamingContainer, IGetClientSideEvents, IUltraLicensedComponent, ISupportPresetSerialization
	{
        #region Private Members

		/// <summary>
		/// Cached mask document, loaded once from an embedded resource.
		/// </summary>
		private XmlDocument    filterDoc = null;
		internal CalendarStylePreset preset = CalendarStylePreset.Default;
        internal bool                designMode = false;
        /// <summary>
        /// 1 is treated as IE by IsIE, 2 as Netscape, 0 as any other browser. InitID sets it.
        /// </summary>
        private  int                 browser = 1;
        /// <summary>
        /// The default of 6 makes an undetected browser up-level.
        /// </summary>
        private  int                 browserVersion = 6;

        /// <summary>
        /// Empty until InitID completes, and that emptiness is how InitID knows it still has work
        /// to do.
        /// </summary>
        internal string              htmlID = string.Empty;
		internal string              postMethod = string.Empty;
		internal Unit                width  = Unit.Empty;
		internal Unit                height = Unit.Empty;
		internal bool                autoPostValue = false;
		internal bool                autoPostMonth = false;
		private  DateTime            postValue = DateTime.MinValue;
		private  DateTime            oldValue  = DateTime.MinValue;
		private  DateTime            postVisMonth = DateTime.MinValue;
		/// <summary>
		/// MinValue marks that the old state has not yet been captured in ProcessPostValues.
		/// </summary>
		private  DateTime            oldVisMonth  = DateTime.MinValue;

		private ValueChangedHandler     onValueChanged = null;
		private VisibleMonthChangedHandler onVisMonthChanged = null;

        internal CalendarLayout        layout = null;
		private CalendarAutoPostBack   autoPostBack = null;
		private CalendarClientSideEvents clientSideEvents = null;
		private CalendarRendererBase   renderer = null;
		internal object                owner = null;

        #endregion //Private Members

		#region ISupportPresetSerialization implementation

		XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{	
				// A failed load leaves filterDoc null, so the next access tries again.
				if (null != filterDoc) 
					return filterDoc;
		
				XmlDocument doc = null;
				Stream stream = null;
				XmlTextReader reader = null;
		
				try
				{
					stream = typeof(WebCalendar).Assembly.GetManifestResourceStream(
                        "Infragistics.WebUI.WebSchedule.WebCalendarPresetMask.xml");
		
					// A missing resource returns null without caching, and the finally block still
					// runs.
					if (null == stream) 
						return null;
		
					reader = new XmlTextReader(stream);
		
					if (null != reader)
					{
						doc = new XmlDocument();
						doc.Load(reader);
					}
					filterDoc = doc;
				}
				catch(Exception)
				{} // failsoft
				finally
				{ 
					if (null != reader)
						reader.Close();
					reader = null;
					if (null != stream)
						stream.Close();
					stream = null;
				}
				return filterDoc;
			}
		}

		/// <summary>
		///     Save layout presets to a file.
		/// </summary>
		/// <param name="filePath">Full path of new file, or an existing file to overwrite.</param>
		/// <param name="name">Unique name to identify layout preset.</param>
		/// <param name="desc">Description of this layout preset.</param>
		/// <param name="presetType">Specifies the type of preset.</param>
		public void SavePreset(String filePath, String name, String desc, PresetType presetType)
		{
			Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		///     Save layout presets to a stream.
		/// </summary>
		/// <param name="xtw">TextWriter instance.</param>
		/// <param name="name">Unique name to identify layout preset.</param>
		/// <param name="desc">Description of this layout preset.</param>
		/// <param name="presetType">Specifies the type of preset.</param>
		public void SavePreset(TextWriter xtw, String name, String desc, PresetType presetType)
		{
			Serializer.SavePreset(this, xtw, name, desc, presetType);
		}

		/// <summary>
		///     Save layout presets to a stream.
		/// </summary>
		/// <param name="stream">Stream instance.</param>
		/// <param name="name">Unique name to identify layout preset.</param>
		/// <param name="desc">Description of this layout preset.</param>
		/// <param name="presetType">Specifies the type of preset.</param>
		public void SavePreset(Stream stream, String name, String desc, PresetType presetType)
		{
			Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		/// <summary>
		///     Restore layout presets from a file.
		/// </summary>
		/// <param name="filePath">Full path to the preset xml file.</param>
		/// <param name="reset">Set this value to true to purge existing column settings before loading the presets.</param>
		public void LoadPreset(String filePath, bool reset)
		{
			Serializer.LoadPreset(this, filePath, reset);
		}

		/// <summary>
		///     Restore layout presets from a stream.
		/// </summary>
		/// <param name="xtw">Stream instance.</param>
		/// <param name="reset">Set this value to true to purge existing column settings before loading the presets.</param>
		public void LoadPreset(Stream xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}

		/// <summary>
		///     Restore layout presets from a stream.
		/// </summary>
		/// <param name="xtw">TextReader instance.</param>
		/// <param name="reset">Set this value to true to purge existing column settings before loading the presets.</param>
		public void LoadPreset(TextReader xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}
		
		#endregion //ISupportPresetSerialization implementation
		
		#region Public Events

		/// <summary>
		///     Fired when a user clicks on a calendar date or nav button
		///     causing a new date value to be selected.
		/// </summary>
		[LocalizedDescription("LD_Calendar_ValueChanged")]
		public event ValueChangedHandler ValueChanged
		{
			// Synchronized locks this instance, so concurrent add and remove calls do not lose
			// handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onValueChanged += value; }
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onValueChanged -= value; }
		}

		/// <summary>
		///     Fired when a next/prev up/side navigation button
		///     is clicked causing the visible months to change.
		/// </summary>
		[LocalizedDescription("LD_Calendar_VisibleMonthChanged")]
		public event VisibleMonthChangedHandler VisibleMonthChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onVisMonthChanged += value; }
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onVisMonthChanged -= value; }
		}

		#endregion //Public Events

		/// <summary>
		///     Create a WebCalendar instance.
		/// </summary>
		public WebCalendar()
		{
			this.license = LicenseManager.Validate( typeof( WebCalendar ), this ) as UltraLicense;
		}

        #region IUltraLicensedComponent

		private UltraLicense        license = null;

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion // IUltraLicensedComponent

		#region CreateControlStyle

		/// <summary>
		/// Creates the style that is applied to the control. This method implements an abstract
		/// <see cref="System.Web.UI.WebControls.Style"/> that allow us to define the specific style of the control.
		/// </summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle() { return Layout.CalendarStyle; }
		#endregion //CreateControlStyle




        #region legacy properties
		//
		// LEGACY properties below for Subscribed design environments
		//

        [BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override FontInfo Font { get { return Layout.CalendarStyle.Font; } }

		/// <summary>
		/// These forward to Layout.CalendarStyle, the object CreateControlStyle returns, so they
		/// and ControlStyle read and write one Style.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[BrowsableAttribute(false)]
		public override Color BackColor 
		{ 
			set { Layout.CalendarStyle.BackColor = value; }
			get { return Layout.CalendarStyle.BackColor; } 
		}

		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{ 
			set { Layout.CalendarStyle.ForeColor = value; }
			get { return Layout.CalendarStyle.ForeColor; } 
		}

		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BorderColor
		{ 
			set { Layout.CalendarStyle.BorderColor = value; }
			get { return Layout.CalendarStyle.BorderColor; } 
		}

		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Unit BorderWidth
		{ 
			set { Layout.CalendarStyle.BorderWidth = value; }
			get { return Layout.CalendarStyle.BorderWidth; } 
		}

		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override BorderStyle BorderStyle
		{
			set { Layout.CalendarStyle.BorderStyle = value; }
			get { return Layout.CalendarStyle.BorderStyle; } 
		}

		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string CssClass 
		{
			set { Layout.CalendarStyle.CssClass = value; }
			get { return Layout.CalendarStyle.CssClass; }
		}
        #endregion // legacy properties


        #region Width and Height

		// Update the design-time designer after the width and height has changed.
		//
		public override Unit Width 
		{
			get { return base.Width; }
			set
			{
				base.Width = value;
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "Layout");			
			}
		}

		public override Unit Height 
		{
			get { return base.Height; }
			set
			{
				base.Height = value;
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "Layout");			
			}
		}
		#endregion // Width and Height

        #region About

		[
		ParenthesizePropertyName(true),
        DesignOnly(true),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedCategory( "LC_Design" ), 
		LocalizedDescription( "LD_Calendar_About" )
		]
		public Object About
		{
			// Always null. It is design-only and hidden from serialization, so nothing is stored.
			get { return null; }
		}

        #endregion About

        #region BrowserTarget

		[
		LocalizedCategory( "LC_Behavior" ), 
		LocalizedDescription( "LD_Calendar_BrowserTarget" ),
        DefaultValue(BrowserTarget.Auto)
		]
		public BrowserTarget BrowserTarget
		{
			get 
			{
				// One-letter keys share this control's ViewState with everything else GetBag hands
				// the bag to, so each must stay unique.
				object objBT = ViewState[ WebCalendar.BrowserTargetID ];
				return  objBT == null ? BrowserTarget.Auto : (BrowserTarget)objBT;
			}
			set
			{
				ViewState[ WebCalendar.BrowserTargetID ] = value;
				// The renderer is cached, so it is dropped here for GetRenderer to pick the class
				// for the new target.
				renderer = null;
			}
		}

        #endregion BrowserTarget

        #region JavaScriptFileName, JavaScriptFileNameCommon, ImageDirectory

		internal const string BrowserTargetID      = "A";
		internal const string JavaScriptID         = "B";
		internal const string JavaScriptCommonID   = "C";
		internal const string ImageDirectoryID     = "D";

		internal const string DefImageDirectory    = "/ig_common/webschedule1/";
		internal const string DefJavaScript        = "/ig_common/webschedule1/ig_calendar.js";
		internal const string DefJavaScriptCommon  = "/ig_common/scripts/ig_csom.js";

		[
		LocalizedCategory( "LC_JavaScript_Files" ),
		LocalizedDescription( "LD_Calendar_JavaScriptFileName" ),
        DefaultValue(DefJavaScript)
		]
		public string JavaScriptFileName 
		{
			get  
			{ 
				Object val = ViewState[WebCalendar.JavaScriptID];
				return (null != val && val is string)
					? (string)val
					: WebCalendar.DefJavaScript;
			}
			set  { ViewState[WebCalendar.JavaScriptID] = value; }
		}

		[
		LocalizedCategory( "LC_JavaScript_Files" ),
		LocalizedDescription( "LD_Calendar_JavaScriptFileNameCommon" ),
        DefaultValue(DefJavaScriptCommon)
		]
		public string JavaScriptFileNameCommon
		{
			get  
			{
			    Object val = ViewState[WebCalendar.JavaScriptCommonID];
				return (null != val && val is string)
					? (string)val
					: WebCalendar.DefJavaScriptCommon;
			}
			set  { ViewState[WebCalendar.JavaScriptCommonID] = value; }
		}

		[
		LocalizedCategory( "LC_Images" ),
		LocalizedDescription( "LD_Calendar_ImageDirectory"),
        DefaultValue(DefImageDirectory)
		]
		public string ImageDirectory
		{
			get  
			{ 
				Object val = ViewState[WebCalendar.ImageDirectoryID];
				return (null != val && val is string)
					? (string)val
					: WebCalendar.DefImageDirectory;
			}
			set  { ViewState[WebCalendar.ImageDirectoryID] = value; }
		}

		#endregion JavaScriptFileName, JavaScriptFileNameCommon, ImageDirectory

        #region Layout

        [
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory( "LC_Appearance" ), 
		LocalizedDescription( "LD_Calendar_Layout" ),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public CalendarLayout Layout
		{
			get
			{
				// Created with the current tracking state so that changes made after tracking
				// starts are recorded.
				if ( layout == null )
					layout = new CalendarLayout( this, IsTrackingViewState );
				return layout;
			}
		}

		[
        EditorBrowsable(EditorBrowsableState.Never)
        ]
		protected bool ShouldSerializeLayout()
		{
			return layout != null && layout.HasData();
		}

		[
        EditorBrowsable(EditorBrowsableState.Never)
        ]
		public void ResetLayout()
		{
			if ( layout != null ) {
				layout.Reset();
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "Layout");
            }
		}
        #endregion // Layout


        #region ClientSideEvents

        [
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory( "LC_Behavior" ), 
		LocalizedDescription( "LD_Calendar_ClientSideEvents" ),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public CalendarClientSideEvents ClientSideEvents 
		{
			get
			{
				if ( clientSideEvents == null )
					clientSideEvents = new CalendarClientSideEvents( this.IsTrackingViewState );
				return clientSideEvents;
			}
		}

		[
        EditorBrowsable(EditorBrowsableState.Never)
        ]
		protected bool ShouldSerializeClientSideEvents()
		{
			return clientSideEvents != null && clientSideEvents.HasData();
		}

		[
        EditorBrowsable(EditorBrowsableState.Never)
        ]
		public void ResetClientSideEvents()
		{
			if (clientSideEvents != null) {
				clientSideEvents.Reset();
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "ClientSideEvents");
            }
		}
        #endregion // ClientSideEvents

        #region AutoPostBack


		[
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		LocalizedDescription( "LD_Calendar_AutoPostBack" ),
		LocalizedCategory( "LC_Behavior" ), 
        TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
		]
		public CalendarAutoPostBack AutoPostBack
		{
			get
			{
				if ( autoPostBack == null )
					autoPostBack = new CalendarAutoPostBack( this );
				return autoPostBack;
			}

		}
		[
        EditorBrowsable(EditorBrowsableState.Never)
        ]
		protected bool ShouldSerializeAutoPostBack()
		{
			return autoPostBack != null && autoPostBack.HasData();
		}

		[
        EditorBrowsable(EditorBrowsableState.Never)
        ]
		public void ResetAutoPostBack()
		{
			if ( autoPostBack != null ) 
            {
				autoPostBack.Reset();
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "AutoPostBack");
			}
		}
        #endregion // AutoPostBack
		
		/// <summary>
		///     Gets or sets the currently selected date.
		/// </summary>
		public override DateTime SelectedDate
		{
			get { return Layout.SelectedDate; }
			set { Layout.SelectedDate = value; }
		}

		internal StateBag GetBag()
		{
			return this.ViewState;
		}

		#region LoadViewState

		// Need to override LoadViewState in order to load up view state previously
		// saved using the SaveViewState() method. CalendarLayout and ClientSideEvents 
		// define their own settings in the ViewState and they have to be loaded.
		protected override void LoadViewState(object savedState)
		{
		    Object[] viewStates;

			// The array layout mirrors SaveViewState: [0] base state, [1] layout, [2] client
			// events. Trailing parts are absent when they had no state.
			if (savedState is Object[])
			{
				viewStates = (Object[])savedState;

				if (viewStates.Length > 0)
				{
					savedState = viewStates[0];
				}

				// Load up the view state for CalendarLayout
				if (viewStates.Length > 1 && viewStates[1] != null)
				{
					((IStateManager)Layout).LoadViewState(viewStates[1]);
				}

				// Load up the view state for ClientSideEvents
				if (viewStates.Length > 2 && viewStates[2] != null)
				{
					((IStateManager)ClientSideEvents).LoadViewState(viewStates[2]);
				}
			}

			// Load the view state here.
			base.LoadViewState(savedState);
		}
		#endregion LoadViewState

		#region SaveViewState

		// Need to override SaveViewState() in order to save the Layout property. 
		// The Layout property defines all the formatting settings the user has set.
		protected override object SaveViewState()
		{
			Object thisControlState = base.SaveViewState();

			Object calLayoutState = ((IStateManager)Layout).SaveViewState();
			// IsDataPossible lets saving skip client events that were never created or hold
			// nothing.
			Object clientSideEventsState = CalendarClientSideEvents.IsDataPossible( clientSideEvents ) ?
				((IStateManager)clientSideEvents).SaveViewState() 
				: null;

			// The three-element form is only used when client events have state. Otherwise it is
			// two elements or the bare base state, which LoadViewState tells apart by length.
			if (clientSideEventsState != null)
			{
				Object[] array = new Object[3];
				array[0] = thisControlState;
				array[1] = calLayoutState;
				array[2] = clientSideEventsState;

				return array;
			}

			if (calLayoutState != null)
			{
				Object[] array = new Object[2];
				array[0] = thisControlState;
				array[1] = calLayoutState;

				return array;
			}
			return thisControlState;
		}
		#endregion SaveViewState

		#region TrackViewState

		protected override void TrackViewState()
		{
			// Only children already created are told to track. Ones created later get
			// IsTrackingViewState in their constructors.
			base.TrackViewState();

			if (layout != null)
				((IStateManager)layout).TrackViewState();

			if (clientSideEvents != null)
				((IStateManager)clientSideEvents).TrackViewState();
		}
		#endregion TrackViewState

		/// <summary>
		///     Render the WebCalendar control.
		/// </summary>
		/// <param name="output">Output stream that receives content through its Write method.</param>
		protected override void Render(HtmlTextWriter output)
		{
			// InitID sets htmlID, browser and designMode, which the renderer and the script
			// reference rely on.
			InitID();  // must be called first...
			// Auto postback is only rendered when a handler exists and the matching AutoPostBack
			// flag is on.
			autoPostValue = onValueChanged != null  && AutoPostBack.ValueChanged;
			autoPostMonth = onVisMonthChanged != null  && AutoPostBack.VisibleMonthChanged;
			width  = ControlStyle.Width;
			height = ControlStyle.Height;
			GetRenderer().Render(output);
		}

		#region OnPreRender

		/// <summary>
		///     Adjust ViewState if necessary before the render process
		///     is invoked on this WebCalendar instance at runtime
		///     (not at design time).
		/// </summary>
		/// <param name="e">An EventArgs instance.</param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			
			InitID();
			Page page = Page;

            if (page == null || designMode)
				return;

			// Registering for both calls lets LoadPostData run on every postback, even though the
			// posted field is named by htmlID rather than UniqueID.
			page.RegisterRequiresRaiseEvent(this);
			page.RegisterRequiresPostBack(this);
			// This is a call such as "__doPostBack('Cal1','')". The down-level branch cuts it
			// after the first comma, giving "__doPostBack('Cal1',", so the renderer can append its
			// code.
			postMethod = page.GetPostBackEventReference(this); 
			string script = string.Empty;

			// This test must match GetRenderer, so the script registered here agrees with the
			// renderer chosen.
			if ( BrowserTarget == BrowserTarget.UpLevel || (IsUpLevel && BrowserTarget != BrowserTarget.DownLevel) )
			{
				script = this.JavaScriptFileNameCommon;
				// An empty file name skips registering the common script.
				if ( script.Length > 0 )
					page.RegisterClientScriptBlock
                        ( "IGCSOM", 
                        "<script language=\"javascript\" src=\"" + script + "\"></script>"
                        );

				script = this.JavaScriptFileName;
				if (script.Length > 2)
				{
					script = "<script Language=\"javascript\" src=\"" + script + "\"></script>";
					page.RegisterClientScriptBlock("IGCal", script); 
				}
			}
			else 
			{ // parse submission string
				int indx = 0;
				// A comma at a position below 7, or no comma (-1), makes the reference unusable
				// and selects the fallback below.
				if ( postMethod != null )
					postMethod = (indx = postMethod.IndexOf( ',' )) < 7
						? null
						: postMethod.Substring( 0, indx + 1 );
						
				if ( postMethod == null )
					postMethod = "__doPostBack('" + this.UniqueID + "',";

				// The leading quote opens an attribute value, so the renderer supplies the rest
				// and the closing quote.
				postMethod = "\"javascript:" + postMethod;
			}
		}
		#endregion OnPreRender
		
		#region GetRenderer

		private CalendarRendererBase GetRenderer()
		{
			if ( this.renderer != null )
				return this.renderer;

			if ( BrowserTarget == BrowserTarget.UpLevel || (IsUpLevel && BrowserTarget != BrowserTarget.DownLevel) )
				this.renderer = new CalendarRenderUpLevel( this );
			else
				this.renderer = new CalendarRenderDownLevel( this );
			return this.renderer;
		}
		#endregion GetRenderer
                

		private bool IsUpLevel
		{
			// Major version 5 and above counts as up-level. The default 6 applies when detection
			// fails.
			get { return this.browserVersion >= 5; }
		}
		
		internal bool IsIE
		{
			get { return this.browser == 1; }
		}
		
		private void InitID()
		{
			// In design mode htmlID stays empty, so every call repeats the detection below.
			if ( this.htmlID.Length > 0 )
				return;

			// Defaults are restored before detection, so a failed lookup leaves IE version 6.
			this.browser = 1;
			this.browserVersion = 6;
			
			if ( designMode )
				return;

			for ( Control ctrl = this; ctrl != null; ctrl = ctrl.Parent )
			{
				// The control, or any parent of it, being sited in a designer puts the whole
				// calendar in design mode.
				if ( ctrl.Site != null && ctrl.Site.DesignMode ) 
				{
					this.designMode = true;
					return;
				}
			}

			Page page = Page;

			if ( page != null )
			{
				try
				{
					if ( page.Request != null && page.Request.Browser != null)
					{
						this.browserVersion = page.Request.Browser.MajorVersion;
						double minorVers = page.Request.Browser.MinorVersion;  
						string   browserType =  page.Request.Browser.Browser;

						// Names containing Netscape give 2, names without IE give 0, and anything
						// else stays 1.
						if ( browserType.IndexOf( "Netscape" ) >= 0 )
							this.browser = 2;
						else if ( browserType.IndexOf( "IE" ) < 0 )
							this.browser = 0;
					}
				}
				catch( HttpException ) {}
			}

			this.htmlID = this.ClientID;

			// For IE 4 only, every non-alphanumeric character is replaced with 'x', so
			// "Form1_Cal1" becomes "Form1xCal1".
			if ( 1 == this.browser && 4 == this.browserVersion )
			{
				StringBuilder sb = new StringBuilder( this.htmlID );
				int idx;

				for( idx = sb.Length; idx-- > 0; )
				{
					if ( ! Char.IsLetterOrDigit(  sb[idx] ) )
						sb[idx] = 'x';
				}

				this.htmlID = idx == 0 ? "x" : sb.ToString();
			}
		}

		#region IPostBackEventHandler
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{	
			ProcessPostValues( eventArgument, true );
		}
		#endregion IPostBackEventHandler
	
		#region IPostBackDataHandler
		bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection names)
		{
			InitID();
			// The posted value is read by htmlID, not by the key argument, so any IE 4 renaming
			// also applies here.
			return ProcessPostValues( names[ this.htmlID ], false );
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			// The month event fires before the value event. Each old value is updated after its
			// event, so a second call fires nothing.
			if ( !CalendarLayout.EqualMonth( this.postVisMonth, this.oldVisMonth ) )
			{
				OnVisibleMonthChanged();
				this.oldVisMonth = this.postVisMonth;
			}

			if ( !CalendarLayout.EqualDay( this.postValue, this.oldValue ) )
			{
				OnValueChanged();
				this.oldValue = this.postValue;
			}
		}
		#endregion IPostBackDataHandler

		#region ProcessPostValues
		
		/// <summary>
		///     Decode control values submitted with a match on
		///     the control name attribute in the name value collection.
		/// </summary>
		/// <param name="values">String posted to the server for this WebCalendar instance.</param>
		/// <param name="raise">Determines if event should be raised.</param>
		/// <returns>true to raise a ValueChanged or VisibleMonthChanged event.</returns>
		private bool ProcessPostValues(string values, bool raise)
		{
		    XmlNode nameNode;
			
			// The old state is captured only on the first call, so later calls compare against the
			// state from before any postback.
			if ( DateTime.MinValue.Equals( this.oldVisMonth ) )
			{
				this.oldValue = Layout.SelectedDate;
				this.oldVisMonth = Layout.GetVisibleMonth( false );
			}

			// Posted values start from the current layout, so parts the post does not carry
			// compare equal.
			postValue = Layout.SelectedDate;
			postVisMonth = Layout.GetVisibleMonth( false );

			if (values == null) 
				return false;

			// Posts longer than 10 characters are parsed as URL-encoded XML. Shorter ones are
			// integer codes for ProcessPostInt.
			if ( values.Length > 10 )
			{
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, parsing fetches no external DTDs or entities.
				xmlDoc.XmlResolver = null;
					
				xmlDoc.LoadXml(HttpUtility.UrlDecode(values).Trim());
				if (!xmlDoc.HasChildNodes)
					return false;

				for(nameNode = xmlDoc.FirstChild;
					null != nameNode; 
					nameNode = nameNode.NextSibling)
		            if ( "CALENDAR".Equals( nameNode.Name ) )
                    {
						// Names match ignoring case, but only PostData may be set from the posted
						// XML.
						ClientStateXmlParser.ProcessXmlData(this,nameNode,this, true, new string[]{"PostData"});
                        break;
                    }
			}
			else if (!ProcessPostInt( values ) )
				return false;


			// The layout is written only on an actual change of day or month.
			if (!CalendarLayout.EqualDay( Layout.SelectedDate, postValue ))
				Layout.SelectedDate = postValue;

			if (!CalendarLayout.EqualMonth( Layout.GetVisibleMonth(false), postVisMonth ) )
				Layout.VisibleMonth = this.postVisMonth;

			// From RaisePostBackEvent the events fire at once. From LoadPostData the result asks
			// the page to call RaisePostDataChangedEvent later.
			if ( raise ) 
				((IPostBackDataHandler)this).RaisePostDataChangedEvent();
			else 
				raise = ( !CalendarLayout.EqualDay(this.postValue, this.oldValue) 
					|| !CalendarLayout.EqualMonth(this.postVisMonth, this.oldVisMonth) );
			return raise;
		}

		[
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        BrowsableAttribute(false)
        ]
		public string PostData
		{
			// Write-only in effect: it exists so that ClientStateXmlParser can feed it the posted
			// string.
			get { return null; }
			set
			{
				if ( null == value || value.Length < 6)
					return;

                // split up submitted string into its numeric parts
				string[] splits = value.Trim().Split( new char[]{'x'} );
				int indx, len = splits.Length;
				if (len < 2)
					return;
				int[] yrmoday = new int[len];

				// Empty or non-numeric parts stay 0, which fails the checks below.
				for(indx = len; indx-->0; )
				    try
				    {
					    if (splits[indx].Length > 0)
        					yrmoday[indx] = Convert.ToInt16(splits[indx]);
				    }
				    catch(ArgumentException){}
				    catch(FormatException){}

				// A year of 1500 or below, or a month of 0, clears the visible month to MinValue.
				this.postVisMonth = yrmoday[0] > 1500 && yrmoday[1] > 0 
					? new DateTime(yrmoday[0], yrmoday[1], 1)
					: DateTime.MinValue;

				// With fewer than five parts, postValue keeps the value ProcessPostValues gave it.
				if (len >= 5) 
					this.postValue = yrmoday[2] > 1500 && 0 < yrmoday[3] && 0 < yrmoday[4] 
						? new DateTime(yrmoday[2], yrmoday[3], yrmoday[4]) 
						: DateTime.MinValue;
			}
		}
		#endregion ProcessPostValues

		#region FireValueChanged

		/// <summary>
		///     Fire a "ValueChanged" event.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			if (onValueChanged != null) 
			{
				ValueChangedEventArgs e=	
					new ValueChangedEventArgs(
						this, this.postValue, this.oldValue);

				onValueChanged(this, e);
				// A cancelled change puts the previous date back into the layout.
				if ( e.Cancel )
					SelectedDate = this.oldValue;
			} // ValueChanged
		}
		#endregion FireValueChanged

		#region FireVisibleMonthChanged

		/// <summary>
		///     Fire a "VisibleMonthChanged" event.
		/// </summary>
		protected virtual void OnVisibleMonthChanged()
		{
			if (onVisMonthChanged != null) 
			{ 
				VisibleMonthChangedEventArgs e=	
					new VisibleMonthChangedEventArgs(
						this, postVisMonth, oldVisMonth);

				onVisMonthChanged(this, e);
				
				// A cancelled change puts the previous visible month back.
				if ( e.Cancel )
					Layout.VisibleMonth = this.oldVisMonth;
			} // VisibleMonthChanged
		}
		#endregion FireVisibleMonthChanged


		#region ChildControl handling
		/// <summary>
		///     Gets the child controls of the calendar.
		/// </summary>
		public override System.Web.UI.ControlCollection Controls
		{ 
			get 
			{ 
				EnsureChildControls();
				return base.Controls;
			}
		}

		/// <summary>
		/// Creates child controls by instantiating a template.
		/// </summary>
		protected override void CreateChildControls() 
		{
		    ITemplate template;

			if ( ( template = this.Layout.FooterTemplate) != null ) 
			{
				// The existing children are cleared only when a footer template exists, and the
				// template then rebuilds them.
				Controls.Clear();

				try
				{
					template.InstantiateIn(this);
				}
				catch(NullReferenceException)
				{}
			}
		}

		/// <summary>
		/// Creates child controls by instantiating a template.
		/// </summary>
		public override void DataBind() 
		{
		    CreateChildControls();

			// Marking children as created stops EnsureChildControls from rebuilding them and
			// discarding what was just bound.
			ChildControlsCreated = true;
			base.DataBind();
		}

		/// <summary>
		///     Force the child controls to be created for the calendar.
		/// </summary>
		protected override void OnDataBinding(EventArgs e)
		{
			EnsureChildControls();
			base.OnDataBinding(e);
		}

		/// <summary>
		/// Searches the current naming container for an <see cref="System.Web.UI.Control"/>with the specified "id" parameter. 
		/// </summary>
		public override System.Web.UI.Control FindControl( string id ) 
		{
		    if (id == null || id.Length == 0)
				return null;
			else 
			{
				EnsureChildControls();
				// Matching ignores case. Passing false skips testing the calendar itself and
				// starts with its children.
				return FindControl( this, id.ToLower(), false );
			}
		}

		/// <summary>
		/// Searches the current naming container for an <see cref="System.Web.UI.Control"/>with the specified "id" parameter. 
		/// </summary>
		private static System.Web.UI.Control FindControl( System.Web.UI.Control cc, string id, bool doTest )
		{
			string cid;
			Control c;

			if ( doTest ) 
			{
				if ( (cid = cc.ID) == null ) 
					return null;
				else
				{
					cid = cid.ToLower();
					// A control matches when id equals its ID or ends with ":" plus its ID. The
					// first match in depth-first order wins.
					if ( id.Equals( cid ) || id.EndsWith( ":" + cid ) )
						return cc;
				}
			}

			if ( cc.HasControls() ) 
			{
				foreach ( Control child in cc.Controls ) 
				{
                    if ( (c = FindControl( child, id, true )) != null ) 
                        return c;
				}
			} 
			return null;
		}
		#endregion ChildControl handling


		object IGetClientSideEvents.GetClientSideEvents()
		{
			return ClientSideEvents;
		}

		string IGetClientSideEvents.GetClientSideControlName()
		{
			// This returns ID, not ClientID or htmlID.
			return this.ID;
		}

		/// <summary>
		/// Applies the specified style preset to the WebCalendar instance.
		/// </summary>
		/// <param name="preset">Preset style to set.</param>
		/// <param name="nextPrevMonthFormat">Sets next/previous month mode if applicable.</param>
		/// <param name="reset">Reset existing properties of WebCalendar instance.</param>
		public void SetStylePresets(CalendarStylePreset preset, CalendarPresetNextPrevFormat nextPrevMonthFormat, bool reset)
		{
			CalendarStylePresets.Preset(this, preset, nextPrevMonthFormat, reset);
		}
	}
}
