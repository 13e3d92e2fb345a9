using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using Style = Infragistics.WebUI.Shared.Style;
using WebCtlStyle = System.Web.UI.WebControls.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Base of the listbar renderers. It writes the hidden field that carries the client state, the
	/// groups in VisibleIndex order, each as a button (Listbar view) or a header (ExplorerBar view)
	/// followed by its items, its template or its user control, then the CSS rules of the styles.
	/// Up-level renderers leave group and item switching to the client script and post back only for
	/// the AutoPostBack events that have a handler; down-level ones have no client script, so every
	/// click posts back, and only the selected or expanded groups' items are written.
	/// </summary>
	internal abstract class LbarRendererBase : Infragistics.WebUI.Shared.RendererBase
	{
		#region variables
		protected RenderProps rp;
		protected UltraWebListbar lbar;
		protected bool upLevel;
		// the postback target (UniqueID), the prefix of element ids (ClientID), and that prefix without
		// '_': RaisePostBackEvent takes a group's index from the third '_' field of "<listbar>_Group_<n>"
		protected string name;
		protected string id;
		private string prefix;
		private StringBuilder css;
		#endregion variables

		#region constructor
		protected LbarRendererBase(RenderProps rp, bool upLevel)
		{
			this.rp = rp;
			this.upLevel = upLevel;
		}
		#endregion constructor

		#region script files
		/// <summary>
		/// Registers the client script files on the page.
		/// </summary>
		internal void RenderGeneralJavaScript(Page page)
		{
			RegisterScript(page, "ig_csom", rp.JavaScriptFileNameCommon);
			RegisterScript(page, "ig_weblistbar", rp.JavaScriptFileName);
		}

		// A script file's tag, registered once a page under its key, as UltraWebTab registers its own.
		private static void RegisterScript(Page page, string key, string file)
		{
			page.RegisterClientScriptBlock(key, @"<script Language=""javascript"" src=""" + file + @"""></script>");
		}
		#endregion script files

		#region rendering
		/// <summary>
		/// Writes the whole control: the hidden field, the bar and the CSS rules of its elements.
		/// </summary>
		public override void VisitObjects(HtmlTextWriter output)
		{
			// These fields must be set before anything is written. RenderCss must follow
			// RenderBar, since WriteStyled fills css while the bar is written.
			lbar = rp.UltraWebListbar;
			// A Name in the render properties replaces UniqueID as the postback target and as the
			// hidden field's name.
			name = rp.Name != null ? rp.Name : lbar.UniqueID;
			id = lbar.ClientID;
			// For example, ClientID "ctl00_Bar1" gives "ctl00Bar1", so "ctl00Bar1_Group_2" splits
			// into exactly three fields at '_'.
			prefix = id.Replace("_", "");
			css = new StringBuilder();
			RenderHiddenField();
			RenderBar();
			RenderCss();
		}

		protected abstract void RenderBar();

		/// <summary>
		/// The value the hidden field starts with; up-level, the client script fills it in.
		/// </summary>
		protected virtual string HiddenValue()
		{
			return "";
		}

		/// <summary>
		/// Whether postbacks are anchors' hrefs rather than onclick handlers.
		/// </summary>
		protected virtual bool Anchors
		{
			get { return rp.RenderAnchors; }
		}

		private void RenderHiddenField()
		{
			iw("<input type=\"hidden\"");
			w(" name=\"" + name + "_hidden\"");
			w(" id=\"" + id + "_hidden\"");
			w(" value=\"" + HiddenValue() + "\"");
			wl(" />");
		}

		private void RenderCss()
		{
			iwl("<style type=\"text/css\">");
			iwl(css.ToString());
			iwl("</style>");
		}
		#endregion rendering

		#region Listbar view
		/// <summary>
		/// The Listbar view: a button per group, and the selected group's items below its button.
		/// </summary>
		protected void RenderListbarView()
		{
			iw("<table id=\"" + id + "\"");
			WriteStyled(id, rp.Style, null);
			w(" cellspacing=\"0\"");
			w(" cellpadding=\"0\"");
			WriteAttributes(lbar.ToolTip, "", true);
			wl(">");
			indent();
			foreach (Group group in OrderedGroups())
				RenderGroupButton(group);
			outdent();
			iwl("</table>");
		}

		// A group's button row, its items' row when it is selected (up-level, hidden when it is not),
		// and the spacing row.
		private void RenderGroupButton(Group group)
		{
			// Compares the collection index, not VisibleIndex.
			bool isSelected = group.Index == lbar.SelectedGroup;
			string gid = id + "_" + group.ID;
			Style button = Merge(group.ButtonStyle, rp.DefaultGroupButtonStyle);
			// The group's styles come first and the control's defaults fill the gaps. When the
			// group is selected and MergeStyles is on, the normal button look fills what the
			// selected look leaves. Merge makes a new style, so MergeWith changes no group's
			// style.
			Style look = isSelected ? Merge(group.ButtonSelectedStyle, rp.DefaultGroupButtonSelectedStyle) : button;
			if (isSelected && rp.MergeStyles)
				look.MergeWith(button);
			// Disabled groups get no hover rule and no postback.
			Style hover = group.Enabled ? Merge(group.ButtonHoverStyle, rp.DefaultGroupButtonHoverStyle) : null;
			// Down-level has no script to switch groups, so every enabled group posts back.
			// Up-level posts back only when PostBackGroup is on.
			string call = group.Enabled && (!upLevel || lbar.PostBackGroup) ? GroupPostBack(group, "GroupSelected") : null;

			iwl("<tr>");
			indent();
			iw("<td id=\"" + gid + "\"");
			WriteStyled(gid, look, hover);
			w(" align=\"" + group.TextAlign + "\"");
			if (!rp.BarWidth.IsEmpty)
				w(" width=\"" + rp.BarWidth + "\"");
			WriteAttributes(group.ToolTip, group.AccessKey, group.Enabled);
			WriteEvent("onclick", group.TargetUrl, call);
			w(">");
			bool link = WriteLinkStart(group.TargetUrl, group.TargetFrame, call);
			w(HttpUtility.HtmlEncode(group.Text));
			WriteLinkEnd(link);
			wl("</td>");
			outdent();
			iwl("</tr>");

			// Down-level writes only the selected group's items. Up-level writes them all and
			// hides the rest, so the script can switch groups without a postback.
			if (isSelected || upLevel)
				RenderItemsRow(group, gid, isSelected, true);
			if (!rp.GroupSpacing.IsEmpty)
			{
				iwl("<tr>");
				indent();
				iw("<td style=\"height:" + rp.GroupSpacing + "\">");
				wl("</td>");
				outdent();
				iwl("</tr>");
			}
		}
		#endregion Listbar view

		#region ExplorerBar view
		/// <summary>
		/// The ExplorerBar view: a header per group with its expansion indicator, and the items of each
		/// expanded group below its header.
		/// </summary>
		protected void RenderExplorerBarView()
		{
			iw("<div id=\"" + id + "\"");
			WriteStyled(id, rp.Style, null);
			WriteAttributes(lbar.ToolTip, "", true);
			wl(">");
			indent();
			foreach (Group group in OrderedGroups())
				RenderGroupHeader(group);
			outdent();
			iwl("</div>");
		}

		// A group's table: its header row, and its items' row when it is expanded (up-level, hidden
		// when it is not).
		private void RenderGroupHeader(Group group)
		{
			bool expanded = group.Expanded;
			string gid = id + "_" + group.ID;
			// Without its own header appearance the group uses the control's. The control's
			// appearance and each HoverAppearance are read without a null check.
			HeaderAppearance local = group.HasHeaderAppearance() ? group.HeaderAppearance : null;
			HeaderAppearance common = rp.DefaultGroupHeaderAppearance;
			HeaderStyle header = expanded ? common.ExpandedAppearance : common.CollapsedAppearance;
			HeaderStyle localHeader = local == null ? null : expanded ? local.ExpandedAppearance : local.CollapsedAppearance;
			Style look = Merge(localHeader == null ? null : localHeader.Style, header.Style);
			Style hover = group.Enabled ? Merge(local == null ? null : local.HoverAppearance.Style, common.HoverAppearance.Style) : null;

			// The event names the change a click would make: an expanded group posts
			// GroupCollapsed.
			string toggle = expanded ? "GroupCollapsed" : "GroupExpanded";
			bool postToggle = !upLevel || (expanded ? lbar.PostBackGroupCollapsed : lbar.PostBackGroupExpanded);
			string toggleCall = group.Enabled && postToggle ? GroupPostBack(group, toggle) : null;
			string selectCall = group.Enabled && upLevel && lbar.PostBackGroup ? GroupPostBack(group, "GroupSelected") : null;
			string click = toggleCall;
			string doubleClick = null;
			// With ExpandOnDoubleClick, a single click selects and a double click toggles.
			// Down-level, a click always toggles, since selecting needs the script.
			if (upLevel && rp.HeaderClickAction == HeaderClickAction.ExpandOnDoubleClick)
			{
				click = selectCall;
				doubleClick = toggleCall;
			}
			else if (click == null)
				click = selectCall;

			iw("<table cellspacing=\"0\"");
			w(" cellpadding=\"0\"");
			// Without a BarWidth each group fills its container.
			w(" width=\"" + (rp.BarWidth.IsEmpty ? "100%" : rp.BarWidth.ToString()) + "\"");
			if (!rp.GroupSpacing.IsEmpty)
				w(" style=\"margin-bottom:" + rp.GroupSpacing + "\"");
			wl(">");
			indent();
			iwl("<tr>");
			indent();
			iw("<td id=\"" + gid + "\"");
			WriteStyled(gid, look, hover);
			WriteAttributes(group.ToolTip, group.AccessKey, group.Enabled);
			WriteEvent("onclick", group.TargetUrl, click);
			// The url passed is empty, so a target url never suppresses the double-click handler;
			// Anchors drops only onclick.
			WriteEvent("ondblclick", "", doubleClick);
			wl(">");
			indent();
			iwl("<table cellspacing=\"0\" cellpadding=\"0\" width=\"100%\">");
			indent();
			iwl("<tr>");
			indent();
			RenderImageCell(HeaderImage(localHeader == null ? "" : localHeader.LeftCornerImage, header.LeftCornerImage), null);
			// The text's anchor carries the same call as the cell's onclick, which WriteEvent
			// drops when Anchors is set.
			RenderHeaderText(group, HeaderImage(localHeader == null ? "" : localHeader.Image, header.Image), click);
			RenderImageCell(HeaderImage(localHeader == null ? "" : localHeader.ExpansionIndicatorImage, header.ExpansionIndicatorImage), gid + "_ei");
			RenderImageCell(HeaderImage(localHeader == null ? "" : localHeader.RightCornerImage, header.RightCornerImage), null);
			outdent();
			iwl("</tr>");
			outdent();
			iwl("</table>");
			outdent();
			iwl("</td>");
			outdent();
			iwl("</tr>");

			if (expanded || upLevel)
				RenderItemsRow(group, gid, expanded, false);
			outdent();
			iwl("</table>");
		}

		// The header's text cell: its image and text, a link to the url or an anchor of the call.
		private void RenderHeaderText(Group group, string image, string call)
		{
			iw("<td width=\"100%\"");
			w(" align=\"" + group.TextAlign + "\"");
			if (rp.NoWrap)
				w(" nowrap");
			w(">");
			bool link = WriteLinkStart(group.TargetUrl, group.TargetFrame, call);
			if (image.Length > 0)
			{
				w("<img src=\"" + ImagePath(image) + "\"");
				w(" border=\"0\"");
				w(" align=\"absmiddle\"");
				w(" alt=\"\"");
				w("> ");
			}
			w(HttpUtility.HtmlEncode(group.Text));
			WriteLinkEnd(link);
			wl("</td>");
		}

		// A cell of one of the header's images, unless it has none.
		private void RenderImageCell(string image, string imageId)
		{
			if (image.Length == 0)
				return;
			iw("<td>");
			w("<img");
			if (imageId != null)
				w(" id=\"" + imageId + "\"");
			w(" src=\"" + ImagePath(image) + "\"");
			w(" border=\"0\"");
			w(" alt=\"\"");
			w(">");
			wl("</td>");
		}

		// A header image of the group's own header appearance, else of the control's.
		private static string HeaderImage(string own, string common)
		{
			return own.Length > 0 ? own : common;
		}
		#endregion ExplorerBar view

		#region items
		// The row of a group's items, hidden unless the group is selected or expanded; in the Listbar
		// view the cell is aligned to the top and fills the bar's height.
		private void RenderItemsRow(Group group, string gid, bool shown, bool fill)
		{
			iw("<tr");
			if (!shown)
				w(" style=\"display:none\"");
			wl(">");
			indent();
			iw("<td id=\"" + gid + "_items\"");
			WriteStyled(gid + "_items", Merge(group.GroupStyle, rp.DefaultGroupStyle), null);
			if (fill)
			{
				w(" valign=\"top\"");
				w(" height=\"100%\"");
			}
			wl(">");
			indent();
			RenderGroupContent(group);
			outdent();
			iwl("</td>");
			outdent();
			iwl("</tr>");
		}

		/// <summary>
		/// A group's content: its template or user control, else its items.
		/// </summary>
		private void RenderGroupContent(Group group)
		{
			// A template or user control replaces the items entirely.
			if (group.templateGroup != null)
			{
				wi();
				group.templateGroup.RenderControl(o);
				wl();
				return;
			}
			bool large = group.ResolveItemIconStyle() == ItemIconStyle.Large;
			bool fullRow = group.ResolveItemSelectionStyle() == ItemSelectionStyle.FullRowSelection;
			// NotSet falls back to the control's alignment.
			ImageTextAlign imageAlign = group.ImageTextAlign == ImageTextAlign.NotSet ? rp.ImageTextAlign : group.ImageTextAlign;
			iw("<table cellspacing=\"0\"");
			w(" cellpadding=\"2\"");
			w(" width=\"100%\"");
			wl(">");
			indent();
			foreach (Item item in group.Items)
				RenderItem(group, item, large, fullRow, imageAlign);
			outdent();
			iwl("</table>");
		}

		// An item's row: its cell, which is the item's element in full row selection, else holds the
		// item's span; the element carries the item's look, tooltip, access key and postback.
		private void RenderItem(Group group, Item item, bool large, bool fullRow, ImageTextAlign imageAlign)
		{
			// A reference comparison: only that very item object counts as selected.
			bool selected = item == rp.SelectedItem;
			// For example "Bar1_Group_0_Item_2". RenderInitScript builds the selected item's id
			// the same way.
			string iid = id + "_" + group.ID + "_" + item.ID;
			Style normal = Merge(item.DefaultStyle, group.DefaultItemStyle, rp.DefaultItemStyle);
			Style look = selected ? Merge(item.SelectedStyle, group.DefaultItemSelectedStyle, rp.DefaultItemSelectedStyle) : normal;
			if (selected && rp.MergeStyles)
				look.MergeWith(normal);
			Style hover = item.Enabled ? Merge(item.HoverStyle, group.DefaultItemHoverStyle, rp.DefaultItemHoverStyle) : null;
			// Unlike a group's, the item argument has no listbar prefix, e.g.
			// "Group_0_Item_2:ItemSelected".
			string call = item.Enabled && (!upLevel || lbar.PostBackItem) ? PostBack(group.ID + "_" + item.ID + ":ItemSelected") : null;

			iwl("<tr>");
			indent();
			iw("<td align=\"" + (item.Align.Length > 0 ? item.Align : group.ItemAlign) + "\"");
			if (rp.NoWrap)
				w(" nowrap");
			// In full row selection the cell itself is the element, so its attributes go before
			// the cell's closing '>'.
			if (fullRow)
				WriteItemElement(iid, look, hover, item, call);
			w(">");
			if (!fullRow)
			{
				w("<span");
				WriteItemElement(iid, look, hover, item, call);
				w(">");
			}
			bool link = WriteLinkStart(item.TargetUrl, item.TargetFrame, call);
			// SelectedImage is used only while the item is selected and the image is set;
			// otherwise Image is used.
			string image = selected && item.SelectedImage.Length > 0 ? item.SelectedImage : item.Image;
			if (image.Length > 0)
			{
				w("<img src=\"" + ImagePath(image) + "\"");
				w(" border=\"0\"");
				w(" alt=\"\"");
				// Large icons put the image above the text. Small ones align it beside the text.
				if (large)
				{
					w(">");
					w("<br>");
				}
				else
				{
					w(" align=\"" + lbar.ImageTextAlignToString(imageAlign) + "\"");
					w("> ");
				}
			}
			w(HttpUtility.HtmlEncode(item.Text));
			WriteLinkEnd(link);
			if (!fullRow)
				w("</span>");
			wl("</td>");
			outdent();
			iwl("</tr>");
		}

		// The attributes of an item's element.
		private void WriteItemElement(string iid, Style look, Style hover, Item item, string call)
		{
			w(" id=\"" + iid + "\"");
			WriteStyled(iid, look, hover);
			WriteAttributes(item.ToolTip, item.AccessKey, item.Enabled);
			WriteEvent("onclick", item.TargetUrl, call);
		}
		#endregion items

		#region init script
		/// <summary>
		/// The up-level client object's initialization, with its settings and the handler names of the ClientSideEvents.
		/// </summary>
		protected void RenderInitScript()
		{
			Item item = rp.SelectedItem;
			ClientSideEvents e = rp.ClientSideEvents;
			// Both arrays are positional, so inserting or reordering an entry shifts every later
			// value passed to igbar_initListbar. The selected item must belong to a group's
			// collection.
			string[] settings = {id, name, rp.ViewType.ToString(), lbar.SelectedGroup.ToString(),
				item == null ? "" : id + "_" + item.ownerItems.ownerGroup.ID + "_" + item.ID,
				rp.GroupExpandEffect.ToString(), rp.HeaderClickAction.ToString(), rp.KeepInView.ToString(),
				rp.AllowGroupMoving.ToString(), rp.ImageDirectory};
			string[] events = {e.InitializeListbar, e.BeforeItemSelected, e.AfterItemSelected, e.BeforeGroupSelected,
				e.AfterGroupSelected, e.BeforeGroupExpanded, e.AfterGroupExpanded, e.BeforeGroupCollapsed,
				e.AfterGroupCollapsed, e.MouseOver, e.MouseOut, e.BeforeGroupMove, e.AfterGroupMove, e.GroupDrag,
				e.HeaderClick, e.HeaderDoubleClick};
			iwl("<script type=\"text/javascript\">");
			indent();
			iwl("igbar_initListbar(" + ScriptArray(settings) + "," + ScriptArray(events) + ");");
			outdent();
			iwl("</script>");
		}

		private static string ScriptArray(string[] values)
		{
			StringBuilder array = new StringBuilder("[");
			for (int i = 0; i < values.Length; i++)
				array.Append((i > 0 ? "," : "") + "\"" + HttpUtility.JavaScriptStringEncode(values[i] == null ? "" : values[i]) + "\"");
			return array.Append("]").ToString();
		}
		#endregion init script

		#region helpers
		// The groups in VisibleIndex order; groups of the same VisibleIndex keep their collection order.
		private ArrayList OrderedGroups()
		{
			// A stable insertion: each group moves back only past groups of a greater
			// VisibleIndex. For example, VisibleIndex 2, 0, 2, 1 gives 0, 1, then the two 2s in
			// collection order.
			ArrayList ordered = new ArrayList();
			foreach (Group group in rp.Groups)
			{
				int at = ordered.Count;
				while (at > 0 && ((Group)ordered[at - 1]).VisibleIndex > group.VisibleIndex)
					at--;
				ordered.Insert(at, group);
			}
			return ordered;
		}

		// The call that posts back "<listbar>_Group_<n>:<event>".
		private string GroupPostBack(Group group, string eventName)
		{
			return PostBack(prefix + "_" + group.ID + ":" + eventName);
		}

		private string PostBack(string argument)
		{
			return "__doPostBack('" + name + "','" + argument + "')";
		}

		// A new style of the given styles, each filling in what the ones before it leave unset.
		private static Style Merge(params Style[] styles)
		{
			// Always returns a new style, so callers may MergeWith the result without changing the
			// sources. Null entries are skipped.
			Style merged = new Style();
			foreach (Style style in styles)
			{
				if (style != null)
					merged.MergeWith(style);
			}
			return merged;
		}

		// Adds the element's CSS rules, for its look and its hover look, and writes its class attribute.
		private void WriteStyled(string elementId, WebCtlStyle look, Style hover)
		{
			// Every element gets a rule, even an empty one. The hover rule is added only when the
			// hover look sets something.
			css.Append("#" + elementId + "{" + look.GetStyleAttributes(lbar).Value + "}");
			if (hover != null && !hover.IsEmpty())
				css.Append("#" + elementId + ":hover{" + hover.GetStyleAttributes(lbar).Value + "}");
			// look.CssClass is read without a null check.
			if (look.CssClass.Length > 0)
				w(" class=\"" + look.CssClass + "\"");
		}

		private void WriteAttributes(string toolTip, string accessKey, bool enabled)
		{
			if (toolTip.Length > 0)
				w(" title=\"" + HttpUtility.HtmlEncode(toolTip) + "\"");
			if (accessKey.Length > 0)
				w(" accesskey=\"" + HttpUtility.HtmlEncode(accessKey) + "\"");
			if (!enabled)
				w(" disabled=\"disabled\"");
		}

		// The handler attribute of a postback call, unless the element links to a url or the call is an anchor's href.
		private void WriteEvent(string eventName, string targetUrl, string call)
		{
			// Anchors drops only onclick, because the anchor's href carries that call instead.
			if (call == null || targetUrl.Length > 0 || (Anchors && eventName == "onclick"))
				return;
			w(" " + eventName + "=\"" + call + "\"");
			w(" style=\"cursor:pointer\"");
		}

		// Opens the content's link to the url, or its anchor of the postback call; true if it opened one.
		private bool WriteLinkStart(string targetUrl, string targetFrame, string call)
		{
			if (targetUrl.Length > 0)
			{
				w("<a href=\"" + HttpUtility.HtmlEncode(targetUrl) + "\"");
				if (targetFrame.Length > 0)
					w(" target=\"" + HttpUtility.HtmlEncode(targetFrame) + "\"");
				w(">");
				return true;
			}
			// Without Anchors the call stays in the onclick handler and no link is opened.
			if (call == null || !Anchors)
				return false;
			w("<a href=\"javascript:" + call + "\">");
			return true;
		}

		private void WriteLinkEnd(bool link)
		{
			if (link)
				w("</a>");
		}

		// An image name relative to ImageDirectory, unless it is a path or a url already.
		private string ImagePath(string image)
		{
			// The image must be non-empty, as its first character is read; callers check Length
			// first. For example, "icons\a.gif" becomes ImageDirectory + "icons/a.gif". Names
			// starting with '.', '/' or '~', or with a ':' after the first character, go through
			// ResolveUrl.
			image = image.Replace("\\", "/");
			if (image[0] == '.' || image[0] == '/' || image[0] == '~' || image.IndexOf(':') > 0)
				return HttpUtility.HtmlEncode(lbar.ResolveUrl(image));
			return HttpUtility.HtmlEncode(rp.ImageDirectory + image);
		}
		#endregion helpers
	}
}
