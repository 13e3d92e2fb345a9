using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.WebUI.UltraWebTab
{
    /// <summary>
    /// Contains the implmentation of what occurs when the user clicks on the 
    /// 'Tabs' collection in the control - property value editor
    /// </summary>
    public sealed class TabsEditor : UITypeEditor
    {
        #region Constructor

        /// <summary>
        /// Default constructor of this class
        /// </summary>
        public TabsEditor()
        {
        }

        #endregion //Constructor

        #region Base Class Method Overrides

        /// <summary>
        /// Used to invoke the dialog
        /// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		[ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // make sure we have valid indexes 
            if (context != null && context.Instance != null && provider != null)
            {
                // The dialog edits the control's render properties directly rather than working on
                // value.
                UltraWebTab uwTab = (UltraWebTab)context.Instance;

                //Create the dlg
                TabsEditorForm dlg = new TabsEditorForm(uwTab.rp);

                //Show dlg
                dlg.ShowDialog();
                // A form shown with ShowDialog is only hidden on close, so it has to be disposed
                // here.
                dlg.Dispose();

				// Tells the designer the component changed, so the edited collection gets
				// persisted.
				context.OnComponentChanged();
            }
            // The same collection object comes back, because it was modified in place.
            return value;
        }


		/// <summary>
		/// Returns the edit style of the object.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				// Modal makes the property grid show a button that opens the dialog.
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle (context);
		}
		/// <summary>
		/// Returns whether this editor supports painting a representation of a value.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		[ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}		
		#endregion //Base Class Methods Overrides
    }
}
