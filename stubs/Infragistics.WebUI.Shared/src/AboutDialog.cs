// Stands in for the maker's About box in Infragistics.WebUI.Shared, which is not part of this project.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The About box of a licensed component: its type, its assembly's version and its licence.
	/// </summary>
	public class AboutDialog : Form
	{
		/// <summary>Builds the About box for the component.</summary>
		public AboutDialog(IUltraLicensedComponent component)
		{
			Type type = component.GetType();
			this.Text = "About " + type.Name;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(360, 130);

			Label info = new Label();
			info.Name = "info";
			info.Location = new Point(12, 12);
			info.Size = new Size(336, 70);
			info.Text = type.FullName + "\r\nVersion " + type.Assembly.GetName().Version + "\r\n"
				+ (component.License == null ? "Not licensed" : "Licensed: " + component.License.LicenseKey);
			this.Controls.Add(info);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(273, 95);
			this.Controls.Add(ok);
			this.AcceptButton = ok;
		}
	}

	/// <summary>
	/// The property editor that opens the component's About box.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
		/// <summary>Shows the About box of the edited component; the value stays as it is.</summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IUltraLicensedComponent component = context == null ? null : context.Instance as IUltraLicensedComponent;
			if (component != null)
			{
				IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				using (AboutDialog dialog = new AboutDialog(component))
				{
					if (edSvc != null)
						edSvc.ShowDialog(dialog);
					else
						dialog.ShowDialog();
				}
			}
			return value;
		}

		/// <summary>A modal editor.</summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
