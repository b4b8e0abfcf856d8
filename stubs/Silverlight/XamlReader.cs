// Stand-in for Silverlight's XAML parser: object elements of the presentation xmlns and of
// clr-namespace xmlns, attribute values converted to the property's type, attached properties such
// as Grid.Row, property elements, the class's content property, x:Name and event handlers of the
// page's class.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows.Markup
{
	public static class XamlReader
	{
		static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

		/// <summary>
		/// Reads XAML into new, unparented elements.
		/// </summary>
		public static object Load(string xaml)
		{
			return Read(XElement.Parse(xaml), null);
		}

		/// <summary>
		/// With a component, the root element's members are set on it, and its x:Name's and event
		/// handlers are its own.
		/// </summary>
		internal static object Read(XElement root, object component)
		{
			var names = new Dictionary<string, object>();
			var result = Build(root, component, component, names);
			if (result is FrameworkElement element) element.names = names;
			return result;
		}

		/// <summary>
		/// Without a target, the element's type is created.
		/// </summary>
		static object Build(XElement xml, object target, object component, Dictionary<string, object> names)
		{
			target = target ?? Activator.CreateInstance(TypeOf(xml.Name));
			var type = target.GetType();
			foreach (var attribute in xml.Attributes())
			{
				if (attribute.IsNamespaceDeclaration) continue;
				var name = attribute.Name.LocalName;
				if (attribute.Name.Namespace == X && name != "Name") continue;
				var dot = name.IndexOf('.');
				if (dot > 0)
				{
					var ns = attribute.Name.Namespace == XNamespace.None ? xml.GetDefaultNamespace() : attribute.Name.Namespace;
					var owner = TypeOf(ns + name.Substring(0, dot));
					var property = PropertyOf(owner, name.Substring(dot + 1)) ?? throw new ArgumentException("No attached property " + name + ".");
					((DependencyObject)target).SetValue(property, Convert(attribute.Value, property.PropertyType));
					continue;
				}
				if (name == "Name") names[attribute.Value] = target;
				var handler = type.GetEvent(name);
				if (handler != null)
				{
					var method = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, method));
					continue;
				}
				SetMember(target, name, Convert(attribute.Value, MemberType(type, name)));
			}
			var content = type.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
			foreach (var child in xml.Elements())
			{
				var dot = child.Name.LocalName.IndexOf('.');
				if (dot > 0)
				{
					foreach (var value in child.Elements()) SetMember(target, child.Name.LocalName.Substring(dot + 1), Build(value, null, component, names));
				}
				else SetMember(target, content ?? throw new ArgumentException(type.Name + " takes no content."), Build(child, null, component, names));
			}
			return target;
		}

		/// <summary>
		/// A collection property takes the value as one more item.
		/// </summary>
		static void SetMember(object target, string name, object value)
		{
			var property = PropertyOf(target.GetType(), name);
			if (property != null)
			{
				((DependencyObject)target).SetValue(property, value);
				return;
			}
			var clr = target.GetType().GetProperty(name) ?? throw new ArgumentException(target.GetType().Name + " has no member " + name + ".");
			if (clr.CanWrite) clr.SetValue(target, value);
			else ((IList)clr.GetValue(target)).Add(value);
		}

		static Type MemberType(Type type, string name)
		{
			return PropertyOf(type, name)?.PropertyType ?? type.GetProperty(name)?.PropertyType ?? throw new ArgumentException(type.Name + " has no member " + name + ".");
		}

		static DependencyProperty PropertyOf(Type type, string name)
		{
			return type.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)?.GetValue(null) as DependencyProperty;
		}

		/// <summary>
		/// A clr-namespace xmlns names the namespace and assembly; any other xmlns is the
		/// presentation one, whose types this assembly holds.
		/// </summary>
		static Type TypeOf(XName name)
		{
			var ns = name.NamespaceName;
			if (ns.StartsWith("clr-namespace:"))
			{
				var parts = ns.Substring("clr-namespace:".Length).Split(new[] { ";assembly=" }, StringSplitOptions.None);
				return Assembly.Load(parts[1]).GetType(parts[0] + "." + name.LocalName, true);
			}
			return typeof(XamlReader).Assembly.GetExportedTypes().FirstOrDefault(t => t.Name == name.LocalName)
				?? throw new ArgumentException("Unknown element " + name.LocalName + ".");
		}

		static object Convert(string text, Type type)
		{
			var invariant = CultureInfo.InvariantCulture;
			if (type == typeof(string) || type == typeof(object)) return text;
			if (type.IsEnum) return Enum.Parse(type, text);
			var numbers = text.Split(',').Select(n => n.Trim()).ToArray();
			if (type == typeof(Point)) return new Point(double.Parse(numbers[0], invariant), double.Parse(numbers[1], invariant));
			if (type == typeof(Thickness))
			{
				var sides = numbers.Select(n => double.Parse(n, invariant)).ToArray();
				return sides.Length == 1 ? new Thickness(sides[0]) : new Thickness(sides[0], sides[1], sides[2], sides[3]);
			}
			if (type == typeof(GridLength))
			{
				if (text == "Auto") return new GridLength(1, GridUnitType.Auto);
				if (text.EndsWith("*")) return new GridLength(text.Length == 1 ? 1 : double.Parse(text.TrimEnd('*'), invariant), GridUnitType.Star);
				return new GridLength(double.Parse(text, invariant), GridUnitType.Pixel);
			}
			if (type == typeof(Color) || type == typeof(Brush))
			{
				var argb = uint.Parse(text.TrimStart('#'), NumberStyles.HexNumber, invariant);
				if (text.Length == 7) argb |= 0xFF000000;
				var color = Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
				return type == typeof(Color) ? (object)color : new SolidColorBrush(color);
			}
			return System.Convert.ChangeType(text, type, invariant);
		}
	}
}
