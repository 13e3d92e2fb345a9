using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infragistics.WebUI.UltraWebTab
{
    /// <summary>
    /// Identifies a Tab in the UltraWebTab control.
    /// </summary>
    [
    Serializable
    ]
	public class Tab : TabItem, ISerializable
    {
        #region	Members

		/// <summary>
		/// These one-letter names are the keys that GetObjectData writes and the deserializing
		/// constructor reads. Renaming one stops previously saved state from restoring that value.
		/// </summary>
		internal const string Hover_Style			= "A";
		internal const string Default_Image			= "B";
		internal const string Hover_Image			= "C";
		internal const string Selected_Image		= "D";
		internal const string Selected_Style		= "E";
		internal const string Style_				= "F";
		internal const string Tag_					= "G";
		internal const string Text_					= "H";
		internal const string Target_Url			= "I";
		internal const string Visible_				= "J";
		/// <summary>
		/// The Target_ keys hold values of the tab's ContentPane, not of the tab itself.
		/// </summary>
		internal const string Target_BorderStyle	= "K";
		internal const string Target_BorderWidth	= "L";
		internal const string Target_BorderColor	= "M";

		internal Style				selectedStyle;
		internal Style				hoverStyle;
		private string				hoverImage				= "";
		private string				selectedImage			= "";
		internal ContentPane		contentPane;
		
		internal string				urlBackup;
        #endregion	// Members
        #region Constructor
		/// <summary>
		/// Tab constructor.
		/// </summary>
		public Tab()
		{
		}

		/// <summary>
		/// Tab constructor.
		/// </summary>
		/// <param name="text">Initial value for this.Text.</param>
		public Tab(string text)	: base(text)
		{
		}
        #endregion //Constructor
        #region	Properties

		/// <summary>
		/// Gets or sets a Style object for the selected Tab.
		/// </summary>
		[
		NotifyParentProperty(true),
		LocalizedCategory("LC_Appearance"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("LD_Tab_P_SelectedStyle"),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public Style SelectedStyle
		{
			get
			{
				// Reading the property creates an empty Style on first use. The serialization code
				// below reads the field instead of the property.
				if (selectedStyle == null)
					selectedStyle = new Style ();
				return selectedStyle;
			}
			set
			{
				selectedStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets a Style object for the Tab while the user's mouse is over the Tab.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true), LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("LD_Tab_P_HoverStyle"),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public Style HoverStyle
		{
			get
			{
				if (hoverStyle == null)
					hoverStyle = new Style ();
				return hoverStyle;
			}
			set
			{
				hoverStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the URL path of the image to display while the user's mouse pointer is over the Tab.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Tab_P_HoverImagegetreturn"),
		DefaultValue(""),
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor))
		]
		public string HoverImage
		{
			get
			{
				return this.hoverImage;
			}
			set
			{
				this.hoverImage = value;
			}
		}

		/// <summary>
		/// Gets or sets the URL path of the image to display when the Tab is current selected.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Tab_P_SelectedImagegetreturn"),
		DefaultValue(""),
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor))
		]
		public string SelectedImage
		{
			get
			{
				return this.selectedImage;
			}
			set
			{
				this.selectedImage = value;
			}
		}
		
		/// <summary>
		/// Gets an object that represents the content area of the Tab. 
		/// </summary>
		[
		NotifyParentProperty(true),
		LocalizedCategory("LC_Appearance"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("LD_Tab_P_ContentPane"),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public ContentPane ContentPane
		{
			get
			{
				// The pane is created on first read, so any access to ContentPane, including while
				// applying Target_ keys, leaves the tab with a pane.
				if (this.contentPane == null)
					this.contentPane = new ContentPane();
				return this.contentPane;
			}
			set
			{
				this.contentPane = value;
			}
		}

        #endregion //Properties
        #region Methods

		/// <summary>
		/// Returns a string that represents the current Infragistics.WebUI.UltraWebTab.Tab. (Inherited from System.Object.)
		/// </summary>
		/// <returns>A System.String that represents the current Infragistics.WebUI.UltraWebTab.Tab.</returns>
		public override string ToString()
		{
			// A null or empty text shows as "[Tab]". This is also what the editor dialog's list
			// displays for such a tab.
			if ( this.text == "" || this.text == null ) 
				return "[Tab]";
			return this.text;
		}

		/// <summary>
		/// Returns null, not an empty collection, when there is no pane or the pane has no child
		/// controls. Callers must check for null.
		/// </summary>
		internal ControlCollection Controls()
		{
			if ( this.contentPane != null )
                if ( this.contentPane.HasControls() )
					return this.contentPane.Controls;
			
			return null;
		}

        /// <summary>
        /// Load the viewstate information
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected Tab(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			SerializationEntry	se;
			SerializationInfoEnumerator  sie;
			sie = info.GetEnumerator();
			
			// Entries are applied in whatever order they arrive. Names not matched below are
			// ignored.
			while (sie.MoveNext())
			{
				se = sie.Current;
				
				switch (se.Name)
				{
					case Tab.Hover_Style:				this.hoverStyle				= (Style)se.Value;		break;
					case Tab.Default_Image:				this.DefaultImage			= (string)se.Value;		break;
					case Tab.Hover_Image:				this.hoverImage				= (string)se.Value;		break;
					case Tab.Selected_Image:			this.SelectedImage			= (string)se.Value;		break;
					case Tab.Selected_Style:			this.SelectedStyle			= (Style)se.Value;		break;
					case Tab.Style_:					this.Style					= (Style)se.Value;		break;
					case Tab.Tag_:						this.Tag					= se.Value;				break;
					case Tab.Text_:						this.Text					= (string)se.Value;		break;
					// Goes through the ContentPane property, which creates the pane if the tab has
					// none yet.
					case Tab.Target_Url:				this.ContentPane.TargetUrl	= (string)se.Value;		break;
					case Tab.Visible_:					this.Visible				= (bool)se.Value;		break;

					case Tab.Target_BorderStyle:		this.ContentPane.BorderStyle = (BorderStyle)se.Value;								break;
					// The width is stored as its string form, e.g. "2px", and parsed back into a
					// Unit here.
					case Tab.Target_BorderWidth:		this.ContentPane.BorderWidth = new Unit((string)se.Value);							break;
					case Tab.Target_BorderColor:		this.ContentPane.BorderColor = (Color)se.Value;										break;
				}
			}
		}

		/// <summary>
		/// Used by the _InternalSaveViewState to store all the properties in a serialized stream.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)
		{
			// Only values that differ from their defaults are written, so an absent key means the
			// default. The constructor leaves such values as they are.
			info.AssemblyName = "Infragistics.WebUI.UltraWebTab";
			
			// the tab hover style
			if (ShouldSerializeHoverStyle())
				info.AddValue(Tab.Hover_Style, this.hoverStyle);
			// the tab default image
			if (ShouldSerializeDefaultImage())
				info.AddValue(Tab.Default_Image, this.DefaultImage);
			// the tab image of when its hovered over
			if (ShouldSerializeHoverImage())
				info.AddValue(Tab.Hover_Image, this.hoverImage);
			// the tab image of when its selected
			if (ShouldSerializeSelectedImage())
				info.AddValue(Tab.Selected_Image, this.selectedImage);
			// the tab style of when its selected
			if (ShouldSerializeSelectedStyle())
				info.AddValue(Tab.Selected_Style, this.selectedStyle);
			// the tab normal style
			if (ShouldSerializeStyle())
				info.AddValue(Tab.Style_, this.Style);
			// the tab tag
			if (ShouldSerializeTag())
				info.AddValue(Tab.Tag_, this.Tag);
			// the tab text
			if (ShouldSerializeText())
				info.AddValue(Tab.Text_, this.Text);
			// the tab visibility
			if (ShouldSerializeVisible())
				info.AddValue(Tab.Visible_, this.Visible);

			// Pane values are written only if the pane was ever created, and the target URL only
			// when urlChange is set.
			if (this.contentPane != null)
			{
                // the contentpane target URL
				if ( this.contentPane.urlChange )
					info.AddValue(Tab.Target_Url, this.contentPane.TargetUrl);
				if ( this.contentPane.BorderStyle != BorderStyle.NotSet )
					info.AddValue(Tab.Target_BorderStyle, this.contentPane.BorderStyle);
				// Saved with ToString so the constructor can rebuild it with new Unit(string).
				if ( !this.contentPane.BorderWidth.IsEmpty )
					info.AddValue(Tab.Target_BorderWidth, this.contentPane.BorderWidth.ToString());
				if ( !this.contentPane.BorderColor.IsEmpty )
					info.AddValue(Tab.Target_BorderColor, this.contentPane.BorderColor);
			}
		}
		/// <summary>
		/// Indicates whether the HoverImage should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHoverImage()
		{
			// A path of one character or less counts as unset and is not saved.
			return (this.hoverImage != null && 
					this.hoverImage.Length > 1);
		}
		/// <summary>
		/// Indicates whether the SelectedImage should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectedImage()
		{
			return (this.selectedImage != null && 
					this.selectedImage.Length > 1);
		}
		/// <summary>
		/// Indicates whether the HoverStyle should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHoverStyle()
		{
			return Style.HasDataOrCssClass(hoverStyle);
		}
		/// <summary>
		/// Indicates whether the SelectedStyle should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectedStyle()
		{
			return Style.HasDataOrCssClass(selectedStyle);
		}
		/// <summary>
		/// Indicates whether the ContentPane should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeContentPane()
		{
			// Always true, so the designer persists the ContentPane even when nothing on it was
			// set.
			return (true);
		}
        #endregion //Methods
    }
}
