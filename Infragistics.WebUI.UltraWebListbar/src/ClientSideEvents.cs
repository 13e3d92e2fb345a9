/*
 * Keeps one string per client-side listbar event in a private StateBag, stored under a key equal
 * to the property's own name. The bag is created only on the first read of ViewState, so an
 * instance whose handlers were never touched has no bag and saves null. Persistence is driven
 * through the IStateManager members: TrackViewState may come before or after the bag exists, and
 * either order leaves the bag tracking. SaveViewState returns only dirty entries, and SetDirty
 * marks every stored key dirty so that all of them are written.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.UI;
using System.Collections;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebListbar
{
    /// <summary>
    /// Implementing IStateManager lets these settings be tracked, saved and reloaded apart from the
    /// rest of a page's state, through the explicit members at the end of the class.
    /// </summary>
    public class ClientSideEvents :  IStateManager
    {
		//	M E M B E R   V A R I A B L E S
		#region Member Variables -----------------------------

		private bool isTrackingViewState;
		/// <summary>
		/// Null until the ViewState getter first runs; SaveViewState and SetDirty test this field
		/// directly so that they never create an empty bag.
		/// </summary>
		private StateBag _viewState;

		/// <summary>
		/// Assembly-qualified type name given to every Editor attribute below, so the designer can
		/// load the handler editor by name without a compile-time reference to its assembly.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#endregion

		//	P R O P E R T I E S
		[ClientSideEventArguments("oListbar, oItem, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEBeforeItemSelected")]
		public string BeforeItemSelected
		{
			[DebuggerStepThrough()]
			get
			{
				// Each key equals its property name; two properties sharing a key would overwrite
				// each other's handler.
				object o = this.ViewState["BeforeItemSelected"];
				// Returns null, not an empty string, when no handler was ever stored for this
				// event.
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["BeforeItemSelected"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oItem, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEAfterItemSelected")]
		public string AfterItemSelected
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["AfterItemSelected"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["AfterItemSelected"] = value;
			}		
		}


		/// <summary>
		/// Group events list oGroup where the item events list oItem in their
		/// ClientSideEventArguments.
		/// </summary>
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty( true ),	Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEBeforeGroupSelected")]
		public string BeforeGroupSelected
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["BeforeGroupSelected"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["BeforeGroupSelected"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEAfterGroupSelected")]
		public string AfterGroupSelected
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["AfterGroupSelected"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["AfterGroupSelected"] = value;
			}		
		}

		/// <summary>
		/// The only event here whose argument list has neither an item, a group nor a source, just
		/// the listbar and the event.
		/// </summary>
		[ClientSideEventArguments("oListbar, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEInitializeListbar")]
		public string InitializeListbar
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["InitializeListbar"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["InitializeListbar"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEBeforeGroupExpanded")]
		public string BeforeGroupExpanded
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["BeforeGroupExpanded"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["BeforeGroupExpanded"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEAfterGroupExpanded")]
		public string AfterGroupExpanded
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["AfterGroupExpanded"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["AfterGroupExpanded"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEBeforeGroupCollapsed")]
		public string BeforeGroupCollapsed
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["BeforeGroupCollapsed"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["BeforeGroupCollapsed"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEAfterGroupCollapsed")]
		public string AfterGroupCollapsed
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["AfterGroupCollapsed"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["AfterGroupCollapsed"] = value;
			}		
		}

		/// <summary>
		/// MouseOver and MouseOut list oSource rather than a group or item.
		/// </summary>
		[ClientSideEventArguments("oListbar, oSource, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEMouseOver")]
		public string MouseOver
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["MouseOver"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["MouseOver"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oSource, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEMouseOut")]
		public string MouseOut
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["MouseOut"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["MouseOut"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty(true), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEBeforeGroupMove")]
		public string BeforeGroupMove
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["BeforeGroupMove"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["BeforeGroupMove"] = value;
			}		
		}


		/// <summary>
		/// Same pattern as BeforeGroupMove: a string read from ViewState under its own key, null
		/// when unset.
		/// </summary>
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty(true), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEAfterGroupMove")]
		public string AfterGroupMove
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["AfterGroupMove"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["AfterGroupMove"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty(true), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEGroupDrag")]
		public string GroupDrag
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["GroupDrag"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["GroupDrag"] = value;
			}		
		}

		/// <summary>
		/// HeaderClick and HeaderDoubleClick list the group whose header raised the event, as
		/// oGroup.
		/// </summary>
		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty( true ),  Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEHeaderClick")]
		public string HeaderClick
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["HeaderClick"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["HeaderClick"] = value;
			}		
		}

		[ClientSideEventArguments("oListbar, oGroup, oEvent")]
		[NotifyParentProperty( true ), Editor(ClientSideEventEditor,typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[LocalizedDescription("LD_CSEHeaderDoubleClick")]
		public string HeaderDoubleClick
		{
			[DebuggerStepThrough()]
			get
			{
				object o = this.ViewState["HeaderDoubleClick"];
				return (o != null) ? ((string) o) : null;
			}
			[DebuggerStepThrough()]
			set
			{
				this.ViewState["HeaderDoubleClick"] = value;
			}		
		}

		#region ViewState Helper Items

		/// <summary>
		/// The setter exists so that IStateManager.TrackViewState can raise the flag; the explicit
		/// interface property exposes only the getter.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
			set { this.isTrackingViewState = value; }
		}

		/// <summary>
		/// StateBag saves only dirty items, so this forces every stored handler into the next
		/// SaveViewState, including values set before tracking began. With no bag yet it does
		/// nothing and creates none.
		/// </summary>
		[DebuggerStepThrough()]
		internal void SetDirty()
		{
			if ( null != this._viewState )
			{
				ICollection viewStateKeys = this._viewState.Keys ;
				foreach( string viewStateKey in viewStateKeys )
				{
					this._viewState.SetItemDirty( viewStateKey, true );
				}
			}
		}

		/// <summary>
		/// Lazily creates a case-sensitive bag (StateBag(false)). If tracking has already started,
		/// the new bag starts tracking at once, so that handlers set afterwards are marked dirty
		/// and saved.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState { get { if (null == this._viewState ) { this._viewState = new StateBag(false); if (this.IsTrackingViewState) ((IStateManager) this._viewState ).TrackViewState(); } return this._viewState; } }

		bool IStateManager.IsTrackingViewState { [DebuggerStepThrough()] get { return this.IsTrackingViewState; } }

		[DebuggerStepThrough()]
		void IStateManager.LoadViewState( object savedState )
		{
			// A null saved state is skipped, so no bag is created when nothing was persisted.
			if ( null != savedState )
			{
				((IStateManager) this.ViewState ).LoadViewState( savedState );
			}
		}

		[DebuggerStepThrough()]
		object IStateManager.SaveViewState()
		{
			// No bag means no handler was ever read or set, so there is nothing to persist and
			// null is returned.
			if ( null != this._viewState ) 
			{
				return ((IStateManager) this._viewState ).SaveViewState();
			}
			return null;
		} 

		[DebuggerStepThrough()]
		void IStateManager.TrackViewState()
		{
			// The flag is set first so that a bag created later by the ViewState getter also
			// begins tracking; an existing bag is switched on here directly.
			this.IsTrackingViewState = true;
			if ( null != this._viewState ) ((IStateManager) this._viewState ).TrackViewState();
		}
		#endregion End of : ViewState Helper Items
    }
}
