using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI;
using System.Reflection;
using System.Drawing.Design;
using System.Drawing;
using System.Web;
using System.Runtime.Serialization;
using System.Text;

namespace Infragistics.WebUI.UltraWebTab
{
    /// <summary>
    /// the inheritance for the UltraTab
    /// </summary>
    [Serializable]
    public class Style : System.Web.UI.WebControls.Style, ISerializable
    {
        #region Members

		/// <summary>
		/// Single-letter names used as entry keys by GetObjectData and the serialization
		/// constructor. Each key must stay unique and unchanged, or state saved earlier is read
		/// into the wrong property or skipped.
		/// </summary>
		internal const string Back_Color			= "A";
		internal const string Border_Color			= "B";
		internal const string Border_Style			= "C";
		internal const string Border_Width			= "D";
		internal const string Background_Image		= "E";
		internal const string Css_Class				= "F";
		internal const string Font_Name				= "G";
		internal const string Font_Bold				= "H";
		internal const string Font_Italic			= "I";
		internal const string Font_Overline			= "J";
		internal const string Font_Size				= "K";
		internal const string Font_Strikeout		= "L";
		internal const string Font_Underline		= "M";
		internal const string Fore_Color			= "N";
		internal const string Height_				= "O";
		internal const string Cursor_				= "P";
		internal const string Custom_Rules			= "Q";
		internal const string Width_				= "R";
		internal const string Margin_Top			= "S";
		internal const string Margin_Left			= "T";
		internal const string Margin_Right			= "U";
		internal const string Margin_Bottom			= "V";
		internal const string Padding_Top			= "W";
		internal const string Padding_Left			= "X";
		internal const string Padding_Right			= "Y";
		internal const string Padding_Bottom		= "Z";

		internal const string View_State			= "1";

		private Margin			margin;
		private Padding			padding;
		
		/// <summary>
		/// Empty defaults match DefaultValue(""), and the ShouldSerialize checks treat null and
		/// empty alike, so neither is persisted.
		/// </summary>
		private string customRules		= "";
		private string backgroundImage	= "";
		private string cursor			= "";

        #endregion //Members
        #region Constructor
		/// <summary>
		/// TabStyle constructor
		/// </summary>
		public Style()
		{
		}

        #endregion //Constructor
        #region	Properties
		/// <summary>
		/// Gets or sets the image to display in the background of the Tab.
		/// </summary>
		[
		NotifyParentProperty(true), LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_Style_P_BackgroundImagegetreturn"),
		DefaultValue("")
		]
		public string BackgroundImage
		{
			get
			{
				return this.backgroundImage;
			}
			set
			{
				this.backgroundImage = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a list of CSS Style rules.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		NotifyParentProperty(true), LocalizedDescription("LD_Style_P_CustomRulesgetreturn"),
		DefaultValue("")
		]
		public string CustomRules
		{
			get
			{
				return this.customRules;
			}
			set
			{
				this.customRules = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the type of cursor to display when the the user's mouse pointer is over the object. [Editor]
		/// </summary>
		[
		Editor(typeof(CursorUIEditor), typeof(UITypeEditor)),
		LocalizedCategory("LC_Appearance"),
		NotifyParentProperty(true), LocalizedDescription("LD_Style_P_Cursorgetreturn"),
		DefaultValue("")
		]
		public string Cursor
		{
			get
			{
				return this.cursor;
			}
			set
			{
				this.cursor = value;
			}
		}
		
		/// <summary>
		/// Gets an object that represents the margins of the Tab.
		/// </summary>
		[
		DefaultValue(null),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Style_P_Margin"),
		NotifyParentProperty(true)
		]
		public Margin Margin
		{
			get
			{
				// Created on first read, so the getter never returns null. Test HasMargin instead
				// of reading this, to avoid allocating.
				if (this.margin == null)
					this.margin = new Margin();
				return this.margin;
			}
			set
			{
				this.margin = value;
			}
		}
		
		/// <summary>
		/// Indicates whether the margins of the Tab has data.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool HasMargin
		{
			get
			{
				return (this.margin != null && 
						!this.margin.IsEmpty());
			}
		}
		
		/// <summary>
		/// Gets an object that represents the padding of the Tab.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(null),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Style_P_Padding")
		]
		public Padding Padding
		{
			get
			{
				// Same lazy creation as Margin; use HasPadding to test without allocating.
				if (this.padding == null)
					this.padding = new Padding();
				return this.padding;
			}
			set
			{
				this.padding = value;
			}
		}
		
		/// <summary>
		/// Indicates whether the padding of the Tab has data.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool HasPadding
		{
			get
			{
				return (this.padding != null && 
						!this.padding.IsEmpty());
			}
		}
		#endregion //Properties
		#region Methods

		/// <summary>
		/// Returns a string that represents the current Infragistics.WebUI.UltraWebTab.Style.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Empty when nothing is set. A CSS class, if present, stands for the whole style;
			// otherwise a localized placeholder string is returned.
			if ( !Style.HasDataOrCssClass(this) )
				return "";
			else if (this.ShouldSerializeCssClass())
				return this.CssClass;
			else
				return SR.GetString("UltraWebTab_HasData");		
		}

		/// <summary>
		/// Makes a copy of a Style class. (This method overrides System.Web.UI.WebControls.Style.CopyFrom.)
		/// </summary>
		/// <param name="style">The Style object to be copied.</param>
		public override void CopyFrom(System.Web.UI.WebControls.Style style)
		{
			// Reset first so base properties the source leaves unset do not carry over from
			// before.
			this.Reset();
			if (style == null)
				return;

			base.CopyFrom(style);

			// A plain WebControls style carries only the base properties, so the copy ends here.
			if (!(style is Style))
				return;

			Style s = (Style)style;

			// Null is kept as null; otherwise a separate string instance is stored.
			this.backgroundImage = (s.backgroundImage == null) ? null : String.Copy(s.backgroundImage);
			this.customRules	 = (s.customRules == null)	   ? null : String.Copy(s.customRules);
			this.cursor			 = (s.cursor == null)		   ? null : String.Copy(s.cursor);
			
			// Reading s.Margin and s.Padding creates empty objects on the source when it had none.
			this.Margin.Copy(s.Margin);
			this.Padding.Copy(s.Padding);
		}

		/// <summary>
		/// Values already set here win and s only fills the gaps. Sizes are the exception; they
		/// follow the MergeSize rule.
		/// </summary>
		internal void MergeWith(Style s, bool max)
		{
			if (s == null)
				return;

			MergeSize(s, max);

			base.MergeWith(s);

			if (	!this.ShouldSerializeBackgroundImage()	)
				this.backgroundImage	= s.backgroundImage;
			if (	!this.ShouldSerializeCustomRules()		)
				this.customRules		= s.customRules;
			if (	!this.ShouldSerializeCursor()	)
				this.cursor				= s.cursor;
		}

		internal void MergeSize(Style s,  bool max)
		{
			if (s == null)
				return;

			this.Width	= Style.Replace(this.Width,  s.Width, max);
			this.Height = Style.Replace(this.Height, s.Height, max);

			// Only a source with real margin or padding values is merged, so an empty source does
			// not allocate them here.
			if (s.HasMargin)
				this.Margin.MergeWith(s.Margin, max);
			if (s.HasPadding)
				this.Padding.MergeWith(s.Padding, max);
		}
		
		/// <summary>
		/// Keeps u1 unless it is empty, or max is set and u2 has a larger number. Example: 10px and
		/// 20px give 20px with max and 10px without. An empty u1 yields u2 even if u2 is empty too.
		/// Only Value is compared, not the unit type, so 50% beats 20px.
		/// </summary>
		internal static Unit Replace(Unit u1, Unit u2, bool max)
		{
			if (u1.IsEmpty)
				return u2;
			
			if (max && 
				!u2.IsEmpty && 
				u2.Value > u1.Value)
				return u2;
			
			return u1;
		}

        /// <summary>
        /// Indicates whether the properties of this object should be saved.
        /// </summary>
        /// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// True when any property is set. Padding sits outside the negated group, but the
			// result is the same as checking it inside. CssClass is not counted here;
			// HasDataOrCssClass adds it.
			return !(	!ShouldSerializeBackColor()			&& 
						!ShouldSerializeBorderColor()		&& 
						!ShouldSerializeBorderStyle()		&& 
						!ShouldSerializeBorderWidth()		&& 
						!ShouldSerializeBackgroundImage()	&& 
						!ShouldSerializeFont()				&& 
						!ShouldSerializeForeColor()			&& 
						!ShouldSerializeHeight()			&& 
						!ShouldSerializeWidth()				&&
						!ShouldSerializeCustomRules()		&&
						!ShouldSerializeCursor()			&&
						!ShouldSerializeMargin()) 			|| 
						ShouldSerializePadding();
		}

        /// <summary>
        /// Both accept null and report false for it.
        /// </summary>
        internal static bool HasDataOrCssClass(Style s)
        {
            return (s != null && (s.ShouldSerialize() || s.ShouldSerializeCssClass()));
        }
        internal static bool HasData(Style s)
        {
            return (s != null && s.ShouldSerialize());
        }

        /// <summary>
        /// Used by the _InternalLoadViewState to load the values from the serialized stream.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected Style(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Entries are applied by name in stream order. Unknown names are ignored, so a new key
			// needs a case here and in GetObjectData. A value of the wrong type throws
			// InvalidCastException.
			SerializationEntry	se;
			SerializationInfoEnumerator  sie;
			sie = info.GetEnumerator();
			
			while (sie.MoveNext())
			{
				se = sie.Current;
				
				switch (se.Name)
				{
					case Style.Fore_Color:			this.ForeColor			= (Color)se.Value;						break;
					case Style.Back_Color:			this.BackColor			= (Color)se.Value;						break;
					case Style.Border_Color:		this.BorderColor		= (Color)se.Value;						break;
					case Style.Border_Style:		this.BorderStyle		= (BorderStyle)se.Value;				break;
					// Units are stored as their string form and parsed back here.
					case Style.Border_Width:		this.BorderWidth		= new Unit((string)se.Value);			break;
					case Style.Background_Image:	this.BackgroundImage	= (string)se.Value;						break;
					case Style.Css_Class:			this.CssClass			= (string)se.Value;						break;
					
					case Style.Font_Name:			this.Font.Name			= (string)se.Value;						break;
					case Style.Font_Bold:			this.Font.Bold			= (bool)se.Value;  						break;
					case Style.Font_Italic:			this.Font.Italic		= (bool)se.Value;  						break;
					case Style.Font_Overline:		this.Font.Overline		= (bool)se.Value;  						break;
					case Style.Font_Size:			this.Font.Size			= new FontUnit((string)se.Value);		break;
					case Style.Font_Strikeout:		this.Font.Strikeout		= (bool)se.Value;  						break;
					case Style.Font_Underline:		this.Font.Underline		= (bool)se.Value;  						break;

					case Style.Height_:				this.Height				= new Unit((string)se.Value);			break;
					case Style.Cursor_:				this.cursor				= (string)se.Value;						break;
					case Style.Custom_Rules:		this.customRules		= (string)se.Value;						break;
					case Style.Width_:				this.Width				= new Unit((string)se.Value);			break;    
					// Margin and Padding are created only when one of their entries is present.
					case Style.Margin_Top:			this.Margin.Top			= new Unit((string)se.Value);			break;
					case Style.Margin_Left:			this.Margin.Left		= new Unit((string)se.Value);			break;
					case Style.Margin_Right:		this.Margin.Right		= new Unit((string)se.Value);			break;
					case Style.Margin_Bottom:		this.Margin.Bottom		= new Unit((string)se.Value);			break;
					case Style.Padding_Top:			this.Padding.Top		= new Unit((string)se.Value);			break;
					case Style.Padding_Left:		this.Padding.Left		= new Unit((string)se.Value);			break;
					case Style.Padding_Right:		this.Padding.Right		= new Unit((string)se.Value);			break;
					case Style.Padding_Bottom:		this.Padding.Bottom		= new Unit((string)se.Value);			break;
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
			// The stream names the assembly without a version, and the reading side resolves the
			// type from that name.
			info.AssemblyName = "Infragistics.WebUI.UltraWebTab";

			// Only non-default values are written; anything absent stays at its default when read
			// back.
			if ( ShouldSerializeBackColor() )
				info.AddValue(Style.Back_Color,			BackColor);
			if ( ShouldSerializeBorderColor() )
				info.AddValue(Style.Border_Color,		BorderColor);
			if ( ShouldSerializeForeColor() )
				info.AddValue(Style.Fore_Color,			ForeColor);
			if ( ShouldSerializeCssClass() )
				info.AddValue(Style.Css_Class,			CssClass);
			
			if ( ShouldSerializeBorderStyle() )
				info.AddValue(Style.Border_Style,		BorderStyle);
			if ( ShouldSerializeBorderWidth() )
				info.AddValue(Style.Border_Width,		BorderWidth.ToString());
				
			if ( ShouldSerializeFont() )
			{
				if ( Font.Name != null && Font.Name.Length > 0)
					info.AddValue(Style.Font_Name, Font.Name);
				// Font flags are written only when true, since false is the default the
				// constructor starts from.
				if ( Font.Bold )
					info.AddValue(Style.Font_Bold, Font.Bold);
				if ( Font.Italic )
					info.AddValue(Style.Font_Italic, Font.Italic);
				if ( Font.Overline )
					info.AddValue(Style.Font_Overline, Font.Overline);
				if ( !Font.Size.IsEmpty )
					info.AddValue(Style.Font_Size, Font.Size.ToString());
				if ( Font.Strikeout )
					info.AddValue(Style.Font_Strikeout, Font.Strikeout);
				if ( Font.Underline )
					info.AddValue(Style.Font_Underline, Font.Underline);
			}

			if ( ShouldSerializeHeight() )
				info.AddValue(Style.Height_,			Height.ToString());
			if ( ShouldSerializeWidth() )
				info.AddValue(Style.Width_,				Width.ToString());
			if ( ShouldSerializeBackgroundImage() )
				info.AddValue(Style.Background_Image,	backgroundImage);
			if ( ShouldSerializeCursor() )
				info.AddValue(Style.Cursor_,			cursor);
			if ( ShouldSerializeCustomRules() )
				info.AddValue(Style.Custom_Rules,		customRules);
			
			if ( ShouldSerializeMargin() )
			{
				// The margin field is non-null here because HasMargin checked it; the padding
				// block below relies on the same.
				if ( !margin.Top.IsEmpty )
					info.AddValue(Style.Margin_Top, margin.Top.ToString());
				if ( !margin.Left.IsEmpty )
					info.AddValue(Style.Margin_Left, margin.Left.ToString());
				if ( !margin.Right.IsEmpty )
					info.AddValue(Style.Margin_Right, margin.Right.ToString());
				if ( !margin.Bottom.IsEmpty )
					info.AddValue(Style.Margin_Bottom, margin.Bottom.ToString());
			}

			if ( ShouldSerializePadding() )
			{
				if ( !padding.Top.IsEmpty )
					info.AddValue(Style.Padding_Top, padding.Top.ToString());
				if ( !padding.Left.IsEmpty )
					info.AddValue(Style.Padding_Left, padding.Left.ToString());
				if ( !padding.Right.IsEmpty )
					info.AddValue(Style.Padding_Right, padding.Right.ToString());
				if ( !padding.Bottom.IsEmpty )
					info.AddValue(Style.Padding_Bottom, padding.Bottom.ToString());
			}
		}




		/// <summary>
		/// Indicates whether the background color should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBackColor()
		{
			return !BackColor.IsEmpty;
		}

		/// <summary>
		/// Indicates whether the border color should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBorderColor()
		{
			return !BorderColor.IsEmpty;
		}

		/// <summary>
		/// Indicates whether the border style should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBorderStyle()
		{
			return (BorderStyle != BorderStyle.NotSet); 
		}

		/// <summary>
		/// Indicates whether the border width should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBorderWidth()
		{
			return !BorderWidth.IsEmpty;
		}

		/// <summary>
		/// Indicates whether the background image should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBackgroundImage()
		{
			return (backgroundImage != null && backgroundImage.Length > 0);
		}

		/// <summary>
		/// Indicates whether the css class should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCssClass()
		{
			return (CssClass != null && CssClass.Length > 0);
		}

		/// <summary>
		/// Indicates whether the font should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeFont()
		{
			// A font name alone is enough; otherwise any size or style flag counts.
			FontInfo fi = Font;
			if (fi == null)
				return false;
			if (fi.Name != null && fi.Name.Length > 0)
				return true;
			return !(	fi.Size.IsEmpty		&&
				!fi.Bold			&& 
				!fi.Italic			&& 
				!fi.Underline		&&
				!fi.Overline		&&
				!fi.Strikeout		);
		}

		/// <summary>
		/// Indicates whether the fore color should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeForeColor()
		{
			return !ForeColor.IsEmpty;
		}

		/// <summary>
		/// Indicates whether the height should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHeight()
		{
			return !Height.IsEmpty;
		}

		/// <summary>
		/// Indicates whether the width should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeWidth()
		{
			return !Width.IsEmpty;
		}
		
		/// <summary>
		/// Indicates whether the cursor should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCursor()
		{
			return (this.cursor != null && 
					this.cursor.Length > 0);
		}
		
		/// <summary>
		/// Indicates whether the CustomRules should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCustomRules()
		{
			return (this.customRules != null && 
					this.customRules.Length > 0);
		}
		
		/// <summary>
		/// Indicates whether the margin should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMargin()
		{
			return this.HasMargin;
		}
		
		/// <summary>
		/// Indicates whether the padding should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializePadding()
		{
			return this.HasPadding;
		}
        #endregion //Methods
	}
}
