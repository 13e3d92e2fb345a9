/*
 * Describes one header state: a Style plus four image URLs kept in a lazily created StateBag.
 * Every image getter returns an empty string when its key is unset. IsEmpty is true only when no
 * image is set and the Style has neither settings nor a CssClass. State is saved as a two-slot
 * array, bag then Style, and SaveViewState marks all bag keys dirty first so every stored value is
 * written. Setting a value to an empty string still counts as not set for IsEmpty.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar {
	public class HeaderStyle : IStateManager {
		private Style style;
		private bool isTrackingViewState = false;
		private StateBag _viewState;
		public HeaderStyle()
		{
			this.style = new Style();
		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the style properties of this header.
		/// </summary>
		[LocalizedDescription("LD_HeaderStyle_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]		
		[PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content )]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public Style Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		/// <summary>
		/// Gets or sets the image URL for this header.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[LocalizedDescription("LD_HeaderStyle_P_Image")]
		[Editor(typeof(Infragistics.WebUI.UltraWebTab.FilePathUIEditor) , typeof(System.Drawing.Design.UITypeEditor) )]
		public String Image
		{
			get
			{
				// Reading goes through ViewState, so even a read creates the bag. A missing key
				// returns an empty string rather than null.
				object image = this.ViewState["Image"];
				if (image != null)
				{
					return (String)image;
				}
				return "";
			}
			set
			{
				// The value is stored in the bag. It is saved even if it was set before tracking,
				// because SaveViewState marks every key dirty.
				this.ViewState["Image"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the image URL for the expansion indicator for this header.
		/// </summary>
		[DefaultValue("")]
		[LocalizedDescription("LD_HeaderStyle_P_ExpansionIndicatorImage")]
		[LocalizedCategory("LC_Appearance")]
		[Editor(typeof(Infragistics.WebUI.UltraWebTab.FilePathUIEditor) , typeof(System.Drawing.Design.UITypeEditor) )]
		public string ExpansionIndicatorImage
		{
			get
			{
				object image = this.ViewState["ExpansionIndicatorImage"];
				if ( image != null )
					return (string)image;
				return "";
			}
			set
			{
				this.ViewState["ExpansionIndicatorImage"] = value;
			}                     
		}
		/// <summary>
		/// Gets or sets the image url of the image to show for the left corner of the header.
		/// </summary>
		[LocalizedDescription("LD_HeaderStyle_P_LeftCornerImage")]
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[Editor(typeof(Infragistics.WebUI.UltraWebTab.FilePathUIEditor) , typeof(System.Drawing.Design.UITypeEditor) )]
		public string LeftCornerImage
		{
			get
			{
				object image = this.ViewState["LeftCornerImage"];
				if ( image != null )
					return (string)image;
				return "";
			}
			set
			{
				this.ViewState["LeftCornerImage"] = value;
			}                     

		}
		/// <summary>
		/// Gets or sets the image url of the image to show for the right corner of the header.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_HeaderStyle_P_RightCornerImage")]
		[Editor(typeof(Infragistics.WebUI.UltraWebTab.FilePathUIEditor) , typeof(System.Drawing.Design.UITypeEditor) )]
		public string RightCornerImage
		{
			get
			{
				object image = this.ViewState["RightCornerImage"];
				if ( image != null )
					return (string)image;
				return "";
			}
			set
			{
				this.ViewState["RightCornerImage"] = value;
			}                     

		}

		/// <summary>
		/// Each check below reads through ViewState and creates the bag if it is missing. Example:
		/// a style whose only value is ExpansionIndicatorImage "x" is not empty, while one set to
		/// "" is empty.
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				return  !HasImage() && !HasLeftCorner() && !HasRightCorner() &&
					!HasExpansionIndicator() && !HasStyle();
			}
		}
		
		internal bool HasImage()
		{
			return  this.Image != null &&  this.Image.Length > 0;
		}
        
		internal bool HasLeftCorner()
		{
			return  this.LeftCornerImage != null &&  this.LeftCornerImage.Length > 0;
		}
        
		internal bool HasRightCorner()
		{
			return  this.RightCornerImage != null &&  this.RightCornerImage.Length > 0;
		}
        
		internal bool HasExpansionIndicator()
		{
			return  this.ExpansionIndicatorImage != null &&  this.ExpansionIndicatorImage.Length > 0;
		}

		/// <summary>
		/// A null or zero-length CssClass counts as absent.
		/// </summary>
		private bool HasCssClass(Style style)
		{
			return style.CssClass != null && style.CssClass.Length >0;
		}
		/// <summary>
		/// The Style counts as present if it reports not empty or has a non-empty CssClass, so a
		/// class name alone keeps it from being skipped on save.
		/// </summary>
		internal  bool HasStyle()
		{
			return  ! this.Style.IsEmpty() || HasCssClass(this.Style);
		}
		#endregion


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

	
		#region IStateManager implementation

		/// <summary>
		/// Drops every stored image URL at once. The getters then return empty strings until new
		/// values are set.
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
			// Created on first use. It starts tracking right away if this object is already
			// tracking.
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
		/// Forces all current keys dirty, since StateBag.SaveViewState writes only dirty entries.
		/// It does nothing when no value has ever been read or set.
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
		/// Null is ignored and any array other than two slots throws ArgumentException. A null slot
		/// leaves that part unchanged, so an image set in code before loading survives when no bag
		/// was saved.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			object[] states = null;
			if (savedState == null)
			{
				return;
			}
			states = (object[]) savedState;
			if (states.Length != 2)
			{
				throw new ArgumentException("Invalid ViewState");
			}
			if (states[0] != null)
			{
				((IStateManager)this.ViewState).LoadViewState(states[0]);
			}
			if (states[1] != null)
			{
				((IStateManager)this.Style).LoadViewState(states[1]);
			}
		}


		/// <summary>
		/// The bag slot is filled whenever the bag exists, even with no keys. The Style slot is
		/// filled only when HasStyle is true, so a default Style is loaded from nothing and keeps
		/// its current values.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			this.SetDirty();
			object[] states = new object[2];
			if (this._viewState != null)
			{
				states[0] = ((IStateManager)this._viewState).SaveViewState();
			}
			if (this.HasStyle())
			{
				states[1] = ((IStateManager)this.Style).SaveViewState();
			}
			return states;
		}

		/// <summary>
		/// Sets the flag before touching children so a bag created later also tracks. A null Style
		/// is skipped.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			this.IsTrackingViewState = true;
			if (this._viewState != null)
			{
				((IStateManager)this._viewState).TrackViewState();
			}
			if (this.Style != null)
			{
				((IStateManager)this.Style).TrackViewState();
			}
		}
		#endregion
	}
}
