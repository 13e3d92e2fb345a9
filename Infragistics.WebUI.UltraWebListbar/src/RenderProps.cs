/*
 * Holds the listbar's control-level settings that the renderers read, and carries them across
 * postbacks in view state. Scalar settings live in a private StateBag, and each getter returns a
 * fixed default while its key is absent. The styles, the Groups, the ClientSideEvents and the
 * header appearance each keep their own state. SaveViewState and LoadViewState both walk the
 * States() list, with the bag's state in front of it and the selection indices after it. The
 * selection is saved as indices and turned back into objects once the Groups have reloaded.
 * TrackViewState has to run before any change that should outlive the request.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebSchedule;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Holds the control-level state of an UltraWebListbar that the renderers read, and keeps it
	/// in the view state: the control style, the Groups, AutoPostBack, ClientSideEvents, the default
	/// styles and header appearance, and the selection (by indices, since the Groups are rebuilt on load).
	/// </summary>
	internal class RenderProps : IStateManager
	{
		#region Member Variables

		private bool isTrackingViewState = false;
		/// <summary>
		/// Holds the scalar settings behind the properties below, with case-sensitive keys. A
		/// StateBag saves only the entries set while it is tracking, so a value set before
		/// TrackViewState is not kept for the next postback.
		/// </summary>
		private StateBag viewState = new StateBag(false);

		private UltraWebListbar ultraWebListbar;
		private Groups groups;
		/// <summary>
		/// Created on first read by the AutoPostBack property and handed this same bag.
		/// </summary>
		internal AutoPostBack autoPostBack = null;
		private ClientSideEvents clientSideEvents = new ClientSideEvents();

		private Style style = new Style();
		private Style defaultGroupStyle = new Style();
		private Style defaultItemStyle = new Style();
		private Style defaultItemSelectedStyle = new Style();
		private Style defaultItemHoverStyle = new Style();
		private Style defaultGroupButtonStyle = new Style();
		private Style defaultGroupButtonSelectedStyle = new Style();
		private Style defaultGroupButtonHoverStyle = new Style();
		private HeaderAppearance defaultGroupHeaderAppearance = new HeaderAppearance();

		/// <summary>
		/// The Listbar view's selected group index. It is kept out of the bag and saved as the
		/// first entry of the selection array.
		/// </summary>
		private int selectedGroup = 0;
		/// <summary>
		/// This is an object reference, so it is not put in the bag; SaveViewState turns it into
		/// its group and item indices.
		/// </summary>
		private Item selectedItem = null;

		// Set for each request by the control; not kept in the view state.
		internal string Name = null;
		internal string Browser = null;
		internal int BrowserVersion = 0;

		#endregion

		internal RenderProps(UltraWebListbar owner)
		{
			this.ultraWebListbar = owner;
			this.groups = new Groups(owner);
		}

		#region Properties

		internal UltraWebListbar UltraWebListbar
		{
			get { return ultraWebListbar; }
			set { ultraWebListbar = value; }
		}

		internal Groups Groups
		{
			get { return groups; }
		}

		internal AutoPostBack AutoPostBack
		{
			get
			{
				// Built on the first read; later reads return the same object.
				if (autoPostBack == null)
					autoPostBack = new AutoPostBack(viewState);
				return autoPostBack;
			}
		}

		internal ClientSideEvents ClientSideEvents
		{
			get { return clientSideEvents; }
		}

		internal Style Style
		{
			get { return style; }
			set { style = value; }
		}

		internal Item SelectedItem
		{
			get { return selectedItem; }
			set { selectedItem = value; }
		}

		internal int SelectedGroup
		{
			get { return selectedGroup; }
			set { selectedGroup = value; }
		}

		internal ViewType ViewType
		{
			// Each setting below falls back to its default while its key is missing from the bag,
			// so a listbar that never sets it renders the default.
			get { object o = viewState["ViewType"]; return o == null ? ViewType.Listbar : (ViewType)o; }
			set { viewState["ViewType"] = value; }
		}

		internal string ImageDirectory
		{
			get { object o = viewState["ImageDirectory"]; return o == null ? "/ig_common/weblistbar2/" : (string)o; }
			set { viewState["ImageDirectory"] = value; }
		}

		internal KeepInView KeepInView
		{
			get { object o = viewState["KeepInView"]; return o == null ? KeepInView.No : (KeepInView)o; }
			set { viewState["KeepInView"] = value; }
		}

		internal ExpandEffect GroupExpandEffect
		{
			get { object o = viewState["GroupExpandEffect"]; return o == null ? ExpandEffect.Slide : (ExpandEffect)o; }
			set { viewState["GroupExpandEffect"] = value; }
		}

		internal HeaderClickAction HeaderClickAction
		{
			get { object o = viewState["HeaderClickAction"]; return o == null ? HeaderClickAction.ExpandOnDoubleClick : (HeaderClickAction)o; }
			set { viewState["HeaderClickAction"] = value; }
		}

		internal Unit GroupSpacing
		{
			get { object o = viewState["GroupSpacing"]; return o == null ? Unit.Empty : (Unit)o; }
			set { viewState["GroupSpacing"] = value; }
		}

		internal AllowGroupMoving AllowGroupMoving
		{
			get { object o = viewState["AllowGroupMoving"]; return o == null ? AllowGroupMoving.None : (AllowGroupMoving)o; }
			set { viewState["AllowGroupMoving"] = value; }
		}

		internal bool MergeStyles
		{
			// Unset reads as false, and only a stored true turns merging on; NoWrap and
			// RenderAnchors read the same way.
			get { object o = viewState["MergeStyles"]; return o != null && (bool)o; }
			set { viewState["MergeStyles"] = value; }
		}

		internal bool NoWrap
		{
			get { object o = viewState["NoWrap"]; return o != null && (bool)o; }
			set { viewState["NoWrap"] = value; }
		}

		internal string JavaScriptFileNameCommon
		{
			get { object o = viewState["JavaScriptFileNameCommon"]; return o == null ? "/ig_common/scripts/ig_csom.js" : (string)o; }
			set { viewState["JavaScriptFileNameCommon"] = value; }
		}

		internal string JavaScriptFileName
		{
			get { object o = viewState["JavaScriptFileName"]; return o == null ? UltraWebListbar.JS_FileName : (string)o; }
			set { viewState["JavaScriptFileName"] = value; }
		}

		internal BrowserTarget BrowserTarget
		{
			get { object o = viewState["BrowserTarget"]; return o == null ? BrowserTarget.Auto : (BrowserTarget)o; }
			set { viewState["BrowserTarget"] = value; }
		}

		internal bool RenderAnchors
		{
			get { object o = viewState["RenderAnchors"]; return o != null && (bool)o; }
			set { viewState["RenderAnchors"] = value; }
		}

		internal ImageTextAlign ImageTextAlign
		{
			get { object o = viewState["ImageTextAlign"]; return o == null ? ImageTextAlign.Middle : (ImageTextAlign)o; }
			set { viewState["ImageTextAlign"] = value; }
		}

		internal Unit BarWidth
		{
			get { object o = viewState["BarWidth"]; return o == null ? Unit.Empty : (Unit)o; }
			set { viewState["BarWidth"] = value; }
		}

		internal ItemSelectionStyle ItemSelectionStyle
		{
			get { object o = viewState["ItemSelectionStyle"]; return o == null ? ItemSelectionStyle.FullRowSelection : (ItemSelectionStyle)o; }
			set { viewState["ItemSelectionStyle"] = value; }
		}

		internal ItemIconStyle ItemIconStyle
		{
			get { object o = viewState["ItemIconStyle"]; return o == null ? ItemIconStyle.Large : (ItemIconStyle)o; }
			set { viewState["ItemIconStyle"] = value; }
		}

		internal Style DefaultGroupStyle
		{
			get { return defaultGroupStyle; }
			set { defaultGroupStyle = value; }
		}

		internal Style DefaultItemStyle
		{
			get { return defaultItemStyle; }
			set { defaultItemStyle = value; }
		}

		internal Style DefaultItemSelectedStyle
		{
			get { return defaultItemSelectedStyle; }
			set { defaultItemSelectedStyle = value; }
		}

		internal Style DefaultItemHoverStyle
		{
			get { return defaultItemHoverStyle; }
			set { defaultItemHoverStyle = value; }
		}

		internal Style DefaultGroupButtonStyle
		{
			get { return defaultGroupButtonStyle; }
			set { defaultGroupButtonStyle = value; }
		}

		internal Style DefaultGroupButtonSelectedStyle
		{
			get { return defaultGroupButtonSelectedStyle; }
			set { defaultGroupButtonSelectedStyle = value; }
		}

		internal Style DefaultGroupButtonHoverStyle
		{
			get { return defaultGroupButtonHoverStyle; }
			set { defaultGroupButtonHoverStyle = value; }
		}

		internal HeaderAppearance DefaultGroupHeaderAppearance
		{
			get { return defaultGroupHeaderAppearance; }
			set { defaultGroupHeaderAppearance = value; }
		}

		#endregion

		#region Default looks

		/// <summary>
		/// The Outlook 2000 listbar: gray buttons over a dark gray pane, white item text under large icons.
		/// Only the control-level defaults change; what is set on a Group or Item stays.
		/// </summary>
		internal void SetDefaultListbarStyles()
		{
			// Set directly rather than through SetLook, so the control style keeps any other
			// properties it has, such as its CssClass or Height.
			style.BackColor = Color.FromArgb(0x80, 0x80, 0x80);
			style.BorderStyle = BorderStyle.Inset;
			style.BorderWidth = Unit.Pixel(2);

			// Outset gets a one-pixel width from SetLook, so every button has a 1px outset border
			// in the control color with black 8pt text. The 22px height comes after the call
			// because SetLook's Reset would clear it.
			SetLook(defaultGroupButtonStyle, SystemColors.Control, Color.Black, BorderStyle.Outset, false);
			defaultGroupButtonStyle.Height = Unit.Pixel(22);
			SetLook(defaultGroupButtonHoverStyle, Color.Empty, Color.Empty, BorderStyle.Outset, false);
			SetLook(defaultGroupButtonSelectedStyle, Color.Empty, Color.Empty, BorderStyle.Inset, false);

			// Emptied, so the items' pane writes no rules of its own in this look.
			defaultGroupStyle.Reset();
			SetLook(defaultItemStyle, Color.Empty, Color.White, BorderStyle.NotSet, false);
			SetLook(defaultItemHoverStyle, Color.Empty, Color.Empty, BorderStyle.Outset, false);
			SetLook(defaultItemSelectedStyle, Color.Empty, Color.Empty, BorderStyle.Inset, false);
		}

		/// <summary>
		/// The Outlook explorer bar: blue headers with bold white text over light blue Group panes,
		/// blue item text that lightens on hover. Only the control-level defaults change; what is set
		/// on a Group or Item stays.
		/// </summary>
		internal void SetDefaultExplorerBarStyles()
		{
			// NotSet and an empty width undo the inset 2px border that the Listbar look gives, for
			// a listbar switched from one look to the other.
			style.BackColor = Color.FromArgb(0x7B, 0xA2, 0xE7);
			style.BorderStyle = BorderStyle.NotSet;
			style.BorderWidth = Unit.Empty;

			SetLook(defaultGroupHeaderAppearance.ExpandedAppearance.Style, Color.FromArgb(0x21, 0x5D, 0xC6), Color.White, BorderStyle.NotSet, true);
			SetLook(defaultGroupHeaderAppearance.CollapsedAppearance.Style, Color.FromArgb(0x21, 0x5D, 0xC6), Color.White, BorderStyle.NotSet, true);
			SetLook(defaultGroupHeaderAppearance.HoverAppearance.Style, Color.Empty, Color.FromArgb(0x42, 0x8E, 0xFF), BorderStyle.NotSet, true);

			SetLook(defaultGroupStyle, Color.FromArgb(0xD6, 0xDF, 0xF7), Color.Empty, BorderStyle.Solid, false);
			// Set after SetLook, whose Reset would clear it; Solid has already given the pane a
			// 1px width.
			defaultGroupStyle.BorderColor = Color.White;
			SetLook(defaultItemStyle, Color.Empty, Color.FromArgb(0x21, 0x5D, 0xC6), BorderStyle.NotSet, false);
			SetLook(defaultItemHoverStyle, Color.Empty, Color.FromArgb(0x42, 0x8E, 0xFF), BorderStyle.NotSet, false);
			// Added after SetLook for the same reason: its Reset clears the font settings.
			defaultItemHoverStyle.Font.Underline = true;
			SetLook(defaultItemSelectedStyle, Color.Empty, Color.Empty, BorderStyle.NotSet, true);
		}

		// Tracks the style first, so that a look set after TrackViewState is kept in the view state.
		private void SetLook(Style s, Color back, Color fore, BorderStyle border, bool bold)
		{
			if (isTrackingViewState)
				((IStateManager)s).TrackViewState();
			s.Reset();
			s.BackColor = back;
			s.ForeColor = fore;
			s.BorderStyle = border;
			// Any border style except NotSet gets exactly one pixel, so Inset gives a 1px inset
			// border. NotSet leaves the width empty, and no width rule is written.
			s.BorderWidth = border == BorderStyle.NotSet ? Unit.Empty : Unit.Pixel(1);
			s.Font.Names = new string[] {"Tahoma", "Verdana", "sans-serif"};
			s.Font.Size = FontUnit.Point(8);
			// Only true is set; for false, the Reset above has already cleared Bold, so the style
			// leaves it unset.
			if (bold)
				s.Font.Bold = true;
		}

		#endregion

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			// The flag goes up first, so a later SetLook call tracks each style before resetting
			// it.
			isTrackingViewState = true;
			((IStateManager)viewState).TrackViewState();
			foreach (IStateManager state in States())
				state.TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			IStateManager[] states = States();
			// The layout is: [0] the bag, [1..11] the States() parts in order, and [12] the
			// selection, 13 entries in all. LoadViewState checks that count.
			object[] saved = new object[states.Length + 2];
			saved[0] = ((IStateManager)viewState).SaveViewState();
			for (int i = 0; i < states.Length; i++)
				saved[i + 1] = states[i].SaveViewState();
			int groupIndex = -1;
			// An item with a negative Index saves as no selection, and both indices stay -1: with
			// group 2 selected, the result is {2, -1, -1}. With item 3 of group 1 selected, it is
			// {selectedGroup, 1, 3}.
			int itemIndex = selectedItem == null ? -1 : selectedItem.Index;
			if (itemIndex >= 0)
				groupIndex = selectedItem.ownerItems.ownerGroup.Index;
			saved[states.Length + 1] = new int[] {selectedGroup, groupIndex, itemIndex};
			return saved;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			// Null means nothing was saved, so the current settings stay as they are.
			if (savedState == null)
				return;
			object[] saved = (object[])savedState;
			IStateManager[] states = States();
			// A saved array of another length can't be matched slot by slot to the parts, so it is
			// rejected rather than loaded into the wrong ones.
			if (saved.Length != states.Length + 2)
				throw new ArgumentException("Invalid ViewState");
			// ViewType first: reloading the Groups clears the selection, which depends on it.
			((IStateManager)viewState).LoadViewState(saved[0]);
			// Copies the groups that exist before their state loads and leaves the copy on the
			// Groups as oldGroups.
			groups.oldGroups = new ArrayList(groups);
			for (int i = 0; i < states.Length; i++)
				states[i].LoadViewState(saved[i + 1]);
			int[] selection = (int[])saved[states.Length + 1];
			// Set after the Groups have loaded, so it replaces whatever their reload left in the
			// selection.
			selectedGroup = selection[0];
			// With no saved item, the group index is -1. A null lookup result leaves no selected
			// item.
			Group group = groups[selection[1]];
			selectedItem = group == null ? null : group.Items[selection[2]];
		}

		// The parts with their own state, in the order they are saved.
		private IStateManager[] States()
		{
			// Save and load both index into this list. Adding, removing or reordering an entry
			// moves every slot after it and changes the count that LoadViewState checks.
			return new IStateManager[] {style, groups, clientSideEvents, defaultGroupStyle,
				defaultItemStyle, defaultItemSelectedStyle, defaultItemHoverStyle,
				defaultGroupButtonStyle, defaultGroupButtonSelectedStyle, defaultGroupButtonHoverStyle,
				defaultGroupHeaderAppearance};
		}

		#endregion
	}
}
