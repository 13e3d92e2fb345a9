namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The layout the listbar emulates.
	/// </summary>
	public enum ViewType
	{
		/// <summary>
		/// The Outlook listbar: a button per Group, and the items of the selected Group between them.
		/// </summary>
		Listbar,
		/// <summary>
		/// The Outlook explorer bar: a header per Group, each Group expanding and collapsing on its own.
		/// </summary>
		ExplorerBar
	}

	/// <summary>
	/// Marks a piece of state that the client changed in the post data, so that the matching event is raised.
	/// </summary>
	internal enum PostChange
	{
		/// <summary>
		/// Not posted.
		/// </summary>
		None,
		/// <summary>
		/// Posted and changed.
		/// </summary>
		On,
		/// <summary>
		/// Posted and unchanged.
		/// </summary>
		Off
	}

	/// <summary>
	/// The vertical alignment of a small image beside its text.
	/// </summary>
	public enum ImageTextAlign
	{
		/// <summary>
		/// Not set: the control's value applies.
		/// </summary>
		NotSet,
		/// <summary>
		/// The text is aligned with the bottom of the image.
		/// </summary>
		Bottom,
		/// <summary>
		/// The text is aligned with the middle of the image.
		/// </summary>
		Middle,
		/// <summary>
		/// The text is aligned with the top of the image.
		/// </summary>
		Top,
		/// <summary>
		/// The middle of the text is aligned with the middle of the image.
		/// </summary>
		AbsMiddle,
		/// <summary>
		/// The bottom of the text is aligned with the bottom of the image.
		/// </summary>
		AbsBottom
	}

	/// <summary>
	/// Which part of an Item shows the selected and hover styles.
	/// </summary>
	public enum ItemSelectionStyle
	{
		/// <summary>
		/// Not set: the control's value applies.
		/// </summary>
		NotSet,
		/// <summary>
		/// The whole row of the Item.
		/// </summary>
		FullRowSelection,
		/// <summary>
		/// Only the image and the text of the Item.
		/// </summary>
		ImageAndText
	}

	/// <summary>
	/// The size in which an Item's image is shown.
	/// </summary>
	public enum ItemIconStyle
	{
		/// <summary>
		/// Not set: the control's value applies.
		/// </summary>
		NotSet,
		/// <summary>
		/// A small image with the text beside it.
		/// </summary>
		Small,
		/// <summary>
		/// A large image with the text below it.
		/// </summary>
		Large
	}

	/// <summary>
	/// Whether the client keeps the listbar within the browser window.
	/// </summary>
	public enum KeepInView
	{
		/// <summary>
		/// The listbar is left where it is.
		/// </summary>
		No,
		/// <summary>
		/// The listbar is clipped to the window.
		/// </summary>
		Clip,
		/// <summary>
		/// The listbar is clipped to the window and scrolled into view.
		/// </summary>
		Clip_Show
	}

	/// <summary>
	/// The motion used when a Group expands.
	/// </summary>
	public enum ExpandEffect
	{
		/// <summary>
		/// The Group is shown at once.
		/// </summary>
		None,
		/// <summary>
		/// The Group slides open.
		/// </summary>
		Slide
	}

	/// <summary>
	/// Which click on a Group header expands or collapses the Group.
	/// </summary>
	public enum HeaderClickAction
	{
		/// <summary>
		/// A single click.
		/// </summary>
		ExpandOnClick,
		/// <summary>
		/// A double click; a single click selects the Group.
		/// </summary>
		ExpandOnDoubleClick
	}

	/// <summary>
	/// Whether the user can drag a Group to another position.
	/// </summary>
	public enum AllowGroupMoving
	{
		/// <summary>
		/// Not set.
		/// </summary>
		NotSet,
		/// <summary>
		/// Groups stay where they are.
		/// </summary>
		None,
		/// <summary>
		/// Groups are moved on the client, and the new order is posted back.
		/// </summary>
		OnClient
	}
}
