/*
 * Holds the settings and tab list that renderers read, and carries them through ISerializable as
 * compact named entries. GetObjectData writes only values that differ from the field defaults,
 * plus every tab item under its list position, and the serialization constructor reads entries
 * back by name or by type before CreateMissing fills any style still null. SelectedIndex keeps two
 * views of the selection in step: selectedItem, a position in the mixed list of tabs and
 * separators, and selectedTab, the ordinal among Tab items only. It also moves the selection off
 * hidden tabs.
 */
namespace Infragistics.WebUI.UltraWebTab
{
	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	
	/// <exclude/>
	[Serializable]
	public class RenderProps : ISerializable 
	{
		/// <summary>
		/// These single letters are the entry names used in serialized data, so changing one breaks
		/// reading of earlier serialized state.
		/// </summary>
		internal const string Bar_Height = "A";
		internal const string Tab_Orientation = "B";
		internal const string Text_Orientation = "C";
		internal const string Selected_Tab = "D";
		internal const string ThreeD_Effect = "E";
		internal const string Control_Style = "F";
		internal const string DefaultTab_Style = "G";
		internal const string SelectedTab_Style = "H";
		internal const string HoverTab_Style = "I";
		internal const string DefaultTabSeparator_Style = "J";
		internal const string Browser_Target = "K";
		internal const string Java_Script = "L";
		internal const string Image_Directory = "M";
		internal const string Left_ = "N";
		internal const string Top_ = "O";
		internal const string Position_ = "P";
		internal const string LoadAll_TargetUrls = "Q";

		private Tabs tabs;
		/// <summary>
		/// selectedItem is a position in Tabs counting separators, with -1 meaning not yet
		/// resolved. selectedTab is the Tab ordinal counting hidden tabs but not separators.
		/// </summary>
		private int selectedItem = -1;
		private int selectedTab = 0;

		internal string originalID;
		internal string htmlID;	// Hidden form element used for client-side postback processing
		internal string formID;	// HTML form holding this control instance
		internal string postMethod;
		internal string left;
		internal string top;
		internal string position;
		internal int browser = 0;
		internal bool designMode = false;
		internal int barHeight = 3;
		internal TabOrientation tabOrientation = TabOrientation.TopLeft;
		internal TextOrientation textOrientation = TextOrientation.Horizontal;
		internal bool threeDEffect = true;
		internal Style styleControl;
		internal Style styleDefaultTab;
		internal Style styleSelectedTab;
		internal Style styleHoverTab;
		internal Style styleDefaultTabSeparator;
		internal string imageDirectory = "/ig_images/";
		internal string javaScript = "/ig_scripts/ig_webtab.js";
		internal string fixScript;
		internal BrowserTarget browserTarget = BrowserTarget.Auto;
		internal bool doPostBack = false;
		internal bool loadAllTargetUrls = true;

		/// <exclude/>
		internal RenderProps() 
		{
			CreateMissing();
		}

		/// <exclude/>
		internal void CreateMissing()
		{
			if (tabs == null) 
				tabs = new Tabs();
			if (styleControl == null) 
				styleControl = new Style();
			if (styleDefaultTab == null) 
				styleDefaultTab = new Style();
			if (styleSelectedTab == null) 
				styleSelectedTab = new Style();
			if (styleHoverTab == null) 
				styleHoverTab = new Style();
			if (styleDefaultTabSeparator == null) 
				styleDefaultTabSeparator = new Style();
		}

		/// <exclude/>
		internal bool IsUpLevel()
		{
			// Bits 12 to 15 of browser hold a major version. For example, 0x5002 gives major 5
			// with flag 2 set and counts as up-level, while 0x4002 does not.
			int major = (browser >> 12) & 0x0f;
			if ((browser & 1) != 0 && major >= 4) return true;
			if ((browser & 2) != 0 && major >= 5) return true;
			return false;
		}

		internal Tabs Tabs
		{
			get { if (tabs == null) tabs = new Tabs(); return tabs; }
			set { tabs = value; }
		}

		private bool IsVis(int i)
		{
			return Tabs[i].Visible;
		}

		/// <exclude/>
		internal int SelectedIndex
		{
			get 
			{
				int i;
				int tabnum = 0;
				int numItems = Tabs.Count;
				// Only Tab entries advance tabnum, so separators do not count toward the ordinal.
				for (i = 0; i < numItems; i++) 
				{
					if (Tabs[i] is Tab) 
					{
						// When unresolved, the list position is found from the stored ordinal.
						// When already resolved, the first Tab at or after selectedItem gives the
						// ordinal.
						if (selectedItem < 0) 
						{
							if (tabnum == selectedTab) 
							{
								// A hidden selected tab is replaced by running the setter, which
								// picks the next visible tab, and the corrected ordinal is
								// returned.
								if (!IsVis(i))
								{
									SelectedIndex = tabnum;
									return selectedTab;
								}
								selectedItem = i;
								return tabnum;
							}
						} 
						else if (i >= selectedItem) 
						{
							if (!IsVis(i))
							{
								SelectedIndex = tabnum;
								return selectedTab;
							}
							return selectedTab = tabnum;
						}
						tabnum++;
					}
				}
				// If no matching Tab was found, the setter is called with a value past the end,
				// which selects the last visible tab.
				if(tabnum > 0)
					SelectedIndex = i;
				return selectedTab; 
			}
			set 
			{
				int i, tabIndex = -1;
				int tabnum = -1;
				int tabcount = 0;
				int numItems = Tabs.Count;

				// With an empty list only the requested ordinal is stored, and selectedItem keeps
				// whatever it held.
				selectedTab = value;
				if (numItems < 1) 
					return;
				selectedTab = selectedItem = 0;
				// The loop stops at the first visible Tab whose ordinal reaches value; tabcount
				// counts hidden Tabs as well. For [A visible, separator, B hidden, C visible] and
				// value 1, the loop stops at C, giving selectedItem 3 and selectedTab 2.
				for (i = 0; i < numItems; i++) 
				{
					if (Tabs[i] is Tab) 
					{
						if (!IsVis(i))
							tabcount++;
						else
						{
							tabIndex = i;
							tabnum = tabcount++;
							if (tabnum >= value)
								break;
						}
					}
				}
				// No visible Tab at or past value means the last visible one, in tabIndex, is
				// chosen instead.
				if (i >= numItems) 
				{
					i = tabIndex;
					tabcount = tabnum + 1;
				}
				// When no Tab is visible, i is -1 and the selection stays at item 0 and ordinal 0.
				if (i >= 0) 
				{
					selectedItem = i;
					selectedTab = (--tabcount > 0) ? tabcount : 0;
				}
			}
		}

		/// <exclude/>
		internal Tab SelectedTabReference
		{	
			get {
				object tab = Tabs[selectedItem];
				// Returns null when the item at selectedItem is a separator or another non-Tab
				// item.
				return (tab is Tab) ? (Tab) tab : null;
			}
		}

		/// <exclude/>
		protected RenderProps(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator e = info.GetEnumerator();
			while (e.MoveNext()) 
			{
				SerializationEntry entry = e.Current;
				// Tab items are written under numeric names, so they are recognised by type and
				// appended in the order the enumerator returns them. Every other entry is matched
				// by name, and absent entries keep their field initialisers.
				if (entry.ObjectType == typeof(Tab) || entry.ObjectType == typeof(TabSeparator))
					Tabs.Add((TabItem)entry.Value);
				else
				{
					switch (entry.Name) 
					{
						case Bar_Height: barHeight = (int) entry.Value; break;
						case Tab_Orientation: tabOrientation = (TabOrientation) entry.Value; break;
						case Text_Orientation: textOrientation = (TextOrientation) entry.Value; break;
						case Selected_Tab: selectedItem = (int) entry.Value; break;
						case ThreeD_Effect: threeDEffect = (bool) entry.Value; break;
						case Control_Style: styleControl = (Style) entry.Value; break;
						case DefaultTab_Style: styleDefaultTab = (Style) entry.Value; break;
						case SelectedTab_Style: styleSelectedTab = (Style) entry.Value; break;
						case HoverTab_Style: styleHoverTab = (Style) entry.Value; break;
						case DefaultTabSeparator_Style: styleDefaultTabSeparator = (Style) entry.Value; break;
						case Browser_Target: browserTarget = (BrowserTarget) entry.Value; break;
						case Java_Script: javaScript = (string) entry.Value; break;
						case Image_Directory: imageDirectory = (string) entry.Value; break;
						case Left_: left = (string) entry.Value; break;
						case Top_: top = (string) entry.Value; break;
						case Position_: position= (string) entry.Value; break;
						case LoadAll_TargetUrls :loadAllTargetUrls = (bool) entry.Value; break;
					}
				}
			}
			// Styles missing from the stream are created here so renderers can read them without
			// null checks.
			CreateMissing();
		}

		/// <exclude/>
		[SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context)
		{
			info.AssemblyName = "Infragistics.WebUI.UltraWebTab";
			// Each setting is written only when it differs from its field initialiser, which keeps
			// the serialized state small.
			if (barHeight != 3) info.AddValue(Bar_Height, barHeight);
			if (tabOrientation != TabOrientation.TopLeft) info.AddValue(Tab_Orientation, tabOrientation);
			if (textOrientation != TextOrientation.Horizontal) info.AddValue(Text_Orientation, textOrientation);
			if (selectedItem != 0) info.AddValue(Selected_Tab, selectedItem);
			if (!threeDEffect) info.AddValue(ThreeD_Effect, threeDEffect);	
			if(Style.HasDataOrCssClass(styleControl)) info.AddValue(Control_Style, styleControl);
			if(Style.HasDataOrCssClass(styleDefaultTab)) info.AddValue(DefaultTab_Style, styleDefaultTab);
			if(Style.HasDataOrCssClass(styleSelectedTab)) info.AddValue(SelectedTab_Style, styleSelectedTab);
			if(Style.HasDataOrCssClass(styleHoverTab)) info.AddValue(HoverTab_Style, styleHoverTab);
			if(Style.HasDataOrCssClass(styleDefaultTabSeparator)) info.AddValue(DefaultTabSeparator_Style, styleDefaultTabSeparator);
			if (browserTarget != BrowserTarget.Auto) info.AddValue(Browser_Target, browserTarget);
			if (javaScript != "/ig_scripts/ig_webtab.js") info.AddValue(Java_Script, javaScript);
			if (imageDirectory != "/ig_images/") info.AddValue(Image_Directory, imageDirectory);
			if (left != null && left.Length > 0) info.AddValue(Left_, left);
			if (top != null && top.Length > 0) info.AddValue(Top_, top);
			if (position != null && position.Length > 0) info.AddValue(Position_, position);
			if (loadAllTargetUrls == false) info.AddValue(LoadAll_TargetUrls, loadAllTargetUrls);
			// Every item in Tabs is written, including separators, using its list position as the
			// entry name.
			for(int i = 0;i < this.Tabs.Count;i++)
			{
				info.AddValue(i.ToString(),this.Tabs[i]);
			}
		}
	}
}
