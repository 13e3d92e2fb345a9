/*
 * Keeps the settings of a dropdown's button: two image URLs held in a StateBag with fixed fallback
 * paths, and two Style objects for the normal and hover look. The bag and both styles are created
 * on first access, and one created after tracking has begun starts tracking at once, so later
 * changes reach view state. The IStateManager members pack the three parts into a three-slot array
 * in the order bag, Style, HoverStyle, and loading reads them back in that same order. SetDirty
 * marks every stored key so the whole bag is written out again.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Xml.Schema;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebDropDown
{
    /// <summary>
	/// Image control used as the dropdown button for editor object.
	/// </summary>
    public class DropButton : IStateManager
    {
        /// <summary>
        /// These stay null until a property getter or setter fills them; saving and tracking test
        /// the fields rather than the properties, so nothing is created only to be saved.
        /// </summary>
        private Style style;
        private Style hoverStyle;
		private bool isTrackingViewState;
		private StateBag _viewState;

        /// <summary>
        /// Initializes a new instance of the <see cref="DropButton"/> class.
        /// </summary>
		public DropButton()
		{
			
		}

 		#region Public Properties
		
	
		/// <summary>
		///		Gets/sets a toggle switch image when the drop down is expanded
		/// </summary>
		[DefaultValue("/ig_common/webschedule1/igsch_xpblueup.gif")]
        [Infragistics.WebUI.Design.LocalizedCategory("LC_Images")]
        [Infragistics.WebUI.Design.LocalizedDescription("LD_DropButton_P_ImageUrl1")]
        [Editor(typeof(Infragistics.WebUI.UltraWebTab.FilePathUIEditor),typeof(UITypeEditor))]
        [NotifyParentProperty(true)]
        public string ImageUrl1
		{
			get
			{
                // A null from the bag, whether the key was never set or holds null, yields the
                // fallback path instead.
                if (ViewState["ImageUrl1"] == null)
                    return "/ig_common/webschedule1/igsch_xpblueup.gif";
				return (string)ViewState["ImageUrl1"];
			}
			set 
			{
                ViewState["ImageUrl1"] = value;
				
			}
		}

		/// <summary>
		///		Gets/sets a toggle switch image when the drop down is contracted
		/// </summary>
		[DefaultValue("/ig_common/webschedule1/igsch_xpbluedn.gif")]
		[Infragistics.WebUI.Design.LocalizedCategory("LC_Images")]
        [Infragistics.WebUI.Design.LocalizedDescription("LD_DropButton_P_ImageUrl2")]
        [Editor(typeof(Infragistics.WebUI.UltraWebTab.FilePathUIEditor),typeof(UITypeEditor))]
        [NotifyParentProperty(true)]
        public string ImageUrl2
		{
			get
			{
                // Same rule as ImageUrl1: a null entry reads as the fallback path for the
                // contracted state.
                if (ViewState["ImageUrl2"] == null)
                    return "/ig_common/webschedule1/igsch_xpbluedn.gif";
				return (string)ViewState["ImageUrl2"];
			}
			set 
			{
                ViewState["ImageUrl2"] = value;
				
			}
		}

        /// <summary>
        /// Gets/Sets the Style for the control
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Infragistics.WebUI.Design.LocalizedDescription("LD_DropButton_P_Style")]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DefaultValue((string)null)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Style Style
        {
            get
            {
                if (style == null)
                {
                    style = new Style();

                    // Without this, a style made after tracking started would record no changes
                    // until the next TrackViewState call.
                    if (IsTrackingViewState)
                        ((IStateManager) style).TrackViewState();
                }
                return style;
            }
            set
            {
                style = value;

                // An assigned style is brought into tracking too; a null assignment is kept, and
                // the next read of Style replaces it with a fresh empty instance.
                if (IsTrackingViewState && style != null )
                    ((IStateManager) style).TrackViewState();
            }
        }

        #region HoverStyle
        /// <summary>
        /// Gets/Sets the Style used while the mouse is over the drop button
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Infragistics.WebUI.Design.LocalizedDescription("LD_DropButton_P_HoverStyle")]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DefaultValue((string)null)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Style HoverStyle
        {
            get
            {
                if (hoverStyle == null)
                {
                    hoverStyle = new Style();

                    // Same rule as Style: a hover style created after tracking started must start
                    // tracking itself.
                    if (IsTrackingViewState)
                        ((IStateManager) hoverStyle).TrackViewState();
                }
                return hoverStyle;
            }
            set
            {
                hoverStyle = value;

                if (IsTrackingViewState && hoverStyle != null)
                    ((IStateManager) hoverStyle).TrackViewState();
            }
        }
        #endregion //HoverStyle

        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        /// <returns>The textual representation of the object.</returns>
        public override string ToString()
        {
            return "";
        }

        #endregion



		#region IStateManager members

		/// <summary>
		/// Gets a value indicating whether this object will track changes of its view state so 
		/// they can be stored in the object's StateBag object.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get { return isTrackingViewState; }
			set { isTrackingViewState = value; }
        }

		/// <summary>
		/// Gets the StateBag that contains the view state for the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (_viewState == null)
				{
					// False makes the keys case-sensitive, so "ImageUrl1" and "imageurl1" would be
					// separate entries.
					_viewState = new StateBag(false);

					if (IsTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}
		
		/// <summary>
		/// Marks every key already in the bag as dirty so the next save includes all of them, not
		/// only those changed since tracking began; does nothing when no value was ever stored.
		/// </summary>
		internal void SetDirty()
		{
			if ( _viewState != null )
			{
				ICollection keys = _viewState.Keys;
				foreach( string key in keys )
				{
					_viewState.SetItemDirty(key, true);

				}
			}
		}

		bool IStateManager.IsTrackingViewState 
		{
			get { return IsTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState) 
		{
			if (savedState == null)
				return;

			// Expects the array built by SaveViewState: slot 0 for the bag, slot 1 for Style, slot
			// 2 for HoverStyle. A null slot leaves that part untouched; a non-null one creates the
			// style through its getter before loading into it.
			object[] myState = (object[])savedState;

			if (myState[0] != null)
				((IStateManager)ViewState).LoadViewState(myState[0]);

			if (myState[1] != null)
            {
                ((IStateManager) Style).LoadViewState(myState[1]);

            }
			
			if (myState[2] != null)
            {
                ((IStateManager) HoverStyle).LoadViewState(myState[2]);
            }

		}

		object IStateManager.SaveViewState() 
		{
			// The three-slot array is returned even when every slot is null, so the loader can
			// index all three positions.
			object[] tempState = new object[3];

			if ( _viewState != null )
				tempState[0] = ((IStateManager)_viewState).SaveViewState();

            // Tests the field so an unused style stays null and its slot is saved as null.
            if (style != null)
            {
                tempState[1] = ((IStateManager) Style).SaveViewState();
            }
			else
			{
				tempState[1] = null;
			}
			
			if (hoverStyle != null)
			{
                tempState[2] = ((IStateManager) HoverStyle).SaveViewState();
            }

			return tempState;
		}


		/// <summary>
		/// The flag is set first so that a bag or style created later by its getter also starts
		/// tracking; the ones that already exist are switched on here.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			IsTrackingViewState = true;

			if ( _viewState != null )
				((IStateManager)_viewState).TrackViewState();

            if ( style != null )
                (Style as IStateManager).TrackViewState();

            if (hoverStyle != null)
            {
                (hoverStyle as IStateManager).TrackViewState();
            }
		}
		#endregion		
	}
}
