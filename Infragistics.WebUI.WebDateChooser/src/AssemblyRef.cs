/// <summary>
/// Collects constant resource and type names, pairing each designer or editor type name with an
/// assembly-qualified name so attributes can load that type from its string.
/// </summary>
class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.WebUI.WebSchedule.strings";
	/// <summary>
	/// C# constants may refer to constants declared further down, so using DesignerAssembly before
	/// its declaration compiles.
	/// </summary>
	public const string Designer = "Infragistics.WebUI.WebSchedule.Design.WebDateChooserDesigner, " + AssemblyRef.DesignerAssembly;
	public const string DesignerAssembly = "Infragistics.WebUI.WebDateChooser.v1.2.Design, Version=1.2.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	public const string Design = "Infragistics.WebUI.Design.v1.1, Version=1.1.20042.26, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	public const string StyleEditor = "Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.Design;
}
