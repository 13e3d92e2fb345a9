using System;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The event data of GroupClicked, GroupExpanded and GroupCollapsed: the Group concerned.
	/// </summary>
	public class WebListbarGroupEvent : EventArgs
	{
		/// <summary>
		/// Set only by the constructor, so it stays the same for the life of the event data.
		/// </summary>
		private Group group;

		/// <summary>
		/// Creates the event data for the given Group.
		/// </summary>
		public WebListbarGroupEvent(Group group)
		{
			// No null check: Group returns whatever was passed in.
			this.group = group;
		}

		/// <summary>
		/// The Group that was clicked, expanded or collapsed.
		/// </summary>
		public Group Group
		{
			get { return group; }
		}
	}

	/// <summary>
	/// The event data of ItemClicked: the Item clicked, which knows its Group and index.
	/// </summary>
	public class WebListbarItemEvent : EventArgs
	{
		private Item item;

		/// <summary>
		/// Creates the event data for the given Item.
		/// </summary>
		public WebListbarItemEvent(Item item)
		{
			// Item is likewise stored as given, with no check for null.
			this.item = item;
		}

		/// <summary>
		/// The Item that was clicked.
		/// </summary>
		public Item Item
		{
			get { return item; }
		}
	}
}
