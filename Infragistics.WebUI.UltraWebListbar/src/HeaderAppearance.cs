/*
 * Holds three HeaderStyle objects for a header's expanded, collapsed and hover states, plus a
 * lazily created StateBag of its own. The state is saved as a four-slot array in the order: own
 * bag, expanded, collapsed, hover. LoadViewState requires exactly that length and restores only
 * the slots that are non-null. Tracking is passed down to every child style that is not null, and
 * an empty child leaves its slot null.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	public class HeaderAppearance : IStateManager
	{
		#region  Instance Variables
		private HeaderStyle	expandedStyle;
		private HeaderStyle	hoverStyle ;
		private HeaderStyle	collapsedStyle;
		private bool isTrackingViewState = false;
		private StateBag _viewState;
		#endregion
		#region  Constructor

		/// <summary>
		/// Each default indicator image is set before tracking starts. It is still saved later,
		/// because HeaderStyle.SaveViewState marks all its keys dirty.
		/// </summary>
		public HeaderAppearance()
		{
			this.expandedStyle = new HeaderStyle();
			this.expandedStyle.ExpansionIndicatorImage = "uparrows_white.gif";
			((IStateManager)this.expandedStyle).TrackViewState();
			this.collapsedStyle = new HeaderStyle();
			this.collapsedStyle.ExpansionIndicatorImage = "downarrows_white.gif";
			((IStateManager)this.collapsedStyle).TrackViewState();
			this.hoverStyle = new HeaderStyle();
			((IStateManager)this.hoverStyle).TrackViewState();
		}
		#endregion  //Constructor
		#region Public Methods

		#endregion  //Public Methods

		#region  Public Properties

		/// <summary>
		/// Gets or sets the Appearance for the header when the tab (readonly when group) for this header is expanded.
		/// </summary>
		[LocalizedDescription("LD_HeaderAppearance_P_ExpandedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public HeaderStyle ExpandedAppearance
		{
			get
			{
				return expandedStyle;
			}
			set
			{
				
				// The assigned object is stored as given and is not tracked until TrackViewState
				// runs again. A null value makes HasExpandedStyle false, so that slot is skipped
				// on save.
				expandedStyle = value;
			}

		}

		/// <summary>
		/// Gets or sets the Appearance for the header when the tab (readonly when group) for this header is collapsed.
		/// </summary>
		[LocalizedDescription("LD_HeaderAppearance_P_CollapsedAppearance")]
		[LocalizedCategory("LC_Appearance")]		
		[TypeConverter(typeof(ExpandableObjectConverter))]		
		[PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content )]
		[NotifyParentProperty(true)]
		public HeaderStyle CollapsedAppearance
		{
			get
			{
				return collapsedStyle;
			}
			set
			{
				
				collapsedStyle = value;
			}

		}
        
		/// <summary>
		/// Gets or sets the hover state style for this header.
		/// </summary>
		[LocalizedDescription("LD_HeaderAppearance_P_HoverAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]				
		[PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content )]
		[NotifyParentProperty(true)]		
		public HeaderStyle HoverAppearance
		{
			get
			{
				return hoverStyle;
			}
			set
			{
				hoverStyle = value;
			}
		}
		/// <summary>
		/// True only when each of the three styles is null or reports IsEmpty.
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				return !HasCollapsedStyle() && !HasExpandedStyle() && !HasHoverStyle();
			}
		}
		
		internal bool HasExpandedStyle()
		{
			return ExpandedAppearance != null && ! ExpandedAppearance.IsEmpty;
		}
        
		internal bool HasCollapsedStyle()
		{
			return CollapsedAppearance != null && !CollapsedAppearance.IsEmpty;
		}
       
		internal bool HasHoverStyle()
		{
			return HoverAppearance != null && !HoverAppearance.IsEmpty;
		}		

        
		#endregion  //Public Properties

		#region  Private Methods

		#endregion  //Private Methods
		
		
		#region  Override Methods
		/// <summary>
		/// Returns a System.String that represents the current System.Object.
		/// </summary>
		/// <returns>A System.String that represents the current System.Object</returns>
		public override string ToString()
		{
			return "";
		}

		#endregion  //Override Methods

		#region  Protected Methods

		/// <summary>
		/// Discards the bag. The next read of ViewState creates a new, empty one that tracks if
		/// this object is tracking.
		/// </summary>
		public void Reset()
		{
			this._viewState = null;
		}

		protected bool IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
			set
			{
				this.isTrackingViewState = value;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		
		protected StateBag ViewState
		{
			// The bag is created on first access. If tracking has already begun, the new bag
			// starts tracking at once so later writes count as changes.
			get
			{
				if (this._viewState == null)
				{
					this._viewState = new StateBag(false);
					if (this.IsTrackingViewState)
					{
						((IStateManager)this._viewState).TrackViewState();
					}
				}
				return this._viewState;
			}
		}

		/// <summary>
		/// Marks every key in the bag as dirty, so StateBag.SaveViewState writes all values and not
		/// only those changed since tracking began. Nothing happens if no bag exists yet.
		/// </summary>
		internal void SetDirty()
		{
			
			if (this._viewState != null)
			{
				ICollection keys = this._viewState.Keys;
				foreach(string key in keys)
				{
					this._viewState.SetItemDirty(key,true);
				}
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}

		/// <summary>
		/// Null state is ignored. Any array other than four slots throws ArgumentException. A null
		/// slot leaves that part as it is, so an unsaved child keeps its constructor defaults.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			object[] states = null;
			if (savedState == null)
			{
				return;
			}
			states = (object[]) savedState;
			if (states.Length != 4)
			{
				throw new ArgumentException("Invalid ViewState");
			}
			if (states[0] != null)
			{
				((IStateManager)this.ViewState).LoadViewState(states[0]);
			}
			if (states[1] != null)
			{
				((IStateManager)this.ExpandedAppearance).LoadViewState(states[1]);
			}
			if (states[2] != null)
			{
				((IStateManager)this.CollapsedAppearance).LoadViewState(states[2]);
			}
			if (states[3] != null)
			{
				((IStateManager)this.HoverAppearance).LoadViewState(states[3]);
			}
		}


		/// <summary>
		/// Marks the bag dirty before saving it. A child style is saved only when it is non-null
		/// and not empty; otherwise its slot stays null. The array is always four long, matching
		/// what LoadViewState checks.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			object[] states = new object[4];
			this.SetDirty();
			if (this._viewState != null)
			{
				states[0] = ((IStateManager)this._viewState).SaveViewState();
			}
			if (this.HasExpandedStyle())
			{
				states[1] = ((IStateManager)this.ExpandedAppearance).SaveViewState();
			}
			if (this.HasCollapsedStyle())
			{
				states[2] = ((IStateManager)this.CollapsedAppearance).SaveViewState();
			}
			if (this.HasHoverStyle())
			{
				states[3] = ((IStateManager)this.HoverAppearance).SaveViewState();
			}
			return states;
		}

		/// <summary>
		/// The flag is set first so a bag created later through ViewState also starts tracking.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			this.IsTrackingViewState = true;
			if (this._viewState != null)
			{
				((IStateManager)this._viewState).TrackViewState();
			}
			if (this.ExpandedAppearance != null)
			{
				((IStateManager)this.ExpandedAppearance).TrackViewState();
			}
			if (this.CollapsedAppearance != null)
			{
				((IStateManager)this.CollapsedAppearance).TrackViewState();
			}
			if (this.HoverAppearance != null)
			{
				((IStateManager)this.HoverAppearance).TrackViewState();
			}
		}
		#endregion
	}
}
