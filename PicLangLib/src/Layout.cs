/*
 * Defines a family of controls that each redraw one child element through a recursive PictureAPI
 * layout. BaseSplit holds the shared Element1 and ReapetNumber properties and the Board grid; a
 * change to either property, and the Loaded event, call the abstract Render. Each subclass's
 * Render clears Board, adds the layout built from Element1 and sets Board as Content. Spine adds
 * three more properties that also trigger Render.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Markup;

namespace PicLangLib
{
	[ContentProperty("Element1")]
	public abstract class BaseSplit : ContentControl
	{
		/// <summary>
		/// Registered on BaseSplit, so every subclass shares this one property and its callback.
		/// </summary>
		public static readonly DependencyProperty Element1Property = DependencyProperty.Register("Element1", typeof(FrameworkElement), typeof(BaseSplit), new PropertyMetadata(null, new PropertyChangedCallback(OnValuesChanged)));
		/// <summary>
		/// Recursion depth handed to the layout, default 1; the split layouts return a plain copy
		/// for 0 or less.
		/// </summary>
		public static readonly DependencyProperty ReapetNumberProperty = DependencyProperty.Register("ReapetNumber", typeof(int), typeof(BaseSplit), new PropertyMetadata(1, new PropertyChangedCallback(OnValuesChanged)));

		protected Grid Board;

		public FrameworkElement Element1
		{
			get { return (FrameworkElement)GetValue(Element1Property); }
			set { SetValue(Element1Property, value); }
		}

		public int ReapetNumber
		{
			get { return (int)GetValue(ReapetNumberProperty); }
			set { SetValue(ReapetNumberProperty, value); }
		}

		protected BaseSplit()
		{
			Board = new Grid();
			Loaded += new RoutedEventHandler(OnInitialized);
		}

		protected void OnInitialized(object sender, RoutedEventArgs e)
		{
			Render();
		}

		public abstract void Render();

		/// <summary>
		/// The as-cast with a null check lets the Spine properties reuse this same callback.
		/// </summary>
		protected static void OnValuesChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var b = obj as BaseSplit;
			if (b != null) b.Render();
		}
	}

	public class Spine : BaseSplit
	{
		public static readonly DependencyProperty AngleXProperty = DependencyProperty.Register("AngleX", typeof(double), typeof(Spine), new PropertyMetadata(0.0, new PropertyChangedCallback(OnValuesChanged)));
		public static readonly DependencyProperty AngleYProperty = DependencyProperty.Register("AngleY", typeof(double), typeof(Spine), new PropertyMetadata(0.0, new PropertyChangedCallback(OnValuesChanged)));
		/// <summary>
		/// Whole-degree step: copy k of the spine is rotated by Angle times k.
		/// </summary>
		public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(int), typeof(Spine), new PropertyMetadata(1, new PropertyChangedCallback(OnValuesChanged)));

		public double AngleX
		{
			get { return (double)GetValue(AngleXProperty); }
			set { SetValue(AngleXProperty, value); }
		}

		public double AngleY
		{
			get { return (double)GetValue(AngleYProperty); }
			set { SetValue(AngleYProperty, value); }
		}

		public int Angle
		{
			get { return (int)GetValue(AngleProperty); }
			set { SetValue(AngleProperty, value); }
		}

		public override void Render()
		{			
			if (Element1 == null) return;
			Board.Children.Clear();
			// AngleX and AngleY go in as the x and y arguments, which PictureAPI.Spine passes to
			// Rotate as the RenderTransformOrigin, not as angles.
			Board.Children.Add(Element1.Spine(ReapetNumber, Angle, AngleX, AngleY));
			Content = Board;
		}	
	}

	public class CornerSplit : BaseSplit
	{
		public override void Render()
		{
			if (Element1 == null) return;
			Board.Children.Clear();
			Board.Children.Add(Element1.CornerSplit(ReapetNumber));
			Content = Board;
		}
	}

	public class SquareLimit : BaseSplit
	{
		public override void Render()
		{
			if (Element1 == null) return;
			Board.Children.Clear();
			Board.Children.Add(Element1.SquareLimit(ReapetNumber));
			Content = Board;
		}
	}

	public class RightSplit : BaseSplit
	{
		public override void Render()
		{
			if (Element1 == null) return;
			Board.Children.Clear();
			Board.Children.Add(Element1.RightSplit(ReapetNumber));
			Content = Board;
		}
	}
}
