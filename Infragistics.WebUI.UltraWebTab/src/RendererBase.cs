/*
 * Turns the tab-control settings held in a RenderProps object into HTML and inline CSS for
 * subclasses that write the actual markup. Render builds a merged base style and the size strings,
 * writes a hidden input carrying the selected index, then calls the RenderControl hook. Subclasses
 * walk the items with RenderTabs, which calls RenderTab and RenderSeparator for each visible item,
 * and they write through the helpers that share the writer in o and the indent level. The styling
 * helpers pick colors, borders, CSS classes and image paths by falling back from per-tab styles to
 * the control-wide tab styles and then to the control style. Render has to run first, because it
 * is the only place that sets o and style, which the other members read.
 */
namespace Infragistics.WebUI.UltraWebTab {
    using System;
    using System.Web.UI;
    using System.Globalization;
    using System.ComponentModel;
    using WebControls = System.Web.UI.WebControls;


    public abstract class RendererBase {
        internal const string defTab = "DefaultTab";
        internal const string selTab = "SelectedTab";
        internal const string hovTab = "HoverTab";
        internal const string sepTab = "Separator";
        internal const string cntrl  = "Control";

        /// <summary>
        /// Writer used by every output helper; it is assigned only at the start of Render.
        /// </summary>
        internal HtmlTextWriter o;

        internal RenderProps rp;
        internal Style style;
        internal string width;
        internal string height;

        /// <summary>
        /// Indent depth used by wi; indent raises it, and outdent lowers it but never below zero.
        /// </summary>
        internal int level = 0;
        /// <summary>
        /// Copy of rp.SelectedIndex, taken in Render.
        /// </summary>
        internal int selected = 0;

        // Style index constants
        internal const int NORMAL        = 0;
        /// <summary>
        /// Modes passed to writeStyle and writeBorder as flag. BORDER_LINE, BORDER_NoLINE and
        /// NoBORDER_LINE decide how the side facing the content is drawn, and NoBORDER clears the
        /// border width so no border is written.
        /// </summary>
        internal const int NoBORDER      = 1;
        internal const int BORDER_LINE   = 2;
        internal const int BORDER_NoLINE = 4;
        internal const int NoBORDER_LINE = 8;
        /// <summary>
        /// DOWN is a separate bit: writeStyle masks it off and hands it to writeBorder as the down
        /// argument.
        /// </summary>
        internal const int DOWN          = 32;
        // Combined style modes
        internal const int NORMAL_D        = 32;
        /// <summary>
        /// Each _D value is its base mode plus DOWN; for example, BORDER_LINE_D 34 is 2 + 32, and
        /// writeStyle turns it into flag 2 with down true.
        /// </summary>
        internal const int NoBORDER_D      = 33;
        internal const int BORDER_LINE_D   = 34;
        internal const int BORDER_NoLINE_D = 36;
        internal const int NoBORDER_LINE_D = 40;

        internal RendererBase(RenderProps rp) {
            this.rp = rp;
        }

        /// <summary>
        /// Sample tab set that Demo builds once and then returns to every renderer whose
        /// RenderProps holds no items.
        /// </summary>
        internal static Tabs demo;

        protected virtual void RenderControl() {
        }
        protected virtual void RenderTab(TabItem tab, int index) {
        }
        protected virtual void RenderSeparator(TabItem sep) {
        }

        /// <summary>
        /// Builds style from the default tab style, adds the control style with its width and
        /// height cleared so the control size is not carried into tabs, then merges in the hover
        /// and selected sizes. Width and height fall back to 300 and 200 when the control style
        /// leaves them empty.
        /// </summary>
        public virtual void Render(HtmlTextWriter output) {
            o = output;
            if (rp == null) return;

            if (style == null) style = new Style();
            style.CopyFrom(rp.styleDefaultTab);
            Style temp = new Style();
            temp.CopyFrom(rp.styleControl);
            temp.Width = temp.Height = WebControls.Unit.Empty;
            style.MergeWith(temp, false);
            style.MergeSize(rp.styleHoverTab, true);
            style.MergeSize(rp.styleSelectedTab, true);

            this.width = rp.styleControl.Width.IsEmpty ?
                         "300" : rp.styleControl.Width.ToString();
            this.height = rp.styleControl.Height.IsEmpty ?
                          "200" : rp.styleControl.Height.ToString();
            
            // The hidden field is written before the control markup that RenderControl produces.
            selected = rp.SelectedIndex;
            RenderData();
            RenderControl();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Tabs Tabs {
            get {
                Tabs tabs = rp.Tabs;
                return tabs.Count < 1 ? Demo() : tabs;
            }
        }

        internal static Tabs Demo() {
            if (demo == null) {
                Tabs tabs = new Tabs();
                tabs.Add(new Tab("DemoTab1"));
                tabs.Add(new Tab("DemoTab2"));
                tabs.Add(new Tab("DemoTab3"));
                demo = tabs;
            }
            return demo;
        }

        /// <summary>
        /// True in design mode or when there is no second Tab, with separators not counted;
        /// RenderData then writes no hidden field.
        /// </summary>
        internal bool IsStatic() {
            return rp.designMode || GetTab(1)==null;
        }

        // Output
        //
        internal void iw(string t) {
            wi();
            o.Write(t);
        }
        
        internal void w(string t) {
            o.Write(t);
        }
        
        internal void wl(string t) {
            o.Write(t);
            o.Write(o.NewLine);
        }
        
        internal void wl() {
            o.Write(o.NewLine);
        }
        
        internal void iwl(string t) {
            wi();
            wl(t);
        }
        
        internal void indent() {
            level++;
        }
        
        internal void outdent() {
            if (level > 0) level--;
        }
        
        /// <summary>
        /// Writes three spaces per indent level.
        /// </summary>
        internal void wi() {
            for (int i=0; i<level; i++) o.Write("   ");
        }
        
        /// <summary>
        /// The hidden input uses rp.htmlID as both name and id and holds the selected index as its
        /// value, so the browser posts the index back with the form.
        /// </summary>
        internal void RenderData() {
            if (IsStatic()) return;
            wl();
            wl("<input type=\"hidden\" name=\"" + rp.htmlID
                + "\" id=\"" + rp.htmlID
                + "\" value=\"" + rp.SelectedIndex
                + "\"/>");
        }
        
        // Returns a reference to the Tab object given a tab index
        // that ignores seprarators
        //
        internal Tab GetTab(int index) {
            // Counts only Tab items: for [Tab A, separator, Tab B], GetTab(1) returns B and
            // GetTab(2) returns null.
            int count = 0;
            TabItem ti;
            for (int i=0; i<this.Tabs.Count; i++) {
                ti = this.Tabs[i];
                if (ti is Tab) {
                    if (count++ == index) return (Tab)ti;
                }
            }
            return null;
        }

        // Prepends the image directory to the passed name,
        // provided it's not empty and is not a full URL or an absolute path
        //
        internal string ImagePath(string img, Tab t) {
            // A name shorter than two characters counts as absent and falls back to the tab's
            // DefaultImage, which is held to the same rule. Only the first character decides
            // whether rp.imageDirectory is prepended: "img.gif" becomes imageDirectory +
            // "img.gif", while "./img.gif" or "/img.gif" pass through unchanged.
            if (img != null)
                if (img.Length < 2) img = null;
            if (img == null && t != null)
                if ((img = t.DefaultImage) != null)
                    if (img.Length < 2) return null;
            if (img == null) return null;
            if (img[0] == '.' || img[0] == '/' || img[0] == '\\')
                return img;  else
                return rp.imageDirectory + img;
        }
        
        // Returns default 3D color, if no 3D, then backgrund is #808080
        // else it's controlStyle.BackColor or #C0C0C0
        internal string Color3D() {
            if (!rp.threeDEffect) return "#808080"; else
            return rp.styleControl.BackColor.IsEmpty ?
                          "#C0C0C0" : toString(rp.styleControl.BackColor);
        }
        
        // Returns the color to be used to paint around tabs
        internal string writeBar() {
            // Starts from the selected tab's background and adds barHeight pixels of padding on
            // the side chosen by the orientation. For example, barHeight 3 with TopLeft gives
            // "padding:3px 0 0 0;". A barHeight of 0 or less returns only the background part,
            // which is empty when no color is found.
            string s = tabBackColor(null);
            if (s.Length > 0) s = "background-color:" + s + ";";
            int padding = rp.barHeight;
            if (padding <= 0) return s;
            s += "padding:";
            
            switch (rp.tabOrientation) {
            case TabOrientation.TopLeft:
            case TabOrientation.TopRight:
                s += padding + "px 0 0 0;";
                break;
            case TabOrientation.RightTop:
            case TabOrientation.RightBottom:
                s += "0 " + padding + "px 0 0;";
                break;
            case TabOrientation.LeftTop:
            case TabOrientation.LeftBottom:
                s += "0 0 0 " + padding + "px;";
                break;
            case TabOrientation.BottomLeft:
            case TabOrientation.BottomRight:
                s += "0 0 " + padding + "px 0;";
                break;
            }
            return s;
        }
        
        // Returns the background color of the passed tab, or the selected one, if null
        internal string tabBackColor(Tab t) {
            // Selected-state colors win even for a passed tab. The order is its selectedStyle,
            // then the control-wide selected style, then its own style, the default tab style and
            // the control style; the result is "" when none is set.
            if (t == null) t = rp.SelectedTabReference;
            if (t != null)
                if (t.selectedStyle != null)
                 if (!t.selectedStyle.BackColor.IsEmpty)
                   return toString(t.selectedStyle.BackColor);
            if (!rp.styleSelectedTab.BackColor.IsEmpty)
                   return toString(rp.styleSelectedTab.BackColor);

            if (t != null)
                if (t.style != null)
                 if (!t.style.BackColor.IsEmpty)
                   return toString(t.style.BackColor);
            if (!rp.styleDefaultTab.BackColor.IsEmpty)
                   return toString(rp.styleDefaultTab.BackColor);
            if (!rp.styleControl.BackColor.IsEmpty)
                   return toString(rp.styleControl.BackColor);
            
            return "";
        }
        
        // Returns border setting for the passed style index
        internal string writeBorder(Style style, int flag, bool down) {

            String s = "";
            String scol = null;
            String swd = null;
            String sst = null;
            String swl = null;

            // bTab is true only for a tab style, not the control style, drawn with BORDER_LINE or
            // BORDER_NoLINE; it makes the def* helpers prefer the default tab style over the
            // control style.
            bool bTab = style != null 
                     && style != rp.styleControl
                     && ((flag & (BORDER_LINE + BORDER_NoLINE)) != 0);
            // swl is the width for the line side, taken from the default border width, or 2px with
            // the 3D effect.
            if (!defBorderWidth(bTab).IsEmpty)
                swl = defBorderWidth(bTab).ToString(); else
                if (rp.threeDEffect) swl = "2px";

            // Border color, style and width come from the passed style; the defaults fill them in
            // only when down is set.
            if (style != null) {
                if (!style.BorderColor.IsEmpty) scol = toString(style.BorderColor); else
                if (down && !defBorderColor(bTab).IsEmpty) scol = toString(defBorderColor(bTab));
                
                if (style.BorderStyle != WebControls.BorderStyle.NotSet) sst = toString(style.BorderStyle, false); else
                if (down && defBorderStyle(bTab) != WebControls.BorderStyle.NotSet) sst = toString(defBorderStyle(bTab), false);
                
                if (!style.BorderWidth.IsEmpty) swd = style.BorderWidth.ToString(); else
                if (down && !defBorderWidth(bTab).IsEmpty) swd = defBorderWidth(bTab).ToString();
                
            } else if (defBorderStyle(bTab) != WebControls.BorderStyle.NotSet)
                       sst = toString(defBorderStyle(bTab), false);
            
            // NORMAL keeps those values, and NoBORDER clears the width so nothing is written. The
            // other modes continue only when some width is known.
            if (flag == NORMAL) {
                
            } else if (flag == NoBORDER) swd = null; else if (swd != null || swl != null) {
                // scol2 and sst2 describe the line side; when a style is passed, its 3D border
                // style is inverted by toString so that side looks opposite to the others.
                String scol2 = null, sst2 = null;
                if (!defBorderColor(bTab).IsEmpty) scol2 = toString(defBorderColor(bTab));
                if (defBorderStyle(bTab) != WebControls.BorderStyle.NotSet)
                    sst2 = toString(defBorderStyle(bTab), (style != null));
                if (scol2 == null) scol2 = Color3D();
                if (sst2 == null) sst2 = rp.threeDEffect ? "inset" : "solid";
                
                // With no style and down not set, the whole border takes the line-side color and
                // width.
                if (style == null && !down) {
                    scol = scol2;
                    swd = swl;
                }
                if (scol == null) scol = Color3D();
                if (sst == null) sst = rp.threeDEffect ? "outset" : "solid";
                // NoBORDER_LINE forces the main width to 0, and BORDER_NoLINE forces the line
                // width to 0. Any width still null becomes 2px with the 3D effect, or 0 otherwise.
                if (flag == NoBORDER_LINE) swd = "0"; else
                    if (swd == null) swd = rp.threeDEffect ? "2px" : "0";
                if (flag == BORDER_NoLINE) swl = "0"; else
                    if (swl == null) swl = rp.threeDEffect ? "2px" : "0";

                // The leading spaces let the values be joined into four-value CSS shorthand in
                // top, right, bottom, left order.
                sst = " " + sst;
                sst2 = " " + sst2;
                swd = " " + swd;
                swl = " " + swl;
                
                // Orientation cannot apply for standard controls
                //
                TabOrientation orientation = rp.tabOrientation;
                // For the control itself (no style), the orientation is flipped so the line lands
                // on the control edge nearest the tabs. For example, TopLeft becomes BottomLeft,
                // which puts swl first, on the top edge.
                if (style == null) {
                    switch (orientation) {
                    case TabOrientation.TopLeft: case TabOrientation.TopRight:
                        orientation = TabOrientation.BottomLeft;
                        break;
                    case TabOrientation.LeftTop: case TabOrientation.LeftBottom:
                        orientation = TabOrientation.RightBottom;
                        break;
                    case TabOrientation.RightTop: case TabOrientation.RightBottom:
                        orientation = TabOrientation.LeftBottom;
                        break;
                    case TabOrientation.BottomLeft: case TabOrientation.BottomRight:
                        orientation = TabOrientation.TopLeft;
                        break;
                    }
                }
                // When down is set, only the width pattern below is built; color and style stay
                // single values.
                if (down) flag = RendererBase.NORMAL;

                // The line value goes on the side facing the content. For example, TopLeft with
                // swd " 1px" and swl " 2px" gives " 1px 1px 2px 1px", a 2px bottom edge. Equal
                // values stay a single value.
                switch (orientation) {
                case TabOrientation.TopLeft: case TabOrientation.TopRight:
                    if (!swd.Equals(swl)) swd = swd+swd+swl+swd;
                    if (flag == RendererBase.BORDER_LINE) {
                        if (!scol.Equals(scol2)) scol = scol+scol+scol2+scol;
                        if (!sst.Equals(sst2)) sst = sst+sst+sst2+sst;
                    }
                    break;
                case TabOrientation.RightTop: case TabOrientation.RightBottom:
                    if (!swd.Equals(swl)) swd = swd+swd+swd+swl;
                    if (flag == RendererBase.BORDER_LINE) {
                        if (!scol.Equals(scol2)) scol = scol+scol+scol+scol2;
                        if (!sst.Equals(sst2)) sst = sst+sst+sst+sst2;
                    }
                    break;
                case TabOrientation.LeftTop: case TabOrientation.LeftBottom:
                    if (!swd.Equals(swl)) swd = swd+swl+swd+swd;
                    if (flag == RendererBase.BORDER_LINE) {
                        if (!scol.Equals(scol2)) scol = scol+scol2+scol+scol;
                        if (!sst.Equals(sst2)) sst = sst+sst2+sst+sst;
                    }
                    break;
                case TabOrientation.BottomLeft: case TabOrientation.BottomRight:
                    if (!swd.Equals(swl)) swd = swl+swd+swd+swd;
                    if (flag == RendererBase.BORDER_LINE) {
                        if (!scol.Equals(scol2)) scol = scol2+scol+scol+scol;
                        if (!sst.Equals(sst2)) sst = sst2+sst+sst+sst;
                    }
                    break;
                }
                
                // NoBORDER_LINE draws the remaining border in the line-side color and style.
                if (flag == RendererBase.NoBORDER_LINE) {
                    scol = scol2;
                    sst = sst2;
                }
                
            }

            // Nothing is written without a width, so color and style alone never reach the output.
            if (swd != null) {
                s += "border-width:" + swd + ";";
                if (scol != null) s += "border-color:" + scol + ";";
                if (sst != null) s += "border-style:" + sst + ";";
            }

            return s;
        }
        
        /// <summary>
        /// The default tab setting applies only when bTab is true and that setting is set;
        /// otherwise the control style's value is used, which may itself be unset.
        /// </summary>
        private WebControls.BorderStyle defBorderStyle(bool bTab) {
            return bTab && rp.styleDefaultTab.BorderStyle != WebControls.BorderStyle.NotSet
                      ? rp.styleDefaultTab.BorderStyle : rp.styleControl.BorderStyle;
        }
        
        private WebControls.Unit defBorderWidth(bool bTab) {
            return bTab && !rp.styleDefaultTab.BorderWidth.IsEmpty
                      ? rp.styleDefaultTab.BorderWidth : rp.styleControl.BorderWidth;
        }
        
        private System.Drawing.Color defBorderColor(bool bTab) {
            return bTab && !rp.styleDefaultTab.BorderColor.IsEmpty
                      ? rp.styleDefaultTab.BorderColor : rp.styleControl.BorderColor;
        }
        
        // Makes an inline CSS style out of a Style object
        internal string writeStyle(Style style, int flag) {

            // The mask splits a combined mode, so NoBORDER_D 33 becomes down true and flag 1.
            if (style == null) return "";
            bool down = (flag & RendererBase.DOWN) != 0;
            flag &= RendererBase.DOWN-1;

            String s = writeBorder(style, flag, down);

            String temp;
            
            // The background is left out for NoBORDER and NoBORDER_LINE.
            if ((flag != NoBORDER_LINE)
            &&  (flag != NoBORDER))
                if ((temp = toString(style.BackColor)) != "")
                     s += "background-color:" + temp + ";";
            
            if (!style.Width.IsEmpty)
                s += "width:" + style.Width.ToString() + ";";
            // A down style stops after border, background and width; modes other than NORMAL also
            // get height:100%.
            if (down) {
                return flag == NORMAL ? s : s + "height:100%;";
            }
            
            s += toString(style.Font);

            if (!style.ForeColor.IsEmpty)
                s += "color:" + toString(style.ForeColor) + ";";
            if (!style.Height.IsEmpty)
                s += "height:" + style.Height.ToString() + ";";

            // toString returns "" for an empty rectangle, and the length check skips it.
            temp = toString(style.Margin, "margin");
            if (temp.Length > 1) s += temp;

            temp = toString(style.Padding, "padding");
            if (temp.Length > 1) s += temp; // & not empty

            // A cursor shorter than two characters counts as unset. BORDER_LINE then gets "hand",
            // or "default" when IsNetscape is true; the other two line modes get "default"; NORMAL
            // and NoBORDER get no cursor.
            temp = style.Cursor;
            if (temp == null || temp.Length < 2) {
                if (flag == BORDER_LINE) temp = IsNetscape() ? "default" : "hand"; else
                if (flag == NoBORDER_LINE || flag == BORDER_NoLINE) temp = "default";
            }
            if (temp != null && temp.Length > 1) s += "cursor:"+temp+";";

            if (style.BackgroundImage != null && style.BackgroundImage.Length > 0)
                s += "background-image:url(" + style.BackgroundImage + ");";

            // Custom rules are split on ';' and each piece is appended with a leading space and a
            // trailing ';', so "a:1;b:2" adds " a:1; b:2;".
            if (style.CustomRules != null && style.CustomRules.Length > 0) {
                char[] sep = { ';' };
                string[] rules = style.CustomRules.Split(sep);
                for (int i=0; i<rules.Length; i++)
                    s = s + " " + rules[i] + ";";
            }

            return s;
        }
        
        /// <summary>
        /// index counts every Tab, visible or not, so the number passed to RenderTab matches
        /// GetTab. In vertical mode each item, hidden ones included, gets its own table row.
        /// </summary>
        internal void RenderTabs(bool vert) { // if vert, indent and add <tr>
            int index = 0;
            for (int i=0; i<this.Tabs.Count; i++) {
                
                if (vert) {
                    iwl("<tr>");
                    indent();
                }
                
                TabItem ti = this.Tabs[i];
                if (ti is Tab) {
                    if (ti.Visible) RenderTab(ti, index);
                    index++;
                } else {
                    if (ti.Visible) RenderSeparator(ti);
                }

                if (vert) {
                    outdent();
                    iwl("</tr>");
                }

            }
        }

        /// <summary>
        /// Empty sides become 0: Top 5px and Left 2px with the other sides empty give " margin:5px
        /// 0 0 2px;".
        /// </summary>
        private String toString(Rectangle r, String name) {
            if (r == null || r.IsEmpty()) return "";
            return " " + name + ":"
                     + (r.Top.IsEmpty    ? "0 " : r.Top.ToString()    + " ")
                     + (r.Right.IsEmpty  ? "0 " : r.Right.ToString()  + " ")
                     + (r.Bottom.IsEmpty ? "0 " : r.Bottom.ToString() + " ")
                     + (r.Left.IsEmpty   ? "0;" : r.Left.ToString()   + ";");
        }

        /// <summary>
        /// Writes font family, size, weight and style, plus one text-decoration rule whose values
        /// are separated by spaces; a null font gives "".
        /// </summary>
        private String toString(WebControls.FontInfo font) {
            String s = "";
            if (font == null) return s;
            if (font.Name != null)
                if (font.Name.Length > 0)
                    s += "font-family:" + font.Name + ";";
            if (!font.Size.IsEmpty)
                s += "font-size:" + font.Size.ToString() + ";";
            if (font.Bold) s += "font-weight:bold;";
            if (font.Italic) s += "font-style:italic;";
            if (font.Underline || font.Overline || font.Strikeout) {
                s += "text-decoration:";
                if (font.Underline) s += "underline";
                if (font.Overline) s += " overline";
                if (font.Strikeout) s += " line-through";
                s += ";";
            }
            return s;
        }
        
        /// <summary>
        /// invert swaps each 3D pair (groove and ridge, inset and outset); NotSet and any other
        /// value give "".
        /// </summary>
        internal string toString(WebControls.BorderStyle bs, bool invert) {
            switch (bs) {
                case WebControls.BorderStyle.None: return "none";
                case WebControls.BorderStyle.Solid: return "solid";
                case WebControls.BorderStyle.Dashed: return "dashed";
                case WebControls.BorderStyle.Dotted: return "dotted";
                case WebControls.BorderStyle.Double: return "double";
                case WebControls.BorderStyle.Groove: return invert ? "ridge" : "groove";
                case WebControls.BorderStyle.Ridge: return invert ? "groove" : "ridge";
                case WebControls.BorderStyle.Inset: return invert ? "outset" : "inset";
                case WebControls.BorderStyle.Outset: return invert ? "inset" : "outset";
                default: return "";
            }
        }

        /// <summary>
        /// Named colors are written by name, with LightGray spelled LightGrey. Any other color
        /// becomes #RRGGBB from the low 24 bits of ToArgb, one hex digit at a time from the top, so
        /// an unnamed color with ARGB FF1E90FF gives "#1E90FF".
        /// </summary>
        internal String toString(System.Drawing.Color clr) {
            String s = "";
            if (clr.IsEmpty) return s;
            if (clr.IsNamedColor) {
                s = clr.Name;
                if (s.ToLower(CultureInfo.CurrentCulture).Equals("lightgray")) s = "LightGrey";
                return s;
            }
            s = "#";
            int n;
            int i = 6;
            int val = clr.ToArgb();
            while (i-- > 0) {
                if ((n = (val >> (i * 4)) & 0xF) < 10) s += n;
                                                  else s += (char)('A' + n - 10);
            }
            return s;
        }
        
        /// <summary>
        /// flag 1 adds the hover state and flag 2 the selected state. The tab's own style goes in
        /// first, then the state style, then the default tab style. The base style built by Render
        /// is merged last in every case, and a flag of 0 or less uses only that.
        /// </summary>
        internal void Merge(Style target, Tab tab, int flag) {
            if (flag > 0) {
                if (Style.HasData(tab.style))
                    target.MergeWith(tab.style, true);
                if (flag == 1)
                    if (Style.HasData(rp.styleHoverTab))
                        target.MergeWith(rp.styleHoverTab, false);
                if (flag == 2)
                    if (Style.HasData(rp.styleSelectedTab))
                        target.MergeWith(rp.styleSelectedTab, false);
                if (Style.HasData(rp.styleDefaultTab))
                    target.MergeWith(rp.styleDefaultTab, false);
            }
            if (Style.HasData(style))
                target.MergeWith(style, false);
        }
        
        /// <summary>
        /// Frame border attributes are added only when the pane sets at least one border value; the
        /// frame width and height follow the control size.
        /// </summary>
        internal void RenderURL(ContentPane cont) {
            String s = "";

            if (!cont.BorderColor.IsEmpty ||
               (cont.BorderStyle != WebControls.BorderStyle.NotSet) ||
               !cont.BorderWidth.IsEmpty)
            {
                s = " frameborder=\"0\"";

                s += " style=\"";
                
                if (cont.BorderStyle != WebControls.BorderStyle.NotSet)
                    s += "border-style:" + toString(cont.BorderStyle, false) + ";";
                
                if (!cont.BorderWidth.IsEmpty)
                    s += "border-width:" + cont.BorderWidth.ToString() + ";";
                
                if (!cont.BorderColor.IsEmpty)
                    s += "border-color:" + toString(cont.BorderColor) + ";";
                
                s += "\"";

            }
            iwl("<iframe id=\"" + rp.htmlID + "_frame\" "
               + "src=\"" + cont.TargetUrl + "\" "
               + "width=\"" + FrameUnit(true) + "\" "
               + "height=\"" + FrameUnit(false) + "\""
               + s + "></iframe>");
        }

        /// <summary>
        /// A percentage control size gives "100%"; any other unit is written unchanged.
        /// </summary>
        private string FrameUnit(bool width) {
            WebControls.Unit w = width ? rp.styleControl.Width : rp.styleControl.Height;
            return w.Type == WebControls.UnitType.Percentage ? "100%" : w.ToString();
        }

        /// <summary>
        /// A null tab means the selected tab is used, and "" is returned if there is none. The
        /// first non-empty class wins: the tab's selected class (only when sel), its own class, the
        /// control-wide selected class (only when sel), then the default tab class.
        /// </summary>
        internal string GetCss(Tab t, bool sel) {
            String s = "";
            if (t == null) if ((t = rp.SelectedTabReference) == null) return s;
            if (sel) {
                if (t.selectedStyle != null) s = t.selectedStyle.CssClass;
                if (s != null) if (s.Length > 0) return s;
            }
            if (t.style != null) s = t.style.CssClass;
            if (s != null) if (s.Length > 0) return s;
            if (sel) {
                if (rp.styleSelectedTab != null) s = rp.styleSelectedTab.CssClass;
                if (s != null) if (s.Length > 0) return s;
            }
            if (rp.styleDefaultTab != null) s = rp.styleDefaultTab.CssClass;
            return s==null ? "" : s;
        }
        
        /// <summary>
        /// A separator's own class wins, then the default separator class, then "".
        /// </summary>
        internal string GetSepCss(TabItem t) {
            String s = t.style==null ? null : t.style.CssClass;
            if (s==null || s.Length == 0)
                if (rp.styleDefaultTabSeparator != null) s = rp.styleDefaultTabSeparator.CssClass;
            return s==null ? "" : s;
        }

        /// <summary>
        /// Returns "" when all three classes are empty; otherwise it joins all three with '+' and
        /// puts '+' at both ends, so default "a", hover "" and selected "c" give "+a++c+". A null
        /// tab reads the control-wide styles.
        /// </summary>
        internal string GetAllCss(Tab t) {
            Style s;
            String defCss = (s = (t == null ? rp.styleDefaultTab : t.style)) == null ? null : s.CssClass;
            String hoverCss = (s = (t == null ? rp.styleHoverTab : t.hoverStyle)) == null ? null : s.CssClass;
            String selCss = (s = (t == null ? rp.styleSelectedTab : t.selectedStyle)) == null ? null : s.CssClass;
            if (defCss == null) defCss = "";
            if (hoverCss == null) hoverCss = "";
            if (selCss == null) selCss = "";
            return defCss.Length==0 && hoverCss.Length==0 && selCss.Length==0 ? defCss : "+" + defCss + "+" + hoverCss + "+" + selCss + "+";
        }
        
        /// <summary>
        /// Tests the bit with value 2 in rp.browser.
        /// </summary>
        internal bool IsNetscape() {
            return (rp.browser & 2) != 0;
        }

    } // Generic Renderer class
}
