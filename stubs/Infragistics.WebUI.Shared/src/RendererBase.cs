// Stands in for the maker's shared renderer base (Infragistics.WebUI.Shared.RendererBase and
// RenderFontStyle), which is not part of this project: an HTML writer with indentation and CSS helpers.
using System;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Named by using-aliases of the calendar renderers; nothing of it is used.
	/// </summary>
	public static class RenderFontStyle
	{
	}

	/// <summary>
	/// The base of the renderers: writes a control's HTML to the writer <c>o</c>, line by line with
	/// indentation, and turns styles into CSS.
	/// </summary>
	/// <remarks>
	/// The Render/VisitObjects contract: <see cref="Render"/> sets <c>o</c> to the writer and calls the
	/// virtual <see cref="VisitObjects"/>, where a renderer writes its control; the base VisitObjects
	/// writes nothing. A Render called again while VisitObjects runs (RenderDownLevelCombo.VisitObjects
	/// calls base.Render) only sets <c>o</c> and returns, so no path recurses.
	/// </remarks>
	public abstract class RendererBase
	{
		/// <summary>The writer being rendered to.</summary>
		protected HtmlTextWriter o;
		/// <summary>What ends a line; empty for compact output.</summary>
		protected string newLine = "\r\n";
		/// <summary>What one level of indentation writes; empty for compact output.</summary>
		protected string inchar = "\t";
		private int level;
		private bool rendering;

		/// <summary>Renders to the writer through <see cref="VisitObjects"/>.</summary>
		public void Render(HtmlTextWriter output)
		{
			o = output;
			if (rendering)
				return;
			rendering = true;
			level = 0;
			try
			{
				VisitObjects(output);
			}
			finally
			{
				rendering = false;
			}
		}

		/// <summary>Writes the control; a renderer overrides it.</summary>
		public virtual void VisitObjects(HtmlTextWriter output)
		{
		}

		/// <summary>Writes the text.</summary>
		protected void w(string text)
		{
			o.Write(text);
		}

		/// <summary>Writes the text and ends the line.</summary>
		protected void wl(string text)
		{
			o.Write(text);
			o.Write(newLine);
		}

		/// <summary>Ends the line.</summary>
		protected void wl()
		{
			o.Write(newLine);
		}

		/// <summary>Writes the formatted text.</summary>
		protected void wf(string format, params object[] args)
		{
			o.Write(String.Format(format, args));
		}

		/// <summary>Writes the indentation, then the text.</summary>
		protected void iw(string text)
		{
			wi();
			o.Write(text);
		}

		/// <summary>Writes the indentation and the text, and ends the line.</summary>
		protected void iwl(string text)
		{
			wi();
			wl(text);
		}

		/// <summary>Writes the current indentation.</summary>
		protected void wi()
		{
			for (int i = 0; i < level; i++)
				o.Write(inchar);
		}

		/// <summary>Indents the following lines one level more.</summary>
		protected void indent()
		{
			level++;
		}

		/// <summary>Indents the following lines one level less.</summary>
		protected void outdent()
		{
			if (level > 0)
				level--;
		}

		/// <summary>The font as CSS rules, each followed by the separator.</summary>
		protected string WriteFont(FontInfo font, string separator)
		{
			StringBuilder str = new StringBuilder();
			AppendFont(str, font, separator);
			return str.ToString();
		}

		/// <summary>Appends the font as CSS rules.</summary>
		protected void WriteFont(StringBuilder str, FontInfo font)
		{
			AppendFont(str, font, "");
		}

		private static void AppendFont(StringBuilder str, FontInfo font, string separator)
		{
			if (font == null)
				return;
			if (font.Names.Length > 0)
				str.Append("font-family:").Append(String.Join(",", font.Names)).Append(';').Append(separator);
			if (!font.Size.IsEmpty)
				str.Append("font-size:").Append(font.Size.ToString(CultureInfo.InvariantCulture)).Append(';').Append(separator);
			if (font.Bold)
				str.Append("font-weight:bold;").Append(separator);
			if (font.Italic)
				str.Append("font-style:italic;").Append(separator);
			if (font.Underline || font.Overline || font.Strikeout)
			{
				str.Append("text-decoration:");
				if (font.Underline) str.Append(" underline");
				if (font.Overline) str.Append(" overline");
				if (font.Strikeout) str.Append(" line-through");
				str.Append(';').Append(separator);
			}
		}

		/// <summary>
		/// Appends the border of the style as CSS rules, taking what the style leaves unset from
		/// defaultStyle when one is given. A control's border that has a width and no style is drawn
		/// solid, as ASP.NET draws a control's.
		/// </summary>
		protected void WriteBorder(StringBuilder str, System.Web.UI.WebControls.Style style, System.Web.UI.WebControls.Style defaultStyle, bool isControl)
		{
			System.Drawing.Color color = style.BorderColor;
			BorderStyle borderStyle = style.BorderStyle;
			Unit width = style.BorderWidth;
			if (defaultStyle != null)
			{
				if (color.IsEmpty) color = defaultStyle.BorderColor;
				if (borderStyle == BorderStyle.NotSet) borderStyle = defaultStyle.BorderStyle;
				if (width.IsEmpty) width = defaultStyle.BorderWidth;
			}
			if (!color.IsEmpty)
				str.Append("border-color:").Append(System.Drawing.ColorTranslator.ToHtml(color)).Append(';');
			if (borderStyle == BorderStyle.NotSet && isControl && !width.IsEmpty)
				borderStyle = BorderStyle.Solid;
			if (borderStyle != BorderStyle.NotSet)
				str.Append("border-style:").Append(borderStyleToString(borderStyle)).Append(';');
			if (!width.IsEmpty)
				str.Append("border-width:").Append(width.ToString(CultureInfo.InvariantCulture)).Append(';');
		}

		/// <summary>Appends the set sides of a padding or margin as CSS rules; true if any was.</summary>
		protected bool WriteRect(StringBuilder str, Rectangle rect)
		{
			if (rect == null || rect.IsEmpty())
				return false;
			AppendSide(str, rect.name + "-left", rect.Left);
			AppendSide(str, rect.name + "-top", rect.Top);
			AppendSide(str, rect.name + "-right", rect.Right);
			AppendSide(str, rect.name + "-bottom", rect.Bottom);
			return true;
		}

		private static void AppendSide(StringBuilder str, string rule, Unit value)
		{
			if (!value.IsEmpty)
				str.Append(rule).Append(':').Append(value.ToString(CultureInfo.InvariantCulture)).Append(';');
		}

		/// <summary>Appends the CSS that the control's style attribute holds.</summary>
		protected void RenderAttributes(StringBuilder str, WebControl control)
		{
			CssStyleCollection css = control.Style;
			foreach (string key in css.Keys)
				str.Append(key).Append(':').Append(css[key]).Append(';');
		}

		/// <summary>The CSS name of a border style; empty for NotSet.</summary>
		protected string borderStyleToString(BorderStyle borderStyle)
		{
			if (borderStyle == BorderStyle.NotSet)
				return "";
			return borderStyle.ToString().ToLower(CultureInfo.InvariantCulture);
		}
	}
}
