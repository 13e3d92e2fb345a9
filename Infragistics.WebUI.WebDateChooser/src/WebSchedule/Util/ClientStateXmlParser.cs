using System;
using System.Web.UI.WebControls;
using System.Xml;
using System.ComponentModel;
using System.Reflection;
using System.Web;

namespace Infragistics.WebUI.WebSchedule.Util
{
	/// <summary>
	/// Applies client state posted back as XML to the properties of an object.
	/// </summary>
	public class ClientStateXmlParser
	{
		#region Methods

		#region Public Methods

		/// <summary>
		/// Applies the XML client state to the given object, matching property names case-sensitively.
		/// </summary>
		/// <param name="control">Control that owns the object.</param>
		/// <param name="node">XML node holding the state.</param>
		/// <param name="currentObj">Object that receives the state.</param>
		public static void ProcessXmlData(WebControl control, XmlNode node, object currentObj)
		{
			ProcessXmlData(control,node,currentObj,false);
		}

		/// <summary>
		/// Applies the XML client state to the given object.
		/// </summary>
		/// <param name="control">Control that owns the object.</param>
		/// <param name="node">XML node holding the state.</param>
		/// <param name="currentObj">Object that receives the state.</param>
		/// <param name="ignoreCase">Whether property names are matched ignoring case.</param>
		public static void ProcessXmlData(WebControl control, XmlNode node, object currentObj, bool ignoreCase)
		{
			ProcessXmlData(control,node,currentObj,ignoreCase,null);
		}

		/// <summary>
		/// Applies the XML client state to the given object, setting only the named properties.
		/// </summary>
		/// <param name="control">Control that owns the object.</param>
		/// <param name="node">XML node holding the state.</param>
		/// <param name="currentObj">Object that receives the state.</param>
		/// <param name="ignoreCase">Whether property names are matched ignoring case.</param>
		/// <param name="properties">Names of the properties that the client state may set, or null for any.</param>
		public static void ProcessXmlData(WebControl control, XmlNode node, object currentObj, bool ignoreCase, string[] properties)
		{
			// A null node or object leaves everything unchanged and throws nothing.
			if ( node == null || currentObj == null) return;

			object newValue = null;

			//element in an array
			if (currentObj is System.Array)
			{
				System.Array currentArray = (System.Array)currentObj;

				foreach (XmlNode item in node.ChildNodes)
				{

					// Items without both an Index and a Value attribute are skipped.
					if(item != null && item.Attributes != null && item.Attributes["Index"]!=null && item.Attributes["Value"]!=null)
					{

						// Index is a position in the array. Non-numeric text throws
						// FormatException, and an index outside the array throws from SetValue.
						int index = Convert.ToInt32(item.Attributes["Index"].Value);
						newValue = HttpUtility.UrlDecode(item.Attributes["Value"].Value);

						// Without a converter that accepts strings, the decoded string itself is
						// stored in the element.
						TypeConverter converter = TypeDescriptor.GetConverter(currentArray.GetType().GetElementType());
						if (converter != null && converter.CanConvertFrom(typeof(string)))
						{
							newValue = converter.ConvertFromString((string)newValue);
						}

						currentArray.SetValue(newValue,index);

					}
				}
			}
			//normal structure/object
			else
			{
				
				foreach(XmlAttribute att in node.Attributes)
				{
					PropertyDescriptor p = TypeDescriptor.GetProperties(currentObj).Find(att.Name,ignoreCase);

					// The list of allowed names is checked against the property's declared name
					// with ordinal case, even when ignoreCase is true.
					if(p!=null && (properties == null || Array.IndexOf(properties, p.Name) >= 0))
					{
						newValue = HttpUtility.UrlDecode(att.Value);
						
						// Properties typed object receive the decoded string unconverted. Other
						// properties with no string converter are skipped.
						if (p.Converter.CanConvertFrom(typeof(string)) || p.PropertyType == typeof(object))
						{
							if (p.PropertyType != typeof(object))
								newValue = p.Converter.ConvertFromString((string)newValue);

							// A linked method is looked up by name on the control's type and
							// called with the converted value. It must return bool, and true means
							// it handled the value, so SetValue is skipped.
							LinkedEventAttribute linkedEventAttribute = (LinkedEventAttribute)p.Attributes[typeof(LinkedEventAttribute)];
							bool useSetValue = false;

							if (linkedEventAttribute != null)
							{
								MethodInfo mi = control.GetType().GetMethod(linkedEventAttribute.EventName);
								useSetValue = (bool)mi.Invoke(control,new object[]{newValue});
							}
							
							if (!useSetValue)
							{
								p.SetValue(currentObj, newValue);
							}


						}
					}
				}

				// Child elements name sub-properties. The current value is recursed into, so a
				// property holding null is ignored, and the same allowed-name list applies at
				// every level.
				foreach (XmlNode child in node.ChildNodes)
				{

					PropertyDescriptor p = TypeDescriptor.GetProperties(currentObj).Find(child.Name,ignoreCase);
				
					if (p != null)
						ClientStateXmlParser.ProcessXmlData(control,child, p.GetValue(currentObj), ignoreCase, properties);
				}
			
			}
		}
		#endregion

		#endregion


	}

	/// <summary>
	/// LinkedEventAttribute class
	/// </summary>
	[AttributeUsage(AttributeTargets.Property,AllowMultiple=true,Inherited=false)]
	internal sealed class LinkedEventAttribute : Attribute
	{
		#region Fields
		internal string eventName;
		#endregion

		#region Constructors

		/// <summary>
		/// Creates the attribute for the named method of the control.
		/// </summary>
		/// <param name="eventName">Name of the control's method to call.</param>
		internal LinkedEventAttribute(string eventName)
		{
			this.eventName = eventName;
		}

		#endregion

		#region Properties

		#region Public Properties

		/// <summary>
		/// Name of the control's method to call.
		/// </summary>
		internal string EventName
		{	
			get{return eventName;}
		}

		#endregion

		#endregion
	}
}
