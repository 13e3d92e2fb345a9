using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using System.Text;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// An event handler for server side TabClick events.
	/// </summary>
	public delegate void TabClickEventHandler(Object sender, WebTabEvent e);
	
	/// <summary>
	/// WebTabEvent provides data for TabClick events.
	/// </summary>
	/// <seealso cref="Infragistics.WebUI.UltraWebTab.Tab"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebTab.UltraWebTab"/>
	public class WebTabEvent : System.EventArgs
	{
		private Tab tab;
		internal WebTabEvent(Tab tab)
		{
			this.tab = tab;
		}
		/// <summary>
		/// The Tab clicked by the user.
		/// </summary>
		public Tab Tab
		{
			get { return tab; }
		}
		/// <summary>
		/// Returns null. Maintained for binary compatibility.
		/// </summary>
		public Object Data
		{
			get	{ return null; }
		}
	}

	/// <summary>
	/// A WebControl that creates a tab strip, which allows the user to navigate between different tabular pages.
	/// </summary>
	/// <seealso cref="Infragistics.WebUI.UltraWebTab.Tab"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebTab.TabClickEventHandler"/>
	[DefaultProperty("Tabs"),
	ToolboxData("<{0}:UltraWebTab runat=server></{0}:UltraWebTab>"),
	DefaultEvent("TabClick"),
	System.ComponentModel.Designer(typeof(UltraTabDesigner))]
	public class UltraWebTab : System.Web.UI.WebControls.WebControl, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent
	{
		internal const string info = "Infragistics.WebUI.UltraWebTab";
		/// <summary>
		/// Event fired when a user clicks on a tab.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.UltraWebTab.Tab"/>
		/// <seealso cref="Infragistics.WebUI.UltraWebTab.WebTabEvent"/>
		public event TabClickEventHandler TabClick;

		/// <summary>
		/// About dialog
		/// </summary>
		[System.ComponentModel.DesignOnly(true),
		System.ComponentModel.Editor(typeof(AboutDialogEditor), typeof(UITypeEditor)), 
		LocalizedDescription("LD_UltraWebTab_P_Aboutgetreturn"), 
		LocalizedCategory("LC_Design"),
		System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
		System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.ParenthesizePropertyName(true)]

		
		public object About
		{
			get { return null; }
		}
		// cached renderer
		internal RenderProps rp;
		RendererBase renderer;
		Infragistics.WebUI.Shared.UltraLicense license;
		bool autoPostBack = false;
		bool viewStateBias = false;
		int initIndex = 0;

		/// <summary>
		/// The index posted in the form field, kept by LoadPostData only when it reported a change.
		/// RaisePostBackEvent uses it to skip a click already handled by RaisePostDataChangedEvent.
		/// </summary>
		int postValue = -1;

		/// <summary>
		/// UltraWebTab constructor.
		/// </summary>
		public UltraWebTab() 
		{
			rp = new RenderProps();
		}

		/// <summary>
		/// The cascading stylesheet class used to style the tab strip and bar.
		/// </summary>
		public override string CssClass
		{
			get { return rp.styleControl.CssClass; }
			// Setters write both the base style and rp.styleControl, while getters read only
			// rp.styleControl. The renderers are built from rp, so both must be set together.
			set { base.CssClass = rp.styleControl.CssClass = value; }
		}
		/// <summary>
		/// The background color of the tab strip and bar.
		/// </summary>
		public override Color BackColor
		{
			get { return rp.styleControl.BackColor; }
			set	{ base.BackColor = rp.styleControl.BackColor = value; }
		}
		/// <summary>
		/// The foreground color of the tab strip and bar.
		/// </summary>
		public override Color ForeColor
		{
			get { return rp.styleControl.ForeColor; }
			set	{ base.ForeColor = rp.styleControl.ForeColor = value; }
		}
		/// <summary>
		/// The border color of the tab strip and bar.
		/// </summary>
		public override Color BorderColor
		{
			get { return rp.styleControl.BorderColor; }
			set { base.BorderColor = rp.styleControl.BorderColor = value; }
		}
		/// <summary>
		/// The border width of the tab strip and bar.
		/// </summary>
		public override Unit BorderWidth
		{
			get { return rp.styleControl.BorderWidth; }
			set { base.BorderWidth = rp.styleControl.BorderWidth = value; }
		}
		/// <summary>
		/// The Width of the tab strip and bar.
		/// </summary>
		public override Unit Width
		{
			get { return rp.styleControl.Width; }
			set { base.Width = rp.styleControl.Width = value; }
		}
		/// <summary>
		/// The Height of the tab strip and bar.
		/// </summary>
		public override Unit Height
		{
			get { return rp.styleControl.Height; }
			set { base.Height = rp.styleControl.Height = value; }
		}

		/// <summary>
		/// The border style for the tab strip and bar.
		/// </summary>
		public override BorderStyle BorderStyle
		{
			get { return rp.styleControl.BorderStyle; }
			set { base.BorderStyle = rp.styleControl.BorderStyle = value; }
		}
		/// <summary>
		/// The font info for the tab strip and bar.
		/// </summary>
		public override FontInfo Font
		{
			get { return rp.styleControl.Font; }
		}
		/// <summary>
		/// Returns the style object associated to the tab strip and bar.
		/// </summary>
		public System.Web.UI.WebControls.Style ControlStyle
		{
			get { return rp.styleControl; }
		}

		/// <summary>
		/// Returns the Tabs collection for this UltraWebTab. This property is read-only.
		/// </summary>
		/// <seealso cref="Infragistics.WebUI.UltraWebTab.Tabs"/>
		/// <seealso cref="Infragistics.WebUI.UltraWebTab.TabsEditor"/>
		[System.ComponentModel.Editor(typeof(TabsEditor), typeof(UITypeEditor)),
		LocalizedCategory("LC_Data"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),		
		LocalizedDescription("LD_UltraWebTab_P_Tabsgetreturn")
		]
		public Tabs Tabs
		{
			get { return rp.Tabs; }
		}

		/// <summary>
		/// Returns true if the Tabs collection holds any items.
		/// </summary>
		protected bool ShouldSerializeTabs()
		{
			// An empty collection is left out of the persisted markup.
			return this.Tabs.Count > 0;
		}
		
		Infragistics.WebUI.Shared.UltraLicense Infragistics.WebUI.Shared.IUltraLicensedComponent.License 
		{
			get { return license; }
		}

		/// <summary>
		/// Gets or sets a value that causes the ultraWebTab control to render a three-dimensional border around tabs.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		DefaultValue(true),LocalizedDescription("LD_UltraWebTab_P_ThreeDEffect")]
		public bool ThreeDEffect
		{
			get
			{
				return rp.threeDEffect ;
			}
			set
			{
				rp.threeDEffect = value ;
			}
		}

		/// <summary>
		/// Gets or sets a value that returns the height of the tab bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTab_P_BarHeight"),
		DefaultValue(3)]
		public int BarHeight
		{
			get
			{
				return rp.barHeight;
			}
			set
			{
				rp.barHeight = value;
			}
		}

        /// <summary>
        /// Gets or sets a image directory, where the images are kept
        /// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_ImageDirectory"), 
		LocalizedCategory("LC_Data"),
		DefaultValue(@"/ig_images/")]
	public string ImageDirectory
	{
		get{ return rp.imageDirectory; }
		
		set{ rp.imageDirectory = value; }
	}



		/// <summary>
		/// Gets or sets orientation of the UltraWebTab control.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_TabOrientation"), 
		LocalizedCategory("LC_Appearance"),
		DefaultValue(TabOrientation.TopLeft)]
		public TabOrientation TabOrientation
		{
			get
			{
				return rp.tabOrientation;
			}
			set
			{
				rp.tabOrientation = value;
			}
		}
		/// <summary>
		/// Gets or sets orientation of the text in the tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_TextOrientation"), 
		LocalizedCategory("LC_Appearance"),
		DefaultValue(TextOrientation.Horizontal)]
		public TextOrientation TextOrientation
		{
			get
			{
				return rp.textOrientation;
			}
			set
			{
				rp.textOrientation = value;
			}
		}

		/// <summary>
		/// Gets or sets the default <see cref="Infragistics.WebUI.UltraWebTab.Style"/> object for the control.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_DefaultTabStyle"),
		NotifyParentProperty(true),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Style DefaultTabStyle
		{
			get
			{
				return rp.styleDefaultTab;
			}
			set
			{
				rp.styleDefaultTab = value;
			}
		}
		/// <summary>
		/// Returns true if the DefaultTabStyle has any set properties.
		/// </summary>
		protected bool ShouldSerializeDefaultTabStyle()
		{
			return Infragistics.WebUI.UltraWebTab.Style.HasDataOrCssClass(rp.styleDefaultTab);
		}

		/// <summary>
		/// Gets or sets the <see cref="Infragistics.WebUI.UltraWebTab.Style"/> object to be used on mouse hover.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_HoverTabStyle"),
		NotifyParentProperty(true),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Style HoverTabStyle
		{
			get
			{
				return rp.styleHoverTab;
			}
			set
			{
				rp.styleHoverTab = value;
			}
		}
		/// <summary>
		/// Returns true if the HoverTabStyle has any set properties.
		/// </summary>
		protected bool ShouldSerializeHoverTabStyle()
		{
			return Infragistics.WebUI.UltraWebTab.Style.HasDataOrCssClass(rp.styleHoverTab);
		}

		/// <summary>
		/// Gets or sets the style object for the Selected Tab.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_SelectedTabStyle"),
		NotifyParentProperty(true),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Style SelectedTabStyle
		{
			get
			{
				return rp.styleSelectedTab;
			}
			set
			{
				rp.styleSelectedTab = value;
			}
		}
		/// <summary>
		/// Returns true if the SelectedTabStyle has any set properties.
		/// </summary>
		protected bool ShouldSerializeSelectedTabStyle()
		{
			return Infragistics.WebUI.UltraWebTab.Style.HasDataOrCssClass(rp.styleSelectedTab);
		}

		/// <summary>
		/// Gets or sets the default <see cref="Infragistics.WebUI.UltraWebTab.Style"/> object for the space that separates the tabs.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_DefaultTabSeparatorStyle"),
		NotifyParentProperty(true),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Style DefaultTabSeparatorStyle
		{
			get
			{
				return rp.styleDefaultTabSeparator;
			}
			set
			{
				rp.styleDefaultTabSeparator = value;
			}
		}
		/// <summary>
		/// Returns true if the DefaultTabSeparatorStyle has any set properties.
		/// </summary>
		protected bool ShouldSerializeDefaultTabSeparatorStyle()
		{
			return Infragistics.WebUI.UltraWebTab.Style.HasDataOrCssClass(rp.styleDefaultTabSeparator);
		}
 
		/// <summary>
		/// Gets or sets the relative path to the client side script necessary for the control to function properly.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_JavaScriptFilename"),
		LocalizedCategory("LC_Data"),
		DefaultValue(@"/ig_scripts/ig_webtab.js")]
		public string JavaScriptFilename
		{
			get
			{
				return rp.javaScript;
			}
			set
			{
				rp.javaScript = value;
			}
		}

		/// <summary>
		/// Gets or sets the target browser capabilities for rendering. 
		/// </summary>
		/// <remarks> 
		/// If set to Auto, UpLevel for browsers that can display DHTML. Otherwise, DownLevel
		/// </remarks>
		[LocalizedDescription("LD_UltraWebTab_P_BrowserTarget"), 
		LocalizedCategory("LC_Behavior"),
		DefaultValue(BrowserTarget.Auto)]
		public BrowserTarget BrowserTarget
		{
			get
			{
				return rp.browserTarget;
			}
			set
			{
				rp.browserTarget = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether the UltraWebTab will post the page back if a tab is clicked.
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
		DefaultValue(false),
		LocalizedDescription("LD_UltraWebTab_P_AutoPostBack")]
		public bool AutoPostBack
		{
			get
			{
				return autoPostBack;
			}
			set
			{
				autoPostBack = value;
			}
		}
		/// <summary>
		/// Gets or sets a value that specifies whether the UltraWebTab should use a preserve properties and their child Target Url's in the <see cref="System.Web.UI.StateBag"/> vs. using the page's ViewState.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_ViewStateBias"), 
		DefaultValue(false),
		LocalizedCategory("LC_Behavior")]
		public bool ViewStateBias
		{
			get
			{
				return viewStateBias;
			}
			set
			{
				viewStateBias = value;
			}
		}
		/// <summary>
		/// Gets or sets the index of the currently selected tab.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_SelectedTab"), 
		LocalizedCategory("LC_Data"),
		DefaultValue(0)]
		public int SelectedTab
		{
			get
			{
				return rp.SelectedIndex;
			}
			set
			{
				rp.SelectedIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether the UltraWebTab will preload the target url associated to each non-active tab's ContentPane when it is visible on a down-level browser.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTab_P_LoadAllTargetUrls"), 
		LocalizedCategory("LC_Behavior"),
		DefaultValue(true)]
		public bool LoadAllTargetUrls
		{
			get
			{
				return rp.loadAllTargetUrls;
			}
			set
			{
				rp.loadAllTargetUrls = value;
			}
		}




		/// <summary>
		/// Returns the selected Tab
		/// </summary>
		public Tab GetSelectedTabReference()
		{
			return rp.SelectedTabReference;		
		}
		/// <summary>
		/// Returns the Tab at a given index.
		/// </summary>
		public Tab GetTab(int index)
		{
			return Tabs.GetTab(index);		
		}
		/// <summary>
		/// Called by the <see cref="System.Web.UI.Page"/> when a <see cref="Infragistics.WebUI.UltraWebTab.UltraWebTab"/> registered for postback event.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			int tab = -1;

			try
			{
				// A non-numeric argument, or one outside the Int16 range, throws and is caught.
				// That leaves -1, and the event is ignored.
				tab = Convert.ToInt16(eventArgument);
			}
			catch {}

			// A non-negative postValue means LoadPostData already reported this change and
			// RaisePostDataChangedEvent raises TabClick. Raising it here as well would fire it
			// twice.
			if (tab < 0 || postValue >= 0)
				return;
			
			SelectedTab = tab;

			postValue = -1;
			OnTabClick(GetSelectedTabReference());
		}
		/// <summary>
		/// Processes the post data for the control.
		/// </summary>
		public bool LoadPostData(String key,System.Collections.Specialized.NameValueCollection names)
		{
			// reset
			postValue = -1;

			// The form field is named by the HTML identifier built in InitID, not by key.
			string formValue = names[ rp.htmlID ];

			if (formValue != null)
			{
				try
				{
					postValue = System.Convert.ToInt16(formValue);
				}
				catch
				{}
			}

			// no events for un-stated or initial pages
			bool stateChange = EnableViewState
				&& postValue >= 0 // null is not a state change if the site has view state turned off
				&& postValue != this.SelectedTab;

			// stateChange must be computed before this line, since it compares against the
			// previous SelectedTab.
			SelectedTab = postValue;

			// Clearing postValue when nothing changed lets a postback event in the same request
			// still raise TabClick.
			if (!stateChange)
				postValue = -1;
			
			// True makes the page call RaisePostDataChangedEvent later in the request.
			return stateChange;
		}

		/// <summary>
		/// Called by the <see cref="System.Web.UI.Page"/> when a <see cref="Infragistics.WebUI.UltraWebTab.UltraWebTab"/> registered for server side raise change event.
		/// </summary>
		public void RaisePostDataChangedEvent()
		{
			OnTabClick(GetSelectedTabReference());
		}

		/// <summary>
		/// Raises the TabClick event when a tab has been clicked on the client.
		/// </summary> 
		protected virtual void OnTabClick(Tab tab)
		{
			// No event is raised without a handler, or when no Tab is found for the selection.
			if (TabClick != null && tab != null)
				TabClick(this,new WebTabEvent(tab));
		}

		// ASP.NET methods

		/// <summary>
		/// Called by the <see cref="System.Web.UI.Page"/> when the page, the server control is on, is initialized. 
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
		    
			// Captured before view state loads, so SaveViewState stores the index only when it
			// changed during the request.
			initIndex = SelectedTab;

			// ValidateOwners also runs in OnLoad and OnPreRender, so panes of tabs added at any of
			// these stages become child controls.
			ValidateOwners(); // <head> control may not be compatible

			InitID();
		}

		/// <summary>
		/// Called by the <see cref="System.Web.UI.Page"/> when the server control is loaded into the Page object. 
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			ValidateOwners(); // <body> control are compatible
		}

		private void ValidateOwners()
		{
			for (int index = 0; index < Tabs.Count; index++)
			{
				object maybeTab = Tabs[index];
				if (!(maybeTab is Tab))
					continue;

				Tab tab = (Tab)maybeTab;

				
				// The Contains check keeps repeated calls from adding a pane twice.
				if (!this.HasControls() || 
					!this.Controls.Contains(tab.ContentPane))
					this.Controls.Add(tab.ContentPane);

				// Panes and their children not yet in the page tree are given the page directly.
				if (tab.ContentPane.Page == null)
					tab.ContentPane.Page = this.Page;

				ControlCollection collection = tab.Controls();
				if (collection == null) 
					continue;

				for (int loop = 0; loop < collection.Count; loop++)
				{
					Control child = collection[loop];
					if (child.Page == null)
						child.Page = this.Page;
				}
			}
		}

		/// <summary>
		/// Caches some control details and generates unique identifiers
		/// </summary>
		private void InitID()
		{
			// InitID also runs from OnPreRender and LoadViewState. Once a form ID is known, the
			// identifiers are not recomputed.
			if ( rp.formID != null && rp.formID.Length > 0 )
				return;

			// the base ID and unique ClientID must be determined at this point
			Page page = this.Page;

			// The defaults are what an "IE" browser at version 6.0 yields. They stand when there
			// is no page, in design mode, or when detection fails.
			int n,
				browser_type = 1,
				version = 6,
				minor_version = 0;

			if (page != null && (Site == null || !Site.DesignMode) )
			{
				// Optimize for default 'PostBackRef'
				string MaybePostBack = page.GetPostBackEventReference(this);

				// Keeps the reference up to and including the first comma, e.g.
				// "__doPostBack('id',", so an argument and closing parenthesis can be appended. A
				// comma at position 6 or earlier is not used.
				if ( MaybePostBack != null 
					&& (n = MaybePostBack.IndexOf(',')) > 6 ) // after '__doPostBack(\''
					rp.postMethod = MaybePostBack.Substring(0, n +1 );

				if (page.Request != null 
					&& page.Request.Browser != null) 
				{
					try
					{
						MaybePostBack = page.Request.Browser.Version;
						version = page.Request.Browser.MajorVersion;
						// Only the first digit after the dot is used, so "5.5" gives 5. Without a
						// dot, the first character is read. A failure keeps whatever was read
						// before it.
						minor_version = Convert.ToInt32(MaybePostBack.Substring(MaybePostBack.IndexOf('.') + 1, 1));
					}
					catch {}

					// MaybePostBack now holds the browser name. Without browser info it still
					// holds the postback reference, which matches neither name below, so the type
					// becomes 0.
					MaybePostBack = page.Request.Browser.Browser;
				}

				if (MaybePostBack == "Netscape")
					browser_type = 2;
				else
					if (MaybePostBack != "IE")
					browser_type = 0;
			}

			// Packs the type into the low bits, the minor version from bit 4 and the major version
			// from bit 12. IE 6.0 gives 1 + (6<<12) + 0 = 24577; IE 5.5 gives 1 + 20480 + 80 =
			// 20561.
			rp.browser = browser_type 
				+ (version<<12) 
				+ (minor_version<<4);

			// originalID never documented has to be UniqueID
			rp.originalID = this.UniqueID;

			// Fallback when the page's reference could not be used or there is no page.
			if (rp.postMethod == null) 
				rp.postMethod = "__doPostBack('" + rp.originalID + "',";

			// IE 4 gets 'x' instead of '_' for characters that are not letters or digits.
			char char_replace = (browser_type == 1 && version == 4) ?
				'x' : '_';

			// generalize identifier to HTML
			StringBuilder sb = new StringBuilder( this.UniqueID );

			// For example, "ctl0:tab1" becomes "ctl0_tab1".
			for (n = sb.Length; n-- > 0;)
				if (!Char.IsLetterOrDigit(sb[n]))
					sb[n] = char_replace; 

			// Adds an 'x' when the identifier starts with the '_' replacement, so "_ctl0_tab"
			// becomes "x_ctl0_tab".
			if (n == 0 || !Char.IsLetterOrDigit(sb[0]))
				sb.Insert(0, 'x');

			rp.htmlID = sb.ToString();

			if (page == null || page.Controls == null)
				return;

			// Scans the page's top-level controls from the last and takes the first HtmlForm
			// found. A form nested deeper is not seen, so formID stays unset and InitID recomputes
			// on its next call.
			for (n = page.Controls.Count; n-- > 0;)
			{
				object potentialForm = page.Controls[n];
				if (potentialForm is System.Web.UI.HtmlControls.HtmlForm) 
				{
					rp.formID = ((System.Web.UI.HtmlControls.HtmlForm)potentialForm).Name;

					break;
				}
			}
		}

		/// <summary>
		/// Saves the view state of the control.
		/// </summary>
		protected override object SaveViewState()
		{
			// With the bias set, the whole RenderProps goes into view state. Otherwise only the
			// selected index is stored, and only if it differs from the index at OnInit, so an
			// unchanged tab adds nothing.
			if (viewStateBias)
				return rp;

			return (initIndex == rp.SelectedIndex) ? // may have changed on Server
				null : (object)rp.SelectedIndex;
		}

		/// <summary>
		/// Overridden. Set the viewstate held derived classes.
		/// </summary>
		protected override void LoadViewState(Object obj)
		{
			if (viewStateBias) 
			{
				if (obj is RenderProps)
				{
					// The old panes are already child controls from ValidateOwners. The restored
					// tabs reuse them and take only the saved TargetUrl from view state.
					Tabs oldTabs = rp.Tabs;
					rp = (RenderProps)obj;
					// Walks the old count. Where the restored collection is shorter, its indexer
					// returns null and the entry is skipped.
					for (int i = oldTabs.Count; i-- > 0; )
					{
						TabItem item = rp.Tabs[i];
						if (item is Tab)
							if (oldTabs[i] is Tab)
						{
							string Url = ((Tab)item).ContentPane.TargetUrl;

							((Tab)item).ContentPane = 
								((Tab)oldTabs[i]).ContentPane;
							((Tab)item).ContentPane.TargetUrl = Url;
						}
					}
				}
				// Identifiers are recomputed for the replaced rp unless it already carries a form
				// ID.
				InitID();
			}
			else
			{
				// A null state, meaning the index was unchanged, leaves the declared selection in
				// place.
				if (obj is int)
					rp.SelectedIndex = (int)obj;
			}
		}

		/// <summary>
		/// Renders the control to the output writer.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			// Ignores output.Indent,
			// since rp.Tabs.SelectedTab may need to be
			// in a different location in the HTML. This
			// is not always possible though, since 'document.write'
			// can usually not be called outside of
			// the 'body' tag in explorer.

			if (!this.Visible)
				return;

			GetRenderer().Render(output);
		}

		/// <summary>
		/// Called by the <see cref="System.Web.UI.Page"/> before rendering the current UltraWebTab object. 
		/// </summary>
		protected override void OnPreRender(System.EventArgs e)
		{
			// For each of left, top and position, the CSS attribute is tried first, then the Style
			// entry in two casings. The result is null if none is set.
			string value = this.Attributes.CssStyle["LEFT"];

			if (value == null)
				// combonational value
				if ((value = this.Style["left"]) == null)
					value = this.Style["Left"];

			rp.left = value;

			if ((value = this.Attributes.CssStyle["TOP"]) == null)
				// combonational value
				if ((value = this.Style["top"]) == null)
					value = this.Style["Top"];

			rp.top = value;

			if ((value = this.Attributes.CssStyle["POSITION"]) == null)
				// combonational value
				if ((value = this.Style["position"]) == null)
					value = this.Style["Position"];

			rp.position = value;

			value = rp.javaScript;
			// A script tag is emitted only for the DHTML renderer and only for a path longer than
			// two characters.
			if (GetRenderer() is DhtmlRenderer
				&& value != null
				&& value.Length > 2)
				value = @"<script Language=""javascript"" src=""" + value + @"""></script>";
			else
				value = null;

			Page page = Page;

			// Without a page, the tag is stored on rp instead of being registered.
			if (page == null)
				rp.fixScript = value;
			else
			{
				// be sure
				ValidateOwners();

				// Both registrations are needed: RaiseEvent drives RaisePostBackEvent, and
				// PostBack drives LoadPostData.
				page.RegisterRequiresRaiseEvent( this );

				page.RegisterRequiresPostBack( this );

				// force '__doPostBack' once per page
				page.GetPostBackEventReference(this); 

				// Registered under a fixed key, so several tab controls on one page emit the
				// script once.
				if (value != null)
					page.RegisterClientScriptBlock("IGTab", value);
			}

			// Clicks post back only when a TabClick handler is attached or AutoPostBack is set.
			rp.doPostBack = (TabClick != null 
				|| AutoPostBack); // autopostback is pre-defined 

			// Covers the case where OnInit had no page or did not find the form.
			InitID(); // DOWN-LEVEL or no page
		}

		private RendererBase GetRenderer()
		{
			// The renderer is fixed on first use, so later changes to BrowserTarget have no
			// effect.
			if (renderer != null)
				return renderer;

			// UpLevel forces DHTML and DownLevel forces down-level. Auto follows rp.IsUpLevel().
			if (this.BrowserTarget == BrowserTarget.UpLevel
				|| (rp.IsUpLevel()
				&& this.BrowserTarget != BrowserTarget.DownLevel))
				renderer = new DhtmlRenderer(rp);
			else
				renderer = new DownLevelRenderer(rp);

			return renderer;
		}


		/// <summary>
		/// Meets the IDisposable inteface
		/// </summary>
		public override void Dispose()
		{
			// Errors while disposing the license are swallowed. Clearing the field keeps a second
			// Dispose from repeating it.
			if (license != null) 	
				try
				{
					((System.ComponentModel.License)license).Dispose();
				}
				catch
				{
				}
			license = null;
	
			base.Dispose();
		}
    }
}
