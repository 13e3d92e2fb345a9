/*
 * Naming container for a group's template content, and it records itself on the group when built.
 * FindControl first tries the normal lookup. If that fails, it searches depth first through each
 * child's own naming scope and then its descendants, returning the first match in child order or
 * null.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	[ToolboxItem(false)]
	public class TemplateGroup : Control, INamingContainer
	{
		Group		group;

		public TemplateGroup( Group group )
		{
			this.group = group;
			group.templateGroup = this;
		}

		public override Control FindControl( string id )
		{
			Control c = base.FindControl( id );
			if ( c != null )
				return c;
			return FindControlRecursive( Controls, id );
		}
		
		private Control FindControlRecursive( ControlCollection controls, string id )
		{
			Control c = null;
			foreach ( Control child in controls )
			{
				c = child.FindControl( id );
				if ( c == null && child.HasControls() )
					c = FindControlRecursive( child.Controls, id );
				if ( c != null )
					return c;
			}
			return c;
		}
	}
}
