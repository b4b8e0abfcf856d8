/*
 * Composes pictures from one FrameworkElement with extension methods. Primitives work on copies
 * made by Clone, which round-trips the element through XAML, so one input can be used many times
 * without being moved between parents. Beside and Below split a new Grid into two equal halves,
 * the flips, Scale, Skew and Rotate add a transform to a copy, and the recursive splits and
 * SquareOfFour combine these into larger patterns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using SilverlightContrib.Xaml;


namespace PicLangLib
{
	public static class PictureAPI
	{
		/// <summary>
		/// Applied to each grid Beside and Below create; true shows the cell lines.
		/// </summary>
		static bool ShowGridLines = false;

		public static FrameworkElement Clone(this FrameworkElement source)
		{
			// Gives a new tree with no parent; the as-cast yields null when the loaded root is not
			// a FrameworkElement.
			var xaml = XamlWriter.Save(source);
			return XamlReader.Load(xaml) as FrameworkElement;
		}

		public static string Dump(this FrameworkElement source)
		{
			return XamlWriter.Save(source);
		}

		public static FrameworkElement Beside(this FrameworkElement source)
		{
			return source.Clone().Beside(source.Clone());
		}

		/// <summary>
		/// Adds both elements as they are, so neither may already sit in another panel; the
		/// one-argument overload passes two fresh clones.
		/// </summary>
		public static FrameworkElement Beside(this FrameworkElement source, FrameworkElement element)
		{
			var grid = new Grid();
			var left = new ColumnDefinition() { Width = new GridLength(.5, GridUnitType.Star) };
			var right = new ColumnDefinition() { Width = new GridLength(.5, GridUnitType.Star) };
			grid.ColumnDefinitions.Add(left);
			grid.ColumnDefinitions.Add(right);
			grid.ShowGridLines = ShowGridLines;
			grid.Children.Add(source);
			grid.Children.Add(element);
			Grid.SetColumn(source, 0);
			Grid.SetColumn(element, 1);
			return grid;
		}

		public static FrameworkElement Below(this FrameworkElement source)
		{
			return source.Clone().Below(source.Clone());
		}

		public static FrameworkElement Below(this FrameworkElement source, FrameworkElement element)
		{
			var grid = new Grid();
			var up = new RowDefinition() { Height = new GridLength(.5, GridUnitType.Star) };
			var down = new RowDefinition() { Height = new GridLength(.5, GridUnitType.Star) };
			grid.RowDefinitions.Add(up);
			grid.RowDefinitions.Add(down);
			grid.ShowGridLines = ShowGridLines;
			grid.Children.Add(source);
			grid.Children.Add(element);
			Grid.SetRow(source, 0);
			Grid.SetRow(element, 1);
			return grid;
		}

		public static FrameworkElement FlipV(this FrameworkElement source)
		{
			var control = source.Clone();
			control.RenderTransformOrigin = new Point(0.5, 0.5);
			// When the copy already carries a TransformGroup the flip is appended, so earlier
			// transforms stay; any other transform is replaced by a new group.
			var group = control.RenderTransform is TransformGroup ? control.RenderTransform as TransformGroup : new TransformGroup();
			group.Children.Add(new ScaleTransform() { ScaleX = 1, ScaleY = -1 });
			control.RenderTransform = group;
			return control;
		}

		public static FrameworkElement FlipH(this FrameworkElement source)
		{
			var control = source.Clone();
			control.RenderTransformOrigin = new Point(0.5, 0.5);
			var group = control.RenderTransform is TransformGroup ? control.RenderTransform as TransformGroup : new TransformGroup();
			group.Children.Add(new ScaleTransform() { ScaleX = -1, ScaleY = 1 });
			control.RenderTransform = group;
			return control;
		}

		public static FrameworkElement Scale(this FrameworkElement source, double n)
		{
			var control = source.Clone();
			control.RenderTransformOrigin = new Point(0.5, 0.5);
			var group = control.RenderTransform is TransformGroup ? control.RenderTransform as TransformGroup : new TransformGroup();
			group.Children.Add(new ScaleTransform() { ScaleX = n, ScaleY = n });
			control.RenderTransform = group;
			return control;
		}

		public static FrameworkElement Scale(this FrameworkElement source, double width,double height)
		{
			var control = source.Clone();
			// Clone may return null, hence the check; size is set directly, not through a
			// transform.
			if(control!=null)
			{
				control.Width = width;
				control.Height = height;
			}
			return control;

		}

		public static FrameworkElement Skew(this FrameworkElement source,double angleX,double angleY)
		{
			var control = source.Clone();
			control.RenderTransformOrigin = new Point(0.5, 0.5);
			var group = control.RenderTransform is TransformGroup ? control.RenderTransform as TransformGroup : new TransformGroup();
			group.Children.Add(new SkewTransform() {AngleX=angleX, AngleY = angleY });
			control.RenderTransform = group;
			return control;
		}



		public static FrameworkElement Rotate(this FrameworkElement source, int angle,double x,double y)
		{
			var control = source.Clone();
			// x and y are fractions of the element's size, so (0.5, 0.5) turns it about its
			// centre.
			control.RenderTransformOrigin = new Point(x,y);
			var group = control.RenderTransform is TransformGroup ? control.RenderTransform as TransformGroup : new TransformGroup();
			group.Children.Add(new RotateTransform() { Angle = angle});
			control.RenderTransform = group;
			return control;
		}

		public static FrameworkElement Spine(this FrameworkElement source, int n, int angle)
		{
			return source.Spine(new Grid(), n, angle, .5, .5);
		}

		public static FrameworkElement Spine(this FrameworkElement source, int n, int angle,double x,double y)
		{
			return source.Spine(new Grid(), n, angle, x, y);
		}

		public static FrameworkElement Spine(this FrameworkElement source, Panel panel,int n,  int angle, double x, double y)
		{
			// Lower levels are added first: for n = 2 and angle = 30 the panel holds a plain copy,
			// then copies turned 30 and 60 degrees, all in one cell. A negative n adds one copy
			// turned by angle times n.
			if (n > 0) Spine(source, panel, n - 1,  angle, x, y);
			if(n==0)
			{
				panel.Children.Add(source.Clone() );
				return panel;
			}
			else
			{
				panel.Children.Add(source.Rotate(angle * n, x, y));
				return panel;
			}
		}

		public static Border Border(this FrameworkElement source)
		{
			return new Border() {  BorderThickness = new Thickness(3), BorderBrush = new SolidColorBrush(Colors.Yellow), Child = source };
		}

		public static FrameworkElement RightSplit(this FrameworkElement source, int n)
		{
			// Trace n = 1: RightSplit(0) is a copy, Below stacks two of it in the right column,
			// and a full-height copy fills the left.
			if (n == 0 || n < 0) return source.Clone();

			var newSource = source.RightSplit(--n);
			return  source.Clone().Beside(newSource.Below());
		}

		public static FrameworkElement UpSplit(this FrameworkElement source, int n)
		{
			if (n == 0 || n < 0) return source.Clone();

			var newSource = source.UpSplit(--n);
			// Source fills the top row; the bottom row holds two (n-1) splits side by side.
			return source.Clone().Below(newSource.Beside());
		}


		public static FrameworkElement CornerSplit(this FrameworkElement source, int n)
		{
			if (n == 0 || n < 0) return source.Clone();
			var newn = n - 1;
			var up = source.UpSplit(newn);
			var right = source.RightSplit(newn);
			var upPair = up.Beside();
			var rightPair = right.Below();
			var corner = source.CornerSplit(newn);
			// Left column: source over the up pair; right column: the right pair over
			// CornerSplit(n-1), so detail shrinks toward the bottom right. Three recursive calls
			// per level make the work grow fast with n.
			return source.Clone().Below(upPair).Beside(rightPair.Below(corner));
		}
		public static FrameworkElement BoxSplit(this FrameworkElement source,int n)
		{
			var corner = source.CornerSplit(n);
			// FlipH moves the corner's detail to its bottom left and places it on the left, so
			// both meet at the bottom centre; FlipV on the top row then brings all four to the
			// middle.
			var half = corner.FlipH().Beside(corner);
			return half.FlipV().Below(half);
		}

		public static Func<FrameworkElement,FrameworkElement> SquareOfFour(Func<FrameworkElement,FrameworkElement> tl, Func<FrameworkElement,FrameworkElement> tr, Func<FrameworkElement,FrameworkElement> bl, Func<FrameworkElement,FrameworkElement> br)
		{
			return (p) =>
			{
				// All four functions get the same p, so each must return a new element, as br =>
				// br.Clone() does.
				var left = tl(p).Below(bl(p));
				var right = tr(p).Below(br(p));
				return left.Beside(right);
			};
		}

		public static FrameworkElement FlippedPairs(this FrameworkElement source)
		{
			// Flipping vertically and then horizontally turns the top-left copy by 180 degrees.
			var flippedpairs = SquareOfFour(tl => tl.FlipV().FlipH(), tr => tr.FlipV(), FlipH, br=> br.Clone());
			return flippedpairs(source);
		}

		public static FrameworkElement SquareLimit(this FrameworkElement source, int n)
		{
			
			// Mirrors the corner into the other three quadrants, so its small detail converges on
			// the outer edges: the plain corner, whose detail is bottom right, sits bottom right.
			var squarelimit = SquareOfFour(tl=>tl.FlipH().FlipV(),FlipV,FlipH,br=>br.Clone());
			// Every quadrant function copies its input, so the corner itself is never placed.
			return squarelimit(source.CornerSplit(n));
		}
	}

}
