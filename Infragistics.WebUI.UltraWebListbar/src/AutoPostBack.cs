using System.Web.UI;
using System.ComponentModel;






namespace Infragistics.WebUI.UltraWebListbar {
	/// <summary>
	/// This class defines the events that will cause a postback, and/or have server-side event hanlding code.
	/// </summary>
	public class AutoPostBack {

		// ViewState keys
		internal const string GroupExpandedID  = "APB_A";
		/// <summary>
		/// The StateBag is passed in by the owner, so these keys must stay distinct from any other
		/// key stored in the same bag.
		/// </summary>
		internal const string GroupCollapsedID = "APB_B";
		internal const string GroupClickedID   = "APB_C";
		internal const string ItemClickedID    = "APB_D";



		private StateBag viewState;

		internal AutoPostBack(StateBag viewState) {
			this.viewState = viewState;
		}
		
		private StateBag ViewState {
			get { return viewState; }
		}
		
		/// <summary>
		/// Indicates whether expanding a group causes a postback.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		DefaultValue(true),
		LocalizedDescription("LD_AutoPostBack_GroupExpanded")
		]
		public bool GroupExpanded { 
			get { 
				object oValue = ViewState[GroupExpandedID];
				// An unset key or a non-bool value reads as true, matching DefaultValue(true);
				// change both together.
				return (oValue is bool) ? (bool)oValue : true;
			} 
			set {
				ViewState[GroupExpandedID] = value;  		
			}
		}

		/// <summary>
		/// Indicates whether collapsing a group causes a postback.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_AutoPostBack_GroupCollapsed")
		]
		public bool GroupCollapsed { 
			get { 
				object oValue = ViewState[GroupCollapsedID];
				return (oValue is bool) ? (bool)oValue : true;
			} 
			set {
				ViewState[GroupCollapsedID] = value;  		
			}
		}

		/// <summary>
		/// Indicates whether clicking a group causes a postback.
		/// </summary>
		[
		NotifyParentPropertyAttribute(true),
		DefaultValue(true),
		LocalizedDescription("LD_AutoPostBack_GroupClicked")
		]
		public bool GroupClicked { 
			get { 
				object oValue = ViewState[GroupClickedID];
				return (oValue is bool) ? (bool)oValue : true;
			} 
			set {
				ViewState[GroupClickedID] = value;  		
			}
		}

		/// <summary>
		/// Indicates whether clicking an item causes a postback.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentPropertyAttribute(true),
		LocalizedDescription("LD_AutoPostBack_ItemClicked")
		]
		public bool ItemClicked { 
			get { 
				object oValue = ViewState[ItemClickedID];
				return (oValue is bool) ? (bool)oValue : true;
			} 
			set {
				ViewState[ItemClickedID] = value;  		
			}
		}

		/// <summary>
		/// Displays a textual representation of this object inside the Properties grid.
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			string s = string.Empty;
			if (!IsEmpty()){
				// A missing resource leaves the text empty instead of failing the Properties grid.
				try {
					s = SR.GetString("ToString_HasData");
				}
				catch (System.Resources.MissingManifestResourceException) {}
			}
			return s;
		}

		/// <summary>
		/// Resets all postback properties to their default value.
		/// </summary>
		public void Reset() {
			// Removing the keys, rather than storing true, lets each getter fall back to its
			// default and leaves no entry in the bag.
			if (ViewState[GroupExpandedID] != null ) {
				ViewState.Remove(GroupExpandedID);
			}
			if (ViewState[GroupCollapsedID] != null ) {
				ViewState.Remove(GroupCollapsedID);
			}
			if (ViewState[GroupClickedID] != null ) {
				ViewState.Remove(GroupClickedID);
			}
			if (ViewState[ItemClickedID] != null ) {
				ViewState.Remove(ItemClickedID);
			}
		}

		/// <summary>
		/// Indicates if no event causes a postback
		/// </summary>
		/// <returns></returns>
		internal bool IsEmpty() {
			// True only when all four are false. An unset key reads as true, so a new object is
			// never empty.
			return (!GroupExpanded && !GroupCollapsed &&
					!GroupClicked && !ItemClicked);
		}
	}
}
