/*
 * Generates the HTML markup and client-side JavaScript for a date chooser, building on the
 * inherited drop-down combo renderer. RenderGeneralJavaScript emits a shared script that defines a
 * client constructor, which wraps the combo object with a masked date editor, plus an init
 * function. RenderSpecificJavaScript fills per-instance property slots 11 to 16, the event table
 * and the date format array that the constructor reads by name. VisitObjects writes that
 * per-instance script first. RenderDateChooser then writes style classes, the input table, the
 * drop-down container holding the panel's child controls, and finally the script that calls the
 * init function and attaches the calendar.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebDropDown;
using System.Globalization;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Responsible for rendering the controls HTML and client side script for Up Level browsers.
	/// </summary>
	internal class RenderUpLevelDateChooser:RenderDHTMLCombo
	{
		/// <summary>
		/// The control being rendered; every date, style and event setting is read from it, while
		/// the inherited rp holds the drop-down render properties given to the base constructor.
		/// </summary>
		private WebDateChooser dateChooser;

		/// <summary>
		/// Creates an instance of the RenderUpLevelDateChooser class
		/// </summary>
		/// <param name="dateChooser">The WebDateChooser this class is rendering for.</param>
		public RenderUpLevelDateChooser(WebDateChooser dateChooser):base(dateChooser.DropDown.rp)
		{
			this.dateChooser = dateChooser;
		}

		/// <summary>
		/// Renders the general client side script and the javascript api of the date chooser.
		/// </summary>
		/// <returns></returns>
		public override string RenderGeneralJavaScript()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append(" ");

			builder.Append(newLine);

			// The external script file is emitted ahead of the inline block so its functions are
			// loaded before the inline code below calls them.
			builder.AppendFormat("<script language=javascript src=\"{0}\"></script>\n", rp.JavaScriptFileName);
			builder.Append("<script language=javascript>\n");

			// The constructor first applies the combo constructor to this, so the members set
			// below extend or replace the combo's. dcProps slots 11 to 16 hold the value, min
			// date, max date, null text, format flag and allow-null flag written by
			// RenderSpecificJavaScript.
			builder.Append("\nfunction igdc_dateChooser(_dcElement,dcProps)\n");
			builder.Append("{\n");
			builder.Append("\tigdrp_combo.apply(this,[_dcElement,dcProps]);\n");
			builder.Append("\tvar dateParts=dcProps[11];\n");
			builder.Append("\tvar val=null;\n");
			builder.Append("\tif(dateParts!=null){\n");
			// Date parts arrive as year, 1-based month, day, so the month is reduced by one for
			// JavaScript's 0-based months: a month part of 3 becomes index 2.
			builder.Append("\t\tval=new Date(dateParts[0],dateParts[1]-1,dateParts[2]);\n");
			builder.Append("\t}\n");
			builder.Append("\tdateParts=dcProps[12];\n");
			// Slots 12 and 13 are built from non-null DateTime values on the server, so unlike
			// slot 11 they are not checked for null.
			builder.Append("\tvar minDate=new Date(dateParts[0],dateParts[1]-1,dateParts[2]);\n");
			builder.Append("\tdateParts=dcProps[13];\n");
			builder.Append("\tvar maxDate=new Date(dateParts[0],dateParts[1]-1,dateParts[2]);\n");
			// The per-instance array named igdrp_<id>_DateFormatInfo is written by
			// RenderDateFormatInfoProps and is found here by building that name and evaluating it.
			builder.Append("\tvar DateFormatInfo=new ig_DateFormatInfo(eval(\"igdrp_\"+this.Id+\"_DateFormatInfo\"));\n");
			// The original updateValue is kept and wrapped. When the editor holds a date, the text
			// passed on becomes "year,month,day" with a 1-based month. Otherwise the caller's text
			// passes through unchanged.
			builder.Append("\tthis.oldUpdateValue=this.updateValue;\n");
			builder.Append("\tthis.updateValue=function(text,fireEvt){\n");
			builder.Append("\tvar date=this.editor.getDate();\n");
			builder.Append("\tif(date!=null)text=date.getFullYear()+','+(date.getMonth()+1)+','+date.getDate();\n");
			builder.Append("\tif(this.oldUpdateValue)this.oldUpdateValue(text,fireEvt);\n");
			builder.Append("\t}\n");
			// Slot 15 is the Format enum rendered as a quoted number; the loose comparison turns
			// "0" into false and any other value into true.
			builder.Append("\tthis.editor=new igmask_date(this.inputBox, DateFormatInfo,val, (dcProps[15]==0?false:true));\n");
			builder.Append("\tthis.editor.setMaxValue(maxDate);\n");
			builder.Append("\tthis.editor.setMinValue(minDate);\n");
			builder.Append("\tthis.editor.setNullText(dcProps[14]);\n");
			builder.Append("\tthis.editor.parent=this;\n");
			builder.Append("\tthis.editor.addEventHandler('keyDown',this.onKeyDown);\n");
			builder.Append("\tthis.editor.addEventHandler('keyup',this.onKeyUp);\n");
			builder.Append("\tthis.editor.addEventHandler('blur',this.onBlur);\n");
			builder.Append("\tthis.editor.addEventHandler('focus',this.onFocus);\n");
			builder.Append("\tthis.getAllowNull=function(){return this.editor.allowNull;}\n");
			builder.Append("\tthis.setAllowNull=function(bAllowNull){this.editor.allowNull=bAllowNull;}\n");
			// Slot 16 is the string "true" or "false", and eval turns it into a boolean.
			builder.Append("\tthis.editor.allowNull=eval(dcProps[16]);\n");
			builder.Append("\tthis.onInvalidValue=function(oEditor,value,oEvent,oEventArgs){\n");
			builder.Append("\tvar oCombo=oEditor.parent;\n");
			builder.Append("\tif(oCombo)ig_fireEvent(oCombo, oCombo.Events.InvalidDateEntered[0],oEventArgs,oEvent);\n");
			builder.Append("\t}\n");
			// Index 10 is the position of InvalidDateEntered, the last of the eleven entries
			// written by RenderClientSideEvents, so the two orders must stay in step.
			builder.Append("\tthis.Events.InvalidDateEntered=this.Events.eventArray[10];\n");
			builder.Append("\tthis.editor.addEventHandler('invalidvalue',this.onInvalidValue);\n");
			// Each bound setter updates the editor, updates the calendar when one is attached, and
			// stores "year,month,day" or 'null' in the client state node. It then refreshes the
			// posted field so the change reaches the server.
			builder.Append("\tthis.setMaxDate=function(date){\n");
			builder.Append("\t\tthis.editor.setMaxValue(date);\n");
			builder.Append("\t\tif(this.Calendar)this.Calendar.MaxDate=date;\n");
			builder.Append("\t\tvar text;\n");
			builder.Append("\t\ttext=date!=null?date.getFullYear()+','+(date.getMonth()+1)+','+date.getDate():'null';\n");
			builder.Append("\t\tig_ClientState.setPropertyValue(this.stateNode,\"MaxDate\",text);\n");
			builder.Append("\t\tthis.updatePostField();\n");
			builder.Append("\t}\n");
			builder.Append("\tthis.getMaxDate=function(){\n");
			builder.Append("\t\treturn this.editor.getMaxValue();\n");
			builder.Append("\t}\n");
			builder.Append("\tthis.setMinDate=function(date){\n");
			builder.Append("\t\tthis.editor.setMinValue(date);\n");
			builder.Append("\t\tif(this.Calendar)this.Calendar.MinDate=date;\n");
			builder.Append("\t\tvar text;\n");
			builder.Append("\t\ttext=date!=null?date.getFullYear()+','+(date.getMonth()+1)+','+date.getDate():'null';\n");
			builder.Append("\t\tig_ClientState.setPropertyValue(this.stateNode,\"MinDate\",text);\n");
			builder.Append("\t\tthis.updatePostField();\n");
			builder.Append("\t}\n");
			builder.Append("\tthis.getMinDate=function(){\n");
			builder.Append("\t\treturn this.editor.getMinValue();\n");
			builder.Append("\t}\n");
			builder.Append("\tthis.getNullDateLabel=function(){return this.editor.getNullText();}\n");
			builder.Append("\tthis.setNullDateLabel=function(text){\n");
			builder.Append("\t\tthis.editor.setNullText(text);\n");
			builder.Append("\t\tig_ClientState.setPropertyValue(this.stateNode,\"NullDateLabel\",text);\n");
			builder.Append("\t}\n");
			builder.Append("\tthis.showCalendar=function(){\n");
			builder.Append("\t\tthis.setDropDownVisible(true);\n");
			builder.Append("\t}\n");
			builder.Append("\tthis.hideCalendar=function(){\n");
			builder.Append("\t\tthis.setDropDownVisible(false);\n");
			builder.Append("\t}\n");
			// setDropDownVisible is wrapped so that, before showing, the calendar is moved to the
			// current value; the calendar element is passed on as an extra argument to the
			// original.
			builder.Append("\tthis.oldShowFunction=this.setDropDownVisible;\n");
			builder.Append("\tthis.setDropDownVisible=function(show,setFocus){\n");
			builder.Append("\t\tif(this.Calendar!=null&&show)this.Calendar.setSelectedDate(this.getValue());\n");
			builder.Append("\t\tthis.oldShowFunction(show,setFocus,this.Calendar!=null?this.Calendar.element:null);\n");
			builder.Append("\t}\n");
			// renderInitialization wires this to the calendar's value change. Auto close-up hides
			// the drop-down. Focus returns to the top when the text is not editable or auto
			// close-up is on.
			builder.Append("\tthis.onDateSelected=function(cal,date){\n");
			builder.Append("\t\tthis.setValue(date,true);\n");
			builder.Append("\t\tif(this.getAutoCloseUp()==true&&this.isDropDownVisible())this.setDropDownVisible(false,true);\n");
			builder.Append("\t\tif(!this.isEditable()||this.getAutoCloseUp()==true){\n");
			builder.Append("\t\t\tthis.setFocusTop();\n");
			builder.Append("\t\t}\n");
			builder.Append("\t}\n");
			// The second argument passed to updateValue is the negation of fireEvent.
			builder.Append("\tthis.setValue=function(date,fireEvent){\n");
			builder.Append("\t\tthis.editor.setDate(date);\n");
			builder.Append("\t\tthis.updateValue(this.editor.getText(),!fireEvent);\n");
			builder.Append("\t}\n");
			builder.Append("\tthis.getValue=function(){\n");
			builder.Append("\t\treturn this.editor.getDate();\n");
			builder.Append("\t}\n");
			// InitializeDateChooser is an alias of InitializeCombo, which matches entry 0 of the
			// event table.
			builder.Append("\tthis.Events.InitializeDateChooser=this.Events.InitializeCombo;\n");
			builder.Append("}\n");

			// Finds the element, evaluates igdrp_<id>_Props to get the property array, and
			// registers the object in igdrp_comboState under its id. It then fires the initialize
			// event and only after that marks the object Loaded.
			builder.Append("function igdc_initDateChooser(comboId){\n");
			builder.Append("\tvar comboElement = ig_csom.getElementById(comboId);\n");
			builder.Append("\tvar oCombo = new igdc_dateChooser(comboElement,eval(\"igdrp_\"+comboId+\"_Props\"));\n");
			builder.Append("\tigdrp_comboState[comboId] = oCombo;\n");
			builder.Append("\tig_fireEvent(oCombo, oCombo.Events.InitializeDateChooser[0], oCombo, comboId);\n");
			builder.Append("\toCombo.Loaded = true;\n");
			builder.Append("\treturn oCombo;\n");
			builder.Append("}\n");

			builder.Append("</script>");
			builder.Append(newLine);

			// When rp.demo is set, a further script block that shows an alert is appended.
			if(rp.demo)
			{
				builder.Append("<script language=\"javascript\">" + newLine);
				builder.Append("\talert(\"WebDropDown Trial Version.  Copyright 2003, Infragistics, Inc.  All rights reserved.\");");
				builder.Append("</script>");
			}
			
			return builder.ToString();
		}

		/// <summary>
		/// Renders the date chooser specific properties including commands for the client
		/// side events.
		/// </summary>
		/// <returns>A string of client side script specific for this date chooser</returns>
		public override string RenderSpecificJavaScript()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append("<script language=\"javascript\"><!--");
			builder.Append("\n");
			// The slots below are assigned into igdrp_<name>_Props, so that array must already be
			// declared by the preceding combo script.
			builder.Append(RenderComboProps());
			builder.Append("\nigdrp_" + rp.Name + "_Props[11]=");
			// Value is an object. Only a DateTime is rendered as date parts; anything else, null
			// included, becomes null, which the client constructor treats as no date.
			if(dateChooser.Value!=null && dateChooser.Value is DateTime)
			{
				// RenderStringArray quotes every part; the client Date constructor converts those
				// strings to numbers.
				builder.Append(RenderStringArray(WebSchedule.Util.DateUtil.ConvertDateToStringArray((DateTime)dateChooser.Value)) + ";\n");
			}
			else
			{
				builder.Append("null;\n");
			}

			builder.Append("\nigdrp_" + rp.Name + "_Props[12]=");
			builder.Append(RenderStringArray(WebSchedule.Util.DateUtil.ConvertDateToStringArray(dateChooser.MinDate)) + ";\n");
			builder.Append("\nigdrp_" + rp.Name + "_Props[13]=");
			builder.Append(RenderStringArray(WebSchedule.Util.DateUtil.ConvertDateToStringArray(dateChooser.MaxDate)) + ";\n");

			// The label sits inside a double-quoted literal, so it is JavaScript-encoded.
			builder.AppendFormat("\nigdrp_" + rp.Name + "_Props[14]=\"{0}\";\n", HttpUtility.JavaScriptStringEncode(dateChooser.NullDateLabel));
			builder.AppendFormat("\nigdrp_" + rp.Name + "_Props[15]=\"{0}\";\n", ((int)(dateChooser.Format)).ToString());
			// bool.ToString gives "True" or "False"; lower-casing lets the client eval produce a
			// boolean.
			builder.AppendFormat("\nigdrp_" + rp.Name + "_Props[16]=\"{0}\";\n", dateChooser.AllowNull.ToString().ToLower());


			// Both arrays are read when the constructor runs, which happens later in
			// renderInitialization, so emitting them here keeps them available in time.
			builder.Append(RenderClientSideEvents());
			builder.Append(RenderDateFormatInfoProps());

			builder.Append(" --></script>");
			return builder.ToString();
		}

		/// <summary>
		/// Renders the contents of the System Locale DateTimeFormatInfo object that
		/// is used by the date editor.
		/// </summary>
		/// <returns>A string containing client side script for the System.Globalization.DateTimeFormatInfo object</returns>
		protected string RenderDateFormatInfoProps()
		{
			// Uses the current thread culture at render time, so the client editor parses and
			// displays dates in the request's culture.
			DateTimeFormatInfo dtfi = DateTimeFormatInfo.CurrentInfo;
			StringBuilder builder = new StringBuilder();
			// The variable is declared without var, so it is page-global and the constructor can
			// eval it by name. The layout is four name arrays, then fourteen strings, each
			// followed by a comma, so the array ends with a trailing comma; positions must match
			// what ig_DateFormatInfo expects.
			builder.Append("igdrp_" + rp.Name + "_DateFormatInfo = [");
			builder.Append(RenderStringArray(dtfi.DayNames));
			builder.Append(",");
			builder.Append(RenderStringArray(dtfi.AbbreviatedDayNames));
			builder.Append(",");
			builder.Append(RenderStringArray(dtfi.MonthNames));
			builder.Append(",");
			builder.Append(RenderStringArray(dtfi.AbbreviatedMonthNames));
			builder.Append(",");
			builder.AppendFormat("\"{0}\",", dtfi.FullDateTimePattern);
			builder.AppendFormat("\"{0}\",", dtfi.LongDatePattern);
			builder.AppendFormat("\"{0}\",", dtfi.LongTimePattern);
			builder.AppendFormat("\"{0}\",", dtfi.MonthDayPattern);
			builder.AppendFormat("\"{0}\",", dtfi.RFC1123Pattern);
			builder.AppendFormat("\"{0}\",", dtfi.ShortDatePattern);
			builder.AppendFormat("\"{0}\",", dtfi.ShortTimePattern);
			builder.AppendFormat("\"{0}\",", dtfi.SortableDateTimePattern);
			builder.AppendFormat("\"{0}\",", dtfi.UniversalSortableDateTimePattern);
			builder.AppendFormat("\"{0}\",", dtfi.YearMonthPattern);
			builder.AppendFormat("\"{0}\",", dtfi.AMDesignator);
			builder.AppendFormat("\"{0}\",", dtfi.PMDesignator);
			builder.AppendFormat("\"{0}\",", dtfi.DateSeparator);
			builder.AppendFormat("\"{0}\",", dtfi.TimeSeparator);
			builder.Append("];\n");

			return builder.ToString();
		}

		/// <summary>
		/// Renders the contents of a string array into client side script literals
		/// </summary>
		/// <param name="array">The array to render</param>
		/// <returns>A string of the literal values from the array parameter</returns>
		private string RenderStringArray(string[] array)
		{
			// Wraps each element in double quotes and separates them with commas: {"a","b"}
			// becomes ["a","b"]. An empty array gives [], and a null array throws at array.Length.
			StringBuilder builder = new StringBuilder(); 
			builder.Append("[");
			for(int i=0;i<array.Length;i++)
			{
				builder.AppendFormat("\"{0}\"",array[i]);
				if(i<array.Length-1)
				{
					builder.Append(",");
				}
			}
			builder.Append("]");

			return builder.ToString();
		}

		/// <summary>
		/// Renders client side script for all of the date chooser client side
		/// events that need to be wired up.
		/// </summary>
		/// <returns>Client side script for the date chooser events.</returns>
		protected string RenderClientSideEvents()
		{
			StringBuilder builder = new StringBuilder(); 

			// Each entry is a pair of handler name and postback flag. Only ValueChanged can carry
			// 1, taken from AutoPostBack.ValueChanged. The entry order fixes the client event
			// indexes.
			builder.Append("igdrp_" + rp.Name + "_Events = [\n");
			builder.Append("[\"" + dateChooser.ClientSideEvents.InitializeDateChooser + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.BeforeDropDown + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.AfterDropDown + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.BeforeCloseUp + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.AfterCloseUp + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.EditKeyDown + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.EditKeyUp + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.ValueChanged + "\"," + (dateChooser.AutoPostBack.ValueChanged?"1":"0") + "],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.TextChanged + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.OnBlur + "\",0],");
			builder.Append("[\"" + dateChooser.ClientSideEvents.InvalidDateEntered + "\",0]");
			builder.Append("];\r\n");

			return builder.ToString();
		}

		
		/// <summary>
		/// Writes the specific client side script and then renders the date chooser.
		/// </summary>
		/// <param name="o"></param>
		public override void VisitObjects(HtmlTextWriter o)
		{
			// The per-instance arrays are written before the markup, so they exist when the init
			// script at the end of RenderDateChooser runs.
			wl(RenderSpecificJavaScript());
			RenderDateChooser(o);
		}

		/// <summary>
		/// Renders the date chooser HTML, its drop down container and initialization script
		/// </summary>
		/// <param name="output">The HtmlTextWriter to render to</param>
		public void RenderDateChooser(HtmlTextWriter output)
		{
			WriteStyles();

			writeHiddenDataField();

			// The table tag is left open; the following calls append attributes until the closing
			// "'>" is written after the inline style.
			wf("<table id='" + rp.Name + "' cellpadding=0 cellspacing=0 {0}", dateChooser.Enabled?"":"disabled ");

			addClientSideEvent("onmousedown","igdrp_onmousedown",rp.Name);
			addClientSideEvent("onmouseup","igdrp_onmouseup",rp.Name);
			addClientSideEvent("ondblclick","igdrp_ondblclick",rp.Name);
			addClientSideEvent("onmouseout","igdrp_onmouseout",rp.Name);
			addClientSideEvent("onmouseover","igdrp_onmouseover",rp.Name);

			string cssClass = dateChooser.CssClass;

			// Without a custom class, the table falls back to the generated "<name>cntrl" class
			// that WriteStyles defines from the same ControlStyle.
			w(" class=" + (cssClass!=null && cssClass.Length>0?cssClass:rp.Name + "cntrl"));

			w(" style='");
			// The control style is written inline only at design time or when a custom class would
			// otherwise replace the generated one.
			if((this.dateChooser.Site!=null && this.dateChooser.Site.DesignMode) 
				|| (cssClass!=null && cssClass.Length >0))
			{
				w(writeStyles(dateChooser.ControlStyle));
			}

			// find the css style keys 
			if( dateChooser.Attributes.CssStyle != null )
			{
				// The keys are copied first because the loop may assign to CssStyle[key], and
				// changing the collection while enumerating it directly would throw.
				foreach( string key in new System.Collections.ArrayList(dateChooser.Attributes.CssStyle.Keys) )
				{
					if(key.ToLower(CultureInfo.InvariantCulture) == "height")
					{
						// A height under 22 is raised to 22px, for example "18px" parses to 18 and
						// is replaced. The change is stored back into the control's attributes,
						// not only in the output.
						int val = (int)Unit.Parse(dateChooser.Attributes.CssStyle[key]).Value;

						if(val<22)
						{
							dateChooser.Attributes.CssStyle[key] = "22px";
						}
					}

					w(key + ":" + dateChooser.Attributes.CssStyle[key] + ";");
				}
			}

			wl("'>");




			wl("<TR valign=middle>");
			wf("<TD style='width:100%;{0}' align='left' >", "");

			string txtID = rp.Name + "_input";
			// The input's id and name are both "<name>_input". Its text is encoded for a
			// single-quoted attribute, and it is read-only unless the control is editable and not
			// read-only.
			wf("<input type=text id='{0}' name='{0}' value='{1}' {2} ",
				txtID, EncodeAttributeValue(dateChooser.Text),
				(rp.Editable && !rp.ReadOnly)?"":" readonly ");

			// When the text is not editable, the selection handlers cancel text selection.
			if(!rp.Editable)
			{
				addClientSideEvent("onselectstart","igdrp_cancelSelection", rp.Name);
				addClientSideEvent("onselect","igdrp_cancelSelection", rp.Name);
			}

			// A TabIndex of -1 writes no tabindex attribute.
			if(dateChooser.TabIndex!=-1)
			{
				wf(" tabindex='{0}'",dateChooser.TabIndex);
			}

			if(dateChooser.ToolTip!=null && dateChooser.ToolTip.Length>0)
			{
				wf("title=\"{0}\"",dateChooser.ToolTip.Replace("\"","&quot;"));
			}

			Infragistics.WebUI.Shared.Style style = dateChooser.EditStyleResolved;

			StringBuilder input = new StringBuilder();
			// Defaults are added only for edit style properties left unset, so the box is
			// borderless and fills its cell unless the style says otherwise.
			if (style.BorderStyle == BorderStyle.NotSet) input.Append("border-style:none;");
			if (style.BorderWidth.IsEmpty) input.Append("border-width:0;");
			if (style.Padding.IsEmpty() ) input.Append("padding:3;");
			if (style.Width.IsEmpty) input.Append("width:100%;");

			cssClass = dateChooser.EditStyle.CssClass;
			if((this.dateChooser.Site!=null && this.dateChooser.Site.DesignMode) ||(cssClass!=null && cssClass.Length>0))
			{
				// The resolved style is appended after the defaults, only at design time or with a
				// custom class.
				input.Append(base.writeStyles(style,""));
			}
			wf(" style='{0}'",input.ToString());
			wf(" class='{0}'",cssClass!=null && cssClass.Length>0?cssClass:rp.Name + "edit");
			wl(">");
			wl("</TD>");

			wl("<TD valign='middle' align=\"right\" >");

			string imgID = rp.Name + "_img";

			wf("<img id='{0}' vspace='0' hspace='0' align='absmiddle' ", imgID);

			// The button image falls back to the generated "<name>btnDef" class; WriteStyles also
			// defines "<name>btnHov" for the hover state.
			wf("src='{0}' class='{1}'>", rp.DropButton.ImageUrl1, 
				rp.DropButton.Style.CssClass==string.Empty?rp.Name + "btnDef":rp.DropButton.Style.CssClass);
			wl("</TD>");
			
			wl("</TR>");
			wl("</TABLE>");

			//  size the pane to 100% of the parent container.
			rp.combo._panel.Height = Unit.Percentage(100);
			rp.combo._panel.Width = Unit.Percentage(100);

			// get the panel style
			Infragistics.WebUI.Shared.Style panelStyle = rp.PanelStyle;
			cssClass = rp.PanelStyle.CssClass;
			input = new StringBuilder();

			// set the overall width of the drop pane.
			if (panelStyle.Width.IsEmpty) 
			{
				// When the panel style has no width, the drop pane takes the control's width.
				input.Append("width:" + dateChooser.Width + ";");
			}

			// start writing out the main div
			string containerID = rp.Name + "_container";
			// The container is absolutely positioned above other content; its style attribute
			// stays open until the design-time position, panel style and visibility are appended.
			wf("<div id='{0}' class='{1}' style='z-index:10000;position:absolute;",
				containerID,cssClass!=null && cssClass.Length>0?cssClass:rp.Name + "drop");

			

			// adjust positioning if within a DESIGN TIME environment
			if(rp.combo.Page!=null && rp.combo.Page.Site!=null && rp.combo.Page.Site.DesignMode)
			{
				// At design time the pane is placed below the control using the height, with a
				// minimum of 22. For example, a top of 100 and a height of 18 give a top of 122.
				Unit top = new Unit(rp.combo.Attributes.CssStyle["TOP"]);
				Unit height = new Unit(rp.combo.Height.Value < 22 ? 22 : rp.combo.Height.Value);
				Unit topLoc = new Unit(top.Value +  height.Value);
				Unit left = new Unit(rp.combo.Attributes.CssStyle["LEFT"]);

				if(rp.combo.Page!=null && rp.combo.Page.Site!=null && rp.combo.Page.Site.DesignMode)
				{
					double left_val = left.Value;
					// A pane narrower than the control is shifted by the full width difference for
					// right alignment or by half for center. For example, a control 200 wide with
					// a pane 150 wide, centered, moves 25 to the right.
					if(panelStyle.Width.Value < rp.combo.Width.Value)
					{
						if(rp.DropDownAlignment == DropDownAlignment.Right)
						{
							left_val = left_val + (rp.combo.Width.Value - panelStyle.Width.Value);
						}						
						else if(rp.DropDownAlignment == DropDownAlignment.Center)
						{
							left_val = left_val + (rp.combo.Width.Value - panelStyle.Width.Value) / 2;
						}				

					}
					left = new Unit(left_val);
				}

				wf("TOP:{0};LEFT:{1};",topLoc,left);
			}			

			if(cssClass!=null && cssClass.Length>0)
			{
				input.Append(base.writeStyles(rp.PanelStyle,""));
			}
			
			wl(input.ToString());

			// The pane starts hidden unless the design-time drop-down flag asks for it to be
			// shown.
			if(!rp._showDesignTimeDropDown)
			{
				w("display:none;visibility:hidden;");
			}

			wl("'>");
	
			// Any rendering error from the child controls is rethrown with context, keeping the
			// original as the inner exception.
			try
			{
				// write out the child controls.
				rp.combo._panel.RenderControl(output);
			}
			catch(Exception ex)
			{
				throw new Exception("There was an error creating the child controls:", ex);
			}
			wl("</div>");

			// The init script comes after the markup so the element lookups in it find the table
			// and container.
			renderInitialization();
		}


		/// <summary>
		/// Encodes a value for use inside a single quoted HTML attribute.
		/// </summary>
		/// <param name="value">The value to encode</param>
		/// <returns>The encoded value</returns>
		private static string EncodeAttributeValue(string value)
		{
			// Null is returned unchanged; the format call that uses the result writes it as empty
			// text.
			if(value==null)
			{
				return null;
			}
			// After HTML encoding, single quotes are written as &#39; so a value like it's cannot
			// close the single-quoted attribute.
			return HttpUtility.HtmlEncode(value).Replace("'","&#39;");
		}

		/// <summary>
		/// Renders the client side api initialization script.
		/// </summary>
		protected void renderInitialization()
		{
			iw("<script language='javascript'> <!--\n");

			// The page-global variable o<name> holds the client object returned by the init
			// function.
			iw("\tvar o" + rp.Name + " = igdc_initDateChooser('" + rp.Name + "');\n");

			iw("\tvar cal=null;\n");

			// Only the built-in calendar is looked up, by its HTML id; with a custom calendar, cal
			// stays null here and no value-change hook is attached.
			if(dateChooser.CustomCalendar==null)
			{
				wf("cal=igcal_getCalendarById('{0}');\n",dateChooser.calendar.htmlID);
			}
			iw("\to" + rp.Name + ".Calendar=cal;\n");

			// Calendar value changes are routed into onDateSelected, which sets the chooser's
			// value and may close the drop-down.
			iw("\tif(cal!=null)cal.onValueChanged=function(calendar,date){ o" + rp.Name + ".onDateSelected(calendar,date);}\n");

			iw("\tigdrp_initialize();\n");

			// cal is page-level and is cleared after use; the reference stays on o<name>.Calendar.
			iw("cal=null;\n");
			iw("//--> </script>\n");
		}

		/// <summary>
		/// Writes out HTML for the css classes.
		/// </summary>
		protected void WriteStyles()
		{
			// The class names written here are the fallbacks that RenderDateChooser uses when no
			// custom CSS class is set.
			StringBuilder builder = new StringBuilder(); 

			builder.Append("\n<style type='text/css'>\n");
			builder.Append(WriteCssClass(rp.Name + "edit",dateChooser.EditStyleResolved));
			builder.Append(WriteCssClass(rp.Name + "drop",dateChooser.DropDownStyle));
			builder.Append(WriteCssClass(rp.Name + "cntrl",dateChooser.ControlStyle));
			builder.Append(WriteCssClass(rp.Name + "btnDef",dateChooser.DropButton.Style));
			builder.Append(WriteCssClass(rp.Name + "btnHov",dateChooser.DropButton.HoverStyle));
			builder.Append("</style>\n");

			w(builder.ToString());
		}

		/// <summary>
		/// Renders a css string from a style.
		/// </summary>
		/// <param name="name">The name of the class.</param>
		/// <param name="style">The style of the class</param>
		/// <returns>A style sheet class</returns>
		protected string WriteCssClass(string name, System.Web.UI.WebControls.Style style)
		{
			StringBuilder builder = new StringBuilder(); 

			builder.Append("." + name);
			builder.Append("{");

			// Shared styles go through the base writer with an empty second argument, and other
			// styles through the single-argument writer. Either way the output looks like
			// ".<name>edit{...}" followed by a newline.
			if (style is Infragistics.WebUI.Shared.Style)
			{
				builder.Append(base.writeStyles((Infragistics.WebUI.Shared.Style)style,""));
			}
			else
			{
				builder.Append(writeStyles(style));
			}
			builder.Append("}");
			builder.Append("\n");

			return builder.ToString();
		}
	}
}
