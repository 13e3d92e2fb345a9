/*
 * A tab item marking a gap between tabs, with its own binary serialization. GetObjectData writes
 * only the values the inherited ShouldSerialize checks approve, each under a one-letter key. The
 * serialization constructor reads back whichever keys are present, so absent values keep their
 * field defaults.
 */
namespace Infragistics.WebUI.UltraWebTab {
	using System;
	using System.Runtime.Serialization;
	using System.Web.UI;
	

	/// <summary>
	/// Tab separator class
	/// </summary>
	[Serializable]
	public class TabSeparator : TabItem, ISerializable {
        
        //ctors:
        public TabSeparator() {}
        public TabSeparator(String text) : base(text)  {}


		public override String ToString() {
			// A null or empty text is shown as "[Separator]".
			return (text == null || text.Equals("")) ? "[Separator]" : text;
		}
        
        
        #region ISerializable implementation

		/// <summary>
		/// Loads object from a serialization stream
		/// </summary>
		protected TabSeparator(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// Entries are matched by name in any order, and unknown names are skipped.
			for(SerializationInfoEnumerator sie = info.GetEnumerator(); sie.MoveNext();) {
				SerializationEntry e = sie.Current;
				switch (e.Name) {
					case "B" : DefaultImage = (string)e.Value; break;					
					case "F" : Style = (Style)e.Value; break;					
					case "G" : Tag = e.Value; break;					
					case "H" : Text = (string)e.Value; break;					
					case "J" : Visible = (bool)e.Value; break;
				}; //switch
			}
		}
		
		/// <summary>
		/// Serialize this object.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			// Sets the assembly name recorded for the type in the stream.
			info.AssemblyName = "Infragistics.WebUI.UltraWebTab";
			if (ShouldSerializeDefaultImage()) info.AddValue("B", DefaultImage);
			if (ShouldSerializeStyle()) info.AddValue("F", this.Style);
			if (ShouldSerializeTag()) info.AddValue("G", Tag);
			if (ShouldSerializeText()) info.AddValue("H", Text);
			if (ShouldSerializeVisible()) info.AddValue("J", Visible);

		}
        #endregion

	} // class
} // namespace
