using System.Text;
using System.Web;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The DHTML Listbar for up-level browsers (and the designer): every group's items are written,
	/// those of the groups not selected hidden, and the client object switches between them.
	/// </summary>
	internal class RenderUpLevelListbar : LbarRendererBase
	{
		/// <summary>
		/// The true passed to the base marks the up-level renderers; every down-level renderer
		/// passes false.
		/// </summary>
		internal RenderUpLevelListbar(RenderProps rp) : base(rp, true)
		{
		}

		protected override void RenderBar()
		{
			RenderListbarView();
			// Only the up-level renderers write the init script; the down-level ones write the
			// view alone and depend on postbacks.
			RenderInitScript();
		}
	}

	/// <summary>
	/// The DHTML Outlook-style ExplorerBar for up-level browsers: every group's items are written,
	/// those of collapsed groups hidden, and the client object expands and collapses them.
	/// </summary>
	internal class RenderUpLevelExplorerBar : LbarRendererBase
	{
		internal RenderUpLevelExplorerBar(RenderProps rp) : base(rp, true)
		{
		}

		protected override void RenderBar()
		{
			RenderExplorerBarView();
			RenderInitScript();
		}
	}

	/// <summary>
	/// The down-level Listbar for IE4: only the selected group's items are written, and a click on a
	/// group button or an item posts back.
	/// </summary>
	internal class RenderDownLevelListbarIE : LbarRendererBase
	{
		internal RenderDownLevelListbarIE(RenderProps rp) : base(rp, false)
		{
		}

		protected override void RenderBar()
		{
			RenderListbarView();
		}
	}

	/// <summary>
	/// The down-level Listbar for Netscape and other browsers: as for IE4, but postbacks are anchors,
	/// and the hidden field posts the selection and the group order back (SelectedIndex, GroupOrder).
	/// </summary>
	internal class RenderDownLevelListbarNS : RenderDownLevelListbarIE
	{
		internal RenderDownLevelListbarNS(RenderProps rp) : base(rp)
		{
		}

		/// <summary>
		/// Always true for this renderer, whatever RenderAnchors holds on the control, so its
		/// postbacks are written as anchors.
		/// </summary>
		protected override bool Anchors
		{
			get { return true; }
		}

		// The client state XML that LoadPostData reads: url-encoded as a whole and each attribute again.
		// SelectedIndex only while the selected item's group is open: its setter opens the item's group.
		protected override string HiddenValue()
		{
			StringBuilder state = new StringBuilder("<UltraWebListbar");
			Item item = rp.SelectedItem;
			// An item with a negative Index, or one outside the shown group, posts no
			// SelectedIndex, so the selection is left as the server last set it.
			if (item != null && item.Index >= 0 && item.ownerItems.ownerGroup.Index == lbar.SelectedGroup)
				state.Append(" SelectedIndex=\"").Append(HttpUtility.UrlEncode(item.ownerItems.ownerGroup.Index + "i" + item.Index)).Append("\"");
			state.Append(" GroupOrder=\"").Append(HttpUtility.UrlEncode(GroupOrder())).Append("\"");
			state.Append(" />");
			// LoadPostData url-decodes the whole value once and ProcessXmlData decodes each
			// attribute again, so both layers of encoding are needed. The outer HtmlEncode keeps
			// the value intact inside the field's attribute.
			return HttpUtility.HtmlEncode(HttpUtility.UrlEncode(state.ToString()));
		}

		// The groups' VisibleIndex values in collection order, separated by 'i'.
		private string GroupOrder()
		{
			StringBuilder order = new StringBuilder();
			// Example: three groups with VisibleIndex 2, 0 and 1 give "2i0i1". A single group with
			// a one-digit index gives one character, which the GroupOrder setter ignores.
			foreach (Group group in rp.Groups)
			{
				if (order.Length > 0)
					order.Append('i');
				order.Append(group.VisibleIndex);
			}
			return order.ToString();
		}
	}

	/// <summary>
	/// The down-level ExplorerBar: only the expanded groups' items are written, and a click on a
	/// header posts the group's expansion or collapse back.
	/// </summary>
	internal class RenderDownLevelExplorerBar : LbarRendererBase
	{
		internal RenderDownLevelExplorerBar(RenderProps rp) : base(rp, false)
		{
		}

		protected override void RenderBar()
		{
			RenderExplorerBarView();
		}
	}
}
