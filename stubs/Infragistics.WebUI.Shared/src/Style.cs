// Stands in for the maker's shared Style (Infragistics.WebUI.Shared.Style, with its Padding/Margin
// rectangle and Cursors), which is not part of this project. It follows UltraWebTab's own Style and Rectangle.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The CSS cursor of a style. The renderers write its name as the CSS cursor value.
	/// </summary>
	public enum Cursors
	{
		/// <summary>The renderer picks the cursor that fits the element.</summary>
		Auto,
		/// <summary>The browser's default cursor.</summary>
		Default,
		/// <summary>The pointing hand of a link.</summary>
		Pointer
	}

	/// <summary>
	/// The four sides of a style's padding or margin. Its values are kept in the view state of the
	/// style that owns it.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Rectangle
	{
		private Style owner;
		internal readonly string name;

		internal Rectangle(Style owner, string name)
		{
			this.owner = owner;
			this.name = name;
		}

		/// <summary>The space on the left.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Left
		{
			get { return Get("left"); }
			set { owner.SetExtra(name + "-left", value); }
		}

		/// <summary>The space above.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Top
		{
			get { return Get("top"); }
			set { owner.SetExtra(name + "-top", value); }
		}

		/// <summary>The space on the right.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Right
		{
			get { return Get("right"); }
			set { owner.SetExtra(name + "-right", value); }
		}

		/// <summary>The space below.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Bottom
		{
			get { return Get("bottom"); }
			set { owner.SetExtra(name + "-bottom", value); }
		}

		/// <summary>Whether no side is set.</summary>
		public bool IsEmpty()
		{
			return Left.IsEmpty && Top.IsEmpty && Right.IsEmpty && Bottom.IsEmpty;
		}

		private Unit Get(string side)
		{
			object o = owner.GetExtra(name + "-" + side);
			return o == null ? Unit.Empty : (Unit)o;
		}

		// Copies the sides that r sets, or with onlyUnset those that r sets and this leaves empty.
		internal void CopyFrom(Rectangle r, bool onlyUnset)
		{
			if (!r.Left.IsEmpty && !(onlyUnset && !Left.IsEmpty)) Left = r.Left;
			if (!r.Top.IsEmpty && !(onlyUnset && !Top.IsEmpty)) Top = r.Top;
			if (!r.Right.IsEmpty && !(onlyUnset && !Right.IsEmpty)) Right = r.Right;
			if (!r.Bottom.IsEmpty && !(onlyUnset && !Bottom.IsEmpty)) Bottom = r.Bottom;
		}
	}

	/// <summary>
	/// An ASP.NET style with the CSS extras the renderers write: padding, margin, cursor, background
	/// image and custom rules. The extras live in the style's view state beside its other properties,
	/// so they are tracked, saved and loaded with them.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		private static readonly string[] extraKeys = { "BackgroundImage", "CustomRules", "Cursor",
			"padding-left", "padding-top", "padding-right", "padding-bottom",
			"margin-left", "margin-top", "margin-right", "margin-bottom" };

		private Rectangle padding;
		private Rectangle margin;
		private IComponent designerOwner;
		private string designerProperty;

		/// <summary>Creates an empty style with its own view state.</summary>
		public Style()
		{
			padding = new Rectangle(this, "padding");
			margin = new Rectangle(this, "margin");
		}

		/// <summary>Creates an empty style that tracks its view state from the start when asked.</summary>
		public Style(bool trackViewState) : this()
		{
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}

		/// <summary>The image shown in the background.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string BackgroundImage
		{
			get { object o = GetExtra("BackgroundImage"); return o == null ? "" : (string)o; }
			set { SetExtra("BackgroundImage", value); }
		}

		/// <summary>More CSS rules, separated by ';'.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CustomRules
		{
			get { object o = GetExtra("CustomRules"); return o == null ? "" : (string)o; }
			set { SetExtra("CustomRules", value); }
		}

		/// <summary>The cursor shown over the element.</summary>
		[DefaultValue(Cursors.Auto), NotifyParentProperty(true)]
		public Cursors Cursor
		{
			get { object o = GetExtra("Cursor"); return o == null ? Cursors.Auto : (Cursors)o; }
			set { SetExtra("Cursor", value); }
		}

		/// <summary>The padding on each side.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Rectangle Padding
		{
			get { return padding; }
		}

		/// <summary>The margin on each side.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Rectangle Margin
		{
			get { return margin; }
		}

		/// <summary>Whether no property of the style is set.</summary>
		public new bool IsEmpty()
		{
			return Width.IsEmpty && Height.IsEmpty && !HasDataBesidesSize();
		}

		/// <summary>Whether the style is not null and sets a property.</summary>
		public static bool HasData(Style style)
		{
			return style != null && !style.IsEmpty();
		}

		/// <summary>
		/// Whether the style is not null and sets a property; for a control's own style, whose
		/// Width and Height belong to the control, those two are not counted.
		/// </summary>
		public static bool HasData(Style style, bool controlStyle)
		{
			if (!controlStyle)
				return HasData(style);
			return style != null && style.HasDataBesidesSize();
		}

		private bool HasDataBesidesSize()
		{
			FontInfo f = Font;
			return !BackColor.IsEmpty || !BorderColor.IsEmpty || !ForeColor.IsEmpty
				|| BorderStyle != BorderStyle.NotSet || !BorderWidth.IsEmpty || CssClass.Length > 0
				|| f.Names.Length > 0 || !f.Size.IsEmpty || f.Bold || f.Italic || f.Underline || f.Overline || f.Strikeout
				|| BackgroundImage.Length > 0 || CustomRules.Length > 0 || Cursor != Cursors.Auto
				|| !padding.IsEmpty() || !margin.IsEmpty();
		}

		/// <summary>Clears every property, the extras included.</summary>
		public override void Reset()
		{
			base.Reset();
			foreach (string key in extraKeys)
				ViewState.Remove(key);
			NotifyDesigner();
		}

		/// <summary>
		/// Clears the style; for a control's own style the Width and Height, which belong to the
		/// control, are kept.
		/// </summary>
		public void Reset(bool controlStyle)
		{
			Unit width = Width, height = Height;
			Reset();
			if (!controlStyle)
				return;
			if (!width.IsEmpty)
				Width = width;
			if (!height.IsEmpty)
				Height = height;
		}

		/// <summary>Copies the properties that the given style sets, the extras included.</summary>
		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			CopyExtras(s as Style, false);
		}

		/// <summary>Takes the properties that the given style sets and this one leaves unset.</summary>
		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			base.MergeWith(s);
			CopyExtras(s as Style, true);
		}

		private void CopyExtras(Style s, bool onlyUnset)
		{
			if (s == null || s == this)
				return;
			if (s.BackgroundImage.Length > 0 && !(onlyUnset && BackgroundImage.Length > 0))
				BackgroundImage = s.BackgroundImage;
			if (s.CustomRules.Length > 0 && !(onlyUnset && CustomRules.Length > 0))
				CustomRules = s.CustomRules;
			if (s.Cursor != Cursors.Auto && !(onlyUnset && Cursor != Cursors.Auto))
				Cursor = s.Cursor;
			padding.CopyFrom(s.padding, onlyUnset);
			margin.CopyFrom(s.margin, onlyUnset);
		}

		/// <summary>Adds the extras to the CSS that the style writes for an element.</summary>
		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
		{
			base.FillStyleAttributes(attributes, urlResolver);
			for (int i = 3; i < extraKeys.Length; i++)
				if (GetExtra(extraKeys[i]) != null && !((Unit)GetExtra(extraKeys[i])).IsEmpty)
					attributes.Add(extraKeys[i], ((Unit)GetExtra(extraKeys[i])).ToString(CultureInfo.InvariantCulture));
			if (Cursor != Cursors.Auto)
				attributes.Add(HtmlTextWriterStyle.Cursor, Cursor.ToString().ToLower(CultureInfo.InvariantCulture));
			if (BackgroundImage.Length > 0)
				attributes.Add(HtmlTextWriterStyle.BackgroundImage, "url(" + (urlResolver == null ? BackgroundImage : urlResolver.ResolveClientUrl(BackgroundImage)) + ")");
			foreach (string rule in CustomRules.Split(';'))
				if (rule.IndexOf(':') > 0)
					attributes.Add(rule.Substring(0, rule.IndexOf(':')).Trim(), rule.Substring(rule.IndexOf(':') + 1).Trim());
		}

		internal object GetExtra(string key)
		{
			return ViewState[key];
		}

		internal void SetExtra(string key, object value)
		{
			ViewState[key] = value;
			NotifyDesigner();
		}

		/// <summary>Tells the designer of the owner, if any, that a property of the style was set.</summary>
		protected override void SetBit(int bit)
		{
			base.SetBit(bit);
			NotifyDesigner();
		}

		/// <summary>
		/// Names the component and its property that hold this style, so that a change of the style
		/// is told to the component's designer.
		/// </summary>
		public void SetDesignerOwner(IComponent owner, string propertyName)
		{
			designerOwner = owner;
			designerProperty = propertyName;
		}

		private void NotifyDesigner()
		{
			if (designerOwner != null)
				UpdateDesigner(designerOwner, designerProperty);
		}

		/// <summary>
		/// Tells the designer host, when the component is sited in one, that the component's
		/// property changed, so that the designer saves it and redraws the control.
		/// </summary>
		public static void UpdateDesigner(IComponent owner, string propertyName)
		{
			if (owner == null || owner.Site == null || !owner.Site.DesignMode)
				return;
			IComponentChangeService changes = (IComponentChangeService)owner.Site.GetService(typeof(IComponentChangeService));
			if (changes == null)
				return;
			PropertyDescriptor property = propertyName == null ? null : TypeDescriptor.GetProperties(owner)[propertyName];
			changes.OnComponentChanged(owner, property, null, null);
		}
	}
}
