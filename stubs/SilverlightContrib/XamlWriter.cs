// Replacement for SilverlightContrib's XamlWriter: writes an element tree as XAML that the
// Silverlight stand-in's XamlReader.Load reads back into an equal tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.Linq;

namespace SilverlightContrib.Xaml
{
	public static class XamlWriter
	{
		static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
		static readonly DependencyProperty[] Attached = { Grid.RowProperty, Grid.ColumnProperty };

		/// <summary>
		/// Writes every locally set property, Grid.Row and Grid.Column, and every item of the
		/// collections (children, row and column definitions, transforms, items). The types of the
		/// Silverlight runtime take the presentation xmlns, any other a clr-namespace xmlns.
		/// </summary>
		public static string Save(object obj)
		{
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			var clrNamespaces = new List<XNamespace>();
			var root = Write(obj, clrNamespaces);
			root.Add(new XAttribute("xmlns", Presentation));
			for (var i = 0; i < clrNamespaces.Count; i++) root.Add(new XAttribute(XNamespace.Xmlns + ("p" + (i + 1)), clrNamespaces[i]));
			return root.ToString();
		}

		static XElement Write(object obj, List<XNamespace> clrNamespaces)
		{
			var type = obj.GetType();
			var ns = NamespaceOf(type, clrNamespaces);
			var element = new XElement(ns + type.Name);
			var content = type.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
			if (obj is DependencyObject d)
			{
				foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).Where(f => f.FieldType == typeof(DependencyProperty)))
				{
					var property = (DependencyProperty)field.GetValue(null);
					if (Attached.Contains(property)) continue;
					var name = field.Name.Substring(0, field.Name.Length - "Property".Length);
					var value = d.ReadLocalValue(property);
					if (value == DependencyProperty.UnsetValue || value == null) continue;
					if (value is string || value.GetType().IsValueType) element.Add(new XAttribute(name, Text(value)));
					else if (name == content) element.Add(Write(value, clrNamespaces));
					else element.Add(new XElement(ns + (type.Name + "." + name), Write(value, clrNamespaces)));
				}
				for (var i = 0; i < Attached.Length; i++)
				{
					var value = d.ReadLocalValue(Attached[i]);
					if (value != DependencyProperty.UnsetValue) element.Add(new XAttribute(i == 0 ? "Grid.Row" : "Grid.Column", Text(value)));
				}
			}
			foreach (var collection in type.GetProperties().Where(p => !p.CanWrite && typeof(IList).IsAssignableFrom(p.PropertyType)))
			{
				var items = ((IList)collection.GetValue(obj)).Cast<object>().Select(item => Write(item, clrNamespaces)).ToList();
				if (items.Count == 0) continue;
				if (collection.Name == content) element.Add(items);
				else element.Add(new XElement(ns + (type.Name + "." + collection.Name), items));
			}
			return element;
		}

		static XNamespace NamespaceOf(Type type, List<XNamespace> clrNamespaces)
		{
			if (type.Assembly == typeof(UIElement).Assembly) return Presentation;
			XNamespace ns = "clr-namespace:" + type.Namespace + ";assembly=" + type.Assembly.GetName().Name;
			if (!clrNamespaces.Contains(ns)) clrNamespaces.Add(ns);
			return ns;
		}

		static string Text(object value)
		{
			return value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}
	}
}
