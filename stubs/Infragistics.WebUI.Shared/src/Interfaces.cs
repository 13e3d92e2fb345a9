// Stands in for interfaces of the maker's shared assembly (Infragistics.WebUI.Shared), which is not
// part of this project. Hosts that are not here (a grid, the Visual Studio designer) call them.
using System;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A control that a host such as a grid can use as the editor of its cells.
	/// </summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>The editor's ID.</summary>
		string EditorID { get; }
		/// <summary>The editor's id on the client.</summary>
		string EditorClientID { get; }
		/// <summary>Whether the editor edits values of the type.</summary>
		bool CanEditType(Type type);
		/// <summary>Whether the editor renders values of the type.</summary>
		bool CanRenderType(Type type);
		/// <summary>The value as the editor renders it.</summary>
		string RenderValue(object value);
	}

	/// <summary>
	/// A control that gives a designer the HTML to show for it.
	/// </summary>
	public interface IProvideDesignTimeHtml
	{
		/// <summary>The control's HTML for the designer.</summary>
		string GetDesignTimeHtml();
	}
}
