/*
 * Lets a property grid edit a text alignment by picking one of the strings Left, Center and Right
 * from a drop-down list. GetEditStyle asks for a drop-down only when a context with an instance
 * exists. EditValue then gets the editor service and keeps it in edSvc, so that OnListClick can
 * close the drop-down when the user clicks the list.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.WebUI.UltraWebListbar{

	/// <summary>
	/// This is the TextAlignEditor class.
	/// It is the ListBox dropdown used for editing text alignment properties (Left, Center, Right).
	/// </summary>
	public sealed class TextAlignEditor : UITypeEditor {
		private IWindowsFormsEditorService edSvc = null;

		/// <summary>
		/// Constructs a new <B>TextAlignEditor</B>.
		/// </summary>
		public TextAlignEditor() : base() {
		}

		[ComVisible(false)]
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
			if ((context!=null) && (context.Instance != null) && (provider!=null)) {
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc!=null) {
					ListBox lb = new ListBox();
					lb.BorderStyle = System.Windows.Forms.BorderStyle.None;
					lb.Items.AddRange(new object[] {"Left", "Center", "Right"});
					// A row is preselected only when value equals one of the three strings.
					lb.SelectedItem = value;
					lb.Click += new System.EventHandler(this.OnListClick);
					// The call returns only after the drop-down closes, so SelectedItem below
					// holds the final choice.
					edSvc.DropDownControl(lb);
					if (lb.SelectedItem != null)
						value = lb.SelectedItem;
					lb.Dispose();
				}
			}
			// Without a context, instance, provider or editor service, the value passed in comes
			// back unchanged.
			return value;
		}

		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			if ((context!=null) && (context.Instance != null)) {
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		private void OnListClick(object sender, System.EventArgs e) {
			if (edSvc!=null) {
				edSvc.CloseDropDown();
			}
		}
	}
}
