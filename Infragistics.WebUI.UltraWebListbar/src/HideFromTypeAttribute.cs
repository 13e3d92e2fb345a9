using System;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Marks a Group property that the designer's property grid hides while the listbar
	/// shows the given ViewType, because that view doesn't use it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class HideFromTypeAttribute : Attribute
	{
		/// <summary>
		/// The one view this property is hidden from. AllowMultiple is not set, so a property takes
		/// only one such attribute.
		/// </summary>
		internal ViewType hiddenFrom;

		/// <summary>
		/// Hides the property from the given view.
		/// </summary>
		public HideFromTypeAttribute(ViewType hiddenFrom)
		{
			this.hiddenFrom = hiddenFrom;
		}
	}
}
