// Stands in for the maker's preset serializer (namespace Infragistics.WebUI.Util.Serialization), which
// is not part of this project.
//
// Preset mask (a control's FilterDocument, its embedded ...PresetMask.xml): an XML document whose root
// element, of any name, holds one element per property that a preset saves, named as the property.
// An empty element takes the whole property: a value, or all properties of the object a Content
// property holds (a style, a layout, a collection). An element with child elements takes only those
// properties of that object, and so on down; for a collection they name the properties of its items.
// No mask takes every browsable property that the designer persists.
//   <WebCalendar><Layout><DayStyle/><ShowTitle/></Layout><ClientSideEvents/></WebCalendar>
//
// Preset: <Preset Name="..." Description="..." Type="Current"> holding the saved properties in the same
// tree, each value as its TypeConverter's invariant string, each item of a collection as an <Item>.
// Values at their default are left out.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace Infragistics.WebUI.Util.Serialization
{
	/// <summary>
	/// The kind of a preset.
	/// </summary>
	public enum PresetType
	{
		/// <summary>The control's current settings (its "personalization"), as its mask selects them.</summary>
		Current
	}

	/// <summary>
	/// A control that can be saved to and loaded from a preset.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>The mask of the properties that a preset holds, or null for all.</summary>
		XmlDocument FilterDocument { get; }
	}

	/// <summary>
	/// Saves a control's properties to preset XML and loads them back.
	/// </summary>
	public static class Serializer
	{
		/// <summary>Saves the control's preset to the file.</summary>
		public static void SavePreset(ISupportPresetSerialization control, string filePath, string name, string desc, PresetType presetType)
		{
			Save(control, name, desc, presetType).Save(filePath);
		}

		/// <summary>Saves the control's preset to the writer.</summary>
		public static void SavePreset(ISupportPresetSerialization control, TextWriter writer, string name, string desc, PresetType presetType)
		{
			Save(control, name, desc, presetType).Save(writer);
		}

		/// <summary>Saves the control's preset to the stream.</summary>
		public static void SavePreset(ISupportPresetSerialization control, Stream stream, string name, string desc, PresetType presetType)
		{
			Save(control, name, desc, presetType).Save(stream);
		}

		/// <summary>Loads the preset in the file onto the control, first resetting what the mask selects when asked.</summary>
		public static void LoadPreset(ISupportPresetSerialization control, string filePath, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(filePath);
			Load(control, doc, reset);
		}

		/// <summary>Loads the preset in the stream onto the control, first resetting what the mask selects when asked.</summary>
		public static void LoadPreset(ISupportPresetSerialization control, Stream stream, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			Load(control, doc, reset);
		}

		/// <summary>Loads the preset in the reader onto the control, first resetting what the mask selects when asked.</summary>
		public static void LoadPreset(ISupportPresetSerialization control, TextReader reader, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			Load(control, doc, reset);
		}

		private static XmlNode Mask(ISupportPresetSerialization control)
		{
			XmlDocument mask = control.FilterDocument;
			return mask == null ? null : mask.DocumentElement;
		}

		private static XmlDocument Save(ISupportPresetSerialization control, string name, string desc, PresetType presetType)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement preset = doc.CreateElement("Preset");
			preset.SetAttribute("Name", name);
			preset.SetAttribute("Description", desc);
			preset.SetAttribute("Type", presetType.ToString());
			doc.AppendChild(preset);
			SaveObject(preset, control, Mask(control));
			return doc;
		}

		private static void Load(ISupportPresetSerialization control, XmlDocument doc, bool reset)
		{
			XmlNode mask = Mask(control);
			if (reset)
				ResetObject(control, mask);
			LoadObject(doc.DocumentElement, control, mask);
		}

		// The mask of a property named in mask: null (all) for an empty element; false when mask leaves
		// the property out. With no mask, takes the browsable properties that are not hidden.
		private static bool Selected(PropertyDescriptor pd, XmlNode mask, out XmlNode sub)
		{
			sub = null;
			if (mask == null)
				return pd.IsBrowsable && pd.SerializationVisibility != DesignerSerializationVisibility.Hidden;
			sub = mask[pd.Name];
			if (sub == null)
				return false;
			if (sub.SelectSingleNode("*") == null)
				sub = null;
			return true;
		}

		private static bool IsValue(PropertyDescriptor pd)
		{
			return !pd.IsReadOnly && pd.SerializationVisibility != DesignerSerializationVisibility.Content
				&& pd.Converter.CanConvertFrom(typeof(string));
		}

		// Adds the selected properties of obj to parent; false if none was added.
		private static bool SaveObject(XmlElement parent, object obj, XmlNode mask)
		{
			bool saved = false;
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(obj))
			{
				XmlNode sub;
				if (!Selected(pd, mask, out sub))
					continue;
				XmlElement e = parent.OwnerDocument.CreateElement(pd.Name);
				if (pd.SerializationVisibility == DesignerSerializationVisibility.Content)
				{
					object value = pd.GetValue(obj);
					if (value is IList && ((IList)value).Count > 0)
					{
						foreach (object item in (IList)value)
							SaveObject((XmlElement)e.AppendChild(parent.OwnerDocument.CreateElement("Item")), item, sub);
					}
					else if (value == null || value is IList || !SaveObject(e, value, sub))
						continue;
				}
				else if (IsValue(pd) && pd.ShouldSerializeValue(obj))
					e.InnerText = pd.Converter.ConvertToInvariantString(pd.GetValue(obj));
				else
					continue;
				parent.AppendChild(e);
				saved = true;
			}
			return saved;
		}

		private static void LoadObject(XmlNode node, object obj, XmlNode mask)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);
			foreach (XmlNode e in node.SelectNodes("*"))
			{
				PropertyDescriptor pd = properties[e.Name];
				XmlNode sub;
				if (pd == null || !Selected(pd, mask, out sub))
					continue;
				if (pd.SerializationVisibility == DesignerSerializationVisibility.Content)
				{
					object value = pd.GetValue(obj);
					if (value is IList)
						LoadItems(e, (IList)value, sub);
					else if (value != null)
						LoadObject(e, value, sub);
				}
				else if (IsValue(pd))
					pd.SetValue(obj, pd.Converter.ConvertFromInvariantString(e.InnerText));
			}
		}

		// Loads each <Item> onto the item at its position, creating the items the list lacks.
		private static void LoadItems(XmlNode node, IList list, XmlNode mask)
		{
			int i = 0;
			foreach (XmlNode e in node.SelectNodes("Item"))
			{
				object item = i < list.Count ? list[i] : null;
				if (item == null)
				{
					item = Activator.CreateInstance(list.GetType().GetProperty("Item", new Type[] { typeof(int) }).PropertyType);
					list.Add(item);
				}
				LoadObject(e, item, mask);
				i++;
			}
		}

		private static void ResetObject(object obj, XmlNode mask)
		{
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(obj))
			{
				XmlNode sub;
				if (!Selected(pd, mask, out sub))
					continue;
				if (pd.SerializationVisibility == DesignerSerializationVisibility.Content)
				{
					object value = pd.GetValue(obj);
					if (value is IList)
						((IList)value).Clear();
					else if (value != null)
						ResetObject(value, sub);
				}
				else if (pd.CanResetValue(obj))
					pd.ResetValue(obj);
			}
		}
	}
}
