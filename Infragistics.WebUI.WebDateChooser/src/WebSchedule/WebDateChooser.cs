/*
 * Implements a server control that pairs a text editor with a drop-down calendar for picking a
 * date. The value is stored in an inner drop-down object and copied to a calendar. Every
 * assignment to Value goes through convertToDateTime and isValidDate. These turn strings, nulls
 * and the minimum date into a DateTime or DBNull, and check nulls and the MinDate–MaxDate range;
 * outside design mode a rejected value raises InvalidDateEntered instead of throwing. On postback,
 * LoadPostData reads either a plain input field (down-level) or a URL-encoded XML state field
 * (up-level), and RaisePostDataChangedEvent then raises ValueChanged, restoring the previous value
 * if a handler cancels. OnPreRender picks a down-level or up-level renderer and registers client
 * scripts, Render reuses that renderer, and view state for the control and four sub-objects
 * travels as a five-slot array in a fixed order.
 */
namespace Infragistics.WebUI.WebSchedule {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.IO;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Drawing;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Specialized;
    using Infragistics.WebUI.Shared;
    using Infragistics.WebUI.WebDropDown;
    using Infragistics.WebUI.Design;
    using Infragistics.WebUI.WebSchedule;
    using Infragistics.WebUI.WebSchedule.Util;
    using Infragistics.WebUI.Util.Serialization;

    /// <summary>
    /// WebDateChooser encapsulates a text edit and drop-down calendar that
    /// supports the selection of date/time values.
    /// </summary>
    [System.Web.UI.ValidationPropertyAttribute("Text")]
    [System.Drawing.ToolboxBitmapAttribute(typeof(Infragistics.WebUI.WebSchedule.WebDateChooser))]
    [Designer("Infragistics.WebUI.WebSchedule.Design.WebDateChooserDesigner, Infragistics.WebUI.WebDateChooser.v1.2.Design, Version=1.2.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [UltraLicense("WebDateChooser")]
    [LicenseProvider( typeof(Infragistics.WebUI.Shared.UltraLicenseProvider) )]
    [DefaultProperty("Value")]
    [ToolboxData("<{0}:WebDateChooser runat=server></{0}:WebDateChooser>")]
	[IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebSchedule")]
    public class WebDateChooser :
        WebControl,
        IPostBackDataHandler,
        IPostBackEventHandler,
        INamingContainer,
        IGetClientSideEvents,
        IProvidesEmbeddableEditor,
        IUltraLicensedComponent,
        ICanDropDown,
        ISupportPresetSerialization
        {
        /// <summary>
        /// License object returned by LicenseManager.Validate in the constructor; it is only handed
        /// out through IUltraLicensedComponent.License.
        /// </summary>
        Shared.UltraLicense license = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public WebDateChooser() : base() {
            license = LicenseManager.Validate( typeof(WebDateChooser), this) as Shared.UltraLicense;
            dropdown = new Infragistics.WebUI.WebDropDown.WebDropDown();
            calendar = new WebCalendar();
            calendar.owner = this;
            dropdown.ID = this.ID;
            dropdown.JavaScriptFileName = "/ig_common/webschedule1/ig_webdropdown.js";
            dropdown.rp.Name = this.UniqueID;
            Calendar.ID = "Calendar1";
            Width = Unit.Pixel(120);
            Height = Unit.Pixel(24);
            // The calendar's month-change event is passed on to subscribers of
            // CalendarVisibleMonthChanged. Its value-change event drives selection only when
            // rendering down-level, as OnDownLevelCalendarValueChanged checks.
            Calendar.VisibleMonthChanged += new VisibleMonthChangedHandler(this.OnVisibleMonthChanged);
            Calendar.ValueChanged += new ValueChangedHandler(OnDownLevelCalendarValueChanged);
        }

        /// <summary>
        /// True only when the hosting page has a site that reports design mode; with no page or no
        /// site it is false.
        /// </summary>
        private bool DesignTime {
            get {
                if (Page != null && Page.Site != null && Page.Site.DesignMode) return true;
                return false;
            }
        }

        /// <summary>
        /// Cache for the embedded preset filter document; it stays null until a load succeeds.
        /// </summary>
        private XmlDocument filterDoc = null;
        /// <summary>
        /// Loads the embedded XML resource once and then returns the cached document on later
        /// calls. If the resource stream is missing, the getter returns null without caching, so
        /// the next call tries again. A parse failure is swallowed, filterDoc remains null, and
        /// null is returned.
        /// </summary>
        XmlDocument ISupportPresetSerialization.FilterDocument {
            get {
                if (filterDoc != null) return filterDoc;
                XmlDocument newDoc = null;
                Stream stream = null;
                XmlTextReader xtr = null;
                try {
                    stream = typeof(WebDateChooser).Assembly.GetManifestResourceStream("Infragistics.WebUI.WebDateChooser.WebDateChooserPresetMask.xml");
                    if (stream == null) return null;
                    xtr = new XmlTextReader(stream);
                    if (xtr != null) {
                        newDoc = new XmlDocument();
                        newDoc.Load(xtr);
                    }
                    // Cached only after a successful load, so a failed load is retried on the next
                    // access.
                    filterDoc = newDoc;
                }
                catch (Exception) {
                }
                finally {
                    // The reader is closed before its underlying stream, and both are closed
                    // whether or not loading succeeded.
                    if (xtr != null) xtr.Close();
                    xtr = null;
                    if (stream != null) stream.Close();
                    stream = null;
                }
                return filterDoc;
            }
        }

        /// <summary>
        /// Save the current state of the control to a "preset" file.  A 'preset' is
        /// currently defined as the 'personalization' state, or the state that is
        /// to be restored on initialization.
        /// </summary>
        /// <param name="filePath">The path of the file to save to.</param>
        /// <param name="name">The name (or title) of the file.</param>
        /// <param name="desc">File description</param>
        /// <param name="presetType">The type of preset to save.</param>
        public void SavePreset(string filePath, string name, string desc, PresetType presetType) {
            // All SavePreset and LoadPreset overloads pass this control to Serializer along with
            // the target (a path, writer, stream or reader) and do no work of their own.
            Serializer.SavePreset(this, filePath, name, desc, presetType);
        }
        /// <summary>
        /// Save the current state of the control to a "preset" file.  A 'preset' is
        /// currently defined as the 'personalization' state, or the state that is
        /// to be restored on initialization.
        /// </summary>
        /// <param name="xtw">TextWriter to save to.</param>
        /// <param name="name">The name (or title) of the file.</param>
        /// <param name="desc">File description</param>
        /// <param name="presetType">The type of preset to save.</param>
        public void SavePreset(TextWriter xtw, string name, string desc, PresetType presetType) {
            Serializer.SavePreset(this, xtw, name, desc, presetType);
        }
        /// <summary>
        /// Save the current state of the control to a "preset" file.  A 'preset' is
        /// currently defined as the 'personalization' state, or the state that is
        /// to be restored on initialization.
        /// </summary>
        /// <param name="stream">Stream to which to save</param>
        /// <param name="name">The name (or title) of the file.</param>
        /// <param name="desc">File description</param>
        /// <param name="presetType">The type of preset to save.</param>
        public void SavePreset(Stream stream, string name, string desc, PresetType presetType) {
            Serializer.SavePreset(this, stream, name, desc, presetType);
        }

        /// <summary>
        /// Loads only personalization (or "Current") information from the specified file.
        /// </summary>
        /// <param name="filePath">The path of the file to load</param>
        /// <param name="reset">Indicates whether to reset the layout to the default properties before loading</param>
        public void LoadPreset(string filePath, bool reset) {
            // The reset flag is passed through unchanged; what it resets is decided inside
            // Serializer.
            Serializer.LoadPreset(this, filePath, reset);
        }

        /// <summary>
        /// Loads only personalization (or "Current") information from the specified stream.
        /// </summary>
        /// <param name="xtw">The text to load</param>
        /// <param name="reset">Indicates whether to reset the layout to the default properties before loading</param>
        public void LoadPreset(Stream xtw, bool reset) {
            Serializer.LoadPreset(this, xtw, reset);
        }

        /// <summary>
        /// Loads only personalization (or "Current") information from the specified text.
        /// </summary>
        /// <param name="xtw">The text to load</param>
        /// <param name="reset">Indicates whether to reset the layout to the default properties before loading</param>
        public void LoadPreset(System.IO.TextReader xtw, bool reset) {
            Serializer.LoadPreset(this, xtw, reset);
        }

        /// <summary>
        /// The <see cref="About" /> property is designed for internal use only and should not be used
        /// when coding.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignOnly( true )]
        [ParenthesizePropertyName( true )]
        [LocalizedCategory( "LC_Design" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_About")]
        [Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public object About
        {
            // Always returns null; the attributes make the property visible only to the designer,
            // where its editor opens a dialog.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Exposes the license captured in the constructor; it is null if validation returned
        /// something other than an UltraLicense.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License {
            get {
                return license;
            }
        }

        /// <summary>
        /// Height of the control
        /// </summary>
        [DefaultValue(typeof(Unit), "24")]
        public override Unit Height {
            // Height and Width are overridden only to attach DefaultValue attributes that match
            // the 24 and 120 pixel sizes the constructor assigns, so the designer does not persist
            // those defaults.
            get {
                return base.Height;
            }
            set {
                base.Height = value;
            }
        }

        /// <summary>
        /// Width of the control
        /// </summary>
        [DefaultValue(typeof(Unit), "120")]
        public override Unit Width {
            // Reads and writes the base Width; see Height for why the override exists.
            get {
                return base.Width;
            }
            set {
                base.Width = value;
            }
        }

        /// <summary>
        /// BorderStyle and BorderWidth read and write ControlStyle directly. Their defaults (Inset,
        /// 1px) match what CreateControlStyle puts into a new style, so the DefaultValue attributes
        /// agree with the actual starting values.
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(BorderStyle.Inset)]
        public override BorderStyle BorderStyle {
            get {
                return ControlStyle.BorderStyle;
            }
            set {
                ControlStyle.BorderStyle = value;
            }
        }

        [DefaultValue(typeof(Unit), "1px")]
        [NotifyParentProperty(true)]
        public override Unit BorderWidth {
            get {
                return ControlStyle.BorderWidth;
            }
            set {
                ControlStyle.BorderWidth = value;
            }
        }

        /// <summary>
        /// Creates the control style backed by this control's ViewState, so border settings
        /// round-trip with the page, and seeds it with an inset 1-pixel border.
        /// </summary>
        protected override System.Web.UI.WebControls.Style CreateControlStyle() {
            System.Web.UI.WebControls.Style s = new System.Web.UI.WebControls.Style(ViewState);
            s.BorderStyle = BorderStyle.Inset;
            s.BorderWidth = Unit.Pixel(1);
            return s;
        }

        /// <summary>
        /// Rebuilds the child tree with a single DateChooserPanel, which is also stored on the
        /// drop-down as its panel. Clearing first means a repeat call, such as the one from the
        /// CustomCalendar setter, replaces the panel instead of adding a second one.
        /// </summary>
        protected override void CreateChildControls() {
            this.Controls.Clear();

            DateChooserPanel panel = new DateChooserPanel(this);
            dropdown._panel = panel;
            Controls.Add(dropdown._panel);
        }

        /// <summary>
        /// Calls EnsureChildControls first, so any access to the calendar or its layout also builds
        /// the child panel. If the calendar is missing, a new one is created, and it starts
        /// tracking view state when the control already is.
        /// </summary>
        internal WebCalendar Calendar {
            get {
                EnsureChildControls();

                if (null == calendar) {
                    calendar = new WebCalendar();
                    // A replacement object created after tracking has begun must be told to track
                    // explicitly, or changes made to it in this request would not be saved.
                    if (IsTrackingViewState)
                        ((IStateManager)calendar).TrackViewState();
                }
                return calendar;
            }
            set {
                calendar = value;
                if (IsTrackingViewState)
                    ((IStateManager)calendar).TrackViewState();
            }
        }

        /// <summary>
        /// Same lazy pattern as Calendar, but without building child controls. Note that
        /// DropDownStyle and EditStyle read the dropdown field directly rather than through this
        /// property.
        /// </summary>
        internal Infragistics.WebUI.WebDropDown.WebDropDown DropDown {
            get {
                if (null == dropdown) {
                    dropdown = new Infragistics.WebUI.WebDropDown.WebDropDown();
                    if (IsTrackingViewState)
                        ((IStateManager)dropdown).TrackViewState();
                }
                return dropdown;
            }
            set {
                dropdown = value;
                if (IsTrackingViewState)
                    ((IStateManager)dropdown).TrackViewState();
            }
        }


        /// <summary>
        /// Chooses the rendering mode: DownLevel and UpLevel force a renderer, while Auto (the
        /// default when nothing is stored) lets IsDownLevel inspect the requesting browser.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_BrowserTarget")]
        [DefaultValue(BrowserTarget.Auto)]
        public BrowserTarget BrowserTarget {
            get {
                if (ViewState["BrowserTarget"] == null)
                    return BrowserTarget.Auto;
                else return (BrowserTarget) ViewState["BrowserTarget"];
            }
            set {
                ViewState["BrowserTarget"] = value;
            }
        }

        /// <summary>
        /// Defaults to true when nothing is stored. It is also copied to CalendarLayout so the
        /// calendar applies the same rule.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_AllowNull")]
        [DefaultValue(true)]
        public bool AllowNull
        {
            get
            {
                if (ViewState["AllowNull"] == null)
                    return true;
                else
                    return (bool)ViewState["AllowNull"];
            }
            set
            {
                // When nulls are being disallowed and the current value is DBNull or null, the
                // value is first replaced with today's date (midnight). This keeps the control
                // from holding a value that isValidDate would now reject. If today falls outside
                // MinDate–MaxDate, the Value setter reports it through InvalidDateEntered and the
                // null stays.
                object val = Value;
                if (!value)
                    if (val == System.DBNull.Value || val == null)
                        this.Value = System.DateTime.Now.Date;
                ViewState["AllowNull"] = value;
                CalendarLayout.AllowNull = value;
            }
        }

        /// <summary>
        /// ShowDropDown, AutoCloseUp, DropDownAlignment, Editable, ReadOnly, HideDropDowns and the
        /// JavaScript file names keep no state of their own. They read and write the inner
        /// drop-down, whose view state is saved in slot one of SaveViewState.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(false)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_ShowDropDown")]
        public bool ShowDropDown {
            get {
                return DropDown.ShowDropDown;
            }
            set {
                DropDown.ShowDropDown = value;
            }
        }

        [DefaultValue(true)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_AutoCloseUp")]
        [LocalizedCategory("LC_Behavior")]
        public bool AutoCloseUp {
            get {
                return DropDown.AutoCloseUp;
            }
            set {
                DropDown.AutoCloseUp = value;
            }
        }

        [LocalizedDescription("LD_WebDateChooserEventArgs_P_DropDownAlignment")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(DropDownAlignment.Left)]
        public DropDownAlignment DropDownAlignment {
            get {
                return DropDown.DropDownAlignment;
            }
            set {
                DropDown.DropDownAlignment = value;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_ExpandEffects")]
        public Infragistics.WebUI.WebDropDown.ExpandEffects ExpandEffects
        {
            get
            {
                // Returns the drop-down's live ExpandEffects object, so edits made through it
                // change the drop-down directly; there is no setter.
                return DropDown.rp.ExpandEffects;
            }
        }

        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_DropButton")]
        public Infragistics.WebUI.WebDropDown.DropButton DropButton
        {
            get
            {
                return DropDown.rp.DropButton;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_Editable")]
        public bool Editable {
            get {
                return DropDown.Editable;
            }
            set {
                DropDown.Editable = value;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_ReadOnly")]
        public bool ReadOnly {
            get {
                return DropDown.ReadOnly;
            }
            set {
                DropDown.ReadOnly = value;
            }
        }

        /// <summary>
        /// Stored in ViewState with Short as the default. Text reads it to choose between the short
        /// and long date string.
        /// </summary>
        [DefaultValue(DateFormat.Short)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_Format")]
        public DateFormat Format
        {
            get
            {
                if (ViewState["Format"] == null)
                    return DateFormat.Short;
                else
                    return (DateFormat)ViewState["Format"];
            }
            set
            {
                ViewState["Format"] = value;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_HideDropDowns")]
        public bool HideDropDowns {
            get {
                return DropDown.HideDropDowns;
            }
            set {
                DropDown.HideDropDowns = value;
            }
        }

        /// <summary>
        /// When unset, the getter returns maxDateDef (31 Dec 9998). The setter stores the value and
        /// copies it to CalendarLayout so the calendar limits selection the same way. Changing a
        /// limit does not re-check the current Value; only later assignments are checked against
        /// it.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(typeof(System.DateTime), "9998-12-31")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_MaxDate")]
        public System.DateTime MaxDate
        {
            get
            {
                if (ViewState["MaxDate"] == null)
                    return maxDateDef;
                else
                    return (System.DateTime)ViewState["MaxDate"];
            }
            set
            {
                ViewState["MaxDate"] = value;
                CalendarLayout.MaxDate = value;
            }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when unset, which leaves no lower bound. As with MaxDate,
        /// the value is also copied to CalendarLayout.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(typeof(System.DateTime), "")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_MinDate")]
        public System.DateTime MinDate
        {
            get
            {
                if (ViewState["MinDate"] == null)
                    return DateTime.MinValue;
                else
                    return (System.DateTime)ViewState["MinDate"];
            }
            set
            {
                ViewState["MinDate"] = value;
                CalendarLayout.MinDate = value;
            }
        }

        /// <summary>
        /// Defaults to "Null". This string is what Text shows for a null value. convertToDateTime
        /// and LoadPostData also accept it as input meaning null, compared case-sensitively after
        /// trimming.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue("Null")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_NullDateLabel")]
        public string NullDateLabel {
            get {
                if (ViewState["NullDateLabel"] == null)
                    return "Null";
                else return (string) ViewState["NullDateLabel"];
            }
            set {
                ViewState["NullDateLabel"] = value;
            }
        }

        /// <summary>
        /// Until a value is set, the getter falls back to the calendar's own script name. The
        /// setter writes both the calendar and ViewState, so later reads come from ViewState.
        /// </summary>
        [LocalizedCategory("LC_JavaScript Files")]
        [DefaultValue("/ig_common/webschedule1/ig_calendar.js")]
        public string CalendarJavaScriptFileName {
            get {
                if (ViewState["CalendarJavaScriptFileName"] == null)
                    return Calendar.JavaScriptFileName;
                else return (string) ViewState["CalendarJavaScriptFileName"];
            }
            set {
                Calendar.JavaScriptFileName = value;
                ViewState["CalendarJavaScriptFileName"] = value;
            }
        }

        [LocalizedCategory("LC_JavaScript Files")]
        [DefaultValue("/ig_common/webschedule1/ig_webdropdown.js")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_JavaScriptFileName")]
        public string JavaScriptFileName {
            get {
                return DropDown.JavaScriptFileName;
            }
            set {
                DropDown.JavaScriptFileName = value;
            }
        }

        [LocalizedCategory("LC_JavaScript Files")]
        [DefaultValue("/ig_common/scripts/ig_csom.js")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_JavaScriptFileNameCommon")]
        public string JavaScriptFileNameCommon {
            get {
                return DropDown.JavaScriptFileNameCommon;
            }
            set {
                DropDown.JavaScriptFileNameCommon = value;
            }
        }

        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_Text")]
        public string Text {

            get {
                // Any non-DateTime value, including DBNull, shows NullDateLabel. Dates use the
                // current culture's short or long pattern, chosen by Format. For example, 15 March
                // 2004 in Short format under en-US gives "3/15/2004".
                if (!(Value is System.DateTime))
                    return NullDateLabel;
                else if (Format == DateFormat.Short)
                    return ((DateTime) Value).ToShortDateString();
                else
                    return ((DateTime) Value).ToLongDateString();
                }
        }


        /// <summary>
        /// Child controls are built before binding so that data-binding expressions can reach the
        /// panel and calendar.
        /// </summary>
        public override void DataBind() {
            this.EnsureChildControls();
            base.DataBind();
        }

        /// <summary>
        /// The getter returns whatever the drop-down holds: a boxed DateTime, DBNull, or null if
        /// never set. The setter normalizes the input, validates it, and stores it only if
        /// accepted. A DateTime also becomes the calendar's selected date, while DBNull leaves the
        /// calendar's selection unchanged.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [TypeConverter(typeof(System.ComponentModel.DateTimeConverter))]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_Value")]
        [Editor(typeof(DateValueEditor), typeof(UITypeEditor))]
        [Bindable(true)]
        public object Value {
            get {
                return DropDown.Value;
            }
            set {
                try {
                    // Example: the string " 3/15/2004 " is trimmed and parsed to a DateTime,
                    // DateTime.MinValue becomes DBNull, and a string that will not parse throws
                    // DateFormatException, which is caught below.
                    object val = convertToDateTime(value);
                    // isValidDate either returns true or throws for nulls and dates in this path.
                    // A false result (which only an unrecognized type could give) silently leaves
                    // the previous value in place.
                    if (isValidDate(val)) {
                        DropDown.Value = val;
                        if (val is System.DateTime)
                            Calendar.SelectedDate = (System.DateTime) val;
                    }
                } catch (DateFormatException e) {
                    // In the designer, each validation exception is rethrown so the property grid
                    // shows the error. At run time it is turned into an InvalidDateEntered event
                    // and the old value is kept. The string cast is valid here because only string
                    // input can produce DateFormatException.
                    if (Page != null && Page.Site != null && Page.Site.DesignMode)
                        throw e;
                    else
                        OnInvalidDateString((string)value);
                } catch (NullDateException e) {
                    if (Page != null && Page.Site != null && Page.Site.DesignMode)
                        throw e;
                    else
                        OnInvalidDateValue(value, InvalidDate.NullValue);
                } catch (DateOutOfRangeException e) {
                    if (Page != null && Page.Site != null && Page.Site.DesignMode)
                        throw e;
                    else
                        OnInvalidDateValue(value, InvalidDate.DateOutOfRange);
                }
            }
        }

        /// <summary>
        /// Maps any input to a boxed DateTime or DBNull. Null, DBNull and DateTime.MinValue all
        /// become DBNull, so MinValue can never be stored as a real date. Strings are trimmed; an
        /// empty string or one matching NullDateLabel also becomes DBNull, and other types (for
        /// example an int) fall through to DBNull.
        /// </summary>
        private object convertToDateTime(object val) {
            if (val is DateTime && !((DateTime)val == DateTime.MinValue))
                return val;
            if (val == null || val == System.DBNull.Value ||
                    (val is DateTime && ((DateTime)val) == DateTime.MinValue))
                return System.DBNull.Value;
            if (val is String) {
                string sval = ((string)val).Trim();
                if (sval.Length > 0) {
                    // Both the raw label and its trimmed form are checked, because the input was
                    // already trimmed. A label with surrounding spaces, such as " Null ",
                    // therefore still matches the trimmed input "Null".
                    if (sval.Equals(NullDateLabel) || sval.Equals(NullDateLabel.Trim()))
                        return System.DBNull.Value;
                    try {
                        // DateTime.Parse uses the current culture, so "3/4/2004" means 4 March
                        // under en-US and 3 April under en-GB.
                        return System.DateTime.Parse(sval);
                    } catch {
                        throw new DateFormatException(sval);
                    }
                }
            }
            // Reached for an all-blank string or a value of any type other than string, DateTime
            // or DBNull.
            return System.DBNull.Value;
        }

        /// <summary>
        /// Returns true for an acceptable value and throws a typed exception for an unacceptable
        /// one; the Value setter turns each exception into an InvalidDateEntered reason. A null
        /// when AllowNull is false throws NullDateException. Strings are parsed and checked
        /// recursively, DateTimes are range-checked, and any other type returns false.
        /// </summary>
        private bool isValidDate(object date) {
            if (date == System.DBNull.Value || date == null) {
                if (!AllowNull)
                    throw new NullDateException();
                return AllowNull;
            }
            if (date is string) {
                string sdate = (string)date;
                // An empty string is treated exactly like null, so it follows the AllowNull rule.
                if (sdate.Length <= 0) return isValidDate(null);
                try {
                    System.DateTime ndate = System.DateTime.Parse(sdate);
                    return isValidDate(ndate);
                } catch (FormatException) {
                    throw new DateFormatException(sdate);
                }
            }
            if (date is System.DateTime) {
                System.DateTime ndate = (System.DateTime)date;
                // Both bounds are inclusive and compare the full timestamp, time of day included.
                // With MaxDate at 31 Dec 9998 00:00, a value of 31 Dec 9998 10:00 is later than
                // MaxDate and throws DateOutOfRangeException.
                if (ndate.CompareTo(MinDate) < 0 ||
                        ndate.CompareTo(MaxDate) > 0) {
                    throw new DateOutOfRangeException(ndate, MinDate, MaxDate);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Created on first access with this control as owner, and saved and loaded in slot three
        /// of the view state array.
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_ClientSideEvents")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public WebDateChooserClientSideEvents ClientSideEvents
        {
            get
            {
                if (clientSideEvents == null)
                {
                    clientSideEvents = new WebDateChooserClientSideEvents(this);
                }
                return clientSideEvents;
            }
        }

        /// <summary>
        /// The setter rejects anything that is not also a Control, throwing ArgumentException, and
        /// rebuilds the child controls after storing it. It is hidden from the designer and never
        /// serialized.
        /// </summary>
        [NotifyParentProperty(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_CustomCalendar")]
        public ICalendar CustomCalendar {
            get { return customCalendar; }

            set {
                if (!(value is Control))
                    throw new ArgumentException(SR.GetString("LE_V2_Exception_0"));
                customCalendar = value;
                CreateChildControls();
            }
        }

        /// <summary>
        /// Gets to a reference to the WebDateChooser's display settings.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [LocalizedDescription("LD_Calendar_Layout")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CalendarLayout CalendarLayout {
            // Returns the calendar's layout object; reaching it goes through Calendar, and
            // therefore through EnsureChildControls.
            get {
                return Calendar.Layout;
            }
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeCalendarLayout() {
            // The ShouldSerializeX and ResetX pairs follow the component-model naming convention.
            // The designer calls them to decide whether to persist a property and to restore its
            // defaults; each Reset also notifies the designer of the change through
            // UpdateDesigner.
            return CalendarLayout.HasData();
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetCalendarLayout() {
            CalendarLayout.Reset();
            Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "CalendarLayout");
        }


        /// <summary>
        /// The style of the drop-down panel.
        /// </summary>
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_DropDownStyle")]
        public Infragistics.WebUI.Shared.Style DropDownStyle
        {
            // Returns the drop-down's panel style object itself, so changes apply directly; the
            // getter reads the field without the lazy creation done by DropDown.
            get
            {
                return dropdown.PanelStyle;
            }
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeDropDownStyle()
        {
            return Infragistics.WebUI.Shared.Style.HasData( this.DropDownStyle );
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDropDownStyle()
        {
            this.DropDownStyle.Reset();
            Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "DropDownStyle" );
        }


        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_EditStyle")]
        [LocalizedCategory("LC_Appearance")]
        public Infragistics.WebUI.Shared.Style EditStyle {
            get {
                return dropdown.EditStyle;
            }
        }

        /// <summary>
        /// Builds a fresh Style on every call from EditStyle. When EditStyle has no background
        /// color, the control's own BackColor is used, so the edit area inherits the outer
        /// background unless one is set explicitly.
        /// </summary>
        internal Infragistics.WebUI.Shared.Style EditStyleResolved {
            get {
                Infragistics.WebUI.Shared.Style resolved = new Infragistics.WebUI.Shared.Style();
                resolved.CopyFrom(EditStyle);
                if (EditStyle.BackColor == Color.Empty) {
                    resolved.BackColor = BackColor;
                }
                return resolved;
            }
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeEditStyle() {
            return Infragistics.WebUI.Shared.Style.HasData(this.EditStyle);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetEditStyle() {
            this.EditStyle.Reset();
            Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "EditStyle");
        }

        [LocalizedCategory("LC_Behavior")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_WebDateChooserEventArgs_P_AutoPostBack")]
        public WebDateChooserAutoPostBack AutoPostBack {
            // Created lazily, and begins tracking view state at once if the control already is, so
            // settings made after initialization are saved.
            get {
                if (autoPostBack == null) {
                    autoPostBack = new WebDateChooserAutoPostBack(this);
                    if (IsTrackingViewState)
                        ((IStateManager)autoPostBack).TrackViewState();
                }
                return autoPostBack;
            }
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBack() {
            // Checks the field rather than the property so that the serialization check does not
            // create the object. It persists only when at least one of the two postback flags is
            // on.
            return autoPostBack != null && (autoPostBack.CalendarMonthChanged || autoPostBack.ValueChanged);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAutoPostBack() {
            AutoPostBack.CalendarMonthChanged = false;
            AutoPostBack.ValueChanged = false;
            Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "AutoPostBack");
        }

        /// <summary>
        /// Renders the HTML between the OPEN and CLOSE tags of the control.
        /// </summary>
        /// <param name="output">An <see cref="HtmlTextWriter"/> that contains the stream of markup rendered on the client.</param>
        protected override void Render(HtmlTextWriter output) {
            // The renderer is normally created in OnPreRender. Creating it here covers rendering
            // paths where PreRender did not run, such as the designer.
            EnsureChildControls();
            if (renderer == null)
                renderer = getRenderer();
            renderer.Render(output);
        }

        /// <summary>
        /// Handles the calendar's server-side selection only in down-level mode, where the calendar
        /// posts back instead of running script. The new value goes through the normal Value
        /// setter. ValueChanged is raised only if the stored value actually changed, and a
        /// cancelling handler gets the old value restored and the event's Cancel set. With
        /// AutoCloseUp on, the drop-down is closed whether or not the value changed.
        /// </summary>
        private void OnDownLevelCalendarValueChanged(object sender, ValueChangedEventArgs e) {
            if (IsDownLevel) {
                oldValue = Value;
                Value = e.Value;
                if (!object.Equals(Value, oldValue)) {
                    e.Cancel = OnValueChanged(Value, oldValue);
                    if (e.Cancel) Value = oldValue;
                }
                if (AutoCloseUp) this.ShowDropDown = false;
            }
        }

        /// <summary>
        /// Derived from UniqueID with every ':' and '_' turned into 'x' so the result is a plain
        /// script identifier; for example "Form1:Date_1" becomes "Form1xDatex1". OnPreRender
        /// applies the same mapping to the drop-down's client name so that script and markup agree.
        /// </summary>
        public override string ClientID {
            get {
                string newID = this.UniqueID;
                newID = newID.Replace(":", "x");
                newID = newID.Replace("_", "x");
                return newID;
            }

        }

        /// <summary>
        /// Raises the PreRender event
        /// </summary>
        /// <param name="e">An <b>EventArgs</b> that contains the event data.</param>
        protected override void OnPreRender(System.EventArgs e) {
            // Prepares everything the renderer needs before render. It links the drop-down's
            // rendering properties back to the drop-down, gives them the script-safe name and the
            // unique ID, and registers page scripts.
            if (renderer == null)
                renderer = getRenderer();

            DropDown.rp.combo = DropDown;
            DropDown.rp.Name = this.UniqueID;
            DropDown.rp.Name = DropDown.rp.Name.Replace(":", "x");
            DropDown.rp.Name = DropDown.rp.Name.Replace("_", "x");
            DropDown.rp.UniqueID = this.UniqueID;

            // Registering for postback makes the page call LoadPostData even though no posted
            // field is named exactly UniqueID. Requesting a postback reference makes the page emit
            // its postback script, which the client side uses to toggle the drop-down.
            Page.RegisterRequiresPostBack(this);
            Page.GetPostBackEventReference(this);

            // Script blocks are registered under fixed keys, so when several date choosers share a
            // page each block is emitted only once.
            string strGeneralJs = renderer.RenderGeneralJavaScript();

            if (strGeneralJs != null && strGeneralJs.Length > 0) {
                Page.RegisterClientScriptBlock("IGDTC", strGeneralJs);
            }


            string strCommonJs = renderer.RenderCommonJavaScript();

            if (strCommonJs != null && strCommonJs.Length > 0) {
                // The common snippet is a format string whose {0} receives a script path. The same
                // template is used three times: for the common script file and for
                // ig_webschedule.js and ig_mask.js, taken from the folder of JavaScriptFileName.
                Page.RegisterClientScriptBlock("IGCSOM", string.Format(strCommonJs, JavaScriptFileNameCommon));
                Page.RegisterClientScriptBlock("IGSCH", string.Format(strCommonJs, JavaScriptFolder + "ig_webschedule.js"));
                Page.RegisterClientScriptBlock("IGMASK", string.Format(strCommonJs, JavaScriptFolder + "ig_mask.js"));
            }

            base.OnPreRender(e);
        }

        /// <summary>
        /// The folder part of JavaScriptFileName, found by removing the file name:
        /// "/ig_common/webschedule1/ig_webdropdown.js" gives "/ig_common/webschedule1/".
        /// </summary>
        private string JavaScriptFolder {
            get {
                string filename = Path.GetFileName(JavaScriptFileName);
                return JavaScriptFileName.Replace(filename, "");
            }
        }

        /// <summary>
        /// Chooses the renderer class and sets the calendar to the same target, so the calendar and
        /// the outer control never render in different modes.
        /// </summary>
        private ComboRendererBase getRenderer() {
            if (IsDownLevel) {
                Calendar.BrowserTarget = BrowserTarget.DownLevel;
                return new RenderDownLevelDateChooser(this);
            }
            Calendar.BrowserTarget = BrowserTarget.UpLevel;
            return new RenderUpLevelDateChooser(this);
        }

        /// <summary>
        /// Decides whether to use server-round-trip rendering. The designer is always up-level, and
        /// an explicit BrowserTarget wins. With Auto, the request's browser name and major version
        /// decide: for the two names checked, version 5 and above is up-level, and any other
        /// browser is down-level.
        /// </summary>
        private bool IsDownLevel {
            get {
                if (DesignTime) return false;
                if (BrowserTarget == BrowserTarget.DownLevel) return true;
                if (BrowserTarget == BrowserTarget.UpLevel) return false;

                if (BrowserTarget == BrowserTarget.Auto) {
                    // With no page, or when the control's own site is in design mode, Auto
                    // resolves to up-level, because there is no request to inspect.
                    if (Page == null || Site != null && Site.DesignMode) return false;
                    string browserName = Page.Request.Browser.Browser;
                    int majorVersion = Page.Request.Browser.MajorVersion;
                    if (browserName == "IE") {
                        return majorVersion <= 4;
                    }
                    if (browserName == "Netscape") {
                        return majorVersion < 5;
                    }
                }
                // Any browser name other than the two checked falls through to down-level.
                return true;
            }
        }

        #region IProvidesEmbeddableEditor Members

        string IProvidesEmbeddableEditor.EditorID {
            get {
                return this.ID;
            }
        }

        /// <summary>
        /// Gives the client name under which the drop-down's script object is known, falling back
        /// to UniqueID before the drop-down exists. Only DateTime columns can be edited with this
        /// control, and it never renders values itself.
        /// </summary>
        string IProvidesEmbeddableEditor.EditorClientID {
            get {
                if (dropdown == null)
                    return UniqueID;
                else
                    return dropdown.rp.Name;
            }
        }

        bool IProvidesEmbeddableEditor.CanEditType(Type type) {
            return type == typeof(DateTime);
        }

        bool IProvidesEmbeddableEditor.CanRenderType(Type type) {
            return false;
        }

        string IProvidesEmbeddableEditor.RenderValue(object value) {
            return null;
        }

        #endregion

        #region IGetClientSideEvents Members

        object IGetClientSideEvents.GetClientSideEvents() {
            return this.ClientSideEvents;
        }

        string IGetClientSideEvents.GetClientSideControlName() {
            return this.ID;
        }

        #endregion

        #region IPostBackEventHandler Members

        /// <summary>
        /// The event argument is a ':'-separated list whose first item names the action.
        /// "ToggleDropDown" flips ShowDropDown and any other action is ignored; for example
        /// "ToggleDropDown:1" toggles and "Close" does nothing.
        /// </summary>
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
            string[] rawValArray = eventArgument.Split(':');
            if (rawValArray == null || rawValArray.Length < 1) return;
            if (rawValArray[0] == "ToggleDropDown") this.ShowDropDown = !this.ShowDropDown;
        }
        #endregion

        #region IPostBackDataHandler Members

        /// <summary>
        /// Reads the posted state and reports whether Value changed; a true result makes the page
        /// call RaisePostDataChangedEvent later. In down-level mode the plain text field is run
        /// through the Value setter. In up-level mode a URL-encoded XML document from the hidden
        /// field is parsed and its DateChooser element applied.
        /// </summary>
        bool IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values) {
            bool isDirty = false;
            if (IsDownLevel) {
                // The field name uses ClientID, the form with ':' and '_' replaced. An empty or
                // missing field leaves the value untouched and reports no change.
                string val = values[this.ClientID + "_input"];
                if (val != null && val.Length > 0) {
                    oldValue = Value;
                    Value = val;
                    return !object.Equals(Value, oldValue);
                }
                return false;
            } else {
                // The hidden field is keyed by the raw UniqueID, unlike the down-level input, and
                // is kept in _value.
                _value = values[this.UniqueID + "_hidden"];
                if (_value != null && _value.Length > 0) {
                    XmlDocument doc = new XmlDocument();
                    // Without a resolver, the parser does not fetch DTDs or other external
                    // resources referenced by the posted XML.
                    doc.XmlResolver = null;
                    doc.LoadXml(HttpUtility.UrlDecode(_value).Trim());
                    XmlNode node = null;
                    // Walks the top-level siblings until it finds the DateChooser element,
                    // skipping an XML declaration or comments that come before it.
                    if (doc.HasChildNodes) node = doc.FirstChild;
                    while (node != null && node.Name != "DateChooser") node = node.NextSibling;
                    if (node != null && node.Name == "DateChooser") {
                        try {
                            // Limits are applied before Value so that a posted value is
                            // range-checked against the newly posted limits. The exception handler
                            // below swallows any error, such as a non-numeric part or an
                            // impossible date. Attributes already applied stay applied and the
                            // rest are skipped.
                            if (node.Attributes["MinDate"] != null) {
                                postValue = HttpUtility.UrlDecode(node.Attributes["MinDate"].Value);
                                DateTime oldLimit = this.MinDate;
                                string[] parts = postValue.ToString().Trim().Split(',');
                                // A value of "null" (any case) or an empty value resets MinDate to
                                // DateTime.MinValue. Otherwise the first three comma parts are
                                // year, month and day, so "2004,3,15" gives 15 March 2004 at
                                // midnight. One or two parts change nothing.
                                if (parts == null || (parts.Length == 1 && (parts[0].ToLower().Trim().Equals("null") || parts[0].ToLower().Trim().Length == 0))) {
                                    if (!oldLimit.Equals(DateTime.MinValue)) {
                                        this.MinDate = DateTime.MinValue;
                                    }
                                } else if (parts.Length >= 3) {
                                    DateTime newValue = new DateTime(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));
                                    if (!newValue.Equals(oldLimit)) {
                                        this.MinDate = newValue;
                                    }
                                }
                                // Each handled attribute is removed so the generic parser called
                                // afterwards does not apply it a second time.
                                node.Attributes.Remove(node.Attributes["MinDate"]);
                            }
                            // Same format as MinDate. An empty value or "null" restores the
                            // default maximum of 31 Dec 9998.
                            if (node.Attributes["MaxDate"] != null) {
                                postValue = HttpUtility.UrlDecode(node.Attributes["MaxDate"].Value);
                                DateTime oldLimit = this.MaxDate;
                                string[] parts = postValue.ToString().Trim().Split(',');
                                if (parts == null || (parts.Length == 1 && (parts[0].ToLower().Trim().Equals("null") || parts[0].ToLower().Trim().Length == 0))) {
                                    if (!oldLimit.Equals(maxDateDef)) {
                                        this.MaxDate = maxDateDef;
                                    }
                                } else if (parts.Length >= 3) {
                                    DateTime newValue = new DateTime(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));
                                    if (!newValue.Equals(oldLimit)) {
                                        this.MaxDate = newValue;
                                    }
                                }
                                node.Attributes.Remove(node.Attributes["MaxDate"]);
                            }
                            // Only this attribute can set isDirty, so limit changes alone never
                            // raise ValueChanged. oldValue is saved here for
                            // RaisePostDataChangedEvent.
                            if (node.Attributes["Value"] != null) {
                                postValue = HttpUtility.UrlDecode(node.Attributes["Value"].Value);
                                oldValue = this.Value;
                                string[] parts = postValue.ToString().Trim().Split(',');
                                // Unlike the limits, null is recognized here only by matching
                                // NullDateLabel case-sensitively, so with the default label "Null"
                                // the text "null" matches neither branch and is ignored. A change
                                // from a date to null marks the control dirty.
                                if (parts == null || (parts.Length == 1 && (parts[0] == this.NullDateLabel || (parts[0]).Trim() == this.NullDateLabel.Trim()))) {
                                    if (oldValue != System.DBNull.Value) {
                                        isDirty = true;
                                        this.Value = System.DBNull.Value;
                                    }
                                } else if (parts.Length >= 3) {
                                    // Compares the new DateTime with the boxed old value; a
                                    // DateTime equal to the current one is not marked dirty. The
                                    // Value setter may still reject the date, firing
                                    // InvalidDateEntered, while isDirty stays true.
                                    DateTime newValue = new DateTime(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));
                                    if (!newValue.Equals(oldValue)) {
                                        isDirty = true;
                                        this.Value = newValue;
                                    }
                                }
                                node.Attributes.Remove(node.Attributes["Value"]);
                            }

                            // Any remaining attributes on the element are handed to the shared
                            // client-state parser along with a one-name string array.
                            ClientStateXmlParser.ProcessXmlData(this, node, this, false, new string[] { "NullDateLabel" });

                        } catch (Exception) {
                        }
                    }
                }
                return isDirty;
            }
        }

        /// <summary>
        /// Runs after all controls have loaded post data, using the oldValue saved in LoadPostData.
        /// If a ValueChanged handler sets Cancel, the previous value is assigned back through the
        /// Value setter.
        /// </summary>
        void IPostBackDataHandler.RaisePostDataChangedEvent() {
            if (OnValueChanged(Value, oldValue))
                Value = oldValue;
        }

        #endregion

        #region ICanDropDown Members

        /// <summary>
        /// Controls whether the drop-down is shown open on the design surface, by writing a flag on
        /// the drop-down's rendering properties.
        /// </summary>
        bool ICanDropDown.DropDownVisible {
            get {
                return dropdown.rp._showDesignTimeDropDown;
            }
            set {
                dropdown.rp._showDesignTimeDropDown = value;
            }
        }

        #endregion

        /// <summary>
        /// ValueChanged receives a WebDateChooserEventArgs whose Cancel can veto the change. It is
        /// raised from RaisePostDataChangedEvent and, in down-level mode, from the calendar's
        /// value-change handler.
        /// </summary>
        public delegate void ValueChangedEventHandler(object sender, WebDateChooserEventArgs e);

        public event ValueChangedEventHandler ValueChanged;

        /// <summary>
        /// Arguments for the ValueChanged event.
        /// </summary>
        public class WebDateChooserEventArgs {
            /// <summary>
            /// The WebDateChooser's Text.
            /// </summary>
            private string text;
            /// <summary>
            /// The WebDateChooser's Value.
            /// </summary>
            private object date;

            /// <summary>
            /// Set by a ValueChanged handler; OnValueChanged returns it to the caller, which then
            /// restores the old value.
            /// </summary>
            private bool cancel = false;

            /// <exclude/>
            public WebDateChooserEventArgs(string text, object newValue, object oldValue)
                : this(text, newValue) {
                this.oldValue = oldValue;
            }

            private object oldValue = null;

            /// <exclude/>
            public WebDateChooserEventArgs(string text, object date)
                : base() {
                this.text = text;
                this.date = date;
            }

            /// <summary>
            /// A reflection of the Text property.
            /// </summary>
            public string Text {
                get {
                    return text;
                }
            }

            /// <summary>
            /// A reflection of the Value property.
            /// </summary>
            public object Value {
                get {
                    return date;
                }
            }

            /// <summary>
            /// The value before the change. It is null when the two-argument constructor is used.
            /// </summary>
            public object OldValue {
                get { return oldValue; }
            }

            /// <summary>
            /// Writable so a handler can reject the new value; false unless a handler sets it.
            /// </summary>
            public bool Cancel {
                get { return cancel; }
                set { cancel = value; }
            }

        }

        /// <summary>
        /// InvalidDateEntered is raised instead of throwing when the Value setter rejects input
        /// outside design mode. Its reason tells format, null and range failures apart.
        /// </summary>
        public delegate void InvalidDateEnteredEventHandler(object sender, InvalidDateEventArgs e);

        public event InvalidDateEnteredEventHandler InvalidDateEntered;

        /// <summary>
        /// Reason codes carried by InvalidDateEventArgs: DateOutOfRange and NullValue come from
        /// isValidDate, and ImproperDateFormat from a string that failed to parse.
        /// </summary>
        public enum InvalidDate {
            DateOutOfRange = 0,
            NullValue = 1,
            ImproperDateFormat = 2
        }

        /// <summary>
        /// Raises InvalidDateEntered for text that did not parse. The bad string goes in Text and
        /// Value is null. It returns true whether or not anyone is subscribed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public virtual bool OnInvalidDateString(string val) {
            InvalidDateEventArgs e = null;
            if (InvalidDateEntered != null) {
                e = new InvalidDateEventArgs(InvalidDate.ImproperDateFormat, val, null);
                InvalidDateEntered(this, e);
            }
            return true;
        }

        /// <summary>
        /// Raises InvalidDateEntered for a null or out-of-range value. The rejected value goes in
        /// Value, Text is empty, and the method returns true in every case.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public virtual bool OnInvalidDateValue(object val, InvalidDate reason) {
            InvalidDateEventArgs e = null;
            if (InvalidDateEntered != null) {
                e = new InvalidDateEventArgs(reason, "", val);
                InvalidDateEntered(this, e);
            }
            return true;
        }

        /// <summary>
        /// Read-only carrier for an invalid-date report. Which of Text or Value is filled depends
        /// on the reason, as the two On methods above show.
        /// </summary>
        public class InvalidDateEventArgs {
            private string text;
            private object date;
            private InvalidDate reason;

            public InvalidDateEventArgs(InvalidDate reason, string text, object date) {
                this.text = text;
                this.date = date;
                this.reason = reason;
            }

            public string Text {
                get {
                    return text;
                }
            }

            public object Value {
                get {
                    return date;
                }
            }

            public InvalidDate Reason {
                get {
                    return reason;
                }
            }
        }

        /// <summary>
        /// Builds event arguments whose Text is read at raise time. Because callers assign the new
        /// value first, Text already shows the new date. Returns the handler's Cancel flag, or
        /// false when there are no subscribers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public virtual bool OnValueChanged(object newVal, object oldValue) {
            if (ValueChanged != null) {
                WebDateChooserEventArgs e = new WebDateChooserEventArgs(Text, newVal, oldValue);
                ValueChanged(this, e);
                return e.Cancel;
            }
            return false;
        }

        /// <summary>
        /// Starts tracking on whichever sub-objects already exist. Objects created later start
        /// tracking in their own lazy getters.
        /// </summary>
        protected override void TrackViewState() {
            base.TrackViewState();
            if (calendar != null)
                ((IStateManager)CalendarLayout).TrackViewState();
            if (dropdown != null && dropdown.rp != null)
                ((IStateManager)DropDown.rp).TrackViewState();
            if (clientSideEvents != null)
                ((IStateManager)ClientSideEvents).TrackViewState();
            if (autoPostBack != null)
                ((IStateManager)AutoPostBack).TrackViewState();
        }

        /// <summary>
        /// Packs state into an array whose slot order [base, drop-down, calendar layout, client
        /// events, auto-postback] must match LoadViewState. Reading the properties here creates any
        /// sub-objects not yet built.
        /// </summary>
        protected override object SaveViewState() {
            object viewState = base.SaveViewState();
            object dropState = null;
            object calendarState = null;
            object eventsState = null;
            object autoPBState = null;

            if (ClientSideEvents != null)
                eventsState = ((IStateManager)ClientSideEvents).SaveViewState();

            if (DropDown.rp != null)
                dropState = ((IStateManager)DropDown.rp).SaveViewState();
            if (CalendarLayout != null)
                calendarState = ((IStateManager)CalendarLayout).SaveViewState();
            if (AutoPostBack != null)
                autoPBState = ((IStateManager)AutoPostBack).SaveViewState();

            // Returns null when every part is empty, so an untouched control adds nothing to the
            // page's view state.
            if (viewState != null || calendarState != null || eventsState != null || dropState != null || autoPBState != null)
                return new object[] { viewState, dropState, calendarState, eventsState, autoPBState };

            return null;
        }

        /// <summary>
        /// Slot zero always goes to the base class, even when the saved state is not an array, in
        /// which case the base receives null. Sub-object slots are restored only when all five are
        /// present.
        /// </summary>
        protected override void LoadViewState(object savedState) {
            object baseState = null;
            object[] myState = null;
            if (savedState is object[]) {
                myState = (object[])savedState;
                if (myState.Length > 0) baseState = myState[0];
            }

            base.LoadViewState(baseState);

            if (myState != null && myState.Length >= 5) {
                ((IStateManager)DropDown.rp).LoadViewState(myState[1]);
                ((IStateManager)CalendarLayout).LoadViewState(myState[2]);
                ((IStateManager)ClientSideEvents).LoadViewState(myState[3]);
                ((IStateManager)AutoPostBack).LoadViewState(myState[4]);
            }
        }

        #region Member variables

        /// <summary>
        /// Created on first access to ClientSideEvents.
        /// </summary>
        private WebDateChooserClientSideEvents clientSideEvents;
        /// <summary>
        /// Created on first access to AutoPostBack, and checked directly by
        /// ShouldSerializeAutoPostBack.
        /// </summary>
        private WebDateChooserAutoPostBack autoPostBack;
        /// <summary>
        /// Holds the last URL-decoded limit or value attribute text read by LoadPostData.
        /// </summary>
        private object postValue = null;
        /// <summary>
        /// The value before the latest postback, calendar selection or typed input; it is shared by
        /// LoadPostData, RaisePostDataChangedEvent and the down-level calendar handler.
        /// </summary>
        private object oldValue = null;
        /// <summary>
        /// Internal so related classes in the assembly can reach the calendar without triggering
        /// the Calendar property's child-control build.
        /// </summary>
        internal WebCalendar calendar;
        /// <summary>
        /// Chosen once per instance by getRenderer, on first use in OnPreRender or Render.
        /// </summary>
        private ComboRendererBase renderer;
        /// <summary>
        /// Default upper limit, 31 Dec 9998, used by MaxDate when nothing is stored and restored by
        /// LoadPostData when "null" or an empty value is posted.
        /// </summary>
        private static DateTime maxDateDef = new DateTime(9998, 12, 31);
        private event VisibleMonthChangedHandler calendarVisibleMonthChanged;
        /// <summary>
        /// Public event backed by a private field so that OnVisibleMonthChanged can check it for
        /// subscribers and invoke it.
        /// </summary>
        public event VisibleMonthChangedHandler CalendarVisibleMonthChanged {
            add {
                calendarVisibleMonthChanged += value;
            }
            remove {
                calendarVisibleMonthChanged -= value;
            }
        }

        /// <summary>
        /// Forwards the calendar's sender and arguments unchanged, so handlers see the calendar,
        /// not this control, as the sender.
        /// </summary>
        private void OnVisibleMonthChanged(object sender, VisibleMonthChangedEventArgs e) {
            if (calendarVisibleMonthChanged != null) calendarVisibleMonthChanged(sender, e);
        }
        /// <summary>
        /// The inner drop-down that holds Value and most behavior settings. Set in the constructor
        /// and re-created by DropDown if cleared.
        /// </summary>
        private Infragistics.WebUI.WebDropDown.WebDropDown dropdown;
        private ICalendar customCalendar = null;
        /// <summary>
        /// The raw, still URL-encoded hidden-field text from the last up-level postback.
        /// </summary>
        private string _value = "";
        #endregion
    }
}
