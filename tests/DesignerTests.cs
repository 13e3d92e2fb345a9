/*
 * Drives the host's design-time editors as a user would. Each test picks a control, or puts an
 * object in the host's PropertyGrid, and queues answers for the windows the editor will open. It
 * then calls Edit, which runs the property's UITypeEditor with a Context and an EditorService
 * wrapped around the grid's own. Answers to dialogs come from a WinForms timer, because EditValue
 * blocks while its modal dialogs are open; drop-downs are answered through the dropDown field
 * instead. The changed field counts the change notices sent through Context, and each test gets a
 * new instance, so it starts at zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.Designer;
using Infragistics.WebUI.UltraWebTab;
using Infragistics.WebUI.WebSchedule;
using Xunit;

namespace Infragistics.WebUI.Tests
{
	// The design-time jobs through the designer host of example/designer, under Xvfb. An editor gets what the host's
	// PropertyGrid gives it: the grid item as its context and the grid's editor service; the user's answers to the
	// dialogs it shows are given through their controls.
	public class DesignerTests : IDisposable
	{
		readonly DesignerForm host = new DesignerForm();
		int changed;
		/// <summary>
		/// What the user does with a control that the editor drops down; EditorService calls it in
		/// place of showing the drop-down, so a test must set it before editing a drop-down
		/// property.
		/// </summary>
		Action<Control> dropDown;
		/// <summary>
		/// Holds the timer of the last Answer call, so that Dispose can stop it when a test ends
		/// before every answer was used.
		/// </summary>
		Timer timer;

		public DesignerTests()
		{
			host.Show();
		}

		public void Dispose()
		{
			// Answer disposes the timer itself before its last answer; this covers a test that
			// failed earlier.
			if (timer != null)
				timer.Dispose();
			host.Dispose();
		}

		[Fact]
		public void TabsEditorAddsOrdersAndRemovesTabsAndTellsTheDesigner()
		{
			host.Pick(typeof(UltraWebTab.UltraWebTab));
			UltraWebTab.UltraWebTab tabs = (UltraWebTab.UltraWebTab)host.Properties.SelectedObject;
			// The answers are queued before Edit, since EditValue shows the collection editor
			// modally and returns only after OK closes it.
			Answer(form =>
			{
				Click(form, "Add Tab");
				Click(form, "Add Tab");
				Click(form, "Add Separator");
				Click(form, "Move Up");
				((ListBox)form.Controls["items"]).SelectedIndex = 0;
				Click(form, "Remove");
				Click(form, "OK");
			});
			Edit("Tabs");
			Assert.Equal(2, tabs.Tabs.Count);
			Assert.IsType<TabSeparator>(tabs.Tabs[0]);
			Assert.Equal("Tab 2", ((Tab)tabs.Tabs[1]).Text);
			// The whole edit reaches the designer as a single change, not one per button.
			Assert.Equal(1, changed);
		}

		[Fact]
		public void FilePathEditorCopiesThePickedImageIntoTheProjectOnlyWhenTheUserSaysSo()
		{
			string project = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
			string image = Path.Combine(Directory.CreateDirectory(Path.Combine(project, "images")).FullName, "tab.gif");
			File.WriteAllText(image, "GIF89a");
			string current = Directory.GetCurrentDirectory();
			// The picked image is copied into the current directory, so that directory is set to
			// the temporary project and restored in finally.
			Directory.SetCurrentDirectory(project);
			try
			{
				host.Properties.SelectedObject = new Tab("A");
				Answer(form => Click(form, "Cancel"));
				// Cancel on the file dialog returns the value passed in unchanged.
				Assert.Equal("old.gif", Edit("DefaultImage", "old.gif"));
				// Two answers: the first to the file dialog, the second to the question whether to
				// copy the file; No keeps the full path.
				Answer(form => Open(form, image), form => Click(form, "No"));
				Assert.Equal(image, Edit("DefaultImage"));
				Answer(form => Open(form, image), form => Click(form, "Yes"));
				// Yes copies the image into the project and returns only its file name.
				Assert.Equal("tab.gif", Edit("DefaultImage"));
				Assert.True(File.Exists(Path.Combine(project, "tab.gif")));
			}
			finally
			{
				Directory.SetCurrentDirectory(current);
				Directory.Delete(project, true);
			}
		}

		[Fact]
		public void CursorEditorDropsDownTheCursorNamesAndKeepsTheValueWhenNoneIsPicked()
		{
			host.Pick(typeof(UltraWebTab.UltraWebTab));
			// The drop-down is answered at once by picking "hand", which the editor returns.
			dropDown = list => Pick(list, "hand");
			Assert.Equal("hand", Edit("Cursor"));
			// With nothing picked, the value passed in comes back.
			dropDown = list => { };
			Assert.Equal("crosshair", Edit("Cursor", "crosshair"));
		}

		[Fact]
		public void AboutShowsTheComponentNotLicensed()
		{
			host.Pick(typeof(UltraWebTab.UltraWebTab));
			string about = null;
			Answer(form =>
			{
				// Read inside the answer, while the dialog is still open, before OK closes it.
				about = form.Controls["info"].Text;
				Click(form, "OK");
			});
			Edit("About");
			Assert.Contains("Infragistics.WebUI.UltraWebTab.UltraWebTab", about);
			Assert.Contains("Not licensed", about);
		}

		[Theory]
		[InlineData(typeof(UltraWebListbar.UltraWebListbar))]
		[InlineData(typeof(WebDateChooser))]
		[InlineData(typeof(WebCalendar))]
		public void TheLicensedControlsAreRefusedInTheDesigner(Type type)
		{
			host.Pick(type);
			// The refusal is written to the host's output, and nothing is selected.
			Assert.StartsWith("LicenseException: " + type.Name + " is not licensed", host.Output.Text);
			Assert.Null(host.Properties.SelectedObject);
		}

		// edits the property with its editor as the host's PropertyGrid does, from the item's value or the one given
		object Edit(string property, object value = null)
		{
			// Find searches from the root, so the property is found whichever item is selected;
			// First throws when no item has that name.
			GridItem item = Find(host.Properties.SelectedGridItem, property);
			host.Properties.SelectedGridItem = item;
			ServiceContainer services = new ServiceContainer();
			// The grid's own editor service is found among its child controls; the wrapper passes
			// dialogs to it and drop-downs to the dropDown field.
			services.AddService(typeof(IWindowsFormsEditorService), new EditorService(this, All(host.Properties).OfType<IWindowsFormsEditorService>().Single()));
			UITypeEditor editor = (UITypeEditor)item.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
			// A value that is not null replaces the item's value as the editor's starting value;
			// null falls back to item.Value.
			return editor.EditValue(new Context(this, (ITypeDescriptorContext)item), services, value ?? item.Value);
		}

		static GridItem Find(GridItem item, string property)
		{
			while (item.Parent != null)
				item = item.Parent;
			return All(item).First(i => i.PropertyDescriptor != null && i.PropertyDescriptor.Name == property);
		}

		static IEnumerable<GridItem> All(GridItem item)
		{
			// Depth-first: each item comes before its own children.
			return item.GridItems.Cast<GridItem>().SelectMany(i => new[] { i }.Concat(All(i)));
		}

		static IEnumerable<Control> All(Control control)
		{
			return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		// gives the answers, in turn, to each window that the editor shows
		void Answer(params Action<Form>[] answers)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
			Form last = null;
			timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// Takes the newest visible form other than the host and the form answered last, so
				// a form still closing after its answer is not answered twice; returns while the
				// editor has not yet shown its next window.
				Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f != host && f != last);
				if (form == null)
					return;
				last = form;
				// Disposed before the last answer runs, so a tick inside a modal loop that this
				// answer starts cannot dequeue from the empty queue.
				if (queue.Count == 1)
					timer.Dispose();
				queue.Dequeue()(form);
			};
			timer.Start();
		}

		static void Click(Form form, string text)
		{
			// Ampersands are mnemonic markers, dropped so that "&OK" matches "OK".
			All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
		}

		// types the file's path into the file dialog and opens it
		static void Open(Form form, string file)
		{
			// The file-name box is taken as the first editable combo box, the one with DropDown
			// style.
			All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
			Click(form, "Open");
		}

		// clicks an entry of the drop-down list
		static void Pick(Control list, string entry)
		{
			((ListBox)list).SelectedItem = entry;
			// Setting SelectedItem alone is not a click; the protected OnClick is invoked by
			// reflection, as a click on the list would raise it.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
		}

		// the grid's editor service; the user answers its drop-down at once (Mono's drop-down loop runs no timer)
		class EditorService : IWindowsFormsEditorService
		{
			readonly DesignerTests test;
			readonly IWindowsFormsEditorService grid;

			public EditorService(DesignerTests test, IWindowsFormsEditorService grid)
			{
				this.test = test;
				this.grid = grid;
			}

			public void CloseDropDown() { grid.CloseDropDown(); }
			/// <summary>
			/// Runs the test's answer in place of a drop-down loop, so the pick is made before
			/// DropDownControl returns.
			/// </summary>
			public void DropDownControl(Control control) { test.dropDown(control); }
			/// <summary>
			/// Dialogs go to the grid's service, which shows them modally, so Answer's timer can
			/// find them.
			/// </summary>
			public DialogResult ShowDialog(Form dialog) { return grid.ShowDialog(dialog); }
		}

		// the grid item's context; it counts what it tells the designer of a change (Mono's grid item tells nobody)
		class Context : ITypeDescriptorContext
		{
			readonly DesignerTests test;
			readonly ITypeDescriptorContext item;

			public Context(DesignerTests test, ITypeDescriptorContext item)
			{
				this.test = test;
				this.item = item;
			}

			public IContainer Container { get { return item.Container; } }
			public object Instance { get { return item.Instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return item.PropertyDescriptor; } }
			public object GetService(Type type) { return item.GetService(type); }
			/// <summary>
			/// Always allows the change.
			/// </summary>
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { test.changed++; }
		}
	}
}
