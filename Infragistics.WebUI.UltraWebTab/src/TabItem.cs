/*
 * Base item of the tab collection, shared by tabs and separators: it holds the caption text, a
 * default image path, a style, a free tag object and a visibility switch. The ShouldSerialize
 * methods tell designer serialization to persist a property only when it differs from its empty
 * default, and TabSeparator reuses them to decide which values to write.
 */
namespace Infragistics.WebUI.UltraWebTab {
	using System;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Drawing.Design;

	/// <summary>
	/// UltraWebTab tab item class.
	/// </summary>
    public class TabItem {
        internal Style style;
        
        String defaultImage = "";
        internal String text = "";
        Object tag;
        bool visible = true;
        
        //ctors:
        public TabItem() {}
        public TabItem(String text) {
            this.text = text;
        }
        
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_TabItem_P_DefaultImageget")]
        [Editor(typeof(FilePathUIEditor), typeof(UITypeEditor))]
        [DefaultValue("")]
        public String DefaultImage {
            get { return defaultImage; }
            set { defaultImage = value; }
        }
        
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_TabItem_P_Style")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Style Style {
            // Reading Style creates an empty Style on demand, so the property is never null, while
            // the style field stays null until it is first read or set; the renderer tests the
            // field directly.
            get { if (style == null) style = new Style(); return style; }
            set { style = value; }
        }

        [LocalizedCategory("LC_Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object Tag {
            get { return tag; }
            set { tag = value; }
        }

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_TabItem_P_Textgetreturn")]
        [DefaultValue("")]
        public String Text {
            get { return text; }
            set { text = value; }
        }
        
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_TabItem_P_Visiblegetreturn")]
        public bool Visible {
            get { return visible; }
            set { visible = value; }
        }
        
		protected bool ShouldSerializeDefaultImage() {
			// A one-character name counts as unset here, the same threshold ImagePath uses.
			return defaultImage != null && defaultImage.Length > 1;
		}

		protected bool ShouldSerializeText() {
			return text != null && text.Length > 0;
		}

		protected bool ShouldSerializeTag() {
			return (tag != null);
		}
		
		protected bool ShouldSerializeStyle() {
			// Passes the field rather than the property, so the check does not create a Style.
			return Style.HasDataOrCssClass(style);
		}

		protected bool ShouldSerializeVisible() {
			// Only a hidden item is persisted, since true is the default.
			return !visible;
		}

	} // class
} // namespace
