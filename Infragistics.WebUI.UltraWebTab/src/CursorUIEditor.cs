namespace Infragistics.WebUI.UltraWebTab {
    using System;
    using System.Web.UI;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Property grid editor that offers a drop-down of four cursor names. The chosen string becomes
    /// the new property value.
    /// </summary>
    public sealed class CursorUIEditor : UITypeEditor {

        /// <summary>
        /// Kept from EditValue so that OnListClick can close the drop-down. It stays set after
        /// editing ends.
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;

        public CursorUIEditor() {
        }

        /// <include file='doc\CursorUIEditor.uex' path='docs/doc[@for="CursorUIEditor.CreateListBox"]/*' />
        /// <devdoc>
        ///      Creates a new ListBox filled with the available cursor types.
        /// </devdoc>
        private ListBox CreateListBox(ITypeDescriptorContext context, object value) {
            CursorEditorListBox lb = new CursorEditorListBox(this);

            lb.Click += new EventHandler(this.OnListClick);

            // The cast assumes the edited value is a string or null. Any other type throws here.
            FillValues(lb, context, (string)value);

            return lb;
        }

        /// <include file='doc\CursorUIEditor.uex' path='docs/doc[@for="CursorUIEditor.EditValue"]/*' />
        /// <devdoc>
        ///      Called when the editor is displayed on screen.  This function will display a standard
        ///      ListBox that has all the available cursor types shown.
        /// </devdoc>
        [System.Runtime.InteropServices.ComVisible(false)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // We only need to be here if we have a context...
            //
            if (context != null && context.Instance != null && provider != null) {
                //Get the editor service so we know what kind of things we can do...
                //
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (edSvc != null) {
                    // First, create the list box contents.  Then call the editor service to display
                    // our control on screen...
                    //
                    ListBox lb = CreateListBox(context, value);

                    // Blocks until the drop-down closes. If nothing ends up selected, the original
                    // value is returned unchanged.
                    edSvc.DropDownControl(lb);

                    // Get the value from the list box...
                    if (lb.SelectedItem != null)
                        value = lb.SelectedItem;
                    // A new list box is built for each edit, so each one is disposed after use.
                    lb.Dispose();
                }
            }

            return value;
        }

        private void FillValues(ListBox listBox, ITypeDescriptorContext context, string value) {
            listBox.Items.Add("default");
            listBox.Items.Add("arrow");
            listBox.Items.Add("hand");
            listBox.Items.Add("edit");
            // A value not in the list leaves nothing selected.
            listBox.SelectedItem = value;
        }

        /// <include file='doc\CursorUIEditor.uex' path='docs/doc[@for="CursorUIEditor.GetEditStyle"]/*' />
        /// <devdoc>
        ///      Determines if the editor intercepts the default mouse click.
        /// </devdoc>
        [System.Runtime.InteropServices.ComVisible(false)]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            // Without a component instance no drop-down is offered, the same condition EditValue
            // checks.
            if (context != null && context.Instance != null) {
                return UITypeEditorEditStyle.DropDown;
            }

            return base.GetEditStyle(context);
        }

        /// <include file='doc\CursorUIEditor.uex' path='docs/doc[@for="CursorUIEditor.GetPaintValueSupported"]/*' />
        [System.Runtime.InteropServices.ComVisible(false)]
        public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
            // No preview is painted beside the value in the grid.
            return false;
        }

        /// <include file='doc\CursorUIEditor.uex' path='docs/doc[@for="CursorUIEditor.OnListClick"]/*' />
        /// <devdoc>
        ///      Called when a listbox is clicked.  We use this to close our drop down.
        /// </devdoc>
        private void OnListClick(object sender, System.EventArgs e) {
            if (edSvc != null) {
                edSvc.CloseDropDown();
            }
        }

        /// <devdoc>
        ///      This ListBox really should send a ESC and Return through the IsInputKey
        ///      function, but it doesn't, so we have to override OnKeyDown to close
        ///      the dropdown when we get the Return key.
        /// </devdoc>
        private class CursorEditorListBox : ListBox {
            private CursorUIEditor editor;

            internal CursorEditorListBox(CursorUIEditor editor) {
                this.editor = editor;
                this.Visible = true;
                // Lets the list take any height instead of snapping to whole rows.
                IntegralHeight = false;
                this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }

            /// <summary>
            /// Claiming Return as an input key lets it reach OnKeyDown instead of being consumed by
            /// the hosting drop-down.
            /// </summary>
            protected override bool IsInputKey(Keys keyData) {
                if (keyData == Keys.Return) {
                    return true;
                }

                return base.IsInputKey(keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e) {
                if (e.KeyCode == Keys.Return) {
                    // Return is treated as a click, so OnListClick closes the drop-down and keeps
                    // the current selection.
                    OnClick(EventArgs.Empty);
                }
                else {
                    base.OnKeyDown(e);
                }
            }
        }
    }
}
