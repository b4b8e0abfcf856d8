// Stand-in for Silverlight's System.Windows.Media: transforms and brushes hold their values; none
// is applied or painted.
using System.Globalization;
using System.Windows.Markup;

namespace System.Windows.Media
{
	/// <summary>
	/// Silverlight's Transform derives from GeneralTransform and offers Inverse, Transform(Point)
	/// and TransformBounds; this one has no members, so no point can be mapped through it.
	/// </summary>
	public abstract class Transform : DependencyObject { }

	[ContentProperty("Children")]
	public class TransformGroup : Transform
	{
		public TransformGroup()
		{
			Children = new PresentationFrameworkCollection<Transform>(this);
		}

		public PresentationFrameworkCollection<Transform> Children { get; }
	}

	/// <summary>
	/// Silverlight's ScaleTransform also has CenterX and CenterY; they are absent here.
	/// </summary>
	public class ScaleTransform : Transform
	{
		public static readonly DependencyProperty ScaleXProperty = DependencyProperty.Register("ScaleX", typeof(double), typeof(ScaleTransform), new PropertyMetadata(1.0));
		public static readonly DependencyProperty ScaleYProperty = DependencyProperty.Register("ScaleY", typeof(double), typeof(ScaleTransform), new PropertyMetadata(1.0));

		public double ScaleX
		{
			get { return (double)GetValue(ScaleXProperty); }
			set { SetValue(ScaleXProperty, value); }
		}

		public double ScaleY
		{
			get { return (double)GetValue(ScaleYProperty); }
			set { SetValue(ScaleYProperty, value); }
		}
	}

	public class SkewTransform : Transform
	{
		public static readonly DependencyProperty AngleXProperty = DependencyProperty.Register("AngleX", typeof(double), typeof(SkewTransform), new PropertyMetadata(0.0));
		public static readonly DependencyProperty AngleYProperty = DependencyProperty.Register("AngleY", typeof(double), typeof(SkewTransform), new PropertyMetadata(0.0));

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
	}

	public class RotateTransform : Transform
	{
		public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(RotateTransform), new PropertyMetadata(0.0));

		public double Angle
		{
			get { return (double)GetValue(AngleProperty); }
			set { SetValue(AngleProperty, value); }
		}
	}

	public abstract class Brush : DependencyObject { }

	public class SolidColorBrush : Brush
	{
		public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(SolidColorBrush), null);

		public SolidColorBrush() { }

		public SolidColorBrush(Color color)
		{
			Color = color;
		}

		public Color Color
		{
			get { return (Color)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}
	}

	public struct Color
	{
		public byte A { get; set; }
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }

		public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
	}

	public static class Colors
	{
		public static Color Yellow => Color.FromArgb(255, 255, 255, 0);
	}
}
