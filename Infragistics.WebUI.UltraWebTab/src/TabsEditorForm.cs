/*
 * Edits the Tabs collection of a RenderProps in place. The list box mirrors the collection in
 * order, the property grid shows the selected item, and five buttons add a tab or separator after
 * the selection, remove it, or move it one place. Each change goes straight to rp.Tabs and then
 * rebuilds the list through Fill, which also restores the selection. The OK button is both the
 * accept and the cancel button, so Enter and Escape both close the dialog with OK and every edit
 * stays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// The dialog behind the <see cref="TabsEditor"/>: it adds, removes and orders the items of the Tabs collection
	/// and edits the properties of the selected one.
	/// </summary>
	public class TabsEditorForm : Form
	{
		#region	Members

		private RenderProps			rp;
		private ListBox				items;
		private PropertyGrid		properties;

		#endregion	// Members
		#region Constructor

		/// <summary>
		/// Creates the dialog for the Tabs collection of the control's render properties.
		/// </summary>
		public TabsEditorForm(RenderProps rp)
		{
			this.rp = rp;

			this.Text = "Tabs";
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(560, 360);

			items = new ListBox();
			items.Name = "items";
			items.IntegralHeight = false;
			items.SetBounds(8, 8, 200, 310);
			items.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			items.SelectedIndexChanged += new EventHandler(OnSelect);
			this.Controls.Add(items);

			AddButton("Add Tab", 0, new EventHandler(OnAddTab));
			AddButton("Add Separator", 1, new EventHandler(OnAddSeparator));
			AddButton("Remove", 2, new EventHandler(OnRemove));
			AddButton("Move Up", 3, new EventHandler(OnMoveUp));
			AddButton("Move Down", 4, new EventHandler(OnMoveDown));

			properties = new PropertyGrid();
			properties.Name = "properties";
			properties.SetBounds(320, 8, 232, 310);
			properties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			properties.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
			this.Controls.Add(properties);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(477, 328, 75, 24);
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.Controls.Add(ok);
			this.AcceptButton = this.CancelButton = ok;

			Fill(0);
		}

		#endregion //Constructor
		#region Methods

		private void AddButton(string text, int row, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			// Stacks the buttons in one column at x 216, 30 pixels apart; row 4 lands at y 128.
			button.SetBounds(216, 8 + row * 30, 96, 24);
			button.Click += click;
			this.Controls.Add(button);
		}

		// lists the items of the collection and selects the one at index
		private void Fill(int index)
		{
			items.Items.Clear();
			for (int i = 0; i < rp.Tabs.Count; i++)
				items.Items.Add(rp.Tabs[i]);
			// Clamps to the last item. For example, removing the third of three items calls
			// Fill(2), which then selects index 1.
			if (index >= items.Items.Count)
				index = items.Items.Count - 1;
			items.SelectedIndex = index;
			// With an empty collection index is -1, and the grid is cleared here directly.
			if (index < 0)
				properties.SelectedObject = null;
		}

		// adds the item after the selected one
		private void AddItem(TabItem item)
		{
			// The new item goes after the selection. With nothing selected, -1 + 1 = 0 puts it
			// first; after the last item it is appended.
			int index = items.SelectedIndex + 1;
			if (index < rp.Tabs.Count)
				rp.Tabs.Insert(index, item);
			else
				index = rp.Tabs.IndexOf(rp.Tabs.Add(item));
			Fill(index);
		}

		// moves the selected item by offset places
		private void MoveItem(int offset)
		{
			int index = items.SelectedIndex;
			// Does nothing when nothing is selected or the move would leave the collection's
			// bounds.
			if (index < 0 || index + offset < 0 || index + offset >= rp.Tabs.Count)
				return;
			TabItem item = rp.Tabs[index];
			rp.Tabs.Remove(item);
			// The removal shrinks the count by one. For example, moving index 1 down in three
			// items targets 2, which equals the new count of 2, so the item is appended.
			if (index + offset < rp.Tabs.Count)
				rp.Tabs.Insert(index + offset, item);
			else
				rp.Tabs.Add(item);
			Fill(index + offset);
		}

		private void OnAddTab(object sender, EventArgs e)
		{
			// The name uses the count of all items, separators included, plus one. For example,
			// one tab and one separator give "Tab 3", and names can repeat after removals.
			AddItem(new Tab("Tab " + (rp.Tabs.Count + 1)));
		}

		private void OnAddSeparator(object sender, EventArgs e)
		{
			AddItem(new TabSeparator());
		}

		private void OnRemove(object sender, EventArgs e)
		{
			int index = items.SelectedIndex;
			if (index < 0)
				return;
			rp.Tabs.Remove(rp.Tabs[index]);
			Fill(index);
		}

		private void OnMoveUp(object sender, EventArgs e)
		{
			MoveItem(-1);
		}

		private void OnMoveDown(object sender, EventArgs e)
		{
			MoveItem(1);
		}

		private void OnSelect(object sender, EventArgs e)
		{
			properties.SelectedObject = items.SelectedItem;
		}

		// the list shows each item's text
		private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			// Rebuilding the list re-reads each item's display text, so an edited Text shows at
			// once.
			Fill(items.SelectedIndex);
		}

		#endregion //Methods
	}
}
