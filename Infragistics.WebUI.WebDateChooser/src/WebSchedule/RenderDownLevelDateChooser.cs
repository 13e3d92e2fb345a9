/*
 * Writes down-level HTML for a date chooser: a table holding a text input and a drop-button image
 * link, followed by an absolutely positioned div holding the drop-down panel.
 * RenderDownLevelDateChooser is built from a WebDateChooser and passes the chooser's DropDown.rp
 * to its base, and VisitObjects hands straight to RenderDateChooser. RenderDateChooser reads the
 * chooser and rp in a fixed order: hidden data field, input table, then panel container. Rendering
 * is not side-effect free, since it can raise the chooser's CSS height to 22px and sets the panel
 * width to 100%.
 */
namespace Infragistics.WebUI.WebSchedule
{
    #region Using directives

    using System;
    using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Web.SessionState;
	using System.Web.Configuration;
	using System.Drawing.Imaging;
	using System.CodeDom;
	using System.CodeDom.Compiler;
	using System.Globalization;

	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebSchedule;
	using Infragistics.WebUI.WebDropDown;

    #endregion Using directives

    #region Rendering for WebDateChooser version 2

    internal class RenderDownLevelDateChooser : RenderDownLevelCombo
	{
        #region Private members

        private WebDateChooser dateChooser;

        #endregion Private Members

        #region Constructor

        /// <summary>Use constructor to initialize the Control</summary>
        public RenderDownLevelDateChooser(WebDateChooser dateChooser)
			: base(dateChooser.DropDown.rp)
		{
			this.dateChooser = dateChooser;
		}

        #endregion Constructor

        #region VisitObjects
        /// <exclude excludelevel="MustUnderstand" />
        public override void VisitObjects(HtmlTextWriter o)
		{
            RenderDateChooser(o);
		}
        #endregion VisitObjects
        public void RenderDateChooser(HtmlTextWriter output)
		{
			#region Input Element

			this.writeHiddenDataField();

			// render the input
			wf("<table id='" + this.rp.Name + "' cellpadding=0 cellspacing=0 {0} hspace=0 vspace=0",(this.dateChooser.Enabled? "" : "disabled ")  );
			w( " style='" + writeStyles(this.dateChooser.ControlStyle));

			// Always have at least a 22px high component.
			if( this.dateChooser.Attributes.CssStyle != null )
			{
				// Keys are copied into an ArrayList first, so assigning CssStyle[k] inside the
				// loop does not change the collection being enumerated.
				foreach (string k in new System.Collections.ArrayList(this.dateChooser.Attributes.CssStyle.Keys))
				{
					if (k.ToLower(CultureInfo.InvariantCulture) == "height")
					{
						// A height of "15px" parses to 15, which is below 22, so the control's own
						// style is rewritten to "22px" and that value is what gets written; the
						// cast truncates, so "21.5px" counts as 21.
						int h = (int)Unit.Parse(this.dateChooser.Attributes.CssStyle[k]).Value;
						if (h < 22)
						{
							this.dateChooser.Attributes.CssStyle[k] = "22px";
						}
					}
					w(k + ":" + this.dateChooser.Attributes.CssStyle[k] + ";");
				}
			}

			wl("'>");
			wl("<TR >");

			// override the width with a 100%
			wf("<TD valign=bottom style='width:100%;{0}' align='left' >","");

			// Write the input
			{
				string inputID = this.rp.Name + "_input";

				// The text is attribute-encoded, and the input is readonly unless rp is Editable
				// and not ReadOnly.
				wf("<input type=text id='{0}' name='{0}' value=\"{1}\" {2} ", inputID, HttpUtility.HtmlAttributeEncode(dateChooser.Text), (rp.Editable && !rp.ReadOnly) ? "" : " readonly ");
				
				// A TabIndex of -1 leaves the tabindex attribute out.
				if( dateChooser.TabIndex != -1 ) 
					wf( "tabindex='{0}' ", dateChooser.TabIndex );

				if (dateChooser.ToolTip != null && dateChooser.ToolTip.Length > 0)
					wf( "title=\"{0}\"", dateChooser.ToolTip.Replace("\"","&quot;") );

				// Defaults are applied to a new Style filled via CopyFrom rather than to
				// EditStyleResolved itself.
				Infragistics.WebUI.Shared.Style StyleCopy = new Infragistics.WebUI.Shared.Style();
				StyleCopy.CopyFrom( dateChooser.EditStyleResolved );
				
				if (StyleCopy.BorderStyle == BorderStyle.NotSet)
					StyleCopy.BorderStyle = BorderStyle.None;

				// Padding of 3px on every side is used only when the copied padding reports empty.
				if (StyleCopy.Padding.IsEmpty())
				{					
					StyleCopy.Padding.Left		= Unit.Pixel(3);
					StyleCopy.Padding.Right		= Unit.Pixel(3);
					StyleCopy.Padding.Top		= Unit.Pixel(3);
					StyleCopy.Padding.Bottom	= Unit.Pixel(3);
				}

				if (StyleCopy.Width.IsEmpty)
					StyleCopy.Width = Unit.Percentage(100.0d);
				
				wf("style='{0}'",writeStyles(StyleCopy,""));					

				wl(">");
			}
			#endregion

            #region Cascading Image
			wl("</TD>");
			wl("<TD align=\"right\" >");

			string imageId = this.rp.Name+"_img";
			// Clicking the image posts back to the chooser with the argument "ToggleDropDown".
			wf("<a href=\"{0}\" onclick=\"\"><img id='{1}' ", this.dateChooser.Page.GetPostBackClientHyperlink(this.dateChooser, "ToggleDropDown"), imageId );

			wf("src='{0}' style='{1}'></a>", this.rp.DropButton.ImageUrl1, writeStyles(this.rp.DropButton.Style,"") );				

			wl("</TD>");

			wl("</TR>");
			wl("</TABLE>");
			#endregion

			#region Drop Down Element

			// Let's render the actual drop down list below the button
			this.rp.combo._panel.Width = Unit.Percentage(100.0d);
			Infragistics.WebUI.Shared.Style PanelStyle = this.rp.PanelStyle;

			// Set the width of the panel to that of the combo, if it has none
			if (PanelStyle.Width.IsEmpty)
				PanelStyle.Width = this.rp.combo.Width;

			Unit top = System.Web.UI.WebControls.Unit.Parse(this.rp.combo.Attributes.CssStyle["TOP"]);


			// Alignment, we fall back on 'left' if the alignment value is not set.

			Unit height;
			// The height floor matches the 22px minimum above: a combo height of 15, or an empty
			// height whose value is 0, gives 22.
			if (!(this.rp.combo.Height.Value < 22))
				height = this.rp.combo.Height;
			else
				height = 22;

			// With TOP 100 and height 30, the panel top becomes 130, just below the input.
			Unit position = new Unit(top.Value + height.Value); // adjusted to by the height of the input.
			Unit left = System.Web.UI.WebControls.Unit.Parse(this.rp.combo.Attributes.CssStyle["LEFT"]);

			double leftD = left.Value;

			// Only shift the panel when it is narrower than the combo,
			// so that the left position does not become negative.
			if (PanelStyle.Width.Value < this.rp.combo.Width.Value)
			{
				if( this.rp.DropDownAlignment == DropDownAlignment.Right )
					leftD += (this.rp.combo.Width.Value - PanelStyle.Width.Value);
				else if( this.rp.DropDownAlignment == DropDownAlignment.Center )
					leftD += (this.rp.combo.Width.Value - PanelStyle.Width.Value) / 2;
			}
			
			left = new Unit(leftD);

			string containerID =this.rp.Name + "_container";
			wf("<div id='{0}' style='z-index:10000;position:absolute;", containerID );

			// The computed TOP and LEFT are written only when the page is sited in design mode.
			if (this.rp.combo.Page != null && this.rp.combo.Page.Site != null && this.rp.combo.Page.Site.DesignMode)
				wf("TOP:{0};LEFT:{1};", position, left);
            
            wl(writeStyles(PanelStyle) );

			// When the drop-down is hidden, the container div is still emitted with its styles but
			// stays invisible and empty.
			if (!this.dateChooser.ShowDropDown)
				w("display:none;visibility:hidden;");

			wl("'>");

			if (this.dateChooser.ShowDropDown)
			{
				try
				{
					// The panel is rendered into the div only when shown, and any failure is
					// rethrown with the original exception as inner.
					this.rp.combo._panel.RenderControl(output);
				}
				catch( Exception ex )
				{
					throw new Exception("There was an error creating the child controls:", ex);
				}
			}
          
			wl("</div>");
			#endregion
		}
	}

	#endregion Rendering for WebDateChooser version 2	
}
