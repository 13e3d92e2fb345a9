/*
 * Works through UltraWebListbar's collections, display order and view state. Groups are built with
 * a null owner and items on their own, changed after TrackViewState, saved and loaded into fresh
 * objects, then checked for what survived. Another test checks default strings, categories, and
 * that every top-level element of the embedded preset mask names a property of the control, as the
 * serializer's mask format requires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.UltraWebListbar;
using Xunit;
using Style = Infragistics.WebUI.Shared.Style;
using Listbar = Infragistics.WebUI.UltraWebListbar.UltraWebListbar;

namespace Infragistics.WebUI.Tests
{
	// UltraWebListbar can't be created (its licence is refused), so these tests run the parts
	// behind it that don't need the control: the collections and the state of groups, items,
	// header appearances and RenderProps.
	public class UltraWebListbarTests
	{
		[Fact]
		public void ConstructingTheListbarIsRefused()
		{
			Assert.Throws<LicenseException>(() => new Listbar());
		}

		[Fact]
		public void GroupsAddInsertRemoveAndFindByKey()
		{
			Groups groups = new Groups(null);
			Group mail = groups.Add("Mail", "m");
			Group notes = groups.Add("Notes");
			// Inserting at 0 shifts the others: Mail to 1 and Notes to 2, hence Notes' ID Group_2.
			Group first = groups.Insert(0, "First");

			Assert.Equal(3, groups.Count);
			Assert.Same(first, groups[0]);
			Assert.Same(mail, groups.FromKey("m"));
			Assert.Null(groups.FromKey("none"));
			// An index past the end gives null rather than throwing.
			Assert.Null(groups[3]);
			Assert.Equal("Group_2", notes.ID);
			Assert.Equal(2, notes.Index);

			// Removing First renumbers the rest: Notes goes from index 2 to 1 and its ID follows,
			// Group_2 to Group_1, so the ID tracks the position.
			groups.Remove(first);
			Assert.Equal("Group_1", notes.ID);
			Assert.Equal(1, notes.Index);
			// Notes keeps its link to the collection after another group is removed.
			Assert.Same(groups, notes.ownerGroups);
		}

		[Fact]
		public void ItemsAddInsertRemoveAndFindByKey()
		{
			Group group = new Group("Mail");
			Item inbox = group.Items.Add("Inbox", "in");
			Item sent = group.Items.Add(new Item("Sent", "sent.gif"));
			Item first = group.Items.Insert(0, new Item("First", ""));

			Assert.Equal(3, group.Items.Count);
			Assert.Same(inbox, group.Items.FromKey("in"));
			Assert.Null(group.Items.FromKey("none"));
			Assert.Equal("Item_2", sent.ID);
			Assert.Equal(2, sent.Index);
			Assert.Equal("sent.gif", sent.Image);

			// As with groups, Sent's ID follows its new index, Item_2 to Item_1.
			group.Items.Remove(first);
			Assert.Equal("Item_1", sent.ID);
			// Items reach their group through ownerItems.ownerGroup, even for a group that belongs
			// to no Groups collection.
			Assert.Same(group, sent.ownerItems.ownerGroup);
			group.Items.Clear();
			Assert.Empty(group.Items);
		}

		[Fact]
		public void MovingAGroupShiftsTheVisibleIndexOfTheOthers()
		{
			Groups groups = new Groups(null);
			Group a = groups.Add("A");
			Group b = groups.Add("B");
			Group c = groups.Add("C");
			Assert.Equal(new[] {0, 1, 2}, new[] {a.VisibleIndex, b.VisibleIndex, c.VisibleIndex});

			// Moving C to 0 pushes A and B down one place: A 1, B 2, C 0.
			c.VisibleIndex = 0;
			Assert.Equal(new[] {1, 2, 0}, new[] {a.VisibleIndex, b.VisibleIndex, c.VisibleIndex});
		}

		[Fact]
		public void StringsAndThePresetMaskAreEmbedded()
		{
			// Default texts and categories are checked by value; the test's name ties them to
			// embedded strings.
			Assert.Equal("Group", new Group().Text);
			Assert.Equal("Item", new Item().Text);
			Assert.Equal("Data", TypeDescriptor.GetProperties(typeof(Group))["Items"].Category);
			Assert.Equal("Default Group", TypeDescriptor.GetProperties(typeof(Listbar))["DefaultGroupStyle"].Category);

			XmlDocument mask = new XmlDocument();
			mask.Load(typeof(Group).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebListbar.UltraWebListbarPresetMask.xml"));
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(Listbar));
			// Only top-level elements are checked against the control's properties; deeper
			// elements name properties of nested objects.
			foreach (XmlNode property in mask.DocumentElement.SelectNodes("*"))
				Assert.True(properties[property.Name] != null, property.Name);
		}

		#region View state

		/// <summary>
		/// Saves the state of from and loads it into to, which starts tracking first; to is
		/// returned so a test can check it.
		/// </summary>
		private static T RoundTrip<T>(IStateManager from, T to) where T : IStateManager
		{
			object state = from.SaveViewState();
			to.TrackViewState();
			to.LoadViewState(state);
			return to;
		}

		[Fact]
		public void GroupStateRoundTripsWithItsItemsAndStyles()
		{
			Groups groups = new Groups(null);
			Group group = groups.Add(new Group("Mail", "m"));
			group.ButtonStyle.BackColor = Color.Gray;
			group.Items.Add("Inbox").DefaultStyle.ForeColor = Color.Red;
			((IStateManager)groups).TrackViewState();
			// Changes from here on are tracked; the asserts check these, plus Text, Key and the
			// first item, which were set before tracking.
			group.Expanded = false;
			group.VisibleIndex = 3;
			group.ButtonStyle.ForeColor = Color.White;
			Item sent = group.Items.Add("Sent", "s");
			sent.SelectedImage = "sel.gif";
			group.Items[0].DefaultStyle.BackColor = Color.Yellow;
			// styles still empty when tracking began
			group.Items[0].HoverStyle.ForeColor = Color.Blue;
			group.GroupStyle.ForeColor = Color.Green;
			group.HeaderAppearance.ExpandedAppearance.Style.ForeColor = Color.Orange;

			// Groups saves each group, and loads each saved state into a new Group
			object state = ((System.Collections.ArrayList)((IStateManager)groups).SaveViewState())[0];
			// A fresh group stands for the one a later request builds before loading the state.
			Group loaded = new Group();
			((IStateManager)loaded).TrackViewState();
			((IStateManager)loaded).LoadViewState(state);

			Assert.Equal("Mail", loaded.Text);
			Assert.Equal("m", loaded.Key);
			Assert.False(loaded.Expanded);
			Assert.Equal(3, loaded.VisibleIndex);
			Assert.Equal(Color.White, loaded.ButtonStyle.ForeColor);
			Assert.Equal(2, loaded.Items.Count);
			Assert.Equal(Color.Yellow, loaded.Items[0].DefaultStyle.BackColor);
			Assert.Equal("s", loaded.Items[1].Key);
			Assert.Equal("sel.gif", loaded.Items[1].SelectedImage);
			Assert.Equal(Color.Blue, loaded.Items[0].HoverStyle.ForeColor);
			Assert.Equal(Color.Green, loaded.GroupStyle.ForeColor);
			Assert.Equal(Color.Orange, loaded.HeaderAppearance.ExpandedAppearance.Style.ForeColor);
			// The loaded item links to the group it was loaded into, not to the group that saved
			// it.
			Assert.Same(loaded, loaded.Items[1].ownerItems.ownerGroup);
		}

		[Fact]
		public void HeaderAppearanceStateRoundTrips()
		{
			HeaderAppearance appearance = new HeaderAppearance();
			// The expanded and collapsed appearances start with their indicator images, and the
			// hover appearance starts empty.
			Assert.Equal("uparrows_white.gif", appearance.ExpandedAppearance.ExpansionIndicatorImage);
			Assert.Equal("downarrows_white.gif", appearance.CollapsedAppearance.ExpansionIndicatorImage);
			Assert.True(appearance.HoverAppearance.IsEmpty);
			((IStateManager)appearance).TrackViewState();
			appearance.ExpandedAppearance.LeftCornerImage = "left.gif";
			appearance.HoverAppearance.Image = "hover.gif";

			HeaderAppearance loaded = RoundTrip(appearance, new HeaderAppearance());

			Assert.Equal("left.gif", loaded.ExpandedAppearance.LeftCornerImage);
			// An unchanged default still reads back, from the new object's own default.
			Assert.Equal("uparrows_white.gif", loaded.ExpandedAppearance.ExpansionIndicatorImage);
			Assert.Equal("hover.gif", loaded.HoverAppearance.Image);
			// Setting Image alone makes the loaded hover appearance non-empty.
			Assert.False(loaded.HoverAppearance.IsEmpty);
		}

		[Fact]
		public void AutoPostBackFlagsDefaultOnAndReset()
		{
			// Every flag starts on.
			AutoPostBack autoPostBack = new RenderProps(null).AutoPostBack;
			Assert.True(autoPostBack.ItemClicked && autoPostBack.GroupClicked && autoPostBack.GroupExpanded && autoPostBack.GroupCollapsed);

			autoPostBack.ItemClicked = false;
			autoPostBack.GroupCollapsed = false;
			// Reset turns every changed flag back on.
			autoPostBack.Reset();
			Assert.True(autoPostBack.ItemClicked && autoPostBack.GroupCollapsed);
		}

		[Fact]
		public void RenderPropsStateRoundTripsAutoPostBackEventsStylesAndSelection()
		{
			RenderProps rp = new RenderProps(null);
			rp.Style = new Style();
			// The listbar look is set before tracking, and the same is done for loaded, so the
			// state carries only what changes afterwards.
			rp.SetDefaultListbarStyles();
			((IStateManager)rp).TrackViewState();
			rp.ViewType = ViewType.ExplorerBar;
			rp.SetDefaultExplorerBarStyles();
			rp.AutoPostBack.GroupClicked = false;
			rp.ClientSideEvents.BeforeItemSelected = "lb_before";
			rp.DefaultGroupButtonStyle.BorderStyle = BorderStyle.Dotted;
			rp.Style.Height = Unit.Pixel(300);
			// SelectedGroup is kept as a plain index, though no groups exist; SelectedItem stays
			// null.
			rp.SelectedGroup = 2;

			RenderProps loaded = new RenderProps(null);
			loaded.Style = new Style();
			// The same starting point as rp had before tracking, so the loaded values come from
			// the saved state.
			loaded.SetDefaultListbarStyles();
			RoundTrip(rp, loaded);

			Assert.Equal(ViewType.ExplorerBar, loaded.ViewType);
			Assert.False(loaded.AutoPostBack.GroupClicked);
			Assert.True(loaded.AutoPostBack.ItemClicked);
			Assert.Equal("lb_before", loaded.ClientSideEvents.BeforeItemSelected);
			Assert.Equal(BorderStyle.Dotted, loaded.DefaultGroupButtonStyle.BorderStyle);
			Assert.Equal(Unit.Pixel(300), loaded.Style.Height);
			Assert.Equal(2, loaded.SelectedGroup);
			Assert.Null(loaded.SelectedItem);
			// the explorer bar look, set after tracking began, is kept
			Assert.Equal(rp.DefaultItemStyle.ForeColor, loaded.DefaultItemStyle.ForeColor);
			Assert.Equal(Color.White, loaded.DefaultGroupHeaderAppearance.ExpandedAppearance.Style.ForeColor);
			Assert.Equal(rp.Style.BackColor, loaded.Style.BackColor);
		}

		#endregion
	}
}
