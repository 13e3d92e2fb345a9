using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Base of the listbar renderers. It writes the groups in VisibleIndex order, each as a button
	/// (Listbar view) or a header (ExplorerBar view) followed by its items, its template or its user
	/// control, then the CSS rules of the styles and the hidden field that carries the client state.
	/// Up-level renderers leave group and item switching to the client script and post back only for
	/// the AutoPostBack events that have a handler; down-level ones have no client script, so every
	/// click posts back, and only the selected or expanded groups' items are written.
	/// </summary>
	internal abstract class LbarRendererBase
	{
		protected RenderProps rp;
		protected HtmlTextWriter o;
		protected UltraWebListbar lbar;
		protected bool upLevel;
		// the postback target (UniqueID), the prefix of element ids (ClientID), and that prefix without
		// '_': RaisePostBackEvent takes a group's index from the third '_' field of "<listbar>_Group_<n>"
		protected string name;
		protected string id;
		private string prefix;
		private StringBuilder css;

		protected LbarRendererBase(RenderProps rp, bool upLevel)
		{
			this.rp = rp;
			this.upLevel = upLevel;
		}

		/// <summary>
		/// Registers the client script files on the page.
		/// </summary>
		internal void RenderGeneralJavaScript(Page page)
		{
			page.ClientScript.RegisterClientScriptInclude(typeof(UltraWebListbar), "ig_csom", rp.JavaScriptFileNameCommon);
			page.ClientScript.RegisterClientScriptInclude(typeof(UltraWebListbar), "ig_weblistbar", rp.JavaScriptFileName);
		}

		/// <summary>
		/// Writes the whole control.
		/// </summary>
		internal void Render(HtmlTextWriter output)
		{
			o = output;
			lbar = rp.UltraWebListbar;
			name = rp.Name != null ? rp.Name : lbar.UniqueID;
			id = lbar.ClientID;
			prefix = id.Replace("_", "");
			css = new StringBuilder();
			o.Write("<input type=\"hidden\" name=\"" + name + "_hidden\" id=\"" + id + "_hidden\" value=\"" + HiddenValue() + "\" />");
			RenderBar();
			o.Write("<style type=\"text/css\">" + css.ToString() + "</style>");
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

		#region Views

		/// <summary>
		/// The Listbar view: a button per group, and the selected group's items below its button.
		/// </summary>
		protected void RenderListbarView()
		{
			int selected = lbar.SelectedGroup;
			o.Write("<table id=\"" + id + "\"" + Styled(id, rp.Style, null) + " cellspacing=\"0\" cellpadding=\"0\"" + Attributes(lbar.ToolTip, "", true) + ">");
			foreach (Group group in OrderedGroups())
			{
				bool isSelected = group.Index == selected;
				string gid = id + "_" + group.ID;
				Style button = Merge(group.ButtonStyle, rp.DefaultGroupButtonStyle);
				Style look = isSelected ? Merge(group.ButtonSelectedStyle, rp.DefaultGroupButtonSelectedStyle) : button;
				if (isSelected && rp.MergeStyles)
					look.MergeWith(button);
				Style hover = group.Enabled ? Merge(group.ButtonHoverStyle, rp.DefaultGroupButtonHoverStyle) : null;
				string call = group.Enabled && (!upLevel || lbar.PostBackGroup) ? GroupPostBack(group, "GroupSelected") : null;
				o.Write("<tr><td id=\"" + gid + "\"" + Styled(gid, look, hover) + " align=\"" + group.TextAlign + "\"" + BarWidth()
					+ Attributes(group.ToolTip, group.AccessKey, group.Enabled) + Event("onclick", group.TargetUrl, call) + ">");
				WriteContent(HttpUtility.HtmlEncode(group.Text), group.TargetUrl, group.TargetFrame, call);
				o.Write("</td></tr>");
				if (isSelected || upLevel)
				{
					o.Write("<tr" + (isSelected ? "" : " style=\"display:none\"") + "><td id=\"" + gid + "_items\"" + Styled(gid + "_items", Merge(group.GroupStyle, rp.DefaultGroupStyle), null) + " valign=\"top\" height=\"100%\">");
					RenderGroupContent(group);
					o.Write("</td></tr>");
				}
				if (!rp.GroupSpacing.IsEmpty)
					o.Write("<tr><td style=\"height:" + rp.GroupSpacing + "\"></td></tr>");
			}
			o.Write("</table>");
		}

		/// <summary>
		/// The ExplorerBar view: a header per group with its expansion indicator, and the items of each
		/// expanded group below its header.
		/// </summary>
		protected void RenderExplorerBarView()
		{
			o.Write("<div id=\"" + id + "\"" + Styled(id, rp.Style, null) + Attributes(lbar.ToolTip, "", true) + ">");
			foreach (Group group in OrderedGroups())
			{
				bool expanded = group.Expanded;
				string gid = id + "_" + group.ID;
				HeaderAppearance local = group.HasHeaderAppearance() ? group.HeaderAppearance : null;
				HeaderAppearance common = rp.DefaultGroupHeaderAppearance;
				HeaderStyle header = expanded ? common.ExpandedAppearance : common.CollapsedAppearance;
				HeaderStyle localHeader = local == null ? null : expanded ? local.ExpandedAppearance : local.CollapsedAppearance;
				Style look = Merge(localHeader == null ? null : localHeader.Style, header.Style);
				Style hover = group.Enabled ? Merge(local == null ? null : local.HoverAppearance.Style, common.HoverAppearance.Style) : null;

				string toggle = expanded ? "GroupCollapsed" : "GroupExpanded";
				bool postToggle = !upLevel || (expanded ? lbar.PostBackGroupCollapsed : lbar.PostBackGroupExpanded);
				string toggleCall = group.Enabled && postToggle ? GroupPostBack(group, toggle) : null;
				string selectCall = group.Enabled && upLevel && lbar.PostBackGroup ? GroupPostBack(group, "GroupSelected") : null;
				string click = toggleCall;
				string doubleClick = null;
				if (upLevel && rp.HeaderClickAction == HeaderClickAction.ExpandOnDoubleClick)
				{
					click = selectCall;
					doubleClick = toggleCall;
				}
				else if (click == null)
					click = selectCall;

				o.Write("<table cellspacing=\"0\" cellpadding=\"0\" width=\"" + (rp.BarWidth.IsEmpty ? "100%" : rp.BarWidth.ToString()) + "\""
					+ (rp.GroupSpacing.IsEmpty ? "" : " style=\"margin-bottom:" + rp.GroupSpacing + "\"") + ">");
				o.Write("<tr><td id=\"" + gid + "\"" + Styled(gid, look, hover) + Attributes(group.ToolTip, group.AccessKey, group.Enabled)
					+ Event("onclick", group.TargetUrl, click) + Event("ondblclick", "", doubleClick) + ">");
				o.Write("<table cellspacing=\"0\" cellpadding=\"0\" width=\"100%\"><tr>");
				WriteImageCell(HeaderImage(localHeader, header, delegate(HeaderStyle h) { return h.LeftCornerImage; }), null);
				o.Write("<td width=\"100%\" align=\"" + group.TextAlign + "\"" + (rp.NoWrap ? " nowrap" : "") + ">");
				string image = HeaderImage(localHeader, header, delegate(HeaderStyle h) { return h.Image; });
				WriteContent((image.Length > 0 ? "<img src=\"" + ImagePath(image) + "\" border=\"0\" align=\"absmiddle\" alt=\"\"> " : "")
					+ HttpUtility.HtmlEncode(group.Text), group.TargetUrl, group.TargetFrame, click);
				o.Write("</td>");
				WriteImageCell(HeaderImage(localHeader, header, delegate(HeaderStyle h) { return h.ExpansionIndicatorImage; }), gid + "_ei");
				WriteImageCell(HeaderImage(localHeader, header, delegate(HeaderStyle h) { return h.RightCornerImage; }), null);
				o.Write("</tr></table></td></tr>");
				if (expanded || upLevel)
				{
					o.Write("<tr" + (expanded ? "" : " style=\"display:none\"") + "><td id=\"" + gid + "_items\"" + Styled(gid + "_items", Merge(group.GroupStyle, rp.DefaultGroupStyle), null) + ">");
					RenderGroupContent(group);
					o.Write("</td></tr>");
				}
				o.Write("</table>");
			}
			o.Write("</div>");
		}

		/// <summary>
		/// A group's content: its template or user control, else its items.
		/// </summary>
		private void RenderGroupContent(Group group)
		{
			if (group.templateGroup != null)
			{
				group.templateGroup.RenderControl(o);
				return;
			}
			bool large = group.ResolveItemIconStyle() == ItemIconStyle.Large;
			bool fullRow = group.ResolveItemSelectionStyle() == ItemSelectionStyle.FullRowSelection;
			ImageTextAlign imageAlign = group.ImageTextAlign == ImageTextAlign.NotSet ? rp.ImageTextAlign : group.ImageTextAlign;
			o.Write("<table cellspacing=\"0\" cellpadding=\"2\" width=\"100%\">");
			foreach (Item item in group.Items)
			{
				bool selected = item == rp.SelectedItem;
				string iid = id + "_" + group.ID + "_" + item.ID;
				Style normal = Merge(item.DefaultStyle, group.DefaultItemStyle, rp.DefaultItemStyle);
				Style look = selected ? Merge(item.SelectedStyle, group.DefaultItemSelectedStyle, rp.DefaultItemSelectedStyle) : normal;
				if (selected && rp.MergeStyles)
					look.MergeWith(normal);
				Style hover = item.Enabled ? Merge(item.HoverStyle, group.DefaultItemHoverStyle, rp.DefaultItemHoverStyle) : null;
				string call = item.Enabled && (!upLevel || lbar.PostBackItem) ? PostBack(group.ID + "_" + item.ID + ":ItemSelected") : null;
				string element = " id=\"" + iid + "\"" + Styled(iid, look, hover) + Attributes(item.ToolTip, item.AccessKey, item.Enabled) + Event("onclick", item.TargetUrl, call);

				o.Write("<tr><td align=\"" + (item.Align.Length > 0 ? item.Align : group.ItemAlign) + "\"" + (rp.NoWrap ? " nowrap" : "") + (fullRow ? element : "") + ">");
				if (!fullRow)
					o.Write("<span" + element + ">");
				string image = selected && item.SelectedImage.Length > 0 ? item.SelectedImage : item.Image;
				string html = HttpUtility.HtmlEncode(item.Text);
				if (image.Length > 0)
					html = "<img src=\"" + ImagePath(image) + "\" border=\"0\" alt=\"\"" + (large ? "><br>" : " align=\"" + lbar.ImageTextAlignToString(imageAlign) + "\"> ") + html;
				WriteContent(html, item.TargetUrl, item.TargetFrame, call);
				o.Write(fullRow ? "</td></tr>" : "</span></td></tr>");
			}
			o.Write("</table>");
		}

		/// <summary>
		/// The up-level client object's initialization, with its settings and the handler names of the ClientSideEvents.
		/// </summary>
		protected void RenderInitScript()
		{
			Item item = rp.SelectedItem;
			ClientSideEvents e = rp.ClientSideEvents;
			string[] settings = {id, name, rp.ViewType.ToString(), lbar.SelectedGroup.ToString(),
				item == null ? "" : id + "_" + item.ownerItems.ownerGroup.ID + "_" + item.ID,
				rp.GroupExpandEffect.ToString(), rp.HeaderClickAction.ToString(), rp.KeepInView.ToString(),
				rp.AllowGroupMoving.ToString(), rp.ImageDirectory};
			string[] events = {e.InitializeListbar, e.BeforeItemSelected, e.AfterItemSelected, e.BeforeGroupSelected,
				e.AfterGroupSelected, e.BeforeGroupExpanded, e.AfterGroupExpanded, e.BeforeGroupCollapsed,
				e.AfterGroupCollapsed, e.MouseOver, e.MouseOut, e.BeforeGroupMove, e.AfterGroupMove, e.GroupDrag,
				e.HeaderClick, e.HeaderDoubleClick};
			o.Write("<script type=\"text/javascript\">igbar_initListbar(" + ScriptArray(settings) + "," + ScriptArray(events) + ");</script>");
		}

		#endregion

		#region Helpers

		// The groups in VisibleIndex order; groups of the same VisibleIndex keep their collection order.
		private ArrayList OrderedGroups()
		{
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
			Style merged = new Style();
			foreach (Style style in styles)
			{
				if (style != null)
					merged.MergeWith(style);
			}
			return merged;
		}

		// Adds the element's CSS rules, for its look and its hover look, and returns its class attribute.
		private string Styled(string elementId, System.Web.UI.WebControls.Style look, Style hover)
		{
			css.Append("#" + elementId + "{" + look.GetStyleAttributes(lbar).Value + "}");
			if (hover != null && !hover.IsEmpty())
				css.Append("#" + elementId + ":hover{" + hover.GetStyleAttributes(lbar).Value + "}");
			return look.CssClass.Length > 0 ? " class=\"" + look.CssClass + "\"" : "";
		}

		private static string Attributes(string toolTip, string accessKey, bool enabled)
		{
			return (toolTip.Length > 0 ? " title=\"" + HttpUtility.HtmlEncode(toolTip) + "\"" : "")
				+ (accessKey.Length > 0 ? " accesskey=\"" + HttpUtility.HtmlEncode(accessKey) + "\"" : "")
				+ (enabled ? "" : " disabled=\"disabled\"");
		}

		// The handler attribute of a postback call, unless the element links to a url or the call is an anchor's href.
		private string Event(string eventName, string targetUrl, string call)
		{
			if (call == null || targetUrl.Length > 0 || (Anchors && eventName == "onclick"))
				return "";
			return " " + eventName + "=\"" + call + "\" style=\"cursor:pointer\"";
		}

		// Writes the content as a link to the url, as an anchor of the postback call, or plain.
		private void WriteContent(string html, string targetUrl, string targetFrame, string call)
		{
			if (targetUrl.Length > 0)
				o.Write("<a href=\"" + HttpUtility.HtmlEncode(targetUrl) + "\"" + (targetFrame.Length > 0 ? " target=\"" + HttpUtility.HtmlEncode(targetFrame) + "\"" : "") + ">" + html + "</a>");
			else if (call != null && Anchors)
				o.Write("<a href=\"javascript:" + call + "\">" + html + "</a>");
			else
				o.Write(html);
		}

		private void WriteImageCell(string image, string imageId)
		{
			if (image.Length > 0)
				o.Write("<td><img" + (imageId == null ? "" : " id=\"" + imageId + "\"") + " src=\"" + ImagePath(image) + "\" border=\"0\" alt=\"\"></td>");
		}

		// A header image from the group's header appearance, else from the control's.
		private static string HeaderImage(HeaderStyle local, HeaderStyle common, Converter<HeaderStyle, string> image)
		{
			string url = local == null ? "" : image(local);
			return url.Length > 0 ? url : image(common);
		}

		// An image name relative to ImageDirectory, unless it is a path or a url already.
		private string ImagePath(string image)
		{
			image = image.Replace("\\", "/");
			if (image[0] == '.' || image[0] == '/' || image[0] == '~' || image.IndexOf(':') > 0)
				return HttpUtility.HtmlEncode(lbar.ResolveUrl(image));
			return HttpUtility.HtmlEncode(rp.ImageDirectory + image);
		}

		private string BarWidth()
		{
			return rp.BarWidth.IsEmpty ? "" : " width=\"" + rp.BarWidth + "\"";
		}

		private static string ScriptArray(string[] values)
		{
			StringBuilder array = new StringBuilder("[");
			for (int i = 0; i < values.Length; i++)
				array.Append((i > 0 ? "," : "") + "\"" + HttpUtility.JavaScriptStringEncode(values[i] == null ? "" : values[i]) + "\"");
			return array.Append("]").ToString();
		}

		#endregion
	}
}
