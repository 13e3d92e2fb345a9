namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// The side of the control on which the tab strip is placed, and the end of that side to which the tabs are aligned.
	/// </summary>
	public enum TabOrientation
	{
		/// <summary>
		/// The tabs are above the content, aligned to the left.
		/// </summary>
		TopLeft,
		/// <summary>
		/// The tabs are above the content, aligned to the right.
		/// </summary>
		TopRight,
		/// <summary>
		/// The tabs are right of the content, aligned to the top.
		/// </summary>
		RightTop,
		/// <summary>
		/// The tabs are right of the content, aligned to the bottom.
		/// </summary>
		RightBottom,
		/// <summary>
		/// The tabs are left of the content, aligned to the top.
		/// </summary>
		LeftTop,
		/// <summary>
		/// The tabs are left of the content, aligned to the bottom.
		/// </summary>
		LeftBottom,
		/// <summary>
		/// The tabs are below the content, aligned to the left.
		/// </summary>
		BottomLeft,
		/// <summary>
		/// The tabs are below the content, aligned to the right.
		/// </summary>
		BottomRight
	}

	/// <summary>
	/// The direction of the text in the tabs.
	/// </summary>
	public enum TextOrientation
	{
		/// <summary>
		/// The text runs horizontally.
		/// </summary>
		Horizontal
	}

	/// <summary>
	/// A value that specifies the target where the 
	/// UltraWebTab is rendered.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>
		/// A value representing an uplevel browser that supports Cascading
		/// Style sheets.
		/// </summary>
		UpLevel,
		/// <summary>
		/// A value representing a downlevel browser that does not
		/// support Cascading Style sheets.
		/// </summary>
		DownLevel,
		/// <summary>
		/// A value for automatically determining the rendering based on the
		/// HTTP User Agent request.
		/// </summary>
		Auto
	}
}
