// Stands in for types of the maker's design assembly (namespace Infragistics.WebUI.Design), which is
// not part of this project.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A control whose client-side events a designer's event editor can find.
	/// </summary>
	public interface IGetClientSideEvents
	{
		/// <summary>The object holding the client-side event handler names.</summary>
		object GetClientSideEvents();
		/// <summary>The control's name, used to name the handlers.</summary>
		string GetClientSideControlName();
	}

	/// <summary>
	/// Gives the arguments of the script function that handles a client-side event.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private string arguments;

		/// <summary>Names the handler's arguments, e.g. "oListbar, oItem, oEvent".</summary>
		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		/// <summary>The handler's arguments.</summary>
		public string Arguments
		{
			get { return arguments; }
		}
	}

	/// <summary>
	/// Names the XML namespace that describes the control's tag to an editor's IntelliSense.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private string targetNamespace;

		/// <summary>Names the namespace.</summary>
		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		/// <summary>The namespace.</summary>
		public string TargetNamespace
		{
			get { return targetNamespace; }
		}
	}

	/// <summary>
	/// Converts an object Tag to and from the string that a page or a property grid holds.
	/// </summary>
	public class TagConverter : TypeConverter
	{
		/// <summary>A tag can be made from a string.</summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		/// <summary>The string itself is the tag; an empty string is no tag.</summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return ((string)value).Length == 0 ? null : value;
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>The tag as a string; no tag is an empty string.</summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return value == null ? "" : Convert.ToString(value, culture);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
