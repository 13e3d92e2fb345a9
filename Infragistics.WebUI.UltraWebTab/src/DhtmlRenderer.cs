/*
 * Writes the up-level HTML of the tab control as an outer table with a tab-strip cell and one
 * content cell, placed in the order the tab orientation gives. RenderControl drives the pass. It
 * creates the looks buffer that RenderTab fills while the strip is written, then passes that
 * buffer to igtab_initTab in a script block, and finally drops it. In static output no buffer is
 * made, so tab cells get no mouse handlers and no script is written. Every visible pane is written
 * into the content cell, and each pane except the selected one is hidden.
 */
namespace Infragistics.WebUI.UltraWebTab
{
	using System.Web;
	using System.Text;
	
	/// <exclude/>
	/// <summary>
	/// The up-level renderer: every visible pane is written and hidden unless selected, so that the client
	/// script (JavaScriptFilename) switches tabs without a postback, shows the hover and selected looks, and
	/// posts back on a click when the page asks for it.
	/// </summary>
	public class DhtmlRenderer : RendererBase
	{
		// the looks of each tab for the client script, by tab number, and how many are written
		StringBuilder looks;
		/// <summary>
		/// Counts the entries already in looks, so RenderTab can pad any gap and keep an entry's
		/// array position equal to its tab index.
		/// </summary>
		int written;

		// constructor
		public DhtmlRenderer(RenderProps props) : base (props)
		{
		}

		// render a separator
		protected override void RenderSeparator (TabItem t) 
		{
			Style sepStyle = new Style();
			sepStyle.CopyFrom(t.style);
			sepStyle.MergeWith(rp.styleDefaultTabSeparator, false); //style in sep overrides 

			string text = t.Text;
			string image =  ImagePath (t.DefaultImage, null);
			image = (image == null) ? "" : "<img src=\"" + image + "\" align=\"left\">";
			// A separator with neither text nor image gets a non-breaking space so its cell is not
			// empty. With an image, the image alone fills the cell.
			if (text == null || text.Length == 0)
				text = (image.Length == 0) ? "&nbsp;" : "";
			else
				text = "<nobr> " + text + " </nobr>";

			string cssSep = GetSepCss(t);
			iwl("<td igTab=\"" + sepTab + "\"" + (cssSep.Length > 0 ? " class=\"" + cssSep + "\"" : "")
				+ " style=\"" + writeStyle (sepStyle, NoBORDER_LINE) + "\">" + image + text + "</td>");
		}

		// render a tab; its three looks go to the client script
		protected override void RenderTab (TabItem tab, int index) 
		{
			Tab t = (Tab)tab;
			bool sel = selected == index;

			// Each look starts from the tab's own style, and Merge then adds the rest for look 0
			// (default), 1 (hover) or 2 (selected). All three looks go to the client, but only the
			// default or the selected look is written inline.
			Style def = new Style();
			def.CopyFrom(t.style);
			Merge(def, t, 0);
			Style hover = new Style();
			hover.CopyFrom(t.hoverStyle);
			Merge(hover, t, 1);
			Style select = new Style();
			select.CopyFrom(t.selectedStyle);
			Merge(select, t, 2);

			string defImage = ImagePath(null, t);
			string hoverImage = ImagePath(t.HoverImage, t);
			string selImage = ImagePath(t.SelectedImage, t);

			string s = "<td id=\"" + rp.htmlID + "_" + index + "\" igTab=\"" + (sel ? selTab : defTab) + "\"";
			string cls = GetCss(t, sel);
			if (cls.Length > 0)
				s += " class=\"" + cls + "\"";
			// The selected cell uses BORDER_NoLINE and the others BORDER_LINE; the looks entry
			// below uses the same pairing.
			s += " style=\"" + writeStyle(sel ? select : def, sel ? BORDER_NoLINE : BORDER_LINE) + "\"";
			// Static output gets no handlers, which matches the null looks buffer that
			// RenderControl sets for it.
			if (!IsStatic())
				s += " onmouseover=\"igtab_mouseover(event,'" + rp.htmlID + "'," + index + ")\""
					+ " onmouseout=\"igtab_mouseout(event,'" + rp.htmlID + "'," + index + ")\""
					+ " onclick=\"igtab_click(event,'" + rp.htmlID + "'," + index + ")\"";
			iwl(s + ">");
			indent();
			string image = sel ? selImage : defImage;
			if (image != null)
				iwl("<img src=\"" + image + "\" align=\"left\">");
			// Text is written if present; &nbsp; is written only when there is neither text nor
			// image.
			string text = t.Text;
			if (text != null && text.Length > 0)
				iwl("<nobr> " + text + " </nobr>");
			else if (image == null)
				iwl("&nbsp;");
			outdent();
			iwl("</td>");

			// looks is null in static mode or outside RenderControl, so nothing is recorded then.
			if (looks == null)
				return;
			// Pads skipped indexes with null. For example, a first call with index 2 and written 0
			// appends "null", then ",null", then ",{...}", leaving written at 3.
			while (written < index)
				looks.Append(written++ > 0 ? ",null" : "null");
			// Each entry is an object literal holding the tab's CSS, three [style, image] pairs
			// keyed by defTab, hovTab and selTab, and the TargetUrl. The TargetUrl is null when
			// the pane holds controls.
			looks.Append((written++ > 0 ? "," : "") + "{Css:" + js(GetAllCss(t))
				+ "," + defTab + ":[" + js(writeStyle(def, BORDER_LINE)) + "," + js(defImage) + "]"
				+ "," + hovTab + ":[" + js(writeStyle(hover, BORDER_LINE)) + "," + js(hoverImage) + "]"
				+ "," + selTab + ":[" + js(writeStyle(select, BORDER_NoLINE)) + "," + js(selImage) + "]"
				+ ",TargetUrl:" + js(t.ContentPane.HasControls() ? null : t.ContentPane.TargetUrl) + "}");
		}

		private static string js(string value)
		{
			// Null becomes the bare literal null. Any other value is escaped by
			// JavaScriptStringEncode and quoted, so a quote or line break in a style or URL cannot
			// end the string early.
			return value == null ? "null" : "\"" + HttpUtility.JavaScriptStringEncode(value) + "\"";
		}

		// render the whole table, every visible pane and the script that starts it
		protected override void RenderControl() 
		{
			if (rp.fixScript != null)
				wl(rp.fixScript);
			// Each render gets a fresh buffer, and written restarts at 0 so padding counts from
			// the first tab.
			looks = IsStatic() ? null : new StringBuilder();
			written = 0;

			iw("<table igTab=\"" + cntrl + "\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"" + width + "\" height=\"" + height + "\"");
			string s = rp.styleControl.CssClass;
			if (s != null && s.Length > 0) 
				w(" class=\"" + s + "\"");
			if (rp.position == "absolute")
				w(" style=\"position:absolute; left:" + rp.left + "; top:" + rp.top + ";\"");
			wl(">");
			indent();

			TabOrientation orientation = rp.tabOrientation;
			// vert puts the tabs in a column; contentFirst puts the content cell before the strip;
			// fill pushes the tabs to the far end. For example, RightBottom sets all three: one
			// row with the content cell first, then the tab column with an 80% spacer above the
			// tabs.
			bool vert = orientation == TabOrientation.LeftTop || orientation == TabOrientation.LeftBottom
				|| orientation == TabOrientation.RightTop || orientation == TabOrientation.RightBottom;
			bool contentFirst = orientation == TabOrientation.BottomLeft || orientation == TabOrientation.BottomRight
				|| orientation == TabOrientation.RightTop || orientation == TabOrientation.RightBottom;
			bool fill = orientation == TabOrientation.TopRight || orientation == TabOrientation.BottomRight
				|| orientation == TabOrientation.LeftBottom || orientation == TabOrientation.RightBottom;

			// In a vertical layout one row holds both cells, so RenderContent gets row false. In a
			// horizontal layout the strip and the content each get a row of their own.
			if (vert)
				iwl("<tr>");
			if (contentFirst)
				RenderContent(!vert);
			if (!vert)
				iwl("<tr>");
			indent();
			iwl("<td" + (vert ? "" : " height=\"1\"") + ">");
			indent();
			iwl("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\"" + (vert ? " height=\"100%\"" : "") + ">");
			indent();
			if (vert)
			{
				// The spacer takes 80% of the column (or row, below) ahead of the tabs, so the
				// tabs sit at the bottom or right end.
				if (fill)
					iwl("<tr><td height=\"80%\"></td></tr>");
				RenderTabs(true);
			}
			else
			{
				iwl("<tr>");
				indent();
				if (fill)
					iwl("<td width=\"80%\"></td>");
				RenderTabs(false);
				outdent();
				iwl("</tr>");
			}
			outdent();
			iwl("</table>");
			outdent();
			iwl("</td>");
			outdent();
			if (!vert)
				iwl("</tr>");
			if (!contentFirst)
				RenderContent(!vert);
			if (vert)
				iwl("</tr>");
			outdent();
			iwl("</table>");

			if (looks == null)
				return;
			iwl("<script language=\"javascript\">");
			// The arguments are the control id, the form id, the selected index, the postback
			// flag, the post method, the text orientation as a number, the load-all-URLs flag and
			// the looks array.
			iwl("igtab_initTab(" + js(rp.htmlID) + "," + js(rp.formID) + "," + selected
				+ "," + (rp.doPostBack ? "true" : "false") + "," + js(rp.postMethod)
				+ "," + (int)rp.textOrientation + "," + (rp.loadAllTargetUrls ? "true" : "false")
				+ ",[" + looks.ToString() + "]);");
			iwl("</script>");
			// Dropping the buffer means a RenderTab call after this pass records nothing.
			looks = null;
		}

		// render the content area: one division a visible tab, shown for the selected one
		private void RenderContent(bool row) 
		{
			if (row)
				iwl("<tr>");
			string bgcolorAttribute = tabBackColor(null);
			if (bgcolorAttribute.Length > 1)
				bgcolorAttribute = " bgcolor=\"" + bgcolorAttribute + "\"";
			string cls = GetCss(null, true);
			if (cls.Length > 0) bgcolorAttribute += " class=\"" + cls + "\"";

			iwl("<td width=\"100%\" height=\"100%\"" + bgcolorAttribute + " style=\"" + writeBorder(null, BORDER_NoLINE, false) + writeBar() + "\">");
			indent();
			// index counts every Tab, visible or not, but skips other items such as separators
			// through the continue. For example, Tab, separator, hidden Tab, Tab gives the last
			// Tab the div id suffix div2.
			int index = 0;
			for (int i = 0; i < Tabs.Count; i++)
			{
				Tab t = Tabs[i] as Tab;
				if (t == null)
					continue;
				if (t.Visible)
				{
					iwl("<div id=\"" + rp.htmlID + "_div" + index + "\" style=\"display:" + (index == selected ? "block" : "none") + ";width:100%;height:100%;\">");
					indent();
					ContentPane pane = t.ContentPane;
					string src = pane.TargetUrl;
					// A pane's own controls win over its URL. A URL is loaded only outside design
					// mode, and only for the selected pane unless loadAllTargetUrls is set; any
					// other pane gets &nbsp;.
					if (pane.HasControls())
						pane.RenderControl(o);
					else if (src != null && src.Length != 0 && !rp.designMode
						&& (index == selected || rp.loadAllTargetUrls))
						RenderURL(pane);
					else
						iwl("&nbsp;");
					outdent();
					iwl("</div>");
				}
				index++;
			}
			outdent();
			iwl("</td>");
			if (row)
				iwl("</tr>");
		}
	}
}
