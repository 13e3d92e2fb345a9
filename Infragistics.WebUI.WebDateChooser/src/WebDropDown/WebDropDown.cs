/*
 * Builds a server-side drop-down control. Nearly all of its settings live in one RenderProps
 * object: the public properties pass straight through to it, and view state saves it alongside the
 * base control state. The child tree is a single DropDownPanel that the PanelTemplate is
 * instantiated into. Pre-render names the client object, registers for postback and emits script
 * blocks. Render then hands output to a renderer picked from the requesting browser.
 * ComboRendererBase supplies the CSS-string building that renderers share, and ExpandEffects keeps
 * its animation settings in a lazily created StateBag.
 */
namespace Infragistics.WebUI.WebDropDown {

	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;

	[ToolboxItem(false), ValidationProperty("Text"), DefaultProperty("Panel"), ToolboxData("<{0}:WebDropDown runat=server></{0}:WebDropDown>"), ToolboxBitmap(typeof(WebDropDown))]
	public class WebDropDown : System.Web.UI.WebControls.WebControl, System.Web.UI.IPostBackDataHandler, System.Web.UI.IPostBackEventHandler, System.Web.UI.INamingContainer, Infragistics.WebUI.Design.IGetClientSideEvents {

		/// <summary>
		/// Set from markup as an inner property; it is instantiated into a new panel each time
		/// CreateChildControls runs.
		/// </summary>
		internal ITemplate _panelTemplate;
		/// <summary>
		/// Backing store for almost every public property, and the same instance is passed to the
		/// renderer constructor in getRenderer.
		/// </summary>
		internal RenderProps rp = null;
		internal DropDownPanel _panel = null;
		internal System.Web.UI.Design.ControlDesigner designer = null;
		private String _value = "";
		/// <summary>
		/// Created lazily by OnPreRender or Render, whichever runs first, then reused for the rest
		/// of the request.
		/// </summary>
		private ComboRendererBase renderer = null;

		/// <summary>
		/// Because CreateControlStyle returns rp.Style, the control's ControlStyle is that same
		/// object, so assigning Width and Height here writes into rp.Style as well.
		/// </summary>
		internal WebDropDown() : base() {
			rp = new RenderProps();
			rp.combo = this;
			rp.Style.Width = new Unit("200px");
			rp.Style.Height = new Unit("22px");
			rp.Style.BorderStyle = System.Web.UI.WebControls.BorderStyle.Inset;
			rp.Style.BorderWidth = Unit.Pixel(2);
			rp.Style.BackColor = Color.White;
			rp.Style.ForeColor = Color.Black;
			this.Width = rp.Style.Width;
			this.Height = rp.Style.Height;
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ControlCollection Controls {
			get {
				EnsureChildControls();
				return base.Controls;
			}
		}
		/// <summary>
		/// Makes the WebControl style and rp.Style one object, so style properties set on the
		/// control reach the renderer without copying.
		/// </summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle() {
			return rp.Style;
		}
		#region public vars
		
		[DefaultValue(true), Category("Behavior"), Description("Determines if the combo is editable")]
		public bool Editable
		{
			get { return rp.Editable; }
			set { rp.Editable = value; }
		}

		[DefaultValue(false), Category("Appearance"), Description("Determines if the combo is dropped down by default.")]
		public bool ShowDropDown {
			get { return rp.ShowDropDown; }
			set { rp.ShowDropDown = value; }
		}

		[DefaultValue(false), Category("Behavior"), Description("Determines if the combo is ReadOnly")]
		public bool ReadOnly
		{
			get { return rp.ReadOnly; }
			set { rp.ReadOnly = value; }
		}
		[DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), Browsable(false), TemplateContainer(typeof(DropDownPanel))]
		public ITemplate PanelTemplate {
			get { return _panelTemplate; }
			set { _panelTemplate = value; }
		}

		[Description("The style applied to the input portion of this control."), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue(null), TypeConverter(typeof(ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style EditStyle
		{
			get { return rp.EditStyle; }
		}

		[Category("Appearance"), Description("Determines the panel's appearance"), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Style PanelStyle
		{
			get { return rp.PanelStyle; }
		}

		[DefaultValue(true), Category("Behavior")]
		public bool CompactRendering
		{
			get { return rp.CompactRendering; }
			set { rp.CompactRendering = value; }
		}

		[Description("The button used to drop down this control"), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter))]
		public DropButton DropButton
		{
			get { return rp.DropButton; }
		}
		[Category("Style"), Description("PanelLayout"), DefaultValue(PanelLayout.Auto)]
		public PanelLayout PanelLayout
		{
			get { return rp.PanelLayout; }
			set { rp.PanelLayout = value; }
		}

		[Category("Style"), Description("DropDownAlignment"), DefaultValue(DropDownAlignment.Left)]
		public DropDownAlignment DropDownAlignment
		{
			get { return rp.DropDownAlignment; }
			set { rp.DropDownAlignment = value; }
		}

		[Category("Behavior"), Description("The path and name for the JavaScript file"), DefaultValue("/ig_common/webschedule1/ig_WebDropDown.js")]
		[Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public String JavaScriptFileName
		{
			get { return rp.JavaScriptFileName; }
			set { rp.JavaScriptFileName = value; }
		}

		[Category("Behavior"), Description("The path and name for the common JavaScript file"), DefaultValue("/ig_common/scripts/ig_csom.js")]
		[Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public String JavaScriptFileNameCommon
		{
			get { return rp.JavaScriptFileNameCommon; }
			set { rp.JavaScriptFileNameCommon = value; }
		}

		[Category("Behavior"), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter))]
		public ExpandEffects ExpandEffects
		{
			get { return rp.ExpandEffects; }
		}

		[Category("Behavior"), Description("ClientSideEvents"), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), TypeConverter(typeof(ExpandableObjectConverter))]
		public ClientSideEvents ClientSideEvents
		{
			get { return rp.ClientSideEvents; }
		}

		[DefaultValue(true), Category("Behavior"), Description("Close the Calendar after a date has been selected")]
		public bool AutoCloseUp
		{
			get { return rp.AutoCloseUp; }
			set { rp.AutoCloseUp = value; }
		}

		[DefaultValue(""), Description("The text displayed in the edit portion of this control")]
		public String Text
		{
			get { return rp.Text; }
			set { rp.Text = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The object value associated with this control"), EditorBrowsable(EditorBrowsableState.Advanced), DefaultValue(null)]
		public Object Value
		{
			get { return rp.Value; }
			set { rp.Value = value; }
		}
		#endregion

		#region overrides
		/// <summary>
		/// Ensures children first, so _panel is not null when this is read before rendering.
		/// </summary>
		[Description("Dropdown panel"), Category("Layout"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), NotifyParentProperty(true), TypeConverter(typeof(ExpandableObjectConverter))]
		public Panel DropDownPanel
		{
			get
			{
				EnsureChildControls();
				return _panel;
			}
		}

		#endregion

		#region IGetClientSideEvents
		object IGetClientSideEvents.GetClientSideEvents() {
			return this.ClientSideEvents;
		}
		/// <summary>
		/// rp.Name is assigned in OnPreRender, so the client name is only meaningful from
		/// pre-render onward.
		/// </summary>
		String IGetClientSideEvents.GetClientSideControlName() {
			return rp.Name;
		}
		#endregion

		#region IPostBack
		/// <summary>
		/// The argument is expected to be two colon-separated parts; anything else returns early.
		/// </summary>
		public void RaisePostBackEvent(String eventArgument) {
			String[] args = eventArgument.Split(':');
			if (args == null) {
				return;
			}
			if (args.Length != 2) {
				return;
			}
		}

		/// <summary>
		/// Reads the posted field keyed by UniqueID into _value. It returns true only for a
		/// non-empty value, which is what makes the page call RaisePostDataChangedEvent. A missing
		/// field (null) and an empty string both return false.
		/// </summary>
		public bool LoadPostData(String postDataKey, NameValueCollection values) {
			_value = values[UniqueID];
			if (_value != null && _value.Length>0) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Empty here; derived classes can override it to react when LoadPostData returned true.
		/// </summary>
		public virtual void RaisePostDataChangedEvent() {
		}
		#endregion

		#region create child controls
		/// <summary>
		/// Clearing first keeps repeated calls, such as the one from DataBind, from stacking a
		/// second panel.
		/// </summary>
		protected override void CreateChildControls() {
			Controls.Clear();
			
			_panel = new DropDownPanel();
			ITemplate itemplate = PanelTemplate;
			if (itemplate != null) {
				itemplate.InstantiateIn(_panel);
			}			
			Controls.Add(_panel);
		}
		#endregion

		#region data bind
		/// <summary>
		/// Rebuilds the panel so the template is instantiated fresh, then sets ChildControlsCreated
		/// so a later EnsureChildControls does not rebuild it and discard the bound controls.
		/// base.DataBind then binds the new template content.
		/// </summary>
		public override void DataBind() {
			CreateChildControls();
			this.ChildControlsCreated = true;
			base.DataBind();
		}
		#endregion

		#region HideDropDowns
		[DefaultValue(false), Category("LC_Behavior")]
		public bool HideDropDowns
		{
			get { return rp.HideDropDowns; }
			set { rp.HideDropDowns = value; }
		}
		#endregion

		#region internals for rendering

		/// <summary>
		/// Left empty, so no id, style or other attributes are written through WebControl's
		/// attribute path; the renderer produces all markup.
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
		}

		protected override void OnPreRender(System.EventArgs e) {
			if (renderer == null) {
				renderer = getRenderer();
			}
			rp.combo = this;
			// The client name is UniqueID with ':' and '_' replaced by 'x'; for example,
			// "Form1:Combo_1" becomes "Form1xCombox1". It also keys this instance's script block.
			rp.Name = UniqueID;
			rp.Name = rp.Name.Replace(":","x");
			rp.Name = rp.Name.Replace("_","x");
			// The unmodified UniqueID is kept separately; writeHiddenDataField uses it to name the
			// hidden input.
			rp.UniqueID = UniqueID;
			// Makes the page call LoadPostData on every postback, even when no field was posted
			// under this control's UniqueID.
			Page.RegisterRequiresPostBack(this);
			// Called for its side effect of making the page emit its postback script; the returned
			// reference string is not used.
			Page.GetPostBackEventReference(this);
			// The "IGWebJS" and "IGCSOM" keys are shared by every instance, so those blocks are
			// emitted once per page. The per-instance block is keyed by rp.Name. The common block
			// is a format string whose {0} receives JavaScriptFileNameCommon; the down-level
			// renderer returns an empty string for it.
			Page.RegisterClientScriptBlock("IGWebJS",renderer.RenderGeneralJavaScript());
			Page.RegisterClientScriptBlock(rp.Name+"JavaScript",renderer.RenderSpecificJavaScript());
			String commonJS = renderer.RenderCommonJavaScript();
			Page.RegisterClientScriptBlock("IGCSOM",String.Format(commonJS, JavaScriptFileNameCommon));
			base.OnPreRender(e);
		}

		protected override void Render(HtmlTextWriter output) {
			// enforce minheight
			if (this.Height.Value < 22) {
				this.Height = Unit.Pixel(22);
			}
			EnsureChildControls();
			rp.combo = this;
			// The renderer can still be null here when OnPreRender did not run, for example when
			// the designer renders the control.
			if (renderer == null) {
				renderer = getRenderer();
			}
			renderer.Render(output);
		}

		/// <summary>
		/// In design mode it returns a new DHTML renderer without caching it. Otherwise it picks by
		/// browser name and major version, assigns the renderer field and returns it. IE 6 gets
		/// DHTML, Netscape 4 gets down-level, and any other browser name gets down-level whatever
		/// its version.
		/// </summary>
		internal ComboRendererBase getRenderer() {
			if (Page != null && Page.Site != null && Page.Site.DesignMode) {
				return new RenderDHTMLCombo(rp);
			}
			String br = Page.Request.Browser.Browser;
			int major = Page.Request.Browser.MajorVersion;
			if (br == "IE") {
				if (major >= 4) {
					renderer = new RenderDHTMLCombo(rp);
				}
				else {
					renderer = new RenderDownLevelCombo(rp);
				}
			}
			else if (br =="Netscape") {
				if (major >= 5) {
					renderer = new RenderDHTMLCombo(rp);
				}
				else {
					renderer = new RenderDownLevelCombo(rp);
				}
			}
			else {
				renderer = new RenderDownLevelCombo(rp);
			}
			return renderer;
		}

		#endregion

		#region viewstate
		
		/// <summary>
		/// The saved state must be a two-element array of base state then rp state; any other
		/// length throws. A null savedState still calls base.LoadViewState with null.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object baseState = null;
			object[] myState = null;
			if (savedState != null) {
				myState = (object[]) savedState;
				if (myState.Length != 2) {
					throw new ArgumentException("Invalid view state");
				}
				baseState = myState[0];
			}
			base.LoadViewState(baseState);
			if (myState != null && myState[1] != null) {
				((IStateManager) rp).LoadViewState(myState[1]);
			}
		}
		/// <summary>
		/// Returns null when neither part has state, which lets the page store nothing for this
		/// control.
		/// </summary>
		protected override object SaveViewState() {
			Object baseState = base.SaveViewState();
			Object itemState = null;
			if (rp != null) {
				itemState = ((IStateManager) rp).SaveViewState();
			}
			if ((baseState != null) || (itemState != null)) {
				Object[] allStates = new Object[2];
				allStates[0] = baseState;
				allStates[1] = itemState;
				return allStates;
			}
			return null;
		}
		/// <summary>
		/// Forwarding to rp makes changes to rp after tracking begins get saved with this control.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			if (rp != null) {
				((IStateManager) rp).TrackViewState();
			}
		}

		#endregion
	}

	/// <summary>
	/// Holds drop-down animation settings in a StateBag created on first access. Each getter
	/// returns its default when the key was never set, so unset values take no view-state space.
	/// </summary>
	public class ExpandEffects : IStateManager {
		private bool _isTrackingViewState = false;
		private StateBag _viewState = null;
		public ExpandEffects() {}

		[DefaultValue(ExpandEffectType.NotSet), NotifyParentProperty(true)]
		public ExpandEffectType Type {
			get { Object _obj = ViewState["Type"]; return _obj == null ? ExpandEffectType.NotSet : (ExpandEffectType) _obj; }
			set { ViewState["Type"] = value; }
		}

		[DefaultValue(300), NotifyParentProperty(true)]
		public int Duration {
			get { Object _obj = ViewState["Duration"]; return _obj == null ? 300 : (int) _obj; }
			set { ViewState["Duration"] = value; }
		}

		[DefaultValue(100), NotifyParentProperty(true)]
		public int Opacity {
			get { Object _obj = ViewState["Opacity"]; return _obj == null ? 100 : (int) _obj; }
			set { ViewState["Opacity"] = value; }
		}

		[DefaultValue(typeof(Color), "LightGray"), NotifyParentProperty(true)]
		public Color ShadowColor {
			get { Object _obj = ViewState["ShadowColor"]; return _obj == null ? Color.LightGray : (Color) _obj; }
			set { ViewState["ShadowColor"] = value; }
		}

		[DefaultValue(0), NotifyParentProperty(true)]
		public int ShadowWidth {
			get { Object _obj = ViewState["ShadowWidth"]; return _obj == null ? 0 : (int) _obj; }
			set { ViewState["ShadowWidth"] = value; }
		}

		/// <summary>
		/// Returns an empty string, so anything that shows this object through ToString displays no
		/// text.
		/// </summary>
		public override string ToString() {
			return "";
		}
	
		#region IStateManager members
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected StateBag ViewState {
			// If tracking already began before the bag existed, the new bag starts tracking at
			// once so values set afterwards are marked dirty and saved.
			get {
				if (_viewState == null) {
					_viewState = new StateBag(false);
					if (_isTrackingViewState) {
						((IStateManager)_viewState).TrackViewState();
					}
				}
				return _viewState;
			}
		}
		bool IStateManager.IsTrackingViewState {
			get { return _isTrackingViewState; }
		}
		/// <summary>
		/// Null is ignored. Otherwise, touching ViewState creates the bag if needed before loading
		/// into it.
		/// </summary>
		void IStateManager.LoadViewState(object savedState) {
			if (savedState != null) {
				((IStateManager)ViewState).LoadViewState(savedState);
			}
		}
		/// <summary>
		/// Returns null when no property was ever set, because the bag was never created.
		/// </summary>
		object IStateManager.SaveViewState() {
			if (_viewState != null) {
				return ((IStateManager)_viewState).SaveViewState();
			}
			return null;
		}
		/// <summary>
		/// The flag is set even without a bag, so a bag created later by the ViewState getter still
		/// starts tracking.
		/// </summary>
		void IStateManager.TrackViewState() {
			_isTrackingViewState = true;
			if (_viewState != null) {
				((IStateManager)_viewState).TrackViewState();
			}
		}
		#endregion
	}

	[ToolboxItem(false)]
	public class DropDownPanel : Panel, INamingContainer {
		public DropDownPanel() {}
		public new Infragistics.WebUI.Shared.Style Style {
			// When nothing is stored, a new default Style is returned but not stored, so changes
			// to that instance are kept only if it is assigned back through the setter.
			get { Object o = ViewState["Style"]; return o == null ? new Infragistics.WebUI.Shared.Style() : (Infragistics.WebUI.Shared.Style) o; }
			set { ViewState["Style"] = value; }
		}
		protected override void Render(HtmlTextWriter o) {
			EnsureChildControls();
			base.Render(o);
		}
	}

	/// <summary>
	/// Adds a single empty LiteralControl to the container.
	/// </summary>
	public class DefaultDropDownPanelTemplate : ITemplate {
		void ITemplate.InstantiateIn(Control container) {
			container.Controls.Add(new LiteralControl());
		}
	}

#region renderers

	/// <summary>
	/// Base for the combo renderers; every subclass shares the one RenderProps passed in from
	/// WebDropDown.
	/// </summary>
	internal abstract class ComboRendererBase : Infragistics.WebUI.Shared.RendererBase  {
		public abstract String RenderGeneralJavaScript();
		public abstract String RenderSpecificJavaScript();
		internal RenderProps rp = null;
		internal ComboRendererBase(RenderProps rp) {
			this.rp = rp;
		}
		public override void VisitObjects(HtmlTextWriter o) {
			
		}
		/// <summary>
		/// Returns a script tag format string; OnPreRender fills {0} with JavaScriptFileNameCommon.
		/// </summary>
		public virtual String RenderCommonJavaScript() {
			return "<script language=javascript src='{0}'></script>";
		}

		/// <summary>
		/// Builds CSS declarations as " name:value;" pairs, each followed by the inherited newLine.
		/// A null style yields an empty string, and each color, border or size is written only when
		/// set. For example, a Width of 200px adds " width:200px;".
		/// </summary>
		protected String writeStyles(System.Web.UI.WebControls.Style style) {
			System.Text.StringBuilder temp = new System.Text.StringBuilder();
			if (style == null) {
				return temp.ToString();
			}
			temp.Append(WriteFont(style.Font,newLine));
			if (style.BackColor != Color.Empty) {
				string c = ColorTranslator.ToHtml(style.BackColor);
				temp.Append(" background:");
				temp.Append(c);
				temp.Append(";");
				temp.Append(newLine);
			}
			if (style.BorderColor != Color.Empty) {
				string c = ColorTranslator.ToHtml(style.BorderColor);
				temp.Append(" border-color:");
				temp.Append(c);
				temp.Append(";");
				temp.Append(newLine);
			}
			if (style.ForeColor != Color.Empty) {
				string c = ColorTranslator.ToHtml(style.ForeColor);
				temp.Append(" color:");
				temp.Append(c);
				temp.Append(";");
				temp.Append(newLine);
			}
			if (style.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet) {
				String str = this.borderStyleToString(style.BorderStyle);
				temp.Append(" border-style:");
				temp.Append(str);
				temp.Append(";");
				temp.Append(newLine);
			}
			if (style.BorderWidth != System.Web.UI.WebControls.Unit.Empty) {
				temp.Append(" border-width:");
				temp.Append(style.BorderWidth.ToString());
				temp.Append(";");
				temp.Append(newLine);
			}
			if (style.Width != System.Web.UI.WebControls.Unit.Empty) {
				temp.Append(" width:");
				temp.Append(style.Width.ToString());
				temp.Append(";");
				temp.Append(newLine);
			}
			if (style.Height != System.Web.UI.WebControls.Unit.Empty) {
				temp.Append(" height:");
				temp.Append(style.Height.ToString());
				temp.Append(";");
				temp.Append(newLine);
			}
			return temp.ToString();
		}

		/// <summary>
		/// Swaps the inherited newLine for separator while the base overload runs, so every
		/// declaration uses the same separator, then restores it. After that it appends padding,
		/// margin, cursor, background image and custom rules.
		/// </summary>
		protected String writeStyles(Infragistics.WebUI.Shared.Style style, String separator) {
			String lineEnd = newLine;
			newLine = separator;
			System.Text.StringBuilder temp = new System.Text.StringBuilder(writeStyles(style));
			newLine = lineEnd;
			if (style == null) {
				return temp.ToString();
			}
			// The separator is appended only when WriteRect returns true.
			if (WriteRect(temp, style.Padding)) {
				temp.Append(separator);
			}
			if (WriteRect(temp, style.Margin)) {
				temp.Append(separator);
			}
			if (style.Cursor != Cursors.Auto) {
				// The cursor enum name is lowercased with the invariant culture so the result does
				// not depend on the server culture.
				temp.Append(" cursor:" + style.Cursor.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture) + ";" + separator);
			}
			if (style.BackgroundImage.Length > 0) {
				temp.Append(" background-image:url(" + resolveImage(style.BackgroundImage) + ");" + separator);
			}
			// Custom rules are split on ';', blank pieces are dropped and each piece is trimmed
			// and re-terminated. For example, "color:red; ;font-weight:bold" gives " color:red;"
			// and " font-weight:bold;".
			foreach (String rule in style.CustomRules.Split(';')) {
				if (rule.Trim().Length > 0) {
					temp.Append(" " + rule.Trim() + ";" + separator);
				}
			}
			return temp.ToString();
		}

		/// <summary>
		/// The hidden input's id and name are UniqueID plus "_hidden", and its value starts empty.
		/// </summary>
		internal void writeHiddenDataField() {
			iw("<input type=\"hidden\" id=\"" + rp.UniqueID + "_hidden\" name=\"" + rp.UniqueID + "_hidden\" value=\"\">");
		}

		/// <summary>
		/// Null gives an empty string. A bare file name with neither the platform separator nor '/'
		/// gets ImageDirectory prepended with no separator added, so "images/" plus "arrow.gif"
		/// gives "images/arrow.gif". Paths pass through unchanged.
		/// </summary>
		internal string resolveImage(string image) {
			if (image==null) {
				return "";
			}
			if (rp.ImageDirectory != null && rp.ImageDirectory.Length > 0 && image.IndexOf(System.IO.Path.DirectorySeparatorChar) == -1 && image.IndexOf("/") == -1 ) {
				return rp.ImageDirectory + image;
			}
			return image;
		
		}

	}

	/// <summary>
	/// Renderer with no script output; all three script methods return empty strings.
	/// </summary>
	internal class RenderDownLevelCombo : ComboRendererBase  {

		public RenderDownLevelCombo(RenderProps rp) : base(rp) {
		}
		
		public override String RenderCommonJavaScript() {
			return "";
		}
		public override String RenderGeneralJavaScript() {
			return "";
		}

		public override String RenderSpecificJavaScript() {
			return "";
		}

		/// <summary>
		/// Delegates to the inherited Render with the same writer.
		/// </summary>
		public override void VisitObjects(HtmlTextWriter output) {
			base.Render(output);
		}
	}


#endregion
}
