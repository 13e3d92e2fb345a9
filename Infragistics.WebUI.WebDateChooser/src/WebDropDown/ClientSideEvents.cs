using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;


namespace Infragistics.WebUI.WebDropDown
{
	/// <summary>
	///		Client side events for the DropDown.
	/// </summary>	
	public class ClientSideEvents : IStateManager
	{
		#region private data
		/// <summary>
		/// The editor is named by an assembly-qualified string, so the editor type is resolved only
		/// when a designer asks for it.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		private bool _isTrackingViewState = false;
		private StateBag _viewState = null;
		#endregion //private data

		#region Client side events that are fired by DropDown

		/// <summary>
		///		Client side event fired when widget has been initialized.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_InitializeCombo")]
		[NotifyParentProperty(true)]
		public string InitializeCombo
		{
			get
			{
				object o = ViewState["InitializeCombo"];
				// An unset event reads as an empty string, which matches DefaultValue(""), so the
				// designer treats it as default and does not persist it.
				if (o == null)
					return "";
				return (string)o;
			}
			set
			{
				// The value goes through the bag, so once tracking has started it is saved and
				// restored across postbacks.
				ViewState["InitializeCombo"] = value;
			}
		}

		/// <summary>
		///		Client side event fired when widget's value has been changed.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, newValue, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_ValueChanged")]
		[NotifyParentProperty(true)]
		public string ValueChanged
		{
			get
			{
				object o = ViewState["ValueChanged"];
				if (o == null)
					return "";
				return (string)o;
			}
			set
			{
				ViewState["ValueChanged"] = value;
			}
		}
		
		/// <summary>
		///		Client side event fired when widget's text has been changed.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, newText, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_TextChanged")]
		[NotifyParentProperty(true)]
		public string TextChanged
		{
			get
			{
				object o = ViewState["TextChanged"];
				if (o == null)
					return "";
                return (string)o;
			}
			set
			{
				ViewState["TextChanged"] = value;
			}
		}

		/// <summary>
		///		Client side event fired when widget is about to drop-down its contents.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, dropDownPanel, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_BeforeDropDown")]
		[NotifyParentProperty(true)]
		public string BeforeDropDown
		{
			get
			{
				object o = ViewState["BeforeDropDown"];
				if (o == null)
					return "";
				return (string)o;
			}
			set
			{
				ViewState["BeforeDropDown"] = value;
			}
		}

		/// <summary>
		///		Client side event fired when widget has dropped-down its contents.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, dropDownPanel, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_AfterDropDown")]
		[NotifyParentProperty(true)]
		public string AfterDropDown
		{
			get
			{
				object o = ViewState["AfterDropDown"];
				if (o == null)
					return "";
				return (string)o;
			}
			set
			{
				ViewState["AfterDropDown"] = value;
			}
		}

		/// <summary>
		///		Client side event fired when a key has been pressed down in the WebDropDown's Edit cell.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, keyCode, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_EditKeyDown")]
		[NotifyParentProperty(true)]
		public string EditKeyDown
		{
			get
			{
				object o = ViewState["EditKeyDown"];
				if (o == null)
					return "";
				return (string)o;
			}
			set
			{
				ViewState["EditKeyDown"] = value;
			}
		}

		/// <summary>
		///		Client side event fired when a key has been pressed up in the WebDropDown's Edit cell.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, keyCode, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_EditKeyUp")]
		[NotifyParentProperty(true)]
		public string EditKeyUp
		{
			get
			{
				object o = ViewState["EditKeyUp"];
				if (o == null)
					return "";
				return (string)o;
			}
			set
			{
				ViewState["EditKeyUp"] = value;
			}
		}

		/// <summary>
		///		Client side event fired when widget is about to close its contents.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, dropDownPanel, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_BeforeCloseUp")]
		[NotifyParentProperty(true)]
		public string BeforeCloseUp
		{
			get
			{
				object o = ViewState["BeforeCloseUp"];
				if (o == null)
					return "";
				return (string)o;
			}
			set
			{
				ViewState["BeforeCloseUp"] = value;
			}
		}

		/// <summary>
		///		Client side event fired when widget has closed its contents.
		/// </summary>
		[DefaultValue("")]
		[Editor(ClientSideEventEditor, typeof(UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oDropDown, dropDownPanel, oEvent")]
		[Infragistics.WebUI.Design.LocalizedDescription("LD_ClientSideEvents_P_AfterCloseUp")]
		[NotifyParentProperty(true)]
		public string AfterCloseUp
		{
			get
			{
				object o = ViewState["AfterCloseUp"];
				if (o == null)
					return "";
				return (string)o;
			}
			set
			{
				ViewState["AfterCloseUp"] = value;
			}
		}
		#endregion //Client side events that are fired by DropDown

		#region Overrides
		/// <summary>
		/// Returns the string representation of this object.
		/// </summary>
		/// <returns>The textual representation of the object.</returns>
		public override string ToString() 
		{
			// This returns an empty string instead of the default type name, so an editor that
			// displays the object shows nothing.
			return "";
		}
		#endregion
		
		#region IStateManager members

		/// <summary>
		///		StateBag used to store the ClientSideEvents event properties' settings.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if ( _viewState == null )
				{
					// The bag is created only on first use, so a control whose events are never
					// set saves no state. Passing false makes keys case-sensitive, so each getter
					// and setter must spell its key exactly the same.
					_viewState = new StateBag(false);

					// If tracking began before the bag existed, the new bag has to start tracking
					// too. Otherwise later assignments would not be marked dirty and would be lost
					// from the saved state.
					if ( _isTrackingViewState )
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		/// <summary>
		/// This is implemented explicitly and only reports the flag. TrackViewState is what changes
		/// it.
		/// </summary>
		bool IStateManager.IsTrackingViewState 
		{
			get { return _isTrackingViewState; }
		}

        /// <summary>
        /// Loads the view state
        /// </summary>
        /// <param name="savedState">Previously saved state</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void LoadViewState(object savedState) 
		{
			// A null state is skipped, which also avoids creating a bag when there is nothing to
			// load.
			if (savedState != null)
				((IStateManager)ViewState).LoadViewState(savedState);
		}

        /// <summary>
        /// Saves the view state
        /// </summary>
        /// <returns>State of view saved</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual object SaveViewState() 
		{
			// This reads the field rather than the ViewState property so that saving never creates
			// an empty bag. A null result means no event was ever set.
			if ( _viewState != null )
				return ((IStateManager)_viewState).SaveViewState();
			return null;
		}

		/// <summary>
		/// Tracks any properties changed and updates the view state. 
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void TrackViewState()
		{
			// The flag is set first so that a bag created later by the ViewState getter also
			// starts tracking.
			_isTrackingViewState = true;
			if ( _viewState != null )
				((IStateManager)_viewState).TrackViewState();
		}
		#endregion		
	}
}
