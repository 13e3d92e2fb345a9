/*
 * Produces the HTML markup and client script for a drop-down combo from the settings held in rp.
 * RenderGeneralJavaScript and RenderSpecificJavaScript return script text as strings. VisitObjects
 * hands off to RenderControl, which writes through the base writer helpers (w, wl, wf, iw). It
 * emits a hidden field, an outer table with an input or div and the drop-button image, and an
 * absolutely positioned container around the DropDownPanel. The initialization script is written
 * last, after every element whose id is built from rp.Name.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using Style = Infragistics.WebUI.Shared.Style;


namespace Infragistics.WebUI.WebDropDown {
	internal class RenderDHTMLCombo : ComboRendererBase {

		/// <summary>
		/// In compact rendering newLine and inchar are cleared, so every later append of them adds
		/// nothing and the output loses those breaks.
		/// </summary>
		internal RenderDHTMLCombo(RenderProps props) : base(props) {
			if(this.rp.CompactRendering) {
				this.newLine = "";
				this.inchar = "";
			}
		}
		
		/// <summary>
		/// Emits two external script tags: the file named by rp.JavaScriptFileName, then ig_csom.js
		/// from a fixed path. An inline alert block is added only when rp.demo is set.
		/// </summary>
		public override string RenderGeneralJavaScript() {
			StringBuilder javaScript = new StringBuilder();
			javaScript.Append(" ");
			javaScript.Append(newLine);
			javaScript.Append("<script language=\"javascript\" src=\"");
			javaScript.Append(this.rp.JavaScriptFileName + "\"></script>" + newLine);
			javaScript.Append(" ");
			javaScript.Append(newLine);
			javaScript.Append("<script language=\"javascript\" src=\"");
			javaScript.Append("/igdrp_script/ig_csom.js\"></script>" + newLine);

			if (this.rp.demo) {
				javaScript.Append("<script language=\"javascript\">" + newLine);
				javaScript.Append("	alert(\"WebDropDown Trial Version.  Copyright 2003, Infragistics, Inc.  All rights reserved.\");");
				javaScript.Append("</script>");
			}
			return javaScript.ToString();
		}

		/// <summary>
		/// Wraps the props array and the events array in a single script block inside HTML comment
		/// markers. Both variables are named after rp.Name, so each combo on a page gets its own
		/// pair of globals.
		/// </summary>
		public override string RenderSpecificJavaScript() {
			StringBuilder javaScript = new StringBuilder();
			javaScript.Append("<script language=\"javascript\"><!--");
			javaScript.Append("\n");
			javaScript.Append(this.RenderComboProps());
			javaScript.Append(this.RenderClientSideEvents());
			javaScript.Append(" --></script>");
			return javaScript.ToString();
		}

		/// <summary>
		/// Builds the literal igdrp_&lt;Name&gt;_Props. Its entries carry no names, so position
		/// alone identifies them, and adding or removing one shifts every later slot.
		/// </summary>
		protected string RenderComboProps() {
			StringBuilder compProps = new StringBuilder();

			compProps.Append("igdrp_" + rp.Name + "_Props" + "=[" + this.newLine);
			compProps.Append("'" + rp.UniqueID + "'" + ",");
			compProps.Append("['" + rp.DropButton.ImageUrl1 + "'" + ",");
			compProps.Append("'" + rp.DropButton.ImageUrl2 + "'" + ",");
			compProps.Append("'" +  rp.ResolveDropButtonClassName(StyleType.Default)+ "'"  + ",");
			compProps.Append("'" + rp.ResolveDropButtonClassName(StyleType.Hover) + "']" + ",");
			// Effects sub-array holds duration, opacity, type, shadow colour, shadow width and a
			// constant "0". The colour is written in HTML form, for example Color.Red becomes
			// "Red" and an ARGB value becomes "#RRGGBB".
			compProps.Append("[" + "\"" + rp.ExpandEffects.Duration.ToString() + "\"" + ",");
			compProps.Append("\"" + rp.ExpandEffects.Opacity.ToString() + "\"" + ",");
			compProps.Append("\"" + rp.ExpandEffects.Type.ToString() + "\"" + ",");
			compProps.Append("\"" + ColorTranslator.ToHtml(rp.ExpandEffects.ShadowColor) + "\"" + ",");
			compProps.Append("\"" + rp.ExpandEffects.ShadowWidth + "\"" + "," );
			compProps.Append("\"0\"" + ",");
			compProps.Append("]" + ",");
			compProps.Append("\"" + rp.ResolveEditStyleClassName() + "\"" + ",");
			compProps.Append("\"" + rp.ResolvePanelStyleClassName() + "\"" + ",");
			compProps.Append(((rp.HideDropDowns == true)?"true":"false") + ",");
			compProps.Append(((rp.Editable == true)?"true":"false") + ",");
			compProps.Append(((rp.ReadOnly == true)?"true":"false") + ",");
			// Left, Center and Right map to 0, 1 and 2. Any other value writes nothing, leaving an
			// empty slot between the ReadOnly flag and AutoCloseUp.
			switch ( rp.DropDownAlignment ) {
				case DropDownAlignment.Left:
					compProps.Append("0");
					break;
				case DropDownAlignment.Center:
					compProps.Append("1");
					break;
				case DropDownAlignment.Right:
					compProps.Append("2");
					break;
			}
			compProps.Append("," + ((rp.AutoCloseUp == true)?"true":"false"));
			compProps.Append("," + ((rp.ShowDropDown == true)?"true":"false"));
			compProps.Append("];\r\n");
			return compProps.ToString();
		}

		/// <summary>
		/// Renders the client side events of the WebDropDown
		/// </summary>
		protected string RenderClientSideEvents() {
			// Nine fixed entries, each pairing a handler name from ClientSideEvents with 0. Their
			// order decides which event each slot stands for.
			StringBuilder clientSideEvents = new StringBuilder();
			clientSideEvents.Append("igdrp_" + rp.Name + "_Events = [\n");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.InitializeCombo + "\",0],");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.BeforeDropDown + "\",0],");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.AfterDropDown + "\",0],");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.BeforeCloseUp + "\",0],");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.AfterCloseUp + "\",0],");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.EditKeyDown + "\",0],");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.EditKeyUp + "\",0],");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.ValueChanged + "\",0],");
			clientSideEvents.Append("[\"" + rp.ClientSideEvents.TextChanged + "\",0]");
			clientSideEvents.Append("];\r\n");
			return clientSideEvents.ToString();
		}

		/// <summary>
		/// Appends an event attribute to the tag currently open. With eventname "onfocus", handler
		/// "igdrp_onfocus" and parameter "cb1" it writes
		/// onfocus="javascript:igdrp_onfocus(event,'cb1');" followed by a space. Null parameters
		/// are skipped, and others are quoted after ToString.
		/// </summary>
		protected internal void addClientSideEvent(string eventname, string handler, params object[] parameters) {
			StringBuilder eventString = new StringBuilder();
			eventString.Append(eventname);
			eventString.Append("=\"javascript:");
			eventString.Append(handler);
			eventString.Append("(event");
			foreach ( object o in parameters ) {
				if ( o != null ) {
					eventString.Append(",'" + o.ToString() + "'" );
				}
			}
			eventString.Append(");\" ");
			this.w(eventString.ToString());
		}

		/// <summary>
		/// The writer passed in is used only to render DropDownPanel. Everything else goes through
		/// the base helpers.
		/// </summary>
		public override void VisitObjects(HtmlTextWriter o) {
			RenderControl(o);
		}

		public void RenderControl(HtmlTextWriter output) {
			// write hidden tags for form state
			this.writeHiddenDataField();			

			// The table tag stays open here. Event attributes and the style attribute are appended
			// to it until wl("'>") closes it.
			this.wl("<table id='" + rp.Name + "' cellpadding=0 cellspacing=0 ");
			this.addClientSideEvent("onmousedown", "igdrp_onmousedown", new object[]{rp.Name});

			this.addClientSideEvent("onmouseup", "igdrp_onmouseup", new object[]{rp.Name});
			
			this.addClientSideEvent("ondblclick", "igdrp_ondblclick", new object[]{rp.Name});

			this.addClientSideEvent("onmouseout", "igdrp_onmouseout", new object[]{rp.Name});

			this.addClientSideEvent("onfocus", "igdrp_onfocus", new object[]{rp.Name});
								
			w(" style='" + this.writeStyles(rp.Style) );
			if ( rp.combo.Attributes.CssStyle != null ) {				
				// Keys are copied into an ArrayList first because the loop may assign
				// CssStyle[key]. Changing the collection while enumerating it directly would
				// throw.
				foreach(string key in new System.Collections.ArrayList(rp.combo.Attributes.CssStyle.Keys)) {
					// A height under 22 is raised to 22px and stored back on the control, so later
					// reads see it too. For example, "18px" parses to 18, and 18 < 22 rewrites it
					// to "22px". The cast truncates, so "21.9px" becomes 21 and is also raised.
					if (key.ToLower(CultureInfo.InvariantCulture) == "height") {
						int height = (int)Unit.Parse(rp.combo.Attributes.CssStyle[key]).Value;
						if ( height < 22 ) {
							rp.combo.Attributes.CssStyle[key] = "22px";
						}
					}
					w(key + ":" + rp.combo.Attributes.CssStyle[key] + ";");
				}
			}
			w(this.writeStyles(rp.Style));
			wl("'>");

			
			/*
			 This is where we build the combo anchor container.
			 A table is used to position the input to the left,
			 and the drop button to the right.
			*/
			wl("<TR>");
			wl("<TD style=\"width:100%;\" align=\"left\" >");
			StringBuilder styleString = new StringBuilder();
			{
				
				// styleString gathers only the colours that are set, skipping Color.Empty. It is
				// shared by whichever element, input or div, is rendered next.
				if ( rp.Style.BackColor != Color.Empty ) {
					string bgColor = ColorTranslator.ToHtml(rp.Style.BackColor);
					styleString.Append(string.Format("background-color:{0};", bgColor));
				}

				//===== Text Color
				if ( rp.Style.ForeColor != Color.Empty ) {
					string fgColor = ColorTranslator.ToHtml(rp.Style.ForeColor);
					styleString.Append(string.Format("color:{0};", fgColor));
				}


				// input or div with value to display
				if ( rp.Editable ) {
					string inpName = rp.Name + "_input";
					wf("<input type=text id='{0}' value='{1}' ", inpName, System.Web.HttpUtility.HtmlEncode(rp.combo.Text).Replace("'", "&#39;"));

					string editKeyDownEName = "onkeydown";
					string editKeyDownFName = "igdrp_editkeydown";
					this.addClientSideEvent(editKeyDownEName, editKeyDownFName, new object[]{rp.Name});

					string editKeyUpEName = "onkeyup";
					string editKeyUpFName = "igdrp_editkeyup";
					this.addClientSideEvent(editKeyUpEName, editKeyUpFName, new object[]{rp.Name});

					this.addClientSideEvent("onblur", "igdrp_onblur", new object[]{rp.Name});
					
					// A TabIndex of -1 writes no tabindex attribute at all.
					if ( rp.combo.TabIndex != -1 ) {
						wf("tabindex='{0}'", rp.combo.TabIndex);
					}
					if ( rp.combo.ToolTip != null && rp.combo.ToolTip.Length > 0 ) {
						wf("title=\"{0}\"", rp.combo.ToolTip.Replace("\"", "&quot;"));
					}

					w("style='width:100%;height:100%;");
					w(styleString.ToString());

					// easy spacing for text box.
					wl("padding-left:3px;border-style:none;'>");	
				} else {
					// The read-only display is an empty div named <Name>_value. Its content is not
					// written here.
					string divName = rp.Name + "_value";

					wf("<div id='{0}' ", divName);

					this.addClientSideEvent("onblur", "igdrp_onblur", new object[]{rp.Name});
					
					string editKeyDownEName = "onkeydown";
					string editKeyDownFName = "igdrp_onkeydown";
					this.addClientSideEvent(editKeyDownEName, editKeyDownFName, new object[]{rp.Name});

					if ( rp.combo.TabIndex != -1 ) {
						wf("tabindex='{0}'", rp.combo.TabIndex);
					}
					if ( rp.combo.ToolTip != null && rp.combo.ToolTip.Length > 0 ) {
						wf("title=\"{0}\"", rp.combo.ToolTip.Replace("\"", "&quot;"));
					}

					w("style='float:left;height:100%;white-space:nowrap;overflow:hidden;");
					w(styleString.ToString());
					w("padding-left:3px;border-style:none'>");

					// div value
					w("</div>");
				}
				wl("</TD>");

				wl("<TD align=\"right\" >");
				{

					// button image
					string imgDBName = rp.Name + "_img";

					wf("<img id='{0}' vspace='0' hspace='0' ", imgDBName);
					this.wf("src='{0}' style='{1}'>", rp.DropButton.ImageUrl1, writeStyles(rp.DropButton.Style));

					wl("</TD>");
					wl("</TR>");
					wl("</TABLE>");
				}

				// The panel fills the container div, so the container's style decides the
				// drop-down size.
				rp.combo.DropDownPanel.Height = Unit.Percentage(100);
				rp.combo.DropDownPanel.Width = Unit.Percentage(100);

				// do render container
				Style style = rp.PanelStyle;
				{
					// verify style is OK
					if ( style.Width == Unit.Empty ) {
						style.Width = rp.combo.Width;
					}
					// Top is CSS TOP plus the combo height, with a floor of 22. For example, TOP
					// "100px" with height 18 gives 100 + 22 = 122.
					double pTop = 
						new Unit(rp.combo.Attributes.CssStyle["TOP"]).Value + 
						((rp.combo.Height.Value < 22)?(double)22:rp.combo.Height.Value);
					Unit top = new Unit(pTop);
					Unit left = new Unit(rp.combo.Attributes.CssStyle["LEFT"]);

					// width doesn't work at mount in design mode...
					if ( rp.combo.Page != null && rp.combo.Page.Site != null && rp.combo.Page.Site.DesignMode ) {
						double leftValue = left.Value;
						if ( style.Width.Value < rp.combo.Width.Value ) {
							if ( rp.DropDownAlignment == DropDownAlignment.Right ) {
								leftValue += rp.combo.Width.Value - style.Width.Value;
							} else if ( rp.DropDownAlignment == DropDownAlignment.Center ) {
								leftValue += (rp.combo.Width.Value - style.Width.Value)/2;
							}
						}
						left = new Unit(leftValue);
					}

					string containerName = rp.Name + "_container";
					// The container is absolutely positioned with z-index 10000. Explicit TOP and
					// LEFT are written only in design mode. It is hidden unless
					// _showDesignTimeDropDown is true.
					this.wf("<div id='{0}' style='z-index:10000;position:absolute;", containerName);
					if ( rp.combo.Page != null && rp.combo.Page.Site != null && rp.combo.Page.Site.DesignMode) {
						this.wf("TOP:{0};LEFT:{1};", top, left);
					}
					wl(this.writeStyles(style));
					if ( rp._showDesignTimeDropDown == false ) {
						w("display:none;visibility:hidden;");
					}
					wl("'>");
					// A failure while rendering the panel is rethrown with the original exception
					// kept as the inner exception.
					try {
						rp.combo.DropDownPanel.RenderControl(output);
					} catch ( Exception ex ) {
						throw new Exception("There was an error creating the child controls:", ex);
					}
					wl("</div>");

					// end of container
					this.renderInitialization();
				}
			}
		}

		/// <summary>
		/// Writes a script that stores the result of igdrp_initCombo(Name) in the global
		/// o&lt;Name&gt;. Because it follows the table and the container, those elements already
		/// exist when it runs.
		/// </summary>
		protected void renderInitialization() {
			// required JavaScript for initialization of the WebDropDown
			this.iw("<script language='javascript'> <!--\n");
			this.iw("\tvar o" + rp.Name + " = igdrp_initCombo('" + rp.Name + "');\n");
			this.iw("//--> </script>\n");
		}

	} // end RenderDHTMLCombo class
} // end namespace Infragistics.WebUI.WebDropDown
