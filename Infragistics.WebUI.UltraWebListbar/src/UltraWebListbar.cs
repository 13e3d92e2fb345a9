using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Web;
using System.Runtime.CompilerServices;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.UltraWebListbar
{
	#region Local delegate Definitions
	/// <summary>
	/// The GroupExpanded event happens when a group changes from collapsed to expanded either by double clicking the group header, or by using the property window.
	/// </summary>
	public delegate void GroupExpandedEventHandler(object sender, WebListbarGroupEvent e);
	/// <summary>
	/// The GroupCollapsed event happens when a group changes from expanded to collapsed by double clicking the group header, or by using the property window.
	/// </summary>
	public delegate void GroupCollapsedEventHandler(object sender, WebListbarGroupEvent e);
	/// <summary>
	/// The ItemClicked event transmits three items of information: the datagrid that was clicked, the group index of the item, and the item index of the item.
	/// </summary>
	public delegate void ItemClickedEventHandler(object sender, WebListbarItemEvent e);
	/// <summary>
	/// The GroupClicked event occurs whenever the user clicks the left mouse button on a Group.
	/// </summary>
	public delegate void GroupClickedEventHandler(object sender, WebListbarGroupEvent e);
	#endregion

	#region UltraWebListbar
	/// <summary>
	/// UltraWebListbar is a powerful Microsoft Outlook® clone that allows users to
	/// group controls, such as menus and buttons, into the bars that define an application.
	/// The shortcut bar and the tool box (the reincarnation of the word coach tool box) are
	/// examples of well-known GUI examples of the listbar.
	/// </summary>
	/// <seealso cref="Infragistics.WebUI.UltraWebListbar.RenderUpLevelListbar"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebListbar.RenderUpLevelExplorerBar"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebListbar.RenderDownLevelListbarIE"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebListbar.RenderDownLevelListbarNS"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebListbar.RenderDownLevelExplorerBar"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebListbar.UltraWebListbar"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebListbar.Group"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebListbar.Item"/>
	[ToolboxData("<{0}:UltraWebListbar runat=server></{0}:UltraWebListbar>")]
	[DefaultProperty("Groups")]
	[DefaultEvent("GroupClicked")]
	[Designer("Infragistics.WebUI.UltraWebListbar.Design.UltraWebListbarDesigner, Infragistics.WebUI.UltraWebListbar.v2.2.Design, Version=2.2.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))]
	[UltraWebListbarLicense("UltraWebListbar")]
	[Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.vendor.example/ASPNET/WebControls/UltraWebListbar")]
	public class UltraWebListbar : System.Web.UI.WebControls.WebControl, 
		IPostBackEventHandler, IPostBackDataHandler, IUltraLicensedComponent, INamingContainer, IGetClientSideEvents, IProvideDesignTimeHtml, ISupportPresetSerialization

	{
		#region Member variables

		/// <summary>
		/// The default script path; the JavaScriptFilename DefaultValue and the RenderProps default
		/// must match it.
		/// </summary>
		internal const string JS_FileName				= "/ig_common/weblistbar2/ig_weblistbar2_2.js";

		/// <summary>
		/// Chosen once per instance, by PreRenderLBar or Render, whichever runs first.
		/// </summary>
		private LbarRendererBase renderer;
		internal RenderProps rp;

		/// <summary>
		/// The postChange fields record what LoadPostData changed while postChangeValidate is On.
		/// RaisePostDataChangedEvent raises events for those changes, and RaisePostBackEvent skips
		/// changes already recorded so no event is raised twice.
		/// </summary>
		private Group	postChangeSelectedGroupObject	= null;
		internal PostChange postChangeValidate			= PostChange.None;
		internal PostChange postChangeGroupState		= PostChange.None;
		private PostChange postChangeSelectedGroup		= PostChange.None;

		private Item	postChangeSelectedItemObject	= null;
		private PostChange postChangeSelectedItem		= PostChange.None;

		// The properties that the client state sets on postback: the selection, the group order and the groups' expansion.
		private static readonly string[] clientStateProperties = {"SelectedGroup", "SelectedIndex", "GroupOrder", "Expanded"};

		/// <summary>
		/// Internal member varibale.
		/// </summary>
		private Infragistics.WebUI.Shared.UltraLicense license = null;

		internal bool TrialShown					= false;
	
		#endregion Member Variables

		/// <summary>
		/// The GroupExpanded event happens when a group changes from collapsed to expanded either by double clicking the group header, or by using the property window.
		/// </summary>
		public event GroupExpandedEventHandler GroupExpanded;
		/// <summary>
		/// The GroupCollapsed event happens when a group changes from expanded to collapsed by double clicking the group header, or by using the property window.
		/// </summary>
		public event GroupCollapsedEventHandler GroupCollapsed;
		/// <summary>
		/// The ItemClicked event transmits three items of information: the datagrid that was clicked, the group index of the item, and the item index of the item.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;
		/// <summary>
		/// The GroupClicked event occurs whenever the user clicks the left mouse button on a Group.
		/// </summary>
		public event GroupClickedEventHandler GroupClicked;


		private XmlDocument filterDoc = null;
		XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{
				// Cached after the first successful load.
				if (null != this.filterDoc)
					return this.filterDoc;

				XmlDocument doc = null;

				Stream manifestStream = null;
				XmlTextReader reader = null;

				try
				{
					manifestStream = typeof(UltraWebListbar).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebListbar.UltraWebListbarPresetMask.xml");

					// A missing resource returns null without caching, so the lookup is tried
					// again next time.
					if (null == manifestStream) return null;

					reader = new XmlTextReader(manifestStream);
					if (reader != null)
					{
						doc = new XmlDocument();
						doc.Load(reader);
					}

					// Only reached when loading succeeded; on an exception filterDoc stays null
					// and null is returned.
					this.filterDoc = doc;
				}
				catch (Exception)
				{ }
				finally
				{
					if (null != reader)
						reader.Close();
					reader = null;

					if (null != manifestStream)
						manifestStream.Close();
					manifestStream = null;
				}

				return this.filterDoc;
			}
		}

		/// <summary>
		/// Persists UltraWebListbar properties to a .xml file. This file can
		/// be loaded at design-time or runtime to initialize an UltraWebListbar's
		/// properties
		/// </summary>
		/// <param name="filePath">
		/// The path and name of the file to save the properties to.
		/// </param>
		public void SavePreset(string filePath,
			string name,
			string desc,
			PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(
				this, filePath, name, desc, presetType);
		}
		
		/// <summary>
		/// Persists UltraWebListbar layout properties to an instance of System.IO.TextWriter.
		/// This instance can
		/// be loaded at design-time or runtime to initialize an UltraWebListbar's
		/// properties.
		/// </summary>
		/// <param name="xtw">The writer to save the properties to.</param>
		public void SavePreset(
			TextWriter xtw,
			string name,
			string desc,
			PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(
				this, xtw, name, desc, presetType);
		}

		/// <summary>
		/// Persists UltraWebListbar layout properties to a memory stream
		/// <seealso cref="System.IO.MemoryStream"/>
		/// </summary>
		/// <param name="stream">
		/// The stream.
		/// </param>
		public void SavePreset(Stream stream,
			string name,
			string desc,
			PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(
				this, stream, name, desc, presetType);
		}
		
		/// <summary>
		/// Loads UltraWebListbar layout properties from a .xml file. This file can
		/// be created at design-time or runtime by saving UltraWebListbar properties
		/// </summary>
		/// <param name="filePath">
		/// The path and name of the file to load the properties from.
		/// </param>
		public void LoadPreset(string filePath, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(
				this, filePath, reset);
		}

		/// <summary>
		/// Loads UltraWebListbar layout properties from a stream.
		/// <seealso cref="System.IO.Stream"/>
		/// </summary>
		/// <param name="xtw">
		/// The stream.
		/// </param>
		public void LoadPreset(Stream xtw, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(
				this, xtw, reset);
		}

		/// <summary>
		/// Loads UltraWebListbar layout properties from an instance of a TextReader
		/// that MUST be a valid XmlTextReader instance.
		/// <seealso cref="System.IO.TextReader"/>
		/// </summary>
		/// <param name="xtw">
		/// The reader to use for the loading.
		/// </param>
		public void LoadPreset(TextReader xtw, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(
				this, xtw, reset);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraWebListbar() : base()
		{
			// The as cast leaves license null when the validated license is not an UltraLicense;
			// Dispose and License allow for that.
			license = LicenseManager.Validate(typeof(UltraWebListbar), this) as UltraLicense;

			rp = new RenderProps(this);
            
			// CreateControlStyle returns rp.Style, so this object becomes the control's
			// ControlStyle and its state is saved through RenderProps.
			rp.Style = new Infragistics.WebUI.Shared.Style();
			
			// A new control starts as a Listbar with the listbar look; the ExplorerBar look needs
			// SetDefaultExplorerBarStyles.
			this.ViewType = ViewType.Listbar;
			SetDefaultListbarStyles();

			this.Height = new Unit("200px");
			this.Width = new Unit("124px");

			// The renderer is picked in this handler, so the browser check runs during PreRender.
			PreRender += new System.EventHandler(this.PreRenderLBar);
		}

		/// <summary>
		/// Called by .NET to Dispose of resources used by instances of this object
		/// when this object's parent container is disposed.
		/// </summary>
		public override void Dispose()
		{
			if( this.license != null )
			{
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose();
		}

 		#region IUltraLicensedComponent Members
 
		/// <summary>
		/// Internal property used by the shared design-time helper class.
		/// </summary>
		Infragistics.WebUI.Shared.UltraLicense Infragistics.WebUI.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion //IUltraLicensedComponent Members

		#region Public Properties
		#region About
		/// <summary>
		/// Used to specify important licensing issues.
		/// </summary>
		[LocalizedCategory("LC_Design")]
		[LocalizedDescription("LD_UltraWebListbar_P_Aboutgetreturn")]
		[DesignOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		ParenthesizePropertyNameAttribute(true), EditorBrowsable(EditorBrowsableState.Never), 
		Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public object About
		{
			get
			{
				return null;
			}

		}
		#endregion

		#region SelectedItem (internal PostBackItem, PostBackGroup, PostBackGroupCollapsed, PostBackGroupExpanded)
		/// <summary>
		/// Sets and returns the currently selected Item.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_SelectedItem")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[Browsable( false )]		
		public Item SelectedItem
		{
			get
			{
				return this.rp.SelectedItem;
			}
			set
			{
				// Changes are recorded only while LoadPostData runs; a set from page code raises
				// no event.
				if (postChangeValidate == PostChange.On)
				{
					postChangeSelectedItem = (value != rp.SelectedItem) 
						? PostChange.On
						: PostChange.Off;
				}

				// In the ExplorerBar view, selecting an item also makes its group the selected
				// group, and a null item selects group 0. This writes rp.SelectedGroup directly,
				// so no range check runs and no GroupClicked is recorded.
				if (rp.ViewType == ViewType.ExplorerBar)
				{
					rp.SelectedGroup = (value == null) ? 0 : 
						value.ownerItems.ownerGroup.Control.Groups.IndexOf(value.ownerItems.ownerGroup);
				}

				this.rp.SelectedItem = value; 

				if (postChangeValidate == PostChange.On &&
					postChangeSelectedItem == PostChange.On)
				{
					// The object is kept for RaisePostDataChangedEvent to pass to ItemClicked.
					postChangeSelectedItemObject = rp.SelectedItem;
				}
			}
		}

		internal bool PostBackItem
		{
			get
			{
				// A postback is wanted only when the option is on and a handler is attached;
				// either alone is not enough.
				return rp.AutoPostBack.ItemClicked && this.ItemClicked!=null;
			}
		}

		internal bool PostBackGroup
		{
			get
			{
				return rp.AutoPostBack.GroupClicked && this.GroupClicked!=null;
			}
		}

		internal bool PostBackGroupCollapsed
		{
			get
			{
				return rp.AutoPostBack.GroupCollapsed && this.GroupCollapsed!=null;
			}
		}

		internal bool PostBackGroupExpanded
		{
			get
			{
				return rp.AutoPostBack.GroupExpanded  && this.GroupExpanded!=null;
			}
		}
		#endregion

		#region DefaultGroupStyle

		/// <summary>
		/// Common style properties for every Group. Provides default formatting values to UltraWebListbar.SetDefaultStyles.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupStyle")]
		[LocalizedCategory("LC_Default Group")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue(null)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Style DefaultGroupStyle
		{
			get
			{
				return rp.DefaultGroupStyle;
			}
			set { rp.DefaultGroupStyle = value; }
		}
		#endregion

		#region ImageDirectory

		/// <summary>
		/// Name of the file that will be passed back as part of the event that is raised when the user changes scrolls through the Events.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ImageDirectory")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("/ig_common/weblistbar2/")]
		[NotifyParentProperty(true)]		
		public string ImageDirectory
		{
			get
			{
				return rp.ImageDirectory;
			}
			set { rp.ImageDirectory = value; }
		}
		#endregion

		#region KeepInView
		/// <summary>
		/// Legacy. Controls whether the Weblistbar applet should handle the ___onLoad event. Let this number equal zero, unless you suspect that UltraWebListbar is clipped at the bottom of the browser.
		/// ...( No | Clip | Clip_Show )...
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_KeepInView")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(Infragistics.WebUI.UltraWebListbar.KeepInView.No)]
		public  Infragistics.WebUI.UltraWebListbar.KeepInView KeepInView
		{
			get
			{
				return rp.KeepInView;
			}
			set { rp.KeepInView = value; }
		}
		#endregion

		#region GroupExpandEffect
		/// <summary>
		/// Type of motion used when transitioning from a collapsed state to an expanded state.
		/// ...( None | Slide )...
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_GroupExpandEffect")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(ExpandEffect.Slide)]
		public Infragistics.WebUI.UltraWebListbar.ExpandEffect GroupExpandEffect
		{
			get
			{
				return rp.GroupExpandEffect;
			}
			set { rp.GroupExpandEffect = value; }
		}
		#endregion

		#region HeaderClickAction
		/// <summary>
		/// Whether single-click or double-click Group expands/collapses a Group. Caution: single-click by default targets new window
		/// ...( Show | SlideDown | SlideUp )...
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_HeaderClickAction")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(Infragistics.WebUI.UltraWebListbar.HeaderClickAction.ExpandOnDoubleClick)]
		public Infragistics.WebUI.UltraWebListbar.HeaderClickAction HeaderClickAction
		{
			get
			{
				return rp.HeaderClickAction;
			}
			set { rp.HeaderClickAction = value; }
		}

		#endregion

		#region ViewType
		/// <summary>
		/// APPLIES TO UP-LEVEL BROWSERS ONLY. Layout to be emulated. Current choices are 'ViewType.Listbar' for basic Listbar or 'ViewType.ExplorerBar' for the Outlook emulating ExplorerBar view.
		/// ...( ExplorerBar | Listbar )...
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_ViewType")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(Infragistics.WebUI.UltraWebListbar.ViewType.Listbar)]
		public Infragistics.WebUI.UltraWebListbar.ViewType ViewType
		{
			get
			{
				return rp.ViewType;
			}
			set { rp.ViewType = value; }
		}
		#endregion

		#region DefaultGroupHeaderAppearance

		/// <summary>
		/// Common style properties for every Group's header. Provides default formatting values to UltraWebListbar.SetDefaultStyles.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupHeaderAppearance")]
		[LocalizedCategory("LC_Default Group")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public HeaderAppearance DefaultGroupHeaderAppearance
		{
			get { return rp.DefaultGroupHeaderAppearance;}
			set { rp.DefaultGroupHeaderAppearance = value; }
		}
		#endregion
		
		#region GroupSpacing
		/// <summary>
		/// Length of the space between Groups. Must be a valid unit size that ends in "px".
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_GroupSpacing")]
		[LocalizedCategory("LC_Behavior")]
		public Unit GroupSpacing
		{
			get
			{
				return rp.GroupSpacing;
			}
			set	{ rp.GroupSpacing = value; }
		}
		#endregion

		#region AllowGroupMoving

		/// <summary>
		/// Default: NotSet. Controls whether an end-user can click and drag a Group from one position to another.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_AllowGroupMoving")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowGroupMoving.None)]
		public AllowGroupMoving AllowGroupMoving
		{
			get
			{
				return rp.AllowGroupMoving;
			}
			set { rp.AllowGroupMoving = value; }
		}
		#endregion

		#region MergeStyles
		/// <summary>
		/// True to merge the selected item style with the item style. Default is false.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_MergeStyles")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool MergeStyles
		{
			get
			{
				return rp.MergeStyles;
			}
			set
			{
				rp.MergeStyles = value;
			}
		}
		#endregion

		#region SetDefaultListbarStyles

		/// <summary>
		/// Function used internally by the UltraWeb Control, but not documented. Can only be called by another internal method in order to setup the default Listbar view.
		/// </summary>
		public void SetDefaultListbarStyles()
		{
			rp.SetDefaultListbarStyles();
		}
		#endregion
		#region SetDefaultExplorerBarStyles

		/// <summary>
		/// When the ViewType is the ExplorerBar, this function will change the default properties to the Outlook 2000 look and feel. This function doesn't change any properties set in places more local to a Group or Item.
		/// </summary>
		public void SetDefaultExplorerBarStyles()
		{
			rp.SetDefaultExplorerBarStyles();
		}
		#endregion

		#region NoWrap

		/// <summary>
		/// Advanced configuration property. Sets the NOWRAP HTML attribute for the Table that is used to contain all of the child controls.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_NoWrap")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool NoWrap
		{
			get
			{
				return rp.NoWrap;
			}
			set { rp.NoWrap = value; }
		}
		#endregion

		#region JavaScriptFileNameCommon

		/// <summary>
		/// Name of the file containing the Common JavaScript functions used by the Control. Default is "/ig_common/scripts/ig_csom.js".
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_JavaScriptFileNameCommon")]
		[DefaultValue("/ig_common/scripts/ig_csom.js")]
		[LocalizedCategory("LC_JavaScriptFiles")]
		public string JavaScriptFileNameCommon
		{
			get
			{
				return rp.JavaScriptFileNameCommon;
			}
			set { rp.JavaScriptFileNameCommon = value; }
		}
		#endregion

		#region JavaScriptFilename

		/// <summary>
		/// Name of the file containing the JavaScript functions used by the Listbar View Type. Default is "ig_weblistbar2_2.js". If versions of the Listbar are released in the future, this property will automate adding the new version number to the script file name.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_JavaScriptFilename")]
		[DefaultValue("/ig_common/weblistbar2/ig_weblistbar2_2.js")]
		[LocalizedCategory("LC_JavaScriptFiles")]
		public string JavaScriptFilename
		{
			get
			{
				return rp.JavaScriptFileName;
			}
			set { rp.JavaScriptFileName = value; }
		}
		#endregion

		#region BrowserTarget

		/// <summary>
		/// Whether to render the client side component for Up Level, IE DHTML 4.0+ browsers or to render a Down Level, XML based posting client client side component which will run on older and non-DHTML or partially compliant browsers.
		/// </summary>
		[DefaultValue(typeof(BrowserTarget), "Auto")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebListbar_P_BrowserTarget")]
		public BrowserTarget BrowserTarget
		{
			get
			{
				return rp.BrowserTarget;
			}
			set { rp.BrowserTarget = value; }
		}
		#endregion

		#region ClientSideEvents

		/// <summary>
		/// Use this event to reference any client side java script functions that are defined in the .aspx page that hosts the UltraWebCombo. Do not directly peek into the ClientSideEvents properties at runtime. Tie the event listeners to the UltraWebCombo from the .aspx through the Visual Studio designer.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_ClientSideEvents")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				return rp.ClientSideEvents;
			}
		}
		#endregion

		#region RenderAnchors

		/// <summary>
		/// Default is false to use Spans for postbacks. Render Anchors so that the URL will be rendered in the browser's status bar. These anchors have JavaScript that will fire to return postback events when clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_RenderAnchors")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool RenderAnchors
		{
			get
			{
				return rp.RenderAnchors;
			}
			set { rp.RenderAnchors = value; }
		}
		#endregion

		#region ImageTextAlign

		/// <summary>
		/// When rendering small images in the Listbar mode, this property determines the vertical alignment used for those small images. Default is 'Bottom', since pixel measurements in the Listbar mode are based on the bottom of the small image, not the center or top.
		/// ...( Bottom | AbsBottom | Middle | AbsMiddle | Top )...
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ImageTextAlign")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(Infragistics.WebUI.UltraWebListbar.ImageTextAlign), "middle")]
		public Infragistics.WebUI.UltraWebListbar.ImageTextAlign ImageTextAlign
		{
			get
			{
				return rp.ImageTextAlign;
			}
			set { rp.ImageTextAlign = value; }
		}
		#endregion

		#region DefaultItemStyle

		/// <summary>
		/// Common style properties for every Item. Provides default formatting values to UltraWebListbar.SetDefaultStyles.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemStyle")]
		[LocalizedCategory("LC_Default Item")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Style DefaultItemStyle
		{
			get
			{
				return rp.DefaultItemStyle;
			}
			set { rp.DefaultItemStyle = value; }
		}
		#endregion

		#region DefaultItemSelectedStyle

		/// <summary>
		/// Photoshop-like selected style that overwrites the style defined in UltraWebListbar.DefaultItemStyle. Provides default formatting values to UltraWebListbar.SetDefaultStyles.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemSelectedStyle")]
		[LocalizedCategory("LC_Default Item")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Style DefaultItemSelectedStyle
		{
			get
			{
				return rp.DefaultItemSelectedStyle;
			}
			set { rp.DefaultItemSelectedStyle = value; }
		}
		#endregion

		#region DefaultItemHoverStyle

		/// <summary>
		/// Photoshop-like hover style that overwrites the style defined in UltraWebListbar.DefaultItemStyle. Provides default formatting values to UltraWebListbar.SetDefaultStyles.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemHoverStyle")]
		[LocalizedCategory("LC_Default Item")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style DefaultItemHoverStyle
		{
			get
			{
				return rp.DefaultItemHoverStyle;
			}
			set { rp.DefaultItemHoverStyle = value; }
		}
		#endregion

		#region DefaultGroupButtonStyle

		/// <summary>
		/// Common style properties for every Group's Item. Provides default formatting values to UltraWebListbar.SetDefaultStyles.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonStyle")]
		[LocalizedCategory("LC_Default Group")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Style DefaultGroupButtonStyle
		{
			get
			{
				return rp.DefaultGroupButtonStyle;
			}
			set { rp.DefaultGroupButtonStyle = value; }
		}
		#endregion

		#region DefaultGroupButtonSelectedStyle

		/// <summary>
		/// Photoshop-like selected style that overwrites the style defined in UltraWebListbar.DefaultGroupButtonStyle. Provides default formatting values to UltraWebListbar.SetDefaultStyles.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonSelectedStyle")]
		[LocalizedCategory("LC_Default Group")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Style DefaultGroupButtonSelectedStyle
		{
			get
			{
				return rp.DefaultGroupButtonSelectedStyle;
			}
			set { rp.DefaultGroupButtonSelectedStyle = value; }
		}
		#endregion

		#region DefaultGroupButtonHoverStyle

		/// <summary>
		/// Photoshop-like hover style that overwrites the style defined in DefaultGroupButtonStyle. Provides default formatting values to UltraWebListbar.SetDefaultStyles.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonHoverStyle")]
		[LocalizedCategory("LC_Default Group")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Style DefaultGroupButtonHoverStyle
		{
			get
			{
				return rp.DefaultGroupButtonHoverStyle;
			}
			set { rp.DefaultGroupButtonHoverStyle = value; }
		}
		#endregion
		#region SelectedGroup
		/// <summary>
		/// Sets and returns the currently selected Group.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_SelectedGroup")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(0)]
		public int SelectedGroup
		{
			get
			{
				// An index with no group behind it, for example after groups were removed, reads
				// as 0 and is stored back.
				if (rp.Groups != null && this.Groups[rp.SelectedGroup] != null)
					return rp.SelectedGroup;
				// don't want to set to -1 becuase it will override itemIndex when parsing string
                rp.SelectedGroup = 0;
                return rp.SelectedGroup;
			}
			set 
			{
				// Valid values are 0 through Count - 1; with no groups any value of 0 or more is
				// accepted. Example: with 3 groups, 3 throws.
				if ((rp.Groups != null && (value > rp.Groups.Count - 1 && rp.Groups.Count > 0)) || value < 0)
					throw new ArgumentOutOfRangeException("SelectedGroup", value, "The specified Group does not exist.");

				if (postChangeValidate == PostChange.On)
				{
					postChangeSelectedGroup = (value != rp.SelectedGroup)
						? PostChange.On
						: PostChange.Off;
				}

				rp.SelectedGroup = value; 

				if (postChangeValidate == PostChange.On && 
					postChangeSelectedGroup == PostChange.On)
				{
					// The object is kept for RaisePostDataChangedEvent to pass to GroupClicked.
					postChangeSelectedGroupObject = Groups[rp.SelectedGroup];
				}
			}
		}
		#endregion

		#region BarWidth
		/// <summary>
		/// Sets and returns the width of the Bar.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_BarWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(Unit),"")]
		public Unit BarWidth
		{
			get
			{
				return rp.BarWidth;
			}
			set 
			{
				// Any unit that is not a percentage keeps its number and becomes a percentage:
				// 150px gives 150%. A number Unit cannot hold gives 100%.
				if (value != Unit.Empty && value.Type != UnitType.Percentage )
				{
					try
					{
						value = Unit.Percentage(value.Value);
					}
					catch (ArgumentOutOfRangeException)
					{
						value = Unit.Percentage(100);
					}
				}
				rp.BarWidth = value; 
			}
		}
		#endregion

		#region ItemSelectionStyle
		/// <summary>
		/// How the small image, the text, and the large image interact when the Item is clicked or when the pointer travels through the field that defines the clickable area.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ItemSelectionStyle")]
		[LocalizedCategory("LC_Default Item")]
		[DefaultValue(Infragistics.WebUI.UltraWebListbar.ItemSelectionStyle.FullRowSelection)]
		public Infragistics.WebUI.UltraWebListbar.ItemSelectionStyle ItemSelectionStyle
		{
			get
			{
				return rp.ItemSelectionStyle;
			}
			// NotSet is ignored and the previous value stays, so the property never holds NotSet.
			set { rp.ItemSelectionStyle = value != ItemSelectionStyle.NotSet ? value : rp.ItemSelectionStyle; }
		}
		/// <summary>
		/// If a large image is associated with an Item, this affects its size.
		/// ...( Small | Large )...
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ItemIconStyle")]
		[LocalizedCategory("LC_Default Item")]
		[DefaultValue(Infragistics.WebUI.UltraWebListbar.ItemIconStyle.Large)]
		public Infragistics.WebUI.UltraWebListbar.ItemIconStyle ItemIconStyle
		{
			get
			{
				return rp.ItemIconStyle;
			}
			set { rp.ItemIconStyle = value != ItemIconStyle.NotSet ? value : rp.ItemIconStyle; }
		}
		#endregion

		#region Groups
		/// <summary>
		/// Properties used to control the Group objects.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraWebListbar_P_Groups")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.UltraWebListbar.Design.GroupsEditor, Infragistics.WebUI.UltraWebListbar.v2.2.Design, Version=2.2.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		
		public Groups Groups
		{
			get { return rp.Groups; }
		}
		#endregion

		#region TabIndex

		/// <summary>
		/// Hide Tab-Index because it is not implemented in the UltraWebListbar.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override short TabIndex {
			get {
				return base.TabIndex;
			}
			set {
				base.TabIndex = value;
			}
		}
		#endregion

		#region AccessKey

		/// <summary>
		/// Hide AccessKey because it is not implemented in the UltraWebListbar.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string AccessKey {
			get {
				return base.AccessKey;
			}
			set {
				base.AccessKey = value;
			}
		}
		#endregion

		/// <summary>
		/// When using up-level browsers (Internet Explorer with DHTML support) the client-server transitions such as clicking a Group or an Item can be configured to initiate a round-trip (AutoPostBack) to retrieve server-side information or manipulate server-side information.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_AutoPostBack")]
		[LocalizedCategory("LC_Behavior")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public AutoPostBack AutoPostBack
		{
			get
			{
				return rp.AutoPostBack;
			}
		}

		#region ShouldSerializeAutoPostBack

		/// <summary>
		/// This function is executed at design-time using the .NET standard *Specified syntax. If returns true, the AutoPostBack member variables are saved to source code and made declarative. Otherwise declarative AutoPostBack member variables are removed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializeAutoPostBack()
		{
			// Reads the field so the check does not create an AutoPostBack.
			return ( null != rp.autoPostBack && false == rp.autoPostBack.IsEmpty( ) );
		}
		#endregion

		#region ResetAutoPostBack

		/// <summary>
		/// This function is excuted at design-time. If the user pressed the Reset button from the Property Browser, this function will reset AutoPostBack properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAutoPostBack()
		{
			if (null != rp.autoPostBack)
			{
				rp.autoPostBack.Reset();

				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "AutoPostBack");
			}
		}
		#endregion

		#region DataBind
		/// <summary>
		/// Performs the required overrides.
		/// </summary>
		public override void DataBind()
		{
			// Calls the internal EnsureChildControls, so groups still flagged
			// needCreateChildControl get their template controls before binding.
			EnsureChildControls();
			base.DataBind();
		}
		#endregion
		#region FindControl
		/// <summary>
		/// Provides the embedded Usercontrol Groups with a FindControl function to locate child controls.
		/// </summary>
		/// <param name="id">Name of the control to be located.</param>
		/// <returns>Found Control is returned. If control is not found, null is returned.</returns>
		public override Control FindControl(string id)
		{
			// Controls inside the group templates are searched only after the base lookup finds
			// nothing; the first match in group order wins.
			Control ctrl = base.FindControl (id);
            
			if (ctrl != null)
				return ctrl;

			foreach (Control parent in Controls)
			{
				if (parent is TemplateGroup)
				{
					Control control = ((TemplateGroup)parent).FindControl(id);
					if (control != null)
						return control;
				}
			}
			return null;
		}
		#endregion
		#region CreateSingleChildControl
		/// <summary>
		/// Builds the template container of one group without clearing the controls of the others.
		/// A UserControlUrl is loaded only when there is a Page and a Context, since
		/// Page.LoadTemplate needs them.
		/// </summary>
		private void CreateSingleChildControl(Group group)
		{
            
			bool userControlLoaded = false;
			if( group.UserControlUrl != null && group.UserControlUrl.Length > 0
				&& this.Page != null && this.rp.UltraWebListbar.Context != null )
			{
				group.Template = Page.LoadTemplate( group.UserControlUrl) ;
				// Cleared so EnsureChildControls does not load this group again.
				group.needCreateChildControl = false;
				userControlLoaded = true;
			}
			if (group.Template != null)
			{
				TemplateGroup temp= new TemplateGroup(group);
				group.Template.InstantiateIn(temp);
				this.Controls.Add(temp);
				//get UserControl
				if(userControlLoaded && temp.Controls.Count > 0)
				{
					// The first UserControl among the template's top-level controls becomes
					// group.userControl; later ones are not kept.
					foreach(Control htmlControl in temp.Controls)//find usercontrol
					{
						if (htmlControl is UserControl )//should be first
						{
							group.userControl = (UserControl)htmlControl;
							break;
						}
					}
				}
			}
		}
		#endregion


        #region CreateChildControls
		/// <summary>
		/// This function is used during intantiation for all derived classes of System.Web.UI.Control to create aditional child controls that need to be contained within the parent. In this case each Group.UserControl is added to the Controls collection, since the UserControl is aspects of an INamingContainer.
		/// </summary>
		protected override void CreateChildControls()
		{
			// Rebuilds the containers of every group from scratch.
			Controls.Clear();
			bool userControlLoaded = false;
			for (int i = 0; i < this.Groups.Count; i++)
			{
				if(this.Groups[i].UserControlUrl != null && this.Groups[i].UserControlUrl.Length > 0
					&& this.Page != null && this.rp.UltraWebListbar.Context != null )
				{
					this.Groups[i].Template = Page.LoadTemplate( this.Groups[i].UserControlUrl) ;
					this.Groups[i].needCreateChildControl = false;
					userControlLoaded = true;
				}
				if (this.Groups[i].Template != null)
				{
					TemplateGroup temp= new TemplateGroup(this.Groups[i]);
					this.Groups[i].Template.InstantiateIn(temp);
					this.Controls.Add(temp);
					//get UserControl
					if(userControlLoaded && temp.Controls.Count > 0)
					{
						foreach(Control htmlControl in temp.Controls)//find usercontrol
						{
							if (htmlControl is UserControl )//should be first
							{
								this.Groups[i].userControl = (UserControl)htmlControl;
								break;
							}
						}
					}
				}
			}
		}
		#endregion

		#region EnsureChildControls
		internal new void EnsureChildControls()
		{
			base.EnsureChildControls ();
			// After the base pass, each group still flagged needCreateChildControl is built alone.
			foreach (Group group in Groups)
			{
				if (group.needCreateChildControl)
				{
					CreateSingleChildControl(group);
				}
			}
		}
		#endregion

		#region IProvideDesignTimeHtml Members

		/// <summary>
		/// This function rederes html for design time rendering of the control from any class that derives from System.Web.UI.WebControls.WebControl.
		/// </summary>
		/// <returns>String of plain HTML without any embedded controls like ASP .net controls or ASP .NET templates.</returns>
		string IProvideDesignTimeHtml.GetDesignTimeHtml()
		{
			string name = Site.Name;
			LbarRendererBase renderer = null;
			// With no groups the designer gets an empty string and nothing is rendered.
			if (Groups.Count > 0)
			{
				Stream stream = null;
				StreamWriter sw = null;
				StreamReader sr = null;
				HtmlTextWriter output = null;
				EnsureChildControls();
				stream = new MemoryStream();
				sw = new StreamWriter(stream);
				output = new HtmlTextWriter(sw);
				if (BrowserTarget == BrowserTarget.DownLevel)
				{
					// The design view of a down-level Listbar always uses the IE down-level
					// renderer, whatever is in rp.Browser.
					rp.Browser = "Nav4";
					if(ViewType == ViewType.Listbar)
					{
						renderer = new RenderDownLevelListbarIE(rp);
					}
					else if( ViewType == ViewType.ExplorerBar)
					{
						renderer = new RenderDownLevelExplorerBar(rp);
					}
				}
				else if (BrowserTarget == BrowserTarget.UpLevel || BrowserTarget == BrowserTarget.Auto )
				{
					if(ViewType == ViewType.Listbar)
					{
						renderer = new RenderUpLevelListbar(rp);
					}
					else if( ViewType == ViewType.ExplorerBar)
					{
						renderer = new RenderUpLevelExplorerBar(rp);
					}
				}
				renderer.Render(output);
				output.Flush();
				stream.Flush();
				// Rewound after flushing so the reader starts at what the renderer wrote.
				stream.Seek(0, SeekOrigin.Begin);
				sr = new StreamReader(stream);
				String html = sr.ReadToEnd();
				output.Close();
				stream.Close();
				return html;
			}
			else
				return "";
		}
		#endregion

        #region ImageTextAlignToString

		internal string ImageTextAlignToString(ImageTextAlign align)
		{
			// Bottom, Middle and Top come out capitalized, the Abs values in lower case; any other
			// value gives "middle".
			switch(align)
			{
				case ImageTextAlign.Bottom:
				{
					return "Bottom";
				}
				case ImageTextAlign.Middle:
				{
					return "Middle";
				}
				case ImageTextAlign.Top:
				{
					return "Top";
				}
				case ImageTextAlign.AbsMiddle:
				{
					return "absmiddle";
				}
				case ImageTextAlign.AbsBottom:
				{
					return "absbottom";
				}
				default:
				{
					return "middle";
				}
			}
		}
		#endregion //ImageTextAlignToString

		#endregion //Public Properties

		#region Private Properties

		#region GroupFromAddress

		/// <summary>
		/// The second '_'-separated part is the group index; "a_2_b_5" gives group 2. A part that
		/// is not a number throws FormatException.
		/// </summary>
		private Group GroupFromAddress(string address)
		{
			string[] names = address.Split(new char[]{'_'});
			return Groups[Int16.Parse(names[1])];

		}
		#endregion
		#region GroupFromId
		/// <summary>
		/// The third '_'-separated part is the group index; "a_b_4" gives group 4.
		/// </summary>
		private Group GroupFromId(string groupId)
		{
			string[] names = groupId.Split(new char[]{'_'});
			return Groups[Int16.Parse(names[2])];
		}
		#endregion
		#region ItemFromAddress
		/// <summary>
		/// Parts 1 and 3 are the group and item indices; "a_2_b_5" gives item 5 of group 2.
		/// </summary>
		private Item ItemFromAddress(string address)
		{
			string[] names = address.Split(new char[]{'_'});
			Group grp = Groups[Int16.Parse(names[1])];
			return grp.Items[Int16.Parse(names[3])];
		}
		#endregion

		#endregion //Private Properties

		#region Virtual and Protected Methods

		#region CreateControlStyle

		/// <summary>
		/// Provide the WebControl with an object of type "Style."
		/// </summary>
		/// <returns>Returns an object of type System.Web.UI.WebControl.Style that has been defined in the Infragistics.WebUI.Shared namespace. We keep internal state information of this object in the RenderProps object.</returns>
		// Create our own style so we can intercept the style changed command and merge into individiual group styles
		// if need be.
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{ 
			return this.rp.Style;
		}
		#endregion
		#region RaisePostDataChangedEvent
		/// <summary>
		/// Raises the PostDataChanged event.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			
			// Each group records its own expansion change during LoadPostData; On means it was
			// expanded, anything else but None that it was collapsed.
			if (postChangeGroupState == PostChange.On)
			{
				foreach (Group group in this.Groups)
				{
					if (group.postChangeGroupState != PostChange.None)
					{
						if (group.postChangeGroupState == PostChange.On)
						{
							OnGroupExpanded(group);
						}
						else
						{
							OnGroupCollapsed(group);
						}
					}
				}
			}
			// Events follow a fixed order: expansions and collapses, then GroupClicked, then
			// ItemClicked.
			if (postChangeSelectedGroup == PostChange.On)
			{				
				OnGroupClicked(postChangeSelectedGroupObject);
			}
			if (postChangeSelectedItem == PostChange.On)
			{			
				OnItemClicked(postChangeSelectedItemObject);
			}
		}
		#endregion

		#region Parse of XML

		/// <summary>
		/// This property allows the object returned by the RenderDownLevelListbarNS render engine to encode the Group order back onto the UltraWebListbar object during postback.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string GroupOrder
		{
			get 
			{
				// Always empty; the property exists so ProcessXmlData can set it by name.
				return string.Empty;
			}
			set
			{
				// Values under 3 characters are ignored, so a lone entry such as "0" never
				// applies. Example: "2i0i1" gives the first three groups VisibleIndex 2, 0 and 1.
				if (value == null || value.Length < 3)
					return;
				string[] visibleIndices = value.Split(new char[]{'i'});
				int indx;
				for (indx = 0; indx < this.Groups.Count; indx++)
				{
					// Extra entries are ignored; with fewer entries than groups, the remaining
					// groups keep their VisibleIndex.
					if (indx >= visibleIndices.Length)
						break;
					// An empty entry stops the loop, so in "1ii0" only the first group changes.
					if (visibleIndices[indx].Length == 0)
						return;
					// An entry that is not a 16-bit number leaves only that group unchanged; the
					// loop goes on.
					try
					{
						// Sets the field, bypassing the VisibleIndex property.
						this.Groups[indx].visibleIndex
							= Convert.ToInt16(visibleIndices[indx]);
					}
					catch (ArgumentException)
					{
					}
					catch (FormatException)
					{
					}
					catch (OverflowException)
					{
					}
				}
			}
		}

		/// <summary>
		/// This property allows the object returned by the RenderDownLevelListbarNS render engine to encode the Selected Group and Selected Item back onto the UltraWebListbar object during postback.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string SelectedIndex
		{
			get 
			{
				return string.Empty;
			}
			set 
			{
				// Format is group "i" item: "1i3" selects item 3 of group 1; at least three
				// characters are needed.
				if (value == null || value.Length < 3)
					return;
				string[] indices = value.Split(new char[]{'i'});
				if (indices.Length < 2)
					return;

				// An index that fails to parse stays -1 and is rejected by the range check below.
				int indxGroup		= -1;
				int indxItem		= -1;

				try
				{
					indxGroup		= Convert.ToInt16(indices[0]);
				}
				catch (ArgumentException)
				{
				}
				catch (FormatException)
				{
				}
				catch (OverflowException)
				{
				}

				try
				{
					indxItem		= Convert.ToInt16(indices[1]);
				}
				catch (ArgumentException)
				{
				}
				catch (FormatException)
				{
				}
				catch (OverflowException)
				{
				}
				
				// Any index outside the groups or their items leaves the selection unchanged.
				if (indxGroup < 0 || indxGroup >= Groups.Count || indxItem < 0)
					return;

				Group group			= Groups[indxGroup];

				if (indxItem >= group.Items.Count)
					return;

				// A SelectedGroup already changed in this same post data is not overwritten by the
				// item's group.
				if (postChangeSelectedGroup == PostChange.None)
				{
					this.SelectedGroup  = indxGroup;
				}
				// In the ExplorerBar view this setter also selects the item's group.
				this.SelectedItem	= group.Items[indxItem];				
			}
		}
		#endregion
        
		#endregion
		
		#region Public Methods

		#region LoadPostData
		/// <summary>
		/// Loads post data.
		/// </summary>
		/// <param name="postDataKey">Post data key.</param>
		/// <param name="values">Values.</param>
		/// <returns>Bool.</returns>
		public bool LoadPostData(string postDataKey, NameValueCollection values)
		{
			// The client state comes from the field named UniqueID + "_hidden"; values under 2
			// characters are ignored.
			string data = values[this.UniqueID + "_hidden"];
			if (data == null || data.Length < 2)
				return false;
			XmlDocument doc = new XmlDocument();
			// No resolver, so the posted XML cannot make the parser load external DTDs or
			// entities.
			doc.XmlResolver = null;
			try
			{
				// The first of two decodings; ProcessXmlData decodes each attribute value again,
				// matching the two encodings written by the renderer.
				doc.LoadXml(HttpUtility.UrlDecode(data).Trim());
			}
			catch (XmlException)
			{
				return false;
			}
			if (!doc.HasChildNodes)
				return false;
            
			// Setters record changes only between these two lines; sets made later in the request
			// are not treated as client changes.
			postChangeValidate = PostChange.On;
			ProcessXmlData(doc.FirstChild, this);
			postChangeValidate = PostChange.Off;
			// True whenever state was read, so RaisePostDataChangedEvent runs; it raises events
			// only for recorded changes.
			return true;
		}

		/// <summary>
		/// Applies one XML element to obj: attributes set the allowed properties, and child
		/// elements step into sub-objects or list entries.
		/// </summary>
		private static void ProcessXmlData(XmlNode node, object obj)
		{
			if (node == null || obj == null)
				return;
			//Handle Arrays
			if (obj is IList)
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					string childName = child.Name;
					int i = -1;
					int strLength = childName == null ? 0 : childName.Length;
					// The digits from the first digit on give the list index: a child named "X12"
					// addresses entry 12.
					while (++i < strLength)
					{
						if (char.IsDigit(childName, i))
							break;
					}

					// A name with no digit is skipped, as is one whose tail after the first digit
					// is not a number.
					if (strLength == i)
						continue;
					else
					{
						try
						{
							i = Convert.ToInt32(childName.Substring(i));
						}
						catch (ArgumentException)
						{
							i = -1;
						}
						catch (FormatException)
						{
							i = -1;
						}
						catch (OverflowException)
						{
							i = -1;
						}
					}
					// Out-of-range indices are skipped rather than throwing.
					if (i < 0 || i >= ((IList)obj).Count)
						continue;
					ProcessXmlData(child, ((IList)obj)[i]);
				}
				return;
			}
			//Handle Attributes
			if (node.Attributes != null)
			{
				foreach (XmlAttribute attr in node.Attributes)
				{
					// The name match is case-sensitive.
					PropertyDescriptor prop = TypeDescriptor.GetProperties(obj).Find(attr.Name, false);
					// The allow-list applies at every level, so it also limits what can be set on
					// groups and items.
					if (prop != null && Array.IndexOf(clientStateProperties, prop.Name) >= 0)
					{
						object objectValue = HttpUtility.UrlDecode(attr.Value);
						// A property with no string converter is set only when its type is object,
						// and then receives the decoded string.
						if (prop.Converter.CanConvertFrom(typeof(string)))
							objectValue = prop.Converter.ConvertFromString((string)objectValue);
						else if (prop.PropertyType != typeof(object))
							continue;
						prop.SetValue(obj, objectValue);
					}
				}
			}
			//Handle sub-objects
			if (node.ChildNodes != null)
				foreach (XmlNode child in node.ChildNodes)
				{
					// Any property named by a child element is walked into, but only allowed
					// attributes are ever set inside it.
					PropertyDescriptor prop = TypeDescriptor.GetProperties(obj).Find(child.Name, false);
					if (prop != null)
						ProcessXmlData(child, prop.GetValue(obj));
				}
		}

		#endregion
		#region RaisePostbackEvent
		/// <summary>
		/// Raises the PostBack event.
		/// </summary>
		/// <param name="eventArgument">Event argument.</param>
		public void RaisePostBackEvent(string eventArgument)
		{
		
			// The argument has the form source:action, for example "a_b_4:GroupSelected".
			string[] eventArgs = eventArgument.Split(new char[]{':'});
			if (eventArgs[0] != null)
			{
				if (eventArgs[1] != null && eventArgs[1] == "GroupSelected")
				{
					Group group = GroupFromId(eventArgs[0]);
					// Already applied from the post data, which also raises GroupClicked, so the
					// postback event is not raised again.
					if (postChangeSelectedGroup == PostChange.On)
						return;
					this.SelectedGroup = this.Groups.index(group);					
					OnGroupClicked(group);
                    
					return;
				}
				if (eventArgs[1] != null && eventArgs[1] == "ItemSelected")
				{
					Group group = GroupFromAddress(eventArgs[0]);
					Item item = ItemFromAddress(eventArgs[0]);
                    
					if (postChangeSelectedItem == PostChange.On)
						return;
					if (this.rp.ViewType == ViewType.Listbar)
					{
						// In the Listbar view an item in another group also selects that group and
						// raises GroupClicked, unless the post data already changed the group.
						if (this.SelectedGroup != this.Groups.index(group) && postChangeSelectedGroup == PostChange.None)
						{
							this.SelectedGroup = this.Groups.index(group);
							OnGroupClicked(group);
						}
					}
					this.SelectedItem = item;
					OnItemClicked(item);
                                        
					return;
				}
				
				if (eventArgs[1] != null && eventArgs[1] == "GroupExpanded")
				{
					Group group = GroupFromId(eventArgs[0]);
					// A group whose state changed in the post data has its event raised by
					// RaisePostDataChangedEvent instead.
					if (group == null || group.postChangeGroupState != PostChange.None)
						return;

					group.Expanded = true;
					OnGroupExpanded(group);
					return;
				}
                    
				if (eventArgs[1] != null && eventArgs[1] == "GroupCollapsed")
				{
					Group group = GroupFromId(eventArgs[0]);
					if (group == null || group.postChangeGroupState != PostChange.None)
						return;

					group.Expanded = false;
					OnGroupCollapsed(group);
					return;
				}
			}
		}
		#endregion
		
		#region TrackViewState
		/// <summary>
		/// Override of the TrackViewState method within the System.Web.UI.WebControls.WebControl class. In addition to the actions performed by the override, this function also tells our internal state handler to track changes so we know what to persist via the SaveViewState() function.
		/// </summary>
		protected override void TrackViewState() 
		{
			// The control's own bag tracks first, then RenderProps and the parts it saves.
			base.TrackViewState();
			((IStateManager)rp).TrackViewState();
		}
		#endregion

        #region SaveViewState
		/// <summary>
		/// Override that packages up the ViewState information and passes it off to our internal rp.SaveViewState() event. The default function is covered by the base.SaveViewState() function.
		/// </summary>
		/// <returns>Returns an object.</returns>
		protected override object SaveViewState() 
		{
			object baseState = base.SaveViewState();
			object lrState = ((IStateManager)rp).SaveViewState();

			// Returns null when there is nothing to save, so no empty pair is written.
			if ((baseState != null) || (lrState != null))
			{
				object[] state = new object[2];
				state[0] = baseState;
				state[1] = lrState;
				return state;
			}

			return null;
		}
		#endregion
		#region LoadViewState
		/// <summary>
		/// Override of the LoadViewState within the System.Web.UI.WebControls.WebControl class. In addition to the actions taken by the override, this function must be called to cause our internal LR.Listbar.Render engine to handle state changes information.
		/// </summary>
		/// <param name="savedState">Saved state of the LRListbar2x object.</param>
		protected override void LoadViewState(object savedState)
		{
			object baseState = null;
			object[] state = null;
			if (savedState != null) 
			{
				state = (object[])savedState;
				if (state.Length != 2)
				{
					throw new ArgumentException("Invalid ViewState");
				}
				baseState = state[0];
			}
           
			// Called even with no saved state, so the base always gets its LoadViewState call.
			base.LoadViewState(baseState);
			if (state != null && state[1] != null)
			{
				((IStateManager)rp).LoadViewState(state[1]);
			}
			// Set again after loading because the Groups are rebuilt from the view state and need
			// their owner references.
			rp.UltraWebListbar = this;
			rp.Groups.setReferences(this);
		}
		#endregion

		#endregion

		#region IGetClientSideEvents Members

		string IGetClientSideEvents.GetClientSideControlName()
		{
			// The client object goes by ID, not UniqueID.
			return this.ID;
		}

		object IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}

		#endregion

		#region Event Triggers

		#region OnGroupExpanded

		/// <summary>
		/// Event that CAN be triggered server side to tell listeners that a Group has changed from 'Collapsed' to 'Expanded'.
		/// </summary>
		/// <param name="group">Provides user with information regarding the Group that was expanded.</param>
		protected virtual void OnGroupExpanded(Group group)
		{
			if (GroupExpanded != null)
			{
				GroupExpanded(this,new WebListbarGroupEvent(group));
			}
		}
		#endregion
		#region OnGroupCollapsed

		/// <summary>
		/// Event that CAN be triggered server side to tell listeners that a Group has changed from 'Expanded' to 'Collapsed'.
		/// </summary>
		/// <param name="group">Provides user with information regarding the Group that was collapsed.</param>
		protected virtual void OnGroupCollapsed(Group group)
		{
			if (GroupCollapsed != null)
			{
				GroupCollapsed(this,new WebListbarGroupEvent(group));
			}
		}
		#endregion
		#region OnItemClicked

		/// <summary>
		/// Event that CAN be triggered server side to tell listeners that an Item has been clicked.
		/// </summary>
		/// <param name="item1">An object with information about the item that was clicked.</param>
		protected virtual void OnItemClicked(Item item1)
		{
			if (ItemClicked != null)
			{
				ItemClicked(this, new WebListbarItemEvent(item1));
			}
		}
		#endregion
		#region OnGroupClicked

		/// <summary>
		/// Event that CAN be triggered server side to tell listeners that a Group has been clicked.
		/// </summary>
		/// <param name="grp">An object with information about the Group that was clicked.</param>
		protected virtual void OnGroupClicked(Group grp)
		{
			if (GroupClicked != null)
			{
				GroupClicked(this,new WebListbarGroupEvent(grp));
			}
		}
		#endregion

		#endregion

		#region Render & PrerRender
		private LbarRendererBase getRenderer()
		{	
			// For down level browsers, the renderer is chosen upon creation of the control.
			// getRenderer is then not used. When BrowserTarget property is set to anything
			// besides DownLevel, then we need to run the browser detection code here.
			if (BrowserTarget == BrowserTarget.DownLevel)
			{
				// A name other than "IE" makes a down-level Listbar use the anchor and
				// hidden-field renderer.
				rp.Browser = "Netscape";
				
				renderer = GetDownLevelRenderer();  
			}
			else if (BrowserTarget == BrowserTarget.UpLevel)
			{
				renderer = GetUpLevelRenderer();
			}
			else 
			{
				// This is the default or BrowserTarget.Auto case:

				// Always render UpLevel if we are serializing. This is because the 
				// Page might be null and that's ok... there's no need to spend time to
				// run browser detection code since we don't know the version. It's better
				// to render up-level.

				if (this.Page == null || 
					(this.Page != null && 
					this.Page.Site != null &&
					this.Page.Site.DesignMode))
				{					
					// With no Page, or in design mode, the up-level renderer is used without
					// reading the request.
					return GetUpLevelRenderer();
				}

				string browser = this.Page.Request.Browser.Browser;
				int intVer = this.Page.Request.Browser.MajorVersion;
				// Only these two browser names at major version 5 or later get up-level. For any
				// other browser rp.Browser is left as it was, so a Listbar gets the anchor
				// renderer.
				if (browser == "IE" || browser == "Netscape")
				{
					rp.Browser = browser;
					rp.BrowserVersion = intVer;
					if (intVer >= 5)
					{
						renderer = GetUpLevelRenderer();
					}
					else
					{
						renderer = GetDownLevelRenderer();						
					}
				}
				else
				{
					renderer = GetDownLevelRenderer();
				}
			}
			return renderer;
		}

		private LbarRendererBase GetDownLevelRenderer()
		{
			switch (ViewType)
			{
				case ViewType.Listbar:
				{
					// "IE" is set only by browser detection, so only a detected IE below version 5
					// reaches this branch.
					if (rp.Browser == "IE")
					{
						// IE4-specific downlevel rendering
						renderer = new RenderDownLevelListbarIE(rp);
					}
					else
					{
						// Netscape-specific downlevel rendering
						renderer = new RenderDownLevelListbarNS(rp);
					}
					break;
				}
				case ViewType.ExplorerBar:
				{
					renderer = new RenderDownLevelExplorerBar(rp);
					break;
				}
			}
			return renderer;
		}
			
		private LbarRendererBase GetUpLevelRenderer()
		{
			switch (ViewType)
			{
				case ViewType.Listbar:
				{
					renderer = new RenderUpLevelListbar(rp);
					break;
				}
				case ViewType.ExplorerBar:
				{
					renderer = new RenderUpLevelExplorerBar(rp);
					break;
				}
			} 
			return renderer;
		}

		/// <summary>
		/// Event handler for the PreRender event. Main purpose is to set the name of the LR Render object, Register our Listbar object with ASP.NET for the purposes of Post-Postbacks and to Render the Client Side Components either within the Web control or in a separate JavaScript file.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Always System.EventArgs.Empty.</param>
		public void PreRenderLBar(Object sender, EventArgs e)
		{ 
			// Chosen once. Render repeats the null check for when PreRender has not run.
			if (renderer == null)
				renderer = getRenderer();
			rp.Name = this.UniqueID;
			if (Page != null)
			{
				// RegisterRequiresRaiseEvent makes the page call RaisePostBackEvent, and
				// RegisterRequiresPostBack makes it call LoadPostData on every postback, even when
				// no field is posted under UniqueID.
				Page.RegisterRequiresRaiseEvent(this);
			
				Page.RegisterRequiresPostBack(this);
				// Makes the page write its postback script, which the rendered postback calls rely
				// on.
				Page.GetPostBackEventReference(this);
				// Must add the JS include file
				renderer.RenderGeneralJavaScript(Page);
			}
		}

		 /// <summary>
		 /// Common Render routine for the UltraWebListbar control. Can render either to the Control panel or be delegated to off-line non-encapsulated functions defined in a JavaScript file.
		 /// </summary>
		 /// <param name="output">An object of type HTMLTextWriter that should be provided by ASP.NET during the OnRender and Render events.</param>
		protected override void Render(HtmlTextWriter output)
		{
			if (renderer == null)
				renderer = getRenderer();
			// The base EnsureChildControls, not the internal one, so groups still flagged
			// needCreateChildControl are not built at render.
			base.EnsureChildControls();
			renderer.Render(output);
		}
		#endregion
	}
	#endregion
}
