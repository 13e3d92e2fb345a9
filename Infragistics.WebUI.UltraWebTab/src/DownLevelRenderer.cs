/*
 * Builds the tab control as plain nested HTML tables, carrying appearance in bgcolor attributes,
 * font tags and inline style strings. RenderControl opens the outer table and uses
 * rp.tabOrientation to decide where the tab strip (RenderTabs) and the content cell
 * (RenderContent) go. RenderTab and RenderSeparator each emit one table cell, and their captions
 * pass through writeText. Settings are read from the shared RenderProps in rp, and the selected
 * field is compared with each tab's index to choose selected or normal styling.
 */
namespace Infragistics.WebUI.UltraWebTab
{
	using System.Web.UI.WebControls;
	using System.Drawing;
	
	/// <exclude/>
	public class DownLevelRenderer : RendererBase
	{
		// constructor
		public DownLevelRenderer(RenderProps props) : base (props)
		{
		}

		// render a separator
		protected override void RenderSeparator (TabItem t) 
		{
			// The separator starts from its own item style, and the default separator style is
			// merged in only when writeStyle yields a non-empty string for it under NORMAL_D.
			Style sepStyle = new Style();
			sepStyle.CopyFrom(t.style);
			if (writeStyle(rp.styleDefaultTabSeparator, NORMAL_D) != "")
				sepStyle.MergeWith(rp.styleDefaultTabSeparator, false); //style in sep overrides 

			string text = t.Text;
			string image =  ImagePath (t.DefaultImage, null);
			// ImagePath returning null means no image, so the markup becomes an empty string and
			// the length checks below can treat image and text alike.
			if (image!=null) image = "<IMG src=\"" + image + "\" align=\"left\">"; else image = "";
			if (text == null) text = "";
			// With neither text nor image, a non-breaking space is written so the div is not
			// empty; index -1 is passed to writeText so separators never take selected-tab
			// colouring.
			if (text.Length == 0 && image.Length == 0) text = "&nbsp;";
			else if (text.Length > 0) text = writeText (sepStyle, "<nobr> " + text + " </nobr>", -1);

			// The width comes from the renderer's style member, not from sepStyle.
			string s = (style.Width.IsEmpty) ?  "" : " width=\"" + style.Width.ToString() + "\"";
			string cssSep = GetSepCss(t);
			if (cssSep.Length > 0) s += " class=\"" + cssSep + "\"";
			iwl("<td" + s + "><div style=\"" + writeStyle (sepStyle, NoBORDER_LINE_D) + "\">" + image + text + "</div></td>");
		}
		
		// render a tab
		protected override void RenderTab (TabItem tab, int index) 
		{
			Tab t = (Tab)tab;

			Style style = new Style();
			int flags = BORDER_LINE_D;
			// The selected tab uses its selectedStyle, merge mode 2 and BORDER_NoLINE_D flags,
			// while every other tab uses its normal style, mode 0 and BORDER_LINE_D.
			if (selected == index) 
			{
				flags = BORDER_NoLINE_D;
				style.CopyFrom(t.selectedStyle);
				Merge(style, t, 2);	
			} 
			else 
			{
				style.CopyFrom(t.style);
				Merge(style, t, 0);
			}
				
			string s = "<td";
			// The cell background falls back to the control's background when the tab style has
			// none, and is omitted when both are empty.
			if (!style.BackColor.IsEmpty) //tab bgcolor
				s += " bgcolor=\"" + toString(style.BackColor) + "\"";
			else if (!rp.styleControl.BackColor.IsEmpty) //control bgcolor
				s += " bgcolor=\"" + toString(rp.styleControl.BackColor) + "\"";
			if (!style.Width.IsEmpty) //tab width
				s += " width=\"" + style.Width.ToString() + "\"";
			
			string cls = GetCss(t, selected == index);
			if (cls.Length > 0)
				s += " class=\"" + cls + "\"";
			iwl(s + "><div  style=\"" + writeStyle(style, flags) + "\">");
			indent();
			string text = t.Text;
			string image;
			bool addEndLink=false;
			// Only unselected tabs get a link, and only when IsStatic is false; addEndLink records
			// whether the closing anchor must be written at the end.
			if(selected != index)
			{
				// For index 3 the href sets the hidden element named by rp.htmlID to '3' and then
				// appends "'3');" to rp.postMethod, so postMethod must end in an open call that
				// takes the index as its argument.
				if (addEndLink = !IsStatic())
					iwl("<a href=\"javascript:document.getElementById('" + rp.htmlID + "').value='" + index + "';" + rp.postMethod + "'" + index + "');\">");
			}
			// A selected tab asks for its SelectedImage, while an unselected tab passes null and
			// supplies only the tab.
			image =  ImagePath ((selected == index) ? t.SelectedImage : null, t);
			if (image!=null) iwl("<IMG src=\"" + image + "\" align=\"left\">");
			if ( (text == null || text.Length == 0) && image == null)
				text = "&nbsp;";
			if (text != null && text.Length > 0) iwl(writeText (style, "<nobr> " + text + " </nobr>", index));
			if (addEndLink) iwl("</a>");
			outdent();
			iwl("</div></td>");
		}

		// render the whole table
		protected override void RenderControl() 
		{
			iw("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\"  width=\"" + width + "\" height=\"" + height + "\"");
			// render class before style
			string s = rp.styleControl.CssClass;
			if (s != null && s.Length > 0) 
				w("class=\"" + s + "\" ");
			// Absolute positioning from rp.left and rp.top is written only when the position is
			// "absolute" and rp.IsUpLevel() is true.
			if (rp.position == "absolute" && rp.IsUpLevel())
				w("style=\"position:absolute; left:" + rp.left + "; top:" + rp.top + ";\"");
			wl(">");
			indent();
			TabOrientation orientation = rp.tabOrientation;
			switch (orientation) 
			{
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					// For the Bottom orientations the content row is emitted before the tab strip
					// so the tabs appear underneath it.
					if (orientation == TabOrientation.BottomLeft || orientation == TabOrientation.BottomRight) 
					{
						iwl("<tr>");
						RenderContent();
						iwl("</tr>");
					}
					iwl("<tr><td>");
						indent();
						iwl("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
							indent();
							iwl("<tr>");
								indent();
								// For TopRight and BottomRight an empty 80% cell is placed before
								// the tabs, which pushes them to the right edge.
								if (orientation == TabOrientation.TopRight || orientation == TabOrientation.BottomRight) 
									iwl("<td width=\"80%\"></td>");
								RenderTabs(false);
								outdent();
							iwl("</tr>");
						iwl("</table>");
						outdent();
					iwl("</td></tr>");
					outdent();
					// For the Top orientations the content row follows the tab strip.
					if (orientation == TabOrientation.TopLeft || orientation == TabOrientation.TopRight) 
					{
						iwl("<tr>");
						RenderContent();
						iwl("</tr>");
					}
					break;
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					// Side orientations use a single row, so RenderContent must emit its own td.
					// Right placements put the content cell before the tab column and Left
					// placements put it after.
					iwl("<tr>");
					if (orientation == TabOrientation.RightTop || orientation == TabOrientation.RightBottom) 
						RenderContent();
					iwl("<td>");
						indent();
						iwl("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" height=\"" + height + "\">");
							indent();
							// True asks RenderTabs for the vertical layout inside the fixed-height
							// inner table.
							RenderTabs(true);
							outdent();
						iwl("</table>");
						outdent();
					iwl("</td>");
					if (orientation == TabOrientation.LeftTop || orientation == TabOrientation.LeftBottom) 
						RenderContent();
					iwl("</tr>");
					break;
			}
			outdent();
			iwl("</table>");
		}

		// render content area (A)
		private void RenderContent() 
		{
			Tab selectedTab = rp.SelectedTabReference;
			// A bgcolor attribute is added only when tabBackColor returns more than one character.
			string bgcolorAttribute = tabBackColor(selectedTab);

			if (bgcolorAttribute.Length > 1)
				bgcolorAttribute = " bgcolor=\"" + bgcolorAttribute + "\"";
			string cls = GetCss(null, true);
			if (cls.Length > 0) bgcolorAttribute += " class=\"" + cls + "\"";

			// The content cell takes all remaining space, and its inline style combines a border
			// from writeBorder with BORDER_NoLINE and the output of writeBar.
			iwl("<td width=\"100%\" height=\"100%\"" + bgcolorAttribute + " style=\"" + writeBorder(null, BORDER_NoLINE, false) + writeBar() + "\">");	
			indent();
			// With no selected Tab the cell stays empty apart from its tags.
			if (selectedTab != null) 
			{
				iwl("<div width=\"100%\" height=\"100%\">");
				indent();
				string src = selectedTab.ContentPane.TargetUrl;

				// Child controls of the content pane take priority over TargetUrl. Any exception
				// from rendering them, or from RenderURL, is swallowed so the rest of the table
				// still closes properly.
				if (selectedTab.ContentPane.HasControls())
				{
					try
					{
						selectedTab.ContentPane.RenderControl(o);
					}
					catch
					{
					}
				}
				else
				{
					// A target URL is rendered only at run time for up-level browsers. Otherwise a
					// non-breaking space fills the pane.
					if (src != null && src.Length != 0 && !rp.designMode && rp.IsUpLevel())
					{
						try
						{
							RenderURL(selectedTab.ContentPane);
						}
						catch
						{
						}
					}
					else
						iwl("&nbsp;");
				}
						
				outdent();
				iwl("</div>");

			}
			outdent();
			iwl("</td>");
		}

		/// <summary>
		/// Wraps text in a font tag carrying the colour both as an attribute and as CSS, plus the
		/// font family and size, with b and i tags inside. When the style has no Font the text is
		/// returned unchanged.
		/// </summary>
		string writeText (Style style, string text, int index)
		{
			FontInfo font = style.Font;
			if (font == null)
				return text;
			Color fcolor = style.ForeColor;
			// The colour falls back in this order: the style's fore colour, then the selected-tab
			// style (only when index equals selected), then the control style, then black.
			if (fcolor.IsEmpty && selected == index)
				fcolor = rp.styleSelectedTab.ForeColor;
			if (fcolor.IsEmpty)
				fcolor = rp.styleControl.ForeColor;
			if (fcolor.IsEmpty)
				fcolor = Color.Black;
			string fontHead = "<font color=\"" + toString(fcolor) + "\" style=\"color:" + toString(fcolor) + ";";
			if(font.Name != null && font.Name.Length > 0)
				fontHead = fontHead + " font-family:" + font.Name + ";";
			if (!font.Size.IsEmpty)
				fontHead = fontHead + " font-size:" + font.Size.ToString() + ";";
			// Unselected tabs (index 0 or above but not selected) get an explicit text-decoration
			// so link text follows the font's underline flag. Separators (index -1) only get it
			// when the font is underlined.
			if (font.Underline || (index >= 0 && selected != index))
				fontHead = fontHead + " text-decoration:" + ((font.Underline) ? "underline;" : "none;");
			fontHead += "\">";
			if (font.Bold) fontHead += "<b>";
			if (font.Italic) fontHead += "<i>";
			fontHead += text;
			if (font.Italic) fontHead += "</i>";
			if (font.Bold) fontHead += "</b>";
			fontHead += "</font>";
			return fontHead;
		}
	}
}
