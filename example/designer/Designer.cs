// Stands in for the page designer of Visual Studio, which is not here: a list of the components
// a page developer drops, a PropertyGrid on the one picked, and the designer's design-time HTML and verbs.
// Under Mono, System.Design's web ControlDesigner is not implemented (its constructor throws NotImplementedException),
// so the UltraWebTab's UltraTabDesigner cannot be created here: the form shows that exception.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web.UI.Design;
using System.Windows.Forms;

namespace Infragistics.WebUI.Designer
{
	/// <summary>
	/// The designer's window: picking a component creates it through the designer host and selects it in the PropertyGrid.
	/// </summary>
	public class DesignerForm : Form
	{
		/// <summary>
		/// Supplies the IDesignerHost that Pick uses to create components and their designers.
		/// </summary>
		readonly DesignSurface Surface = new DesignSurface();
		readonly ListBox Components = new ListBox();
		public readonly PropertyGrid Properties = new PropertyGrid();
		public readonly TextBox Output = new TextBox();
		readonly FlowLayoutPanel Verbs = new FlowLayoutPanel();

		public DesignerForm()
		{
			Text = "Designer";
			ClientSize = new Size(760, 640);
			// the root stands in for the page; Mono has no designer for System.Web.UI.Page
			Surface.BeginLoad(typeof(UserControl));

			Components.SetBounds(8, 8, 180, 120);
			Components.Items.AddRange(new object[] {
				typeof(Infragistics.WebUI.UltraWebTab.UltraWebTab),
				typeof(Infragistics.WebUI.UltraWebListbar.UltraWebListbar),
				typeof(Infragistics.WebUI.WebSchedule.WebDateChooser),
				typeof(Infragistics.WebUI.WebSchedule.WebCalendar) });
			Components.DisplayMember = "Name";
			Components.SelectedIndexChanged += delegate { Pick((Type)Components.SelectedItem); };
			Verbs.SetBounds(8, 136, 180, 100);
			Properties.SetBounds(196, 8, 556, 440);
			Output.Multiline = true;
			Output.ReadOnly = true;
			Output.ScrollBars = ScrollBars.Both;
			Output.SetBounds(8, 456, 744, 176);
			Controls.AddRange(new Control[] { Components, Verbs, Properties, Output });
		}

		/// <summary>Creates the component as the designer does, and shows what comes back.</summary>
		public void Pick(Type type)
		{
			IDesignerHost host = (IDesignerHost)Surface.GetService(typeof(IDesignerHost));
			// The name is the type name plus the current component count, for example
			// "WebCalendar0", then "WebCalendar1" the next time. The shown code never removes
			// components.
			string name = type.Name + (host.Container.Components.Count);
			// Dispose takes the button out of Verbs.Controls, so the count drops and the loop
			// ends.
			while (Verbs.Controls.Count > 0)
				Verbs.Controls[0].Dispose();
			Output.Text = "";
			try
			{
				host.CreateComponent(type, name);
			}
			catch (Exception e)
			{
				// The innermost exception, so wrappers from reflection do not hide the designer's
				// own exception.
				e = e.GetBaseException();
				Output.Text = e.GetType().Name + ": " + e.Message + " (" + e.TargetSite.DeclaringType + "." + e.TargetSite.Name + ")\r\n";
			}
			// the host sites the component before it creates its designer, so it stays when only the designer fails
			IComponent component = host.Container.Components[name];
			Properties.SelectedObject = component;
			// The component is null if creation failed before siting. The designer is null if the
			// host's designer is not a web ControlDesigner.
			ControlDesigner designer = component == null ? null : host.GetDesigner(component) as ControlDesigner;
			if (designer == null)
				return;
			foreach (DesignerVerb verb in designer.Verbs)
			{
				// A local copy, so each handler keeps its own verb whatever the compiler's foreach
				// capture rules.
				DesignerVerb command = verb;
				Button button = new Button();
				button.Text = verb.Text;
				button.Click += delegate { command.Invoke(); };
				Verbs.Controls.Add(button);
			}
			// This goes after any error text written above.
			Output.Text += designer.GetDesignTimeHtml();
		}

		/// <summary>
		/// Windows Forms, and PropertyGrid above all, needs a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new DesignerForm());
		}
	}
}
