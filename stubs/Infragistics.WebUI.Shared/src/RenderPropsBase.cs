// Stands in for the maker's shared RenderPropsBase (Infragistics.WebUI.Shared), which is not part of
// this project: the view-state-backed render settings common to the controls.
using System;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The render settings of a control, kept in a view state that the control saves and loads through
	/// IStateManager. A deriving class sets its own defaults (e.g. its JavaScriptFileName) in its
	/// constructor, before tracking starts, so they are not saved.
	/// </summary>
	public abstract class RenderPropsBase : IStateManager
	{
		private bool isTrackingViewState;
		private StateBag viewState;

		/// <summary>The settings' view state.</summary>
		protected StateBag ViewState
		{
			get
			{
				if (viewState == null)
				{
					viewState = new StateBag();
					if (isTrackingViewState)
						((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		private string GetString(string key, string defaultValue)
		{
			object o = ViewState[key];
			return o == null ? defaultValue : (string)o;
		}

		/// <summary>The control's name in the client script.</summary>
		public string Name
		{
			get { return GetString("Name", null); }
			set { ViewState["Name"] = value; }
		}

		/// <summary>The control's UniqueID.</summary>
		public string UniqueID
		{
			get { return GetString("UniqueID", null); }
			set { ViewState["UniqueID"] = value; }
		}

		/// <summary>The control's script file.</summary>
		public string JavaScriptFileName
		{
			get { return GetString("JavaScriptFileName", ""); }
			set { ViewState["JavaScriptFileName"] = value; }
		}

		/// <summary>The script file common to the controls.</summary>
		public string JavaScriptFileNameCommon
		{
			get { return GetString("JavaScriptFileNameCommon", "/ig_common/scripts/ig_csom.js"); }
			set { ViewState["JavaScriptFileNameCommon"] = value; }
		}

		/// <summary>Whether the HTML is written without line breaks and indentation.</summary>
		public bool CompactRendering
		{
			get { object o = ViewState["CompactRendering"]; return o == null ? true : (bool)o; }
			set { ViewState["CompactRendering"] = value; }
		}

		/// <summary>The folder that image names without a path are taken from.</summary>
		public string ImageDirectory
		{
			get { return GetString("ImageDirectory", ""); }
			set { ViewState["ImageDirectory"] = value; }
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			TrackViewState();
		}

		/// <summary>Loads the settings' view state.</summary>
		public virtual void LoadViewState(object savedState)
		{
			if (savedState != null)
				((IStateManager)ViewState).LoadViewState(savedState);
		}

		/// <summary>Saves the settings' view state; null when nothing changed.</summary>
		public virtual object SaveViewState()
		{
			return viewState == null ? null : ((IStateManager)viewState).SaveViewState();
		}

		/// <summary>Starts tracking changes to the settings.</summary>
		public virtual void TrackViewState()
		{
			isTrackingViewState = true;
			if (viewState != null)
				((IStateManager)viewState).TrackViewState();
		}
	}
}
