/*
 * Holds four Unit offsets (top, left, right, bottom) that start empty and can be read, copied and
 * merged side by side. ExpandableObjectConverter and InnerProperty make it appear as an expandable
 * sub-property and persist it as an inner element of its owner. Margin and Padding reuse it
 * unchanged under separate type names.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web;
using System.Security.Permissions;
using System.Drawing;

namespace Infragistics.WebUI.UltraWebTab
{
	[
	TypeConverter(typeof(ExpandableObjectConverter)),
	PersistenceMode(PersistenceMode.InnerProperty)
	]
	public class Rectangle
	{
		private Unit top = Unit.Empty;
		private Unit right = Unit.Empty;
		private Unit left = Unit.Empty;
		private Unit bottom = Unit.Empty;
		/// <summary>Specifies the space above an tab</summary>
		[DefaultValue(typeof(Unit),""),NotifyParentProperty(true)]
		public Unit Top
		{
			get { return top; }
			set { top = value; }
		}
		/// <summary>Specifies the space left of an tab</summary>
		[DefaultValue(typeof(Unit),""),NotifyParentProperty(true)]
		public Unit Left
		{
			get { return left; }
			set { left = value; }
		}
		/// <summary>Specifies the space right of an tab</summary>
		[DefaultValue(typeof(Unit),""),NotifyParentProperty(true)]
		public Unit Right
		{
			get { return right; }
			set { right = value; }
		}
		/// <summary>Specifies the space below an tab</summary>
		[DefaultValue(typeof(Unit),""),NotifyParentProperty(true)]
		public Unit Bottom
		{
			get { return bottom; }
			set { bottom = value; }
		}
		/// <summary>
		/// String representation for easy debugging.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Lists only the non-empty sides in the order top, left, right, bottom, with a comma
			// between them; for example only top 2px and bottom 5px gives "top=2px, bottom=5px",
			// and an all-empty rectangle gives "".
			string result = "";
			if(!top.IsEmpty) result += "top=" + top;
			if(!left.IsEmpty) {
				if(result.Length > 0) result += ", ";
				result += "left=" + left;
			}
			if(!right.IsEmpty) {
				if(result.Length > 0) result += ", ";
				result += "right=" + right;
			}
			if(!bottom.IsEmpty) {
				if(result.Length > 0) result += ", ";
				result += "bottom=" + bottom;
			}
			return result;
		}
		public bool IsEmpty()
		{
			return (top.IsEmpty == true && left.IsEmpty == true && bottom.IsEmpty == true && right.IsEmpty == true);
		}
		/// <summary>
		/// Every side is overwritten, so empty sides in rect clear values already set here.
		/// </summary>
		public void Copy( Rectangle rect )
		{
			bottom = rect.bottom;
			left = rect.left;
			top = rect.top;
			right = rect.right;
		}
		/// <summary>
		/// Each side is combined separately through Style.Replace, with the max flag passed on
		/// unchanged.
		/// </summary>
		internal void MergeWith( Rectangle rect, bool max )
		{
			bottom = Style.Replace( bottom, rect.bottom, max );
			left = Style.Replace( left, rect.left, max );
			top		= Style.Replace( top, rect.top, max );
			right = Style.Replace( right, rect.right, max );
		}
	}
	public class Margin : Rectangle
	{}
	public class Padding : Rectangle
	{}
}
