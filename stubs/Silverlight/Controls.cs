// Stand-in for Silverlight's System.Windows.Controls (TreeView as the SDK has it): properties and
// events only, with nothing drawn or laid out.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls
{
	[ContentProperty("Content")]
	public class ContentControl : FrameworkElement
	{
		public static readonly DependencyProperty ContentProperty = DependencyProperty.RegisterChild("Content", typeof(object), typeof(ContentControl));

		public object Content
		{
			get { return GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}

		internal override IEnumerable<UIElement> LogicalChildren => Content is UIElement child ? new[] { child } : Enumerable.Empty<UIElement>();
	}

	public class UserControl : ContentControl { }

	[ContentProperty("Children")]
	public class Panel : FrameworkElement
	{
		public Panel()
		{
			Children = new PresentationFrameworkCollection<UIElement>(this);
		}

		public PresentationFrameworkCollection<UIElement> Children { get; }

		internal override IEnumerable<UIElement> LogicalChildren => Children;
	}

	public class Grid : Panel
	{
		public static readonly DependencyProperty ShowGridLinesProperty = DependencyProperty.Register("ShowGridLines", typeof(bool), typeof(Grid), new PropertyMetadata(false));
		public static readonly DependencyProperty RowProperty = DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));
		public static readonly DependencyProperty ColumnProperty = DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), new PropertyMetadata(0));

		public Grid()
		{
			RowDefinitions = new PresentationFrameworkCollection<RowDefinition>(this);
			ColumnDefinitions = new PresentationFrameworkCollection<ColumnDefinition>(this);
		}

		public PresentationFrameworkCollection<RowDefinition> RowDefinitions { get; }
		public PresentationFrameworkCollection<ColumnDefinition> ColumnDefinitions { get; }

		public bool ShowGridLines
		{
			get { return (bool)GetValue(ShowGridLinesProperty); }
			set { SetValue(ShowGridLinesProperty, value); }
		}

		/// <summary>
		/// Silverlight also has Grid.GetRow and GetColumn; here a reader calls GetValue with
		/// RowProperty or ColumnProperty.
		/// </summary>
		public static void SetRow(UIElement element, int value) => element.SetValue(RowProperty, value);

		public static void SetColumn(UIElement element, int value) => element.SetValue(ColumnProperty, value);
	}

	public class RowDefinition : DependencyObject
	{
		public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(GridLength), typeof(RowDefinition), new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

		public GridLength Height
		{
			get { return (GridLength)GetValue(HeightProperty); }
			set { SetValue(HeightProperty, value); }
		}
	}

	public class ColumnDefinition : DependencyObject
	{
		public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(GridLength), typeof(ColumnDefinition), new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

		public GridLength Width
		{
			get { return (GridLength)GetValue(WidthProperty); }
			set { SetValue(WidthProperty, value); }
		}
	}

	[ContentProperty("Child")]
	public class Border : FrameworkElement
	{
		public static readonly DependencyProperty ChildProperty = DependencyProperty.RegisterChild("Child", typeof(UIElement), typeof(Border));
		public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.Register("BorderThickness", typeof(Thickness), typeof(Border), null);
		public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(Border), null);

		public UIElement Child
		{
			get { return (UIElement)GetValue(ChildProperty); }
			set { SetValue(ChildProperty, value); }
		}

		public Thickness BorderThickness
		{
			get { return (Thickness)GetValue(BorderThicknessProperty); }
			set { SetValue(BorderThicknessProperty, value); }
		}

		public Brush BorderBrush
		{
			get { return (Brush)GetValue(BorderBrushProperty); }
			set { SetValue(BorderBrushProperty, value); }
		}

		internal override IEnumerable<UIElement> LogicalChildren => Child != null ? new[] { Child } : Enumerable.Empty<UIElement>();
	}

	/// <summary>
	/// Shell's pictures are letters.
	/// </summary>
	public class TextBlock : FrameworkElement
	{
		/// <summary>
		/// Silverlight's TextBlock also has a Text CLR property; here text is set only through
		/// SetValue or XAML.
		/// </summary>
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBlock), new PropertyMetadata(""));
	}

	[ContentProperty("Items")]
	public class ItemsControl : FrameworkElement
	{
		public ItemsControl()
		{
			Items = new PresentationFrameworkCollection<object>(this);
		}

		public PresentationFrameworkCollection<object> Items { get; }

		internal override IEnumerable<UIElement> LogicalChildren => Items.OfType<UIElement>();
	}

	public class TreeView : ItemsControl
	{
		public object SelectedItem { get; private set; }

		public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;

		internal void Select(TreeViewItem item)
		{
			var old = SelectedItem;
			if (old is TreeViewItem oldItem && oldItem != item) oldItem.IsSelected = false;
			SelectedItem = item;
			SelectedItemChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<object>(old, item));
		}
	}

	public class TreeViewItem : ItemsControl
	{
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(TreeViewItem), null);

		bool isSelected;

		public object Header
		{
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}

		/// <summary>
		/// Selecting an item is a click on it: its TreeView selects it.
		/// </summary>
		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				if (isSelected == value) return;
				isSelected = value;
				// Only true reaches the TreeView: clearing IsSelected on the selected item keeps
				// it as SelectedItem and raises no event, where Silverlight's TreeView clears
				// SelectedItem.
				if (value)
					for (var element = parent; element != null; element = element.parent)
						if (element is TreeView tree)
						{
							tree.Select(this);
							break;
						}
			}
		}
	}

	public class Slider : FrameworkElement
	{
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(Slider), new PropertyMetadata(0.0));
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(Slider), new PropertyMetadata(1.0));
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(Slider), new PropertyMetadata(0.0, OnValueChanged));

		public event RoutedPropertyChangedEventHandler<double> ValueChanged;

		/// <summary>
		/// A value outside Minimum to Maximum is moved to the nearer end.
		/// </summary>
		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			// Only this setter clamps: SetValue on ValueProperty, as XAML does, stores any number,
			// and changing Minimum or Maximum leaves Value alone, while Silverlight's RangeBase
			// coerces in both cases.
			set { SetValue(ValueProperty, Math.Max((double)GetValue(MinimumProperty), Math.Min((double)GetValue(MaximumProperty), value))); }
		}

		static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var slider = (Slider)d;
			slider.ValueChanged?.Invoke(slider, new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue));
		}
	}
}
