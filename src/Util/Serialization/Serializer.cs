using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Util.Serialization
{
	/// <summary>
	/// Saves a control's preset properties to XML and loads them back.
	/// </summary>
	/// <remarks>
	/// The control's preset mask (<see cref="ISupportPresetSerialization.FilterDocument"/>) names the properties, one
	/// element per property under its root. A preset file looks like
	/// <c>&lt;Preset Name=".." Description=".." Type=".." Control="UltraWebTree"&gt;&lt;BackColor&gt;Navy&lt;/BackColor&gt;
	/// &lt;NodeStyle&gt;&lt;Font&gt;&lt;Bold&gt;True&lt;/Bold&gt;&lt;/Font&gt;&lt;/NodeStyle&gt;&lt;Levels&gt;&lt;Level&gt;..&lt;/Level&gt;&lt;/Levels&gt;&lt;/Preset&gt;</c>:
	/// a property whose converter reads strings is written as text (only when it differs from its default),
	/// a collection as one element per item, any other object as an element holding its own properties.
	/// </remarks>
	public static class Serializer
	{
		#region SavePreset
		/// <summary>
		/// Saves the control's preset to the specified file.
		/// </summary>
		public static void SavePreset(ISupportPresetSerialization c, string filePath, string name, string desc, PresetType presetType)
		{
			CreatePreset(c, name, desc, presetType).Save(filePath);
		}

		/// <summary>
		/// Saves the control's preset to the specified TextWriter.
		/// </summary>
		public static void SavePreset(ISupportPresetSerialization c, TextWriter writer, string name, string desc, PresetType presetType)
		{
			CreatePreset(c, name, desc, presetType).Save(writer);
		}

		/// <summary>
		/// Saves the control's preset to the specified stream.
		/// </summary>
		public static void SavePreset(ISupportPresetSerialization c, Stream stream, string name, string desc, PresetType presetType)
		{
			CreatePreset(c, name, desc, presetType).Save(stream);
		}
		#endregion // SavePreset

		#region LoadPreset
		/// <summary>
		/// Applies the preset in the specified file to the control, resetting the preset properties first when asked.
		/// </summary>
		public static void LoadPreset(ISupportPresetSerialization c, string filePath, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(filePath);
			ApplyPreset(c, doc, reset);
		}

		/// <summary>
		/// Applies the preset read from the specified stream to the control.
		/// </summary>
		public static void LoadPreset(ISupportPresetSerialization c, Stream stream, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			ApplyPreset(c, doc, reset);
		}

		/// <summary>
		/// Applies the preset read from the specified TextReader to the control.
		/// </summary>
		public static void LoadPreset(ISupportPresetSerialization c, TextReader reader, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			ApplyPreset(c, doc, reset);
		}
		#endregion // LoadPreset

		#region Implementation
		private static ArrayList MaskNames(ISupportPresetSerialization c)
		{
			ArrayList names = new ArrayList();
			XmlDocument mask = c.FilterDocument;
			if (mask != null)
			{
				foreach (XmlNode node in mask.DocumentElement.ChildNodes)
				{
					if (node is XmlElement)
						names.Add(node.Name);
				}
			}
			return names;
		}

		private static XmlDocument CreatePreset(ISupportPresetSerialization c, string name, string desc, PresetType presetType)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement root = doc.CreateElement("Preset");
			root.SetAttribute("Name", name);
			root.SetAttribute("Description", desc);
			root.SetAttribute("Type", presetType.ToString());
			root.SetAttribute("Control", c.GetType().Name);
			doc.AppendChild(root);

			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(c);
			foreach (string propName in MaskNames(c))
			{
				PropertyDescriptor prop = props[propName];
				if (prop != null)
					WriteProperty(root, c, prop);
			}
			return doc;
		}

		private static void ApplyPreset(ISupportPresetSerialization c, XmlDocument preset, bool reset)
		{
			ArrayList names = MaskNames(c);
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(c);
			if (reset)
			{
				foreach (string propName in names)
				{
					PropertyDescriptor prop = props[propName];
					if (prop != null)
						ResetProperty(c, prop);
				}
			}
			foreach (XmlNode node in preset.DocumentElement.ChildNodes)
			{
				PropertyDescriptor prop = (node is XmlElement && names.Contains(node.Name)) ? props[node.Name] : null;
				if (prop != null)
					ReadProperty(c, prop, (XmlElement)node);
			}
		}

		// A property written as text: its converter reads strings.
		private static bool IsSimple(PropertyDescriptor prop)
		{
			return prop.Converter.CanConvertFrom(typeof(String));
		}

		// The nested properties taken along with an object.
		private static bool IsSerializable(PropertyDescriptor prop)
		{
			return prop.IsBrowsable && prop.SerializationVisibility != DesignerSerializationVisibility.Hidden;
		}

		private static void WriteProperty(XmlElement parent, object owner, PropertyDescriptor prop)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(prop.Name);
			object value = prop.GetValue(owner);
			if (IsSimple(prop))
			{
				if (!HasValue(owner, prop, value))
					return;
				element.InnerText = prop.Converter.ConvertToInvariantString(value);
				parent.AppendChild(element);
				return;
			}
			if (value is IList)
			{
				foreach (object item in (IList)value)
					WriteObject((XmlElement)element.AppendChild(parent.OwnerDocument.CreateElement(item.GetType().Name)), item);
			}
			else if (value != null)
			{
				WriteObject(element, value);
			}
			if (element.HasChildNodes)
				parent.AppendChild(element);
		}

		// Whether a simple property holds a value worth writing: set, and not its default.
		private static bool HasValue(object owner, PropertyDescriptor prop, object value)
		{
			if (prop.IsReadOnly || value == null || !prop.ShouldSerializeValue(owner))
				return false;
			if (value.GetType().IsValueType && prop.Attributes[typeof(DefaultValueAttribute)] == null)
				return !value.Equals(Activator.CreateInstance(value.GetType()));
			return prop.Converter.ConvertToInvariantString(value).Length > 0;
		}

		private static void WriteObject(XmlElement element, object value)
		{
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(value))
			{
				if (IsSerializable(prop))
					WriteProperty(element, value, prop);
			}
		}

		private static void ReadProperty(object owner, PropertyDescriptor prop, XmlElement element)
		{
			if (IsSimple(prop))
			{
				if (!prop.IsReadOnly)
					prop.SetValue(owner, prop.Converter.ConvertFromInvariantString(element.InnerText));
				return;
			}
			object value = prop.GetValue(owner);
			if (value is IList)
			{
				// Items are applied by position; the ones past the end are created and added.
				IList list = (IList)value;
				int index = 0;
				foreach (XmlNode node in element.ChildNodes)
				{
					if (!(node is XmlElement))
						continue;
					if (index < list.Count)
					{
						ReadObject(list[index], (XmlElement)node);
					}
					else
					{
						Type itemType = list.GetType().GetProperty("Item", new Type[] { typeof(int) }).PropertyType;
						object item = Activator.CreateInstance(itemType);
						ReadObject(item, (XmlElement)node);
						MethodInfo add = list.GetType().GetMethod("Add", new Type[] { itemType });
						if (add != null)
							add.Invoke(list, new object[] { item });
						else
							list.Add(item);
					}
					index++;
				}
			}
			else if (value != null)
			{
				ReadObject(value, element);
			}
		}

		private static void ReadObject(object value, XmlElement element)
		{
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value);
			foreach (XmlNode node in element.ChildNodes)
			{
				PropertyDescriptor prop = node is XmlElement ? props[node.Name] : null;
				if (prop != null && IsSerializable(prop))
					ReadProperty(value, prop, (XmlElement)node);
			}
		}

		private static void ResetProperty(object owner, PropertyDescriptor prop)
		{
			if (IsSimple(prop))
			{
				if (prop.IsReadOnly)
					return;
				// A default given as a string (e.g. DefaultValue("Default") on an enum) goes through the converter.
				DefaultValueAttribute def = (DefaultValueAttribute)prop.Attributes[typeof(DefaultValueAttribute)];
				if (def == null)
				{
					if (prop.CanResetValue(owner))
						prop.ResetValue(owner);
				}
				else if (def.Value is string && prop.PropertyType != typeof(string))
				{
					prop.SetValue(owner, prop.Converter.ConvertFromInvariantString((string)def.Value));
				}
				else
				{
					prop.SetValue(owner, def.Value);
				}
				return;
			}
			object value = prop.GetValue(owner);
			if (value is IList)
			{
				((IList)value).Clear();
			}
			else if (value != null)
			{
				// Objects with a Reset method (styles, expand effects) reset themselves; others property by property.
				MethodInfo resetMethod = value.GetType().GetMethod("Reset", Type.EmptyTypes);
				if (resetMethod != null)
				{
					resetMethod.Invoke(value, null);
				}
				else
				{
					foreach (PropertyDescriptor child in TypeDescriptor.GetProperties(value))
					{
						if (IsSerializable(child))
							ResetProperty(value, child);
					}
				}
			}
		}
		#endregion // Implementation
	}
}
