/*
 * Supplies a design-time drop-down for choosing a cursor keyword. EditValue gets the host's
 * Windows Forms editor service, shows a list box filled with fixed keywords and preselected with
 * the current value, and returns the chosen entry. A click, or Return pressed in the list, closes
 * the drop-down.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.WebUI.UltraWebListbar{

	/// <summary>
	/// This is the CursorUIEditor class.
	/// It is the ListBox dropdown used for editing cursor style properties.
	/// </summary>
	public sealed class CursorUIEditor : UITypeEditor {
		/// <summary>
		/// Kept as a field because OnListClick needs it to close the drop-down; each EditValue call
		/// replaces it.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;

		/// <summary>
		/// Constructs a new <B>CursorUIEditor</B>.
		/// </summary>
		public CursorUIEditor() : base() {
		}

		private ListBox CreateListBox(System.ComponentModel.ITypeDescriptorContext context, object value) {
			CursorEditorListBox myList = new CursorEditorListBox(this);
			myList.Click += new System.EventHandler(this.OnListClick);
			// The cast throws if the edited value is not a string; null simply leaves nothing
			// selected.
			FillValues(myList, context, (string)value);
			return myList;
		}

		[ComVisible(false)]
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
			// Without a context, an instance or a provider the value is returned unchanged.
			if ((context!=null) && (context.Instance != null) && (provider!=null)) {
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc!=null) {
					ListBox lb = CreateListBox(context, value);
					// Blocks until the drop-down is closed by a click, by Return, or by the host.
					edSvc.DropDownControl(lb);
					// If nothing is selected, say the current value is "pointer", which is not in
					// the list, and the user dismisses the drop-down, the original value is kept.
					if (lb.SelectedItem != null)
						value = lb.SelectedItem;
					lb.Dispose();
				}
			}
			return value;
		}

		private void FillValues(ListBox listBox, ITypeDescriptorContext context, string value) {
			listBox.Items.Add("auto");
			listBox.Items.Add("hand");
			listBox.Items.Add("default");
			listBox.Items.Add("move");
			listBox.Items.Add("crosshair");
			listBox.Items.Add("text");
			listBox.Items.Add("wait");
			listBox.Items.Add("help");
			// Preselects the current value when it matches one of the entries above; otherwise no
			// entry is selected.
			listBox.SelectedItem = value;
		}

		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			if ((context!=null) && (context.Instance != null)) {
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		[ComVisible(false)]
		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context) {
			return false;
		}

		private void OnListClick(object sender, System.EventArgs e) {
			if (edSvc!=null) {
				edSvc.CloseDropDown();
			}
		}

		private class CursorEditorListBox : System.Windows.Forms.ListBox {
			private CursorUIEditor editor;

			internal CursorEditorListBox(CursorUIEditor editor) {
				this.editor = editor;
				this.Visible = true;
				// Lets the host size the list freely instead of snapping its height to whole rows.
				this.IntegralHeight = false;
				this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			}

			/// <summary>
			/// Claiming Return as an input key routes it to OnKeyDown instead of dialog key
			/// handling.
			/// </summary>
			protected override bool IsInputKey(System.Windows.Forms.Keys keyData) {
				if (keyData == Keys.Return) {
					return true;
				}
				return base.IsInputKey (keyData);
			}

			protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
				if (e.KeyCode == Keys.Return) {
					// Raising Click runs OnListClick, which closes the drop-down while keeping the
					// highlighted entry as the selection.
					this.OnClick(System.EventArgs.Empty);
				}
				else {
					base.OnKeyDown (e);
				}
			}
		}
	}
}
