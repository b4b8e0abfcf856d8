// Stand-in for Silverlight's System.Windows core: dependency properties, elements, the
// one-parent rule and the live tree under Application.RootVisual. It draws nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Threading;

namespace System.Windows
{
	public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);
	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
	public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);
	public delegate void StartupEventHandler(object sender, StartupEventArgs e);

	public class PropertyMetadata
	{
		public PropertyMetadata(object defaultValue) : this(defaultValue, null) { }

		public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
		{
			DefaultValue = defaultValue;
			PropertyChangedCallback = propertyChangedCallback;
		}

		public object DefaultValue { get; }
		public PropertyChangedCallback PropertyChangedCallback { get; }
	}

	public class DependencyPropertyChangedEventArgs
	{
		internal DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
		{
			Property = property;
			OldValue = oldValue;
			NewValue = newValue;
		}

		public DependencyProperty Property { get; }
		public object OldValue { get; }
		public object NewValue { get; }
	}

	public class DependencyProperty
	{
		public static readonly object UnsetValue = new object();

		internal Type PropertyType;
		internal PropertyMetadata Metadata;
		// The value is a logical child: it takes one parent and joins the live tree with it.
		internal bool IsChild;

		public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
		{
			return new DependencyProperty { PropertyType = propertyType, Metadata = typeMetadata };
		}

		public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
		{
			return Register(name, propertyType, ownerType, defaultMetadata);
		}

		internal static DependencyProperty RegisterChild(string name, Type propertyType, Type ownerType)
		{
			var property = Register(name, propertyType, ownerType, null);
			property.IsChild = true;
			return property;
		}

		internal object DefaultValue
		{
			get
			{
				if (Metadata != null) return Metadata.DefaultValue;
				return PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null;
			}
		}
	}

	/// <summary>
	/// Silverlight's DependencyObject also has ClearValue and a Dispatcher property; here a local
	/// value, once set, stays for the object's life.
	/// </summary>
	public class DependencyObject
	{
		readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

		public object GetValue(DependencyProperty dp)
		{
			// Only the local value and the metadata default are weighed here; Silverlight's
			// GetValue also takes values from styles, bindings, animations and inheritance.
			return values.TryGetValue(dp, out var value) ? value : dp.DefaultValue;
		}

		public object ReadLocalValue(DependencyProperty dp)
		{
			return values.TryGetValue(dp, out var value) ? value : DependencyProperty.UnsetValue;
		}

		public void SetValue(DependencyProperty dp, object value)
		{
			if (value == null ? dp.PropertyType.IsValueType : !dp.PropertyType.IsInstanceOfType(value))
				throw new ArgumentException("A value of type " + (value == null ? "null" : value.GetType().Name) + " does not fit a property of type " + dp.PropertyType.Name + ".");
			var old = GetValue(dp);
			var changed = !Equals(old, value);
			var child = value as UIElement;
			if (changed && dp.IsChild) UIElement.ThrowIfParented(child);
			values[dp] = value;
			if (!changed) return;
			if (dp.IsChild)
			{
				(old as UIElement)?.Detach();
				child?.AttachTo((UIElement)this);
			}
			dp.Metadata?.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs(dp, old, value));
		}
	}

	public class UIElement : DependencyObject
	{
		public static readonly DependencyProperty RenderTransformProperty = DependencyProperty.Register("RenderTransform", typeof(Media.Transform), typeof(UIElement), null);
		public static readonly DependencyProperty RenderTransformOriginProperty = DependencyProperty.Register("RenderTransformOrigin", typeof(Point), typeof(UIElement), null);

		internal UIElement parent;
		internal bool live;

		public Media.Transform RenderTransform
		{
			get { return (Media.Transform)GetValue(RenderTransformProperty); }
			set { SetValue(RenderTransformProperty, value); }
		}

		public Point RenderTransformOrigin
		{
			get { return (Point)GetValue(RenderTransformOriginProperty); }
			set { SetValue(RenderTransformOriginProperty, value); }
		}

		/// <summary>
		/// Nothing is measured or arranged: this returns at once, where Silverlight's UpdateLayout
		/// runs layout for the element's tree.
		/// </summary>
		public void UpdateLayout() { }

		internal virtual IEnumerable<UIElement> LogicalChildren => Enumerable.Empty<UIElement>();

		internal static void ThrowIfParented(UIElement element)
		{
			if (element?.parent != null) throw new InvalidOperationException("Element is already the child of another element.");
		}

		internal void AttachTo(UIElement newParent)
		{
			parent = newParent;
			if (newParent.live) GoLive();
		}

		internal void Detach()
		{
			parent = null;
			GoDead();
		}

		// Loaded fires when the element joins the live tree; a handler may change the children,
		// so they are read after it has run.
		internal void GoLive()
		{
			if (live) return;
			live = true;
			OnLoaded();
			foreach (var child in LogicalChildren.ToList()) child.GoLive();
		}

		void GoDead()
		{
			if (!live) return;
			live = false;
			foreach (var child in LogicalChildren) child.GoDead();
		}

		internal virtual void OnLoaded() { }
	}

	public class FrameworkElement : UIElement
	{
		public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));
		public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));
		public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(FrameworkElement), new PropertyMetadata(""));

		// The names that XAML loaded under this element gave, for FindName.
		internal Dictionary<string, object> names;

		public event RoutedEventHandler Loaded;

		public double Width
		{
			get { return (double)GetValue(WidthProperty); }
			set { SetValue(WidthProperty, value); }
		}

		public double Height
		{
			get { return (double)GetValue(HeightProperty); }
			set { SetValue(HeightProperty, value); }
		}

		public string Name
		{
			get { return (string)GetValue(NameProperty); }
			set { SetValue(NameProperty, value); }
		}

		public object FindName(string name)
		{
			for (var element = (UIElement)this; element != null; element = element.parent)
				if (element is FrameworkElement framework && framework.names != null)
					return framework.names.TryGetValue(name, out var found) ? found : null;
			return null;
		}

		internal override void OnLoaded()
		{
			Loaded?.Invoke(this, new RoutedEventArgs());
		}
	}

	// A collection that gives its UIElement items their one parent.
	public class PresentationFrameworkCollection<T> : Collection<T>
	{
		readonly DependencyObject owner;

		internal PresentationFrameworkCollection(DependencyObject owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, T item)
		{
			var element = owner is UIElement ? item as UIElement : null;
			UIElement.ThrowIfParented(element);
			base.InsertItem(index, item);
			element?.AttachTo((UIElement)owner);
		}

		protected override void RemoveItem(int index)
		{
			var item = this[index];
			base.RemoveItem(index);
			if (owner is UIElement) (item as UIElement)?.Detach();
		}

		protected override void ClearItems()
		{
			while (Count > 0) RemoveItem(Count - 1);
		}

		protected override void SetItem(int index, T item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}
	}

	public class RoutedEventArgs : EventArgs { }

	public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
	{
		public RoutedPropertyChangedEventArgs(T oldValue, T newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public T OldValue { get; }
		public T NewValue { get; }
	}

	public struct Point
	{
		public Point(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }
		public double Y { get; set; }

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1}", X, Y);
	}

	public struct Thickness
	{
		public Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength) { }

		public Thickness(double left, double top, double right, double bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public double Left { get; set; }
		public double Top { get; set; }
		public double Right { get; set; }
		public double Bottom { get; set; }

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", Left, Top, Right, Bottom);
	}

	public enum GridUnitType { Auto, Pixel, Star }

	public struct GridLength
	{
		public GridLength(double value, GridUnitType type)
		{
			Value = value;
			GridUnitType = type;
		}

		public double Value { get; }
		public GridUnitType GridUnitType { get; }

		public override string ToString()
		{
			if (GridUnitType == GridUnitType.Auto) return "Auto";
			return Value.ToString(CultureInfo.InvariantCulture) + (GridUnitType == GridUnitType.Star ? "*" : "");
		}
	}

	public class StartupEventArgs : EventArgs { }

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
		{
			ExceptionObject = ex;
			Handled = handled;
		}

		public Exception ExceptionObject { get; set; }
		public bool Handled { get; set; }
	}

	public class Application
	{
		UIElement rootVisual;

		public Application()
		{
			Current = this;
		}

		public static Application Current { get; private set; }

		public event StartupEventHandler Startup;
		public event EventHandler Exit;
		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		/// <summary>
		/// What is set here is shown: it and the tree under it join the live tree.
		/// </summary>
		public UIElement RootVisual
		{
			get { return rootVisual; }
			set
			{
				rootVisual = value;
				value.GoLive();
			}
		}

		/// <summary>
		/// Loads the XAML page that travels in the assembly, such as
		/// "/TestPicLang;component/Shell.xaml", onto the component.
		/// </summary>
		public static void LoadComponent(object component, Uri resourceLocator)
		{
			var parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, 2, StringSplitOptions.None);
			using (var stream = Reflection.Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
			{
				if (stream == null) throw new ArgumentException("No page " + resourceLocator.OriginalString + ".");
				Markup.XamlReader.Read(Xml.Linq.XElement.Load(stream), component);
			}
		}

		// The plug-in's part, for the host.
		internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());

		internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);

		internal bool OnUnhandledException(Exception ex)
		{
			var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
			UnhandledException?.Invoke(this, args);
			return args.Handled;
		}
	}

	public class Deployment : DependencyObject
	{
		public static Deployment Current { get; } = new Deployment();

		public Dispatcher Dispatcher { get; } = new Dispatcher();
	}
}

namespace System.Windows.Threading
{
	public class Dispatcher
	{
		readonly Queue<Action> posted = new Queue<Action>();

		/// <summary>
		/// The action runs later, when the host next runs what was posted.
		/// </summary>
		public void BeginInvoke(Action a)
		{
			// Nothing here runs the queue on a UI thread: only a caller of TryTake runs the
			// actions, and BeginInvoke returns nothing where Silverlight's returns a
			// DispatcherOperation.
			posted.Enqueue(a);
		}

		internal bool TryTake(out Action a) => posted.TryDequeue(out a);
	}
}

namespace System.Windows.Markup
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ContentPropertyAttribute : Attribute
	{
		public ContentPropertyAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}

namespace System.Windows.Data
{
	public interface IValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}
}

namespace System.Windows.Browser
{
	public static class HtmlPage
	{
		public static HtmlWindow Window { get; } = new HtmlWindow();
	}

	public sealed class HtmlWindow
	{
		/// <summary>
		/// There is no browser: the script is written to standard error.
		/// </summary>
		public object Eval(string code)
		{
			Console.Error.WriteLine(code);
			return null;
		}
	}
}

// Only imported by the project's files: each namespace needs just to exist.
namespace System.Windows.Ink { internal class InkNamespace { } }
namespace System.Windows.Media.Animation { internal class AnimationNamespace { } }
