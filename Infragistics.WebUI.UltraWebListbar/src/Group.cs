using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{	
	/// <summary>
	/// Object that represented a Group in the Listbar. Groups contain Items (Infragistics.WebUI.UltraWebListbar.Item). Group
	/// also contains properties for the default style for items. 
	/// </summary>
	public class Group: KeyedObjectBase, IStateManager, INamingContainer, ICustomTypeDescriptor
	{
		/// <summary>
		/// ViewState key under which AccessKey is stored.
		/// </summary>
		private const string AccessKeyID = "A";
		/// <summary>
		/// Created on the first read of HeaderAppearance. HasHeaderAppearance and TrackViewState
		/// read this field, so they never create one.
		/// </summary>
		private HeaderAppearance headerAppearance;
		private bool isTrackingViewState;
		private StateBag _viewState;
		/// <summary>
		/// Null until the group is placed in a Groups collection. Index, ID, VisibleIndex and
		/// Control all depend on it.
		/// </summary>
		internal Groups ownerGroups = null;
		internal Items items = null;
		internal Style groupStyle = new Style();
		internal UserControl userControl = null;
		private Style defaultItemStyle = new Style();
		private Style defaultItemSelectedStyle = new Style();
		private Style defaultItemHoverStyle = new Style();
		private Style buttonStyle = new Style();
		private Style buttonHoverStyle = new Style();
		private Style buttonSelectedStyle = new Style();
		private ITemplate template = null;
		/// <summary>
		/// -1 means no explicit position, and VisibleIndex is then computed from the other groups'
		/// explicit positions.
		/// </summary>
		internal int visibleIndex = -1;
		internal TemplateGroup templateGroup = null;		
		/// <summary>
		/// Set by the UserControlUrl setter when the URL changes.
		/// </summary>
		internal bool needCreateChildControl = false;
		internal PostChange postChangeGroupState = PostChange.None;

		/// <summary>
		/// Empty Constructor for the Group object
		/// </summary>
		public Group()
		{
			// These values are written while tracking is off, so they are not marked dirty and are
			// not saved. Every new instance sets them again.
			items = new Items(this);
			this.TextAlign = "Left";
			this.Text = SR.GetString("GroupTextDefault");
		}

		/// <summary>
		/// Constructor for the Group object accepts the text attribute
		/// </summary>
		public Group(string text) : this()
		{
			// Replaces the localized default text set by the parameterless constructor.
			Text = text;
		}

		/// <summary>
		/// Constructor for the Group object accepts the text and key attributes
		/// </summary>
		public Group(string text, string key) : this(text)
		{
			Key = key;
		}

		/// <summary>
		/// Constructor for the Group object accepts the text attribute and style for the buttons
		/// </summary>
		public Group(string text, Style style) : this(text)
		{
			// A null style leaves all three button styles at their defaults. ButtonStyle refers to
			// the passed object itself, while the hover and selected styles keep their own objects
			// and only call CopyFrom on it.
			if (style!=null)
			{
				ButtonStyle = style;
				ButtonHoverStyle.CopyFrom(style);
				ButtonSelectedStyle.CopyFrom(style);
			}
		}		

		#region Public Properties
		/// <summary>
		/// Gets the user control associated with this group.
		/// </summary>
		/// <remarks>
		/// <para>The value of this property is available to you if you assigned a user control to
		/// the group by using the <b>UserControlUrl</b> property. When you assign a user control
		/// the class setting the value of the <b>UserControl</b> property is defined by the Listbar. 
		/// Any properties set on the <b>UserControl</b> property should be done in the Page_Load event of the group.
		/// </para>		
		/// <para>This feature is only supported in Microsoft Internet Explorer 4.0 and above, Netscape 4.0 does not support
		///	Listbar Group User Controls
		/// </para>
		/// </remarks>
		/// <example> 
		/// <code>
		/// UltraWebListbar1.Groups[0].UserControlUrl = "UserControl1.ascx";
		/// 
		/// UltraWebListbar1_Group0_UserControl.Title = "Hello from Listbar!";
		/// </code>
		/// </example>
		/// <seealso cref="UserControlUrl"/>
		[
		DefaultValue(null),
		LocalizedCategory("LC_Data"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_Group_P_UserControl")		
		]
		public UserControl UserControl
		{
			get 
			{ 
				// Forces the owning listbar to build its child controls so the user control
				// exists. The group must already belong to a listbar, since Control is null
				// otherwise.
				Control.EnsureChildControls();
				return userControl;
			}
		}

		/// <summary>
		/// Gets or sets the Tooltip property associated with this group.
		/// </summary>
		/// <remarks>
		/// If ToolTip is set, this text reply with the tool tip.
		/// </remarks>
		[
		DefaultValue(""),		
		NotifyParentProperty(true),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_ToolTip")]
		public string ToolTip
		{
			get 
			{ 
				object o = ViewState["tooltip"];
				if (o != null)
				{
					return (string)o;
				}
				return "";
			}
			set 
			{ 
				ViewState["tooltip"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value indicating the enabled property for this group.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If disabled, the group will not expand, and the listbar will not call the page (doPostback)
		/// when the group is clicked. The group will not call doPostback until Enabled is set back to true.
		/// </p>
		/// </remarks>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Group_P_Enabled")]
		public bool Enabled
		{
			get 
			{ 
				object o = ViewState["enabled"];
				// An unset value reads as true.
				return (o==null || (bool)o);
			}
			set 
			{ 
				ViewState["enabled"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the url of the user control you want to associate with this group.
		/// </summary>
		/// <remarks>
		/// Setting the <b>UserControlUrl</b> to a user control will result in Listbar creating an instance of the control and
		/// returning it from the <see cref="UserControl"/> property.<br>
		/// The content of the group will be replaced by the UserControl.
		/// The group properties that extend the region that the Listbar paints are still available (TargetUrl, Enabled etc.)
		/// </br>
		/// <br>
		/// This feature is only supported in Microsoft Internet Explorer 4.0 and above, Netscape 4.0 does not support
		///	Listbar Group User Controls
		/// </br></remarks>
		/// <seealso cref="UserControl"/>
		[
			LocalizedCategory("LC_Data"),
			DefaultValue(null),
			NotifyParentProperty(true),
			LocalizedDescription("LD_Group_P_UserControlUrl")
		]
		public string UserControlUrl
		{
			get 
			{
				object o = ViewState["UserControl"];
				if (o!=null)
				{
					return (string)o;
				}
				return null;
			}
			set 
			{
				// The old value is compared before the new one is stored, so the flag reflects
				// only the latest assignment. Setting the same URL twice leaves it false.
				needCreateChildControl = (string) ViewState["UserControl"] != value;
				ViewState["UserControl"] = value;				
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value indicating expanded state for this group.
		/// </summary>
		/// <remarks>
		/// If set to expanded the items in the group will be displayed, if collapsed
		/// then the items will not be visible.
		/// </remarks>
		[
			DefaultValue(true),
			NotifyParentProperty(true),
			LocalizedCategory("LC_Appearance"),
			HideFromType(ViewType.Listbar),
			LocalizedDescription("LD_Group_P_Expanded")
		]
		public bool Expanded
		{
			get 
			{ 
                
				// An unset value reads as expanded.
				object o = ViewState["Expanded"];
				return (o==null || (bool)o);
			}
			set 
			{ 
				// A change is recorded only when the owning listbar has postChangeValidate on and
				// the value actually differs. The getter is read before the write, so this check
				// must stay above the assignment. The listbar is flagged, and the group records
				// the direction: On for expanding, Off for collapsing.
				if (Control != null && Control.postChangeValidate == PostChange.On
					&& Expanded!=value)
				{
					Control.postChangeGroupState = PostChange.On;
					postChangeGroupState = value ? PostChange.On : PostChange.Off;
				}
				ViewState["Expanded"] = value;			
			}
		}

		/// <summary>
		/// Gets or sets the TargetUrl for this group
		/// </summary>
		/// <remarks>
		/// Navigate to the specified url when the group's button is clicked.
		/// </remarks>
		[
			DefaultValue(""),
			LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_Group_P_TargetUrl")
		]			
		public string TargetUrl
		{
			get 
			{ 
				object o = ViewState["targetUrl"];
				if (o!=null)
				{
					return (string)o;
				}
				return "";
			}
			set 
			{ 
				ViewState["targetUrl"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the frame to use when a navigate occurs for this group.
		/// </summary>
		/// <seealso cref="TargetUrl"/>
		[
			DefaultValue(""),
			LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_Group_P_TargetFrame")
		]			
		public string TargetFrame
		{
			get 
			{ 
				object o = ViewState["targetFrame"];
				if (o!=null)
				{
					return (string)o;
				}
				return "";
			}
			set 
			{ 
				ViewState["targetFrame"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the Key property for the group
		/// </summary>
		/// <remarks>
		/// The Key represents a unique key that maps to the group object.
		/// This attribute can be used to find a group within a collection without having to 
		/// store the reference.
		/// </remarks>
		/// <seealso cref="Infragistics.WebUI.UltraWebListbar.Groups.FromKey"/>
		[
		DefaultValue(""),
		LocalizedCategory("LC_Data"),
		NotifyParentProperty(true),
		LocalizedDescription("LD_Group_P_Key")
		]
		public override string Key
		{
			get 
			{ 
				object o = ViewState["Key"];
				if (o!=null)
				{
					return (string)o;
				}
				return "";
			}
			set 
			{ 
				ViewState["Key"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a Text attribute for the group object
		/// </summary>
		/// <remarks>
		/// Text is the string that displays in the group header for this group.
		/// </remarks>
		[			
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_Text")
		]
		public string Text 
		{
			get 
			{ 
				object o = ViewState["text"];
				if (o!=null) 
				{
					return (string)o;
				}
				return "";
			}
			set 
			{ 
				ViewState["text"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a ItemSelectionStyle attribute for the group object
		/// </summary>	
		/// <remarks>The ItemSelectionStyle specifies a style to use when an item 
		/// is selected.
		/// </remarks>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Group_P_ItemSelectionStyle"),
		DefaultValue(ItemSelectionStyle.NotSet)
		]
		public ItemSelectionStyle ItemSelectionStyle
		{
			get 
			{ 
				object o = ViewState["itemSelectionStyle"];
				if (o!=null) 
				{
					return (ItemSelectionStyle)o;
				}
				return ItemSelectionStyle.NotSet;
			}
			set 
			{ 
				ViewState["itemSelectionStyle"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the ItemIcon property associated with all of the items in this group.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Group_P_ItemIconStyle"),
		DefaultValue(ItemIconStyle.NotSet)
		]
		public ItemIconStyle ItemIconStyle
		{
			get 
			{ 
				object o = ViewState["itemIconStyle"];
				if (o!=null) 
				{
					return (ItemIconStyle)o;
				}
				return ItemIconStyle.NotSet;
			}
			set 
			{ 
				ViewState["itemIconStyle"] = value;
			}
		}

		/// <summary>
		/// Tag is an object that is persisted with the groups visually
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_Group_P_Tag"),
		DefaultValue(null),
		TypeConverter(typeof(Infragistics.WebUI.Design.TagConverter))
		]
		public object Tag
		{
			get 
			{ 
					// Stored in the bag, so the value has to be something the page's view state
					// serializer can persist.
					return ViewState["tag"];
			}
			set 
			{ 
					ViewState["tag"] = value;
			}
		}

		/// <summary>
		/// Attribute that represents the text alignment of the group's button.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_TextAlign"),
		DefaultValue(""),
		Editor(typeof(TextAlignEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string TextAlign
		{
			get 
			{ 
				object o = ViewState["textAlign"];
				if (o!=null) 
				{
					return (string)o;
				}
				return "";
			}
			set 
			{ 
				ViewState["textAlign"] = value;
			}
		}
		/// <summary>
		/// Attribute that represents the text alignment of the group's button.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_ImageTextAlign"),
		DefaultValue(typeof(ImageTextAlign), "NotSet")
		]
		public ImageTextAlign ImageTextAlign
		{
			get 
			{ 
				object o = ViewState["imageTextAlign"];
				if (o!=null) 
				{
					return (ImageTextAlign)o;
				}
				return ImageTextAlign.NotSet;
			}
			set 
			{ 
				ViewState["imageTextAlign"] = value;
			}
		}

		/// <summary>
		/// Attribute that represents the text alignment of all the items inside this group
		/// </summary>
		/// <remarks>
		/// Attribute that represents the text alignment of all the items inside this group, this
		/// attribute overrides the bahavior of the Listbar ItemAlign property, but only for this group.
		/// </remarks>
		[
		DefaultValue("Center"),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_ItemAlign"),
		Editor(typeof(TextAlignEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ItemAlign
		{
			get 
			{ 
				object o = ViewState["align"];
				if (o!=null) 
				{
					return (string)o;
				}
				// An unset value reads as "Center".
				return "Center";
			}
			set 
			{ 
				ViewState["align"] = value;
			}
		}

		/// <summary>
		/// The ID of the group object
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		LocalizedDescription("LD_Group_P_ID")
		]
		public string ID
		{
			get
			{
				// Built from the collection position, so it changes when groups are inserted,
				// removed or reordered. The third group is "Group_2", and a detached group gives
				// "Group_-1".
				return "Group_" + Index;
			}
		}

		/// <summary>
		/// String corresponding to access key for element in listdar (not the group).
		/// </summary>
		[	
		NotifyParentProperty(true),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Group_AccessKey"),
		DefaultValue("")
		]
		public string AccessKey
		{
			get 
			{				
				object o = this.ViewState[AccessKeyID];
				// Anything other than a string, including an unset key, reads as empty.
				if (!(o is string))
					return string.Empty;
				return (string)o;
			}
			set
			{				
				// Null, empty and one-character values are accepted. "AB" throws ArgumentException
				// and leaves the stored key unchanged.
				if (null != value && 1 < value.Length )
					throw new ArgumentException("Value should contain no more than 1 letter.");
				this.ViewState[AccessKeyID] = value; 				
			}
		}		

		/// <summary>
		/// The index of the group in the collection assuming that the VisibleIndex is not enabled.
		/// A read-only value used for referencing the specific Group from an ASP.NET page or other code.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		Browsable(false)
		]
		public int Index
		{
			get 
			{ 
				// Position in the owning collection, ignoring VisibleIndex; -1 when detached.
				if (ownerGroups != null) 
					return ownerGroups.IndexOf(this);
				return -1;
			}
		}

		/// <summary>
		/// Index used for enabling drag and drop functionality.
		/// </summary>
		[
		LocalizedCategory("LC_Advanced"),
		DefaultValue(-1),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		NotifyParentProperty(true),
		HideFromType(ViewType.Listbar),
		LocalizedDescription("LD_Group_P_VisibleIndex")
		]
		public int VisibleIndex
		{
			get
			{
				
				// An explicit position wins, and a detached group also returns its field.
				if (visibleIndex != -1 || ownerGroups == null)
					return visibleIndex;
				// Starts from the collection position and shifts it for each other group that has
				// an explicit position. It adds 1 when that group moved from after this one to at
				// or before it, and subtracts 1 when it moved from before this one to at or after
				// it. currIndex is updated inside the loop, so each later test uses the shifted
				// value. Example with A, B, C at 0, 1, 2: if C has visible index 0, A gives 1 and
				// B gives 2, so the order is C, A, B. If instead A has visible index 2, B gives 0
				// and C gives 1.
				int currIndex = ownerGroups.IndexOf(this);
				for (int i = 0; i < ownerGroups.Count; i++)
				{

					int groupVisibleIndex = ownerGroups[i].visibleIndex;
					if (groupVisibleIndex > -1)
					{
						if (groupVisibleIndex < i && i > currIndex && currIndex >= groupVisibleIndex)
						{
							currIndex += 1;
						} 
						else if (groupVisibleIndex > i && groupVisibleIndex >= currIndex && currIndex > i) 
						{
							currIndex -= 1;		
						}
					}
				}
				return currIndex;
			}
			set
			{
				// Any value is stored as is; assigning -1 switches back to the computed position.
				if (visibleIndex != value)
					visibleIndex = value;
			}
		}

		/// <summary>
		/// Template property of group class. Define how group will be displayed
		/// </summary>
		[
		TemplateContainer(typeof(TemplateGroup)), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Browsable(false)
		]
		public System.Web.UI.ITemplate Template
		{
			get 
			{
				return template;
			}
			set 
			{
				template = value;
			}
		}

		/// <summary>
		/// Header appearance
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_HeaderAppearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		NotifyParentProperty(true),
		HideFromType(ViewType.Listbar)
		]
		public HeaderAppearance HeaderAppearance
		{
			get 
			{ 
				// An appearance created after tracking began starts tracking at once, so its later
				// changes are saved.
				if (headerAppearance == null) 
				{
					headerAppearance = new HeaderAppearance();
					if (IsTrackingViewState)
						((IStateManager)headerAppearance).TrackViewState();
				}
				return headerAppearance;
			}
			set 
			{ 
				headerAppearance = value;
			}
		}

		/// <summary>
		/// Gets or sets the Style for the Group's button. 
		/// </summary>
		/// <value>Style object for the Group's button</value>
		/// <remarks>
		/// <b>ButtonStyle</b> is not used for user controls, templates, or themes for groups. To be used
		/// for those situations, the Style <b>CssClass</b> property should be set instead. The <b>CssClass</b> should be
		/// referenced for the additional styles in some css file.
		/// </remarks>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_ButtonStyle"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		HideFromType(ViewType.ExplorerBar)
		]
		public Infragistics.WebUI.Shared.Style ButtonStyle
		{
			get 
			{ 
				return buttonStyle; 
			}
			set 
			{
				buttonStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the Style for the selected state of the Group's button. 
		/// </summary>
		/// <value>Style object for the selected state of the Group's button.</value>
		/// <remarks>
		/// <b>ButtonSelectedStyle</b> is not used for user controls, templates, or themes for groups. To be used
		/// for those situations, the Style <b>CssClass</b> property should be set instead. The <b>CssClass</b> should be
		/// referenced for the additional styles in some css file.
		/// </remarks>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_ButtonSelectedStyle"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		HideFromType(ViewType.ExplorerBar)
		]
		public Infragistics.WebUI.Shared.Style ButtonSelectedStyle
		{
			get 
			{ 
				return buttonSelectedStyle; 
			}
			set 
			{
				buttonSelectedStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the Style for the Hover style of the Group. 
		/// </summary>
		/// <value>Style object for the Hover style of the Group.</value>
		/// <remarks>
		/// <b>ButtonHoverStyle</b> is not used for user controls, templates, or themes for groups. To be used
		/// for those situations, the Style <b>CssClass</b> property should be set instead. The <b>CssClass</b> should be
		/// referenced for the additional styles in some css file.
		/// </remarks>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_ButtonHoverStyle"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		HideFromType(ViewType.ExplorerBar)
		]
		public Infragistics.WebUI.Shared.Style ButtonHoverStyle
		{
			get 
			{ 
				return buttonHoverStyle; 
			}
			set 
			{
				buttonHoverStyle = value; 
			}
		}


		/// <summary>
		/// Gets or sets the DefaultItemStyle for the Group. 
		/// </summary>
		/// <value>Style object for the default item style.</value>
		/// <remarks>
		/// <b>DefaultItemStyle</b> is not used for user controls, templates, or themes for groups. To be used
		/// for those situations, the Style <b>CssClass</b> property should be set instead. The <b>CssClass</b> should be
		/// referenced for the additional styles in some css file.
		/// </remarks>
		[
		LocalizedCategory("LC_Item Defaults"),
		LocalizedDescription("LD_Group_P_DefaultItemStyle"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true)
		]
		public Infragistics.WebUI.Shared.Style DefaultItemStyle
		{
			get 
			{ 
				return defaultItemStyle; 
			}
			set 
			{
				defaultItemStyle = value; 
			}
		}

		/// <summary>
		/// Gets or sets the DefaultItemSelectedStyle for the Group. 
		/// </summary>
		/// <value>Style object for the default item style.</value>
		/// <remarks>
		/// <b>DefaultItemSelectedStyle</b> is not used for user controls, templates, or themes for groups. To be used
		/// for those situations, the Style <b>CssClass</b> property should be set instead. The <b>CssClass</b> should be
		/// referenced for the additional styles in some css file.
		/// </remarks>
		[
		LocalizedCategory("LC_Item Defaults"),
		LocalizedDescription("LD_Group_P_DefaultItemSelectedStyle"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true)
		]
		public Infragistics.WebUI.Shared.Style DefaultItemSelectedStyle
		{
			get 
			{ 
				return defaultItemSelectedStyle; 
			}
			set 
			{
				defaultItemSelectedStyle = value; 
			}
		}
		
		/// <summary>
		/// Gets or sets the DefaultItemHoverStyle for the Group. 
		/// </summary>
		/// <value>Style object for the default item style.</value>
		/// <remarks>
		/// <b>DefaultItemHoverStyle</b> is not used for user controls, templates, or themes for groups. To be used
		/// for those situations, the Style <b>CssClass</b> property should be set instead. The <b>CssClass</b> should be
		/// referenced for the additional styles in some css file.
		/// </remarks>
		[
		LocalizedCategory("LC_Item Defaults"),
		LocalizedDescription("LD_Group_P_DefaultItemHoverStyle"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true)
		]
		public Infragistics.WebUI.Shared.Style DefaultItemHoverStyle
		{
			get 
			{ 
				return defaultItemHoverStyle; 
			}
			set 
			{ 
				defaultItemHoverStyle = value; 
			}
		}

		/// <summary>
		/// Gets or sets the GroupStyle for the Group. 
		/// </summary>
		/// <value>Style object for the group style.</value>
		/// <remarks>Not used for templates or user controls</remarks>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Group_P_GroupStyle"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true)
		]
		public Infragistics.WebUI.Shared.Style GroupStyle
		{
			get 
			{ 
				return groupStyle; 
			}
			set 
			{ 
				groupStyle = value; 
			}
		}

		/// <summary>
		/// Gets a reference to the UltraWebListbar control that owns this item.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public UltraWebListbar Control
		{
			get 
			{
				// Null for a detached group. ResolveItemIconStyle, ResolveItemSelectionStyle,
				// FindControl and UserControl all need a non-null owner.
				if (ownerGroups != null)
					return ownerGroups.Control;
				
				return null;
			}
		}
		/// <summary>
		/// Gets a reference to the Items collection associated with the item.
		/// </summary>
		/// <remarks>
		/// To add new items to this collection, use the <b>add</b> method of the Items class.
		/// To access an item within the group, use <b>getItem</b>.
		/// <p class="code">Item item = myGroup.Items.add(new Item("text"))</p>
		/// </remarks>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_Group_P_Items"),
		PersistenceMode(PersistenceMode.InnerProperty),
		Editor("Infragistics.WebUI.UltraWebListbar.Design.GroupsEditor, Infragistics.WebUI.UltraWebListbar.v2.2.Design, Version=2.2.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))
		]
		public Items Items
		{
			get 
			{ 
				return items; 
			}
		}
	
		#endregion

		#region PopulateMethods

		/// <summary>
		/// A style counts as set if it is non-empty or carries a CssClass, which is checked apart
		/// from IsEmpty. SaveViewState writes a style's slot only when its Has check is true.
		/// </summary>
		internal bool HasDefaultItemStyle()
		{
			return (DefaultItemStyle != null && (!DefaultItemStyle.IsEmpty() || HasCssClass(DefaultItemStyle)));
		}

		internal bool HasDefaultItemHoverStyle()
		{
			return (DefaultItemHoverStyle != null && (!DefaultItemHoverStyle.IsEmpty() || HasCssClass(DefaultItemHoverStyle)));
		}

		internal bool HasDefaultItemSelectedStyle()
		{
			return (DefaultItemSelectedStyle != null && (!DefaultItemSelectedStyle.IsEmpty() || HasCssClass(DefaultItemSelectedStyle)));
		}


		internal bool HasButtonStyle()
		{
			return (ButtonStyle != null && (!ButtonStyle.IsEmpty() || HasCssClass(ButtonStyle)));
		}

		internal bool HasButtonHoverStyle()
		{
			return (ButtonHoverStyle != null && (!ButtonHoverStyle.IsEmpty() || HasCssClass(ButtonHoverStyle)));
		}

		internal bool HasButtonSelectedStyle()
		{
			return (ButtonSelectedStyle != null && (!ButtonSelectedStyle.IsEmpty() || HasCssClass(ButtonSelectedStyle)));
		}

		internal bool HasGroupStyle()
		{
			return (GroupStyle != null && (!GroupStyle.IsEmpty() || HasCssClass(GroupStyle)));
		}

		/// <summary>
		/// Reads the field, so checking never creates an appearance object.
		/// </summary>
		internal bool HasHeaderAppearance()
		{
			return headerAppearance != null && !headerAppearance.IsEmpty;
		}

		private bool HasCssClass(Style style)
		{
			return style.CssClass != null && style.CssClass.Length > 0;
		}

		#endregion

		/// <summary>
		/// NotSet defers to the owning listbar's setting, so the group must be attached.
		/// </summary>
		internal ItemIconStyle ResolveItemIconStyle()
		{
			if (ItemIconStyle == ItemIconStyle.NotSet)
			{
				return Control.ItemIconStyle;
			}
			else 
			{
				return ItemIconStyle;
			}
		}

		internal ItemSelectionStyle ResolveItemSelectionStyle()
		{
			if (ItemSelectionStyle == ItemSelectionStyle.NotSet)
			{
                return Control.ItemSelectionStyle;
			}
			else 
			{
                return ItemSelectionStyle;
			}
		}
		/// <summary>
		/// FindControl is used to search for a control by a given id.  It first
		/// ensure that the children are created and then uses the ControlCollection
		/// FindControl to find the control by id.  If the id is not found null is returned.
		/// Otherwise the specified control is returned.
		/// </summary>
		public System.Web.UI.Control FindControl(string id)
		{
			// Child controls are built first so template content exists. Only the template
			// container is searched; null comes back when the group has no template controls or
			// the id is not among them.
			Control.EnsureChildControls();
			System.Web.UI.Control controlToReturn = null;
			if (templateGroup != null && templateGroup.HasControls())
			{
				controlToReturn = templateGroup.FindControl(id);
			}
			return controlToReturn;
		}

/// <summary>
/// The ToString call - returns \"Group - \"Text"\"
/// </summary>
		public override string ToString()
		{
			return "Group - \"" + this.Text + "\"";
		}

		/// <summary>
		/// Resets this object and its representation in StateBag and in its collections
		/// </summary>
		public void Reset()
		{
			// Drops the whole bag, so every bag-backed property reads its unset default afterward:
			// Text becomes "" and TextAlign "", not the constructor values. Styles, header
			// appearance and visibleIndex are kept, and the items are removed.
			this._viewState = null;
			this.Items.Clear();
		}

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

		[Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (_viewState == null)
				{
					_viewState = new StateBag(false);
					if (IsTrackingViewState)
					{
						((IStateManager)_viewState).TrackViewState();
					}
				}
				return _viewState;
			}
		}
		
		/// <summary>
		/// Marks each key already in the bag dirty so all are saved next time. Styles, items and
		/// header appearance are not touched.
		/// </summary>
		internal void SetDirty()
		{
			if (_viewState != null)
			{
				System.Collections.ICollection viewStateKeys = this._viewState.Keys;
				foreach (string key in viewStateKeys)
				{
					this._viewState.SetItemDirty(key, true);
				}
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return IsTrackingViewState;
			}

		}

		/// <summary>
		/// The saved state is a 12-slot array in this fixed order: bag, button hover, button
		/// selected, button, item hover, item selected, item, group style, items, visible index,
		/// key, header appearance. It must match SaveViewState slot for slot. A null slot leaves
		/// the current value alone.
		/// </summary>
		void IStateManager.LoadViewState(object savedState) 
		{
			object[] myStateArray = null;
			if (savedState != null) 
			{
				myStateArray = (object[])savedState;
				// Any other length throws, so adding a slot means changing both this check and the
				// array size in SaveViewState.
				if (myStateArray.Length != 12)
					throw new ArgumentException("Invalid ViewState");

				if (myStateArray[0] != null) 
				{
					((IStateManager)ViewState).LoadViewState(myStateArray[0]);
				}
				if (myStateArray[1] != null) 
				{
					((IStateManager)ButtonHoverStyle).LoadViewState(myStateArray[1]);
				}
				if (myStateArray[2] != null) 
				{
					((IStateManager)ButtonSelectedStyle).LoadViewState(myStateArray[2]);
				}
				if (myStateArray[3] != null) 
				{
					((IStateManager)ButtonStyle).LoadViewState(myStateArray[3]);
				}
				if (myStateArray[4] != null) 
				{
					((IStateManager)DefaultItemHoverStyle).LoadViewState(myStateArray[4]);
				}
				if (myStateArray[5] != null) 
				{
					((IStateManager)DefaultItemSelectedStyle).LoadViewState(myStateArray[5]);
				}
				if (myStateArray[6] != null) 
				{
					((IStateManager)DefaultItemStyle).LoadViewState(myStateArray[6]);
				}
				if (myStateArray[7] != null) 
				{
					((IStateManager)GroupStyle).LoadViewState(myStateArray[7]);
				}
				if (myStateArray[8] != null) 
				{
					((IStateManager)Items).LoadViewState(myStateArray[8]);
				}				
				if (myStateArray[9] != null) 
				{
					visibleIndex = (int)myStateArray[9];
				}
				// Slot 10 is applied after the bag in slot 0, so the saved key wins over any key
				// in the bag.
				if (myStateArray[10] != null) 
				{
					Key = (string)myStateArray[10];
				}
				// Reading HeaderAppearance here creates the object when the saved state has one.
				if (myStateArray[11] != null) 
				{
					((IStateManager)HeaderAppearance).LoadViewState(myStateArray[11]);
				}
			}
		}

		object IStateManager.SaveViewState() 
		{
			// Always returns an array, never null, even when every slot is empty.
			object[] myState = new object[12];
			
			if (_viewState != null) 
			{
				myState[0] = ((IStateManager)_viewState).SaveViewState();
			}
			if (HasButtonHoverStyle()) 
			{
				myState[1] = ((IStateManager)ButtonHoverStyle).SaveViewState();
			}
			if (HasButtonSelectedStyle()) 
			{
				myState[2] = ((IStateManager)ButtonSelectedStyle).SaveViewState();
			}
			if (HasButtonStyle()) 
			{
				myState[3] = ((IStateManager)ButtonStyle).SaveViewState();
			}
			if (HasDefaultItemHoverStyle()) 
			{
				myState[4] = ((IStateManager)DefaultItemHoverStyle).SaveViewState();
			}
			if (HasDefaultItemSelectedStyle()) 
			{
				myState[5] = ((IStateManager)DefaultItemSelectedStyle).SaveViewState();
			}
			if (HasDefaultItemStyle()) 
			{
				myState[6] = ((IStateManager)DefaultItemStyle).SaveViewState();
			}
			if (HasGroupStyle()) 
			{
				myState[7] = ((IStateManager)GroupStyle).SaveViewState();
			}
			if (Items != null) 
			{
				myState[8] = ((IStateManager)Items).SaveViewState();
			}
			// Only an explicit position is saved. When it is -1 the slot stays null, and loading
			// keeps the current field.
			if (visibleIndex > -1) 
			{
				myState[9] = visibleIndex;
			}
			// Written unconditionally. Key never returns null, so slot 10 is always filled and
			// loading always assigns Key.
			myState[10] = this.Key;
			if (HasHeaderAppearance())
			{
				myState[11] = ((IStateManager)HeaderAppearance).SaveViewState();
			}
			return myState;
		}

		void IStateManager.TrackViewState() 
		{
			// The flag is set first so the bag and header appearance, if created later, start
			// tracking when they are made.
			IsTrackingViewState = true;
			
			if (_viewState != null) 
			{
				((IStateManager)_viewState).TrackViewState();
			}
			if (ButtonHoverStyle != null) 
			{
				((IStateManager)ButtonHoverStyle).TrackViewState();
			}
			if (ButtonSelectedStyle != null) 
			{
				((IStateManager)ButtonSelectedStyle).TrackViewState();
			}
			if (ButtonStyle != null) 
			{
				((IStateManager)ButtonStyle).TrackViewState();
			}
			if (DefaultItemHoverStyle != null) 
			{
				((IStateManager)DefaultItemHoverStyle).TrackViewState();
			}
			if (DefaultItemSelectedStyle != null) 
			{
				((IStateManager)DefaultItemSelectedStyle).TrackViewState();
			}
			if (DefaultItemStyle != null) 
			{
				((IStateManager)DefaultItemStyle).TrackViewState();
			}
			if (GroupStyle != null) 
			{
				((IStateManager)GroupStyle).TrackViewState();
			}
			if (Items != null) 
			{
				((IStateManager)Items).TrackViewState();
			}
			// Checks the field so tracking does not create a header appearance that was never
			// used.
			if (headerAppearance != null) 
			{
				((IStateManager)HeaderAppearance).TrackViewState();
			}
		}

		/// <summary>
		/// Points the Items collection back at this group, then lets it fix its own references.
		/// </summary>
		internal void setReferences()
		{
			Items.ownerGroup = this;
			Items.setReferences();
		}

		/// <summary>
		/// The ICustomTypeDescriptor members pass true so TypeDescriptor uses the default
		/// reflection-based descriptor. Without it, TypeDescriptor would call back into this
		/// implementation and recurse.
		/// </summary>
		System.ComponentModel.AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this,true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this,true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this,true);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		object ICustomTypeDescriptor.GetEditor(Type type)
		{
			return TypeDescriptor.GetEditor(this,type,true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this,true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attribs)
		{
			return TypeDescriptor.GetEvents(this, attribs, true);
		}

		/// <summary>
		/// Only in design mode, and only for an attached group, properties whose HideFromType
		/// matches the listbar's ViewType are dropped; otherwise every property is returned. For
		/// example, Expanded and HeaderAppearance are hidden for ViewType.Listbar, and the button
		/// styles for ViewType.ExplorerBar.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			PropertyDescriptorCollection c=new PropertyDescriptorCollection(null);
			
			foreach(PropertyDescriptor p in TypeDescriptor.GetProperties(this,true))
			{
				if ( p.Attributes != null )
				{
					// get the hide attribute and content
					Attribute a = p.Attributes[typeof(Infragistics.WebUI.UltraWebListbar.HideFromTypeAttribute)];
					if ( a != null && this.Control != null && this.Control.Site != null && Control.Site.DesignMode )
					{
						// hide if type is correct
						if ( ((Infragistics.WebUI.UltraWebListbar.HideFromTypeAttribute)a).hiddenFrom == Control.ViewType )
							continue;
					}
				}

				c.Add(p);

			}
					
			return c;
		}

		/// <summary>
		/// Same filter as GetProperties, applied after the attribute filter.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attribs)
		{
			PropertyDescriptorCollection c=new PropertyDescriptorCollection(null);

			foreach(PropertyDescriptor p in TypeDescriptor.GetProperties(this, attribs, true))
			{
				if ( p.Attributes != null )
				{
					// get the hide attribute and content
					Attribute a = p.Attributes[typeof(Infragistics.WebUI.UltraWebListbar.HideFromTypeAttribute)];
					if ( a != null && this.Control != null && this.Control.Site != null && Control.Site.DesignMode )
					{
						// hide if type is correct
						if ( ((Infragistics.WebUI.UltraWebListbar.HideFromTypeAttribute)a).hiddenFrom == Control.ViewType )
							continue;
					}
				}

				c.Add(p);

			}
			return c;
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
	}
}
