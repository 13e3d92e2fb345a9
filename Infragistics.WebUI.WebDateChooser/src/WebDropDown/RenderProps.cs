namespace Infragistics.WebUI.WebDropDown{using System;using System.Collections;using System.ComponentModel;using System.Drawing;using System.Drawing.Design;using System.Globalization;using System.IO;using System.Reflection;using System.Web.UI;using System.Web.UI.WebControls;using Infragistics.WebUI.Shared;using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
	/// Rendering settings for one WebDropDown. Simple flags live in the inherited ViewState.
	/// Styles, effects, events and the drop button keep their own state, which SaveViewState
	/// bundles.
	/// </summary>
	internal class RenderProps : RenderPropsBase{

		// the combo
		internal WebDropDown combo;

		// the combo styles
		private Style style = null;
		private DropButton dropButton = null;
		private Style panelStyle = null;
		private Style editStyle  = null;

		// the combo layout
		private PanelLayout panelLayout = PanelLayout.Auto;

		// demo flags
		internal bool demo = false;

		// design mode flags
		internal bool _showDesignTimeDropDown = false;

		/// <summary>
		/// These four are created up front; editStyle is created on first access to EditStyle.
		/// </summary>
		internal RenderProps() {
			this.style = new Style();
			this.ExpandEffects = new ExpandEffects();
			this.panelStyle = new Style();
			this.dropButton = new DropButton();
		}

		private ExpandEffects expandEffects = null;
		internal ExpandEffects ExpandEffects { 
			get {
				return this.expandEffects;
			}
			set { 
				this.expandEffects = value;
			}
		}
		
		
		/// <summary>
		/// An absent ViewState entry yields the getter's default, here true. The other flags
		/// default to false or true as their getters return.
		/// </summary>
		internal bool Editable {
			get {
				object b = this.ViewState["Editable"];
				if ( b == null ) {
					return true;
				} else {
					return (bool)b;
				}
			}
			set {
				this.ViewState["Editable"] = value;
			}
		}
        
        internal bool ShowDropDown  {
            get {
                object b = this.ViewState["ShowDropDown"];
                if ( b == null ) {
                    return false;
                } else {
                    return (bool)b;
                }
            }
            set {
                this.ViewState["ShowDropDown"] = value;
            }
        }

		internal bool ReadOnly {
			get {
				object r = this.ViewState["ReadOnly"];
				if ( r == null ) {
					return false;
				} else {
					return (bool)r;
				}
			}
			set {
				this.ViewState["ReadOnly"] = value;
			}
		}

		ClientSideEvents clientSideEvents = new ClientSideEvents();
		internal ClientSideEvents ClientSideEvents { 
			get {
				// A sub-object created after tracking began starts tracking immediately, so its
				// later changes are saved. The other lazy getters follow the same rule.
				if ( this.clientSideEvents == null ) {
					this.clientSideEvents = new ClientSideEvents();
					if ( ((IStateManager)this).IsTrackingViewState ) {
						((IStateManager)this.clientSideEvents).TrackViewState();
					}
				}
				return this.clientSideEvents;
			}
		}

		internal Style Style {
			get {
				if ( this.style == null ) {
					this.style = new Style();
					if ( ((IStateManager)this).IsTrackingViewState ) {
						((IStateManager)this.style).TrackViewState();
					}
				}
				return this.style;
			}
		}
        internal Style EditStyle {
			get {
				if ( this.editStyle == null ) {
					this.editStyle = new Style();
					if ( ((IStateManager)this).IsTrackingViewState ) {
						((IStateManager)this.editStyle).TrackViewState();
					}
				}
				return this.editStyle;
			}
		}

		internal Style PanelStyle {
			get {
				if ( this.panelStyle == null ) {
					this.panelStyle = new Style();
					if ( ((IStateManager)this).IsTrackingViewState ) {
						((IStateManager)this.panelStyle).TrackViewState();
					}
				}
				return this.panelStyle;
			}
		}

		internal PanelLayout PanelLayout {
			get {
				return this.panelLayout;
			}
			set {
				this.panelLayout = value;
			}
		}

		internal DropDownAlignment DropDownAlignment {
			get {
				if ( this.ViewState["DropDownAlignment"] == null ) {
					return DropDownAlignment.Left;
				} else {
					return ( DropDownAlignment)this.ViewState["DropDownAlignment"];
				}
			}
			set {
				this.ViewState["DropDownAlignment"] = value;
			}
		}

		internal bool AutoCloseUp {
			get {
				if ( this.ViewState["AutoCloseUp"] == null ) {
					return true;
				} else {
					return (bool)this.ViewState["AutoCloseUp"];
				}
			}
			set {
				this.ViewState["AutoCloseUp"] = value;
			}
		}

		internal DropButton DropButton {
			get {
				if ( this.dropButton == null ) {
					this.dropButton = new DropButton();
					if ( ((IStateManager)this).IsTrackingViewState ) {
						((IStateManager)this.dropButton).TrackViewState();
					}
				}
				return this.dropButton;
			}
		}

		internal object Value {
			get {
				return  this.ViewState["Value"];
			}
			set {
				this.ViewState["Value"] = value;
			}
		}

		internal string Text {
			get {
				object t = this.ViewState["Text"];
				if ( t != null ) {
					return (string)t;
				} else {
					return "";
				}
			}
			set {
				this.ViewState["Text"] = value;
			}
		}

		internal bool HideDropDowns {
			get {
				object h = this.ViewState["HideDropDowns"];
				if ( h == null ) {
					return true;
				} else {
					return (bool)h;
				}
			}
			set {
				this.ViewState["HideDropDowns"] = value;
			}
		}

		/// <summary>
		/// An empty or null CssClass counts as unset. The fallback is Name plus "drop", e.g.
		/// "ctl0xdropdrop".
		/// </summary>
		internal string ResolvePanelStyleClassName() {
			if ( this.PanelStyle.CssClass != null && this.PanelStyle.CssClass.Length > 0 ) {
				return this.PanelStyle.CssClass;
			} else {
				return this.Name + "drop";
			}
		}

		internal string ResolveEditStyleClassName() {
			if ( this.EditStyle.CssClass != null && this.EditStyle.CssClass.Length > 0 ) {
				return this.EditStyle.CssClass;
			} else {
				return this.Name + "edit";
			}
		}

		/// <summary>
		/// Default falls back to Name plus "btnDef" and Hover to Name plus "btnHov". Any other
		/// style type yields an empty string.
		/// </summary>
		internal string ResolveDropButtonClassName( StyleType styleType ) {
			switch ( styleType ) {
				case StyleType.Default:
					if ( this.DropButton.Style.CssClass != null && this.DropButton.Style.CssClass.Length > 0 ) {
						return this.DropButton.Style.CssClass;
					} else {
						return this.Name + "btnDef";
					}
				case StyleType.Hover:
					if ( this.DropButton.HoverStyle.CssClass != null && this.DropButton.HoverStyle.CssClass.Length > 0 ) {
						return this.DropButton.HoverStyle.CssClass;
					} else {
						return this.Name + "btnHov";
					}
				default:
					return "";
			}
		}

		/// <summary>
		/// Expects the seven-slot array from SaveViewState, in the same order; any other length
		/// throws. Going through the properties creates missing sub-objects before they load.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void LoadViewState(object savedState) {
			object[] arr = null;
			if (savedState != null) {
				arr = (object[])savedState;
				if ( arr.Length != 7 ) {
					throw new ArgumentException("Invalid view state");
				}
				((IStateManager)this.ViewState).LoadViewState( arr[0]);
				((IStateManager)this.ExpandEffects).LoadViewState( arr[1] );
				((IStateManager)this.ClientSideEvents).LoadViewState( arr[2] );
				((IStateManager)this.PanelStyle).LoadViewState( arr[3] );
				((IStateManager)this.EditStyle).LoadViewState( arr[4] );
				((IStateManager)this.DropButton).LoadViewState( arr[5] );
				((IStateManager)this.Style).LoadViewState( arr[6] );
			}
		}

		/// <summary>
		/// Returns null when all seven parts are null, so nothing is stored. Slot positions must
		/// stay in step with LoadViewState.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object SaveViewState() {
			object baseState = ((IStateManager)this.ViewState).SaveViewState();
			object expandEffectsState = ((IStateManager)this.ExpandEffects).SaveViewState();
			object clientSideEvents = ((IStateManager)this.ClientSideEvents).SaveViewState();
			object panelStyleViewState = ((IStateManager)this.PanelStyle).SaveViewState();
			object editStyleViewState = ((IStateManager)this.EditStyle).SaveViewState();
			object dropButtonState = ((IStateManager)this.DropButton).SaveViewState();
			object styleViewState = ((IStateManager)this.Style).SaveViewState();
			if ( expandEffectsState != null || baseState != null || clientSideEvents != null || editStyleViewState != null || panelStyleViewState != null || dropButtonState != null || styleViewState != null) {
				object[] allStates = new object[7];
				allStates[0] = baseState;
				allStates[1] = expandEffectsState;
				allStates[2] = clientSideEvents;
				allStates[3] = panelStyleViewState;
				allStates[4] = editStyleViewState;
				allStates[5] = dropButtonState;
				allStates[6] = styleViewState;
				return allStates;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Only sub-objects that already exist are told to track here; ones created later start
		/// tracking in their getters.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void TrackViewState() {
			base.TrackViewState();
			if(this.expandEffects != null) {
				((IStateManager)this.expandEffects).TrackViewState();
			}
			if (this.clientSideEvents != null) {
				((IStateManager)this.clientSideEvents).TrackViewState();
			}
			if (this.panelStyle != null) {
				((IStateManager)this.panelStyle).TrackViewState();
			}
			if (this.editStyle != null) {
				((IStateManager)this.editStyle).TrackViewState();
			}
			if (this.dropButton != null) {
				((IStateManager)this.dropButton).TrackViewState();
			}
			if (this.style != null) {
				((IStateManager)this.style).TrackViewState();
			}
		}

	}


}
