using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// The content area of a Tab. It holds the controls declared inside it, or shows its TargetUrl in a frame when it holds none.
	/// </summary>
	[
	ParseChildren(false),
	PersistChildren(true),
	ToolboxItem(false)
	]
	public class ContentPane : WebControl
	{
		#region	Members

		private string				targetUrl				= null;

		/// <summary>
		/// Set only once view state tracking has begun. A URL assigned during initialization or
		/// from markup leaves it false.
		/// </summary>
		internal bool				urlChange				= false;

		#endregion	// Members
		#region	Properties

		/// <summary>
		/// Gets or sets the URL of the page shown in the content area when it holds no controls.
		/// </summary>
		/// <remarks>
		/// A null value leaves the URL as it is.
		/// </remarks>
		[
		NotifyParentProperty(true),
		DefaultValue((string)null)
		]
		public string TargetUrl
		{
			get
			{
				return this.targetUrl;
			}
			set
			{
				// Null is ignored, so once a URL is set it can't be cleared back to null.
				if (value == null)
					return;
				this.targetUrl = value;
				// only a change made at run time has to be kept in the view state
				if (this.IsTrackingViewState)
					this.urlChange = true;
			}
		}

		#endregion //Properties
		#region Methods

		/// <summary>
		/// Renders the controls of the content area, without a tag of its own.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// Only the children are written. The WebControl's own begin and end tags, and the
			// style attributes on them, are never rendered.
			RenderChildren(writer);
		}

		#endregion //Methods
	}
}
