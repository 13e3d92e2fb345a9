namespace Infragistics.WebUI.UltraWebListbar {
	/// <summary>
	/// Holds assembly-qualified names of the design-time types and the resource base name.
	/// </summary>
	internal class AssemblyRef {
	
		// Designer Assembly
		public const string
			DesignerAssembly =
			"Infragistics.WebUI.UltraWebListbar.v2.2.Design, Version=2.2.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		// Design Assembly - Not specific to the control
		public const string 
			Design =
			"Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		// Designer class - this is inside our Design assembly (above)
		public const string
			Designer =
			"Infragistics.WebUI.UltraWebListbar.Design.UltraWebListbarDesigner, Infragistics.WebUI.UltraWebListbar.v2.2.Design, Version=2.2.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		// Custom collection editors
		public const string 
			GroupsEditor = 
			"Infragistics.WebUI.UltraWebListbar.Design.GroupsEditor, Infragistics.WebUI.UltraWebListbar.v2.2.Design, Version=2.2.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		// Editors - not specific to the control
		public const string 
			StyleEditor = 
			"Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";


		/// <summary>
		/// Base name of the embedded string resources, without culture or extension. If it does not
		/// match the name the resources are embedded under, a ResourceManager built from it throws
		/// MissingManifestResourceException on lookup.
		/// </summary>
		public const string 
			BaseResourceName =
			"Infragistics.WebUI.UltraWebListbar.Strings";

	}
}
