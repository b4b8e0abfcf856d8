/*
 * Checks the PictureAPI extension methods on a 40-by-40 TextBlock picture. Picture builds that
 * element from XAML text. Shape turns any result into a compact string of nesting and transforms,
 * so one assertion pins a whole layout; ControlTests reuses both through a static using. Parallel
 * runs are turned off for the whole assembly.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using PicLangLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PicLang.Tests
{
	public class PictureApiTests
	{
		internal static FrameworkElement Picture(string text = "F")
		{
			// Each call returns a new element with no parent, so a test can insert it once. The
			// text is placed into the XAML as it is.
			return (FrameworkElement)XamlReader.Load("<TextBlock xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' Text='" + text + "' Width='40' Height='40' />");
		}

		/// <summary>
		/// A leaf is its text and its transforms (v, h: flips; s: scale; k: skew; r: rotation);
		/// a grid is [a|b] in columns, [a/b] in rows and {a,b} otherwise.
		/// </summary>
		internal static string Shape(UIElement element)
		{
			var shape = (string)element.GetValue(TextBlock.TextProperty);
			if (element is Grid grid)
			{
				// Two columns is checked before two rows. Any other Grid, such as a Spine panel of
				// stacked copies, prints as {…}; Beside of F prints [F|F].
				var separator = grid.ColumnDefinitions.Count == 2 ? "|" : grid.RowDefinitions.Count == 2 ? "/" : ",";
				var inner = string.Join(separator, grid.Children.Select(Shape));
				shape = separator == "," ? "{" + inner + "}" : "[" + inner + "]";
			}
			var group = element.RenderTransform as TransformGroup;
			// Transforms print in group order. ScaleX −1 reads h, ScaleY −1 reads v, and any other
			// scale reads s plus ScaleX, so Scale(2) gives s2. Anything that is neither scale nor
			// skew is taken as a RotateTransform.
			return shape + (group == null ? "" : string.Concat(group.Children.Select(t =>
				t is ScaleTransform s ? (s.ScaleX == -1 ? "h" : s.ScaleY == -1 ? "v" : "s" + s.ScaleX) :
				t is SkewTransform k ? "k" + k.AngleX + "," + k.AngleY : "r" + ((RotateTransform)t).Angle)));
		}

		[Fact]
		public void CloneIsAnIndependentUnparentedCopyThatKeepsSizesTransformsAndGridPositions()
		{
			var source = (Grid)Picture().Below(Picture("G").Skew(10, 20));
			source.Width = 80;
			var parent = new Border { Child = source };

			var copy = source.Clone();
			// This would throw if the copy still had a parent. The Width change after it checks
			// that the copy holds its own values.
			new Border { Child = copy };
			copy.Width = 1;

			Assert.NotSame(source, copy);
			Assert.Equal(80, source.Width);
			// Both Dump texts must match apart from the changed Width.
			Assert.Equal(source.Dump().Replace("Width=\"80\"", "Width=\"1\""), copy.Dump());
			var skewed = ((Grid)copy).Children[1];
			Assert.Equal(1, skewed.GetValue(Grid.RowProperty));
			Assert.Equal(new Point(0.5, 0.5), skewed.RenderTransformOrigin);
			Assert.Equal("[F/Gk10,20]", Shape(copy));
		}

		[Fact]
		public void BesideAndBelowOfOnePictureHoldTwoCopiesInEqualStarHalves()
		{
			var source = Picture();
			var beside = (Grid)source.Beside();
			var below = (Grid)source.Below();

			Assert.All(beside.ColumnDefinitions, c => Assert.Equal(new GridLength(.5, GridUnitType.Star), c.Width));
			Assert.All(below.RowDefinitions, r => Assert.Equal(new GridLength(.5, GridUnitType.Star), r.Height));
			Assert.Equal(new object[] { 0, 1 }, beside.Children.Select(c => c.GetValue(Grid.ColumnProperty)));
			Assert.Equal(new object[] { 0, 1 }, below.Children.Select(c => c.GetValue(Grid.RowProperty)));
			// One-argument Beside and Below insert copies, never the source itself.
			Assert.DoesNotContain(source, beside.Children.Concat(below.Children));
			Assert.Equal("[F|F]", Shape(beside));
			Assert.Equal("[F/F]", Shape(below));
		}

		[Fact]
		public void BesideAndBelowOfTwoInsertBothAsTheyAreSoAPictureTakenTwiceIsCaught()
		{
			var left = Picture();
			var right = Picture("G");

			var grid = (Grid)left.Beside(right);

			Assert.Same(left, grid.Children[0]);
			Assert.Same(right, grid.Children[1]);
			// left already sits in grid, so inserting it again throws; the same element given
			// twice throws as well.
			Assert.Throws<InvalidOperationException>(() => left.Below(Picture()));
			var lone = Picture();
			Assert.Throws<InvalidOperationException>(() => lone.Beside(lone));
		}

		[Fact]
		public void TransformsAddToTheCopysGroupAndKeepEarlierOnes()
		{
			var source = Picture();

			// Each call returns a new copy whose group extends the previous one, so Shape reads
			// the transforms in call order. Rotate's last two arguments set the origin (0, 1).
			var result = source.FlipV().FlipH().Scale(2).Skew(10, 20).Rotate(45, 0, 1);

			Assert.Equal("Fvhs2k10,20r45", Shape(result));
			Assert.Equal(new Point(0, 1), result.RenderTransformOrigin);
			Assert.Null(source.RenderTransform);
			// The two-argument Scale sets Width and Height instead of adding a transform.
			var sized = source.Scale(100, 50);
			Assert.Equal((100.0, 50.0, "F"), (sized.Width, sized.Height, Shape(sized)));
		}

		[Fact]
		public void SpineStacksRotatedCopiesInOnePanel()
		{
			var source = Picture();

			// Spine(n, angle) gives n+1 copies rotated by 0, angle, …, n·angle: 3 and 30 give F,
			// Fr30, Fr60 and Fr90. The origin defaults to (.5, .5).
			var centred = source.Spine(3, 30);
			var cornered = source.Spine(2, 45, 0, 1);
			var panel = new Grid();
			// Given a panel, Spine fills and returns that same panel; with n = 0 it holds only the
			// unrotated copy.
			var given = source.Spine(panel, 0, 30, .5, .5);

			Assert.Equal("{F,Fr30,Fr60,Fr90}", Shape(centred));
			Assert.Equal(new Point(.5, .5), ((Grid)centred).Children[3].RenderTransformOrigin);
			Assert.Equal("{F,Fr45,Fr90}", Shape(cornered));
			Assert.Equal(new Point(0, 1), ((Grid)cornered).Children[2].RenderTransformOrigin);
			Assert.Same(panel, given);
			Assert.Equal("{F}", Shape(given));
		}

		[Fact]
		public void BorderFramesThePictureItselfInYellow()
		{
			var source = Picture();

			var border = source.Border();

			Assert.Same(source, border.Child);
			Assert.Equal(new Thickness(3), border.BorderThickness);
			Assert.Equal(Colors.Yellow, ((SolidColorBrush)border.BorderBrush).Color);
		}

		[Theory]
		[InlineData(0, "F", "F", "F")]
		[InlineData(-1, "F", "F", "F")]
		[InlineData(1, "[F|[F/F]]", "[F/[F|F]]", "[[F/[F|F]]|[[F/F]/F]]")]
		[InlineData(2, "[F|[[F|[F/F]]/[F|[F/F]]]]", "[F/[[F/[F|F]]|[F/[F|F]]]]", "[[F/[[F/[F|F]]|[F/[F|F]]]]|[[[F|[F/F]]/[F|[F/F]]]/[[F/[F|F]]|[[F/F]/F]]]]")]
		public void SplitsGiveOneCopyAtZeroOrLessAndNestEachLevel(int n, string right, string up, string corner)
		{
			// At n ≤ 0 each split is the lone picture. RightSplit(n) is [F|[r/r]] with r =
			// RightSplit(n−1), and UpSplit swaps rows and columns. CornerSplit(n) is
			// [UpSplit(n)|[[r/r]/CornerSplit(n−1)]]: depth 1 gives [[F/[F|F]]|[[F/F]/F]].
			var source = Picture();

			Assert.Equal(right, Shape(source.RightSplit(n)));
			Assert.Equal(up, Shape(source.UpSplit(n)));
			Assert.Equal(corner, Shape(source.CornerSplit(n)));
		}

		[Fact]
		public void SquareOfFourPutsTopLeftAboveBottomLeftAndTheFlippedLayoutsMirrorTheirQuadrants()
		{
			var source = Picture();
			Func<string, Func<FrameworkElement, FrameworkElement>> named = text => p => Picture(text);

			// Each quadrant function receives the source. named ignores it and returns a labelled
			// picture, which shows the placement: left and right columns, each with top over
			// bottom.
			var square = PictureAPI.SquareOfFour(named("tl"), named("tr"), named("bl"), named("br"))(source);

			Assert.Equal("[[tl/bl]|[tr/br]]", Shape(square));
			Assert.Equal("[[Fvh/Fh]|[Fv/F]]", Shape(source.FlippedPairs()));
			// SquareLimit(0) differs from FlippedPairs only in the flip order of the top-left
			// copy, hv rather than vh.
			Assert.Equal("[[Fhv/Fh]|[Fv/F]]", Shape(source.SquareLimit(0)));
			Assert.Equal("[[Chv/Ch]|[Cv/C]]".Replace("C", "[[F/[F|F]]|[[F/F]/F]]"), Shape(source.SquareLimit(1)));
			// At depth 0 the upper pair, a flipped copy beside a plain one, is itself flipped
			// vertically and stacked over an unflipped copy of the same pair.
			Assert.Equal("[[Fh|F]v/[Fh|F]]", Shape(source.BoxSplit(0)));
		}

		[Fact]
		public void DoubleToIntConvertRoundsToEvenAndGivesZeroForWhatIsNoNumber()
		{
			var converter = new DoubleToIntConvert();

			// 2.5 and 3.5 round to even, giving 2 and 4; a string or null gives 0. ConvertBack
			// returns its value unchanged.
			Assert.Equal(new object[] { 2, 4, 0, 0 }, new object[] { 2.5, 3.5, "x", null }.Select(v => converter.Convert(v, typeof(int), null, CultureInfo.InvariantCulture)));
			Assert.Equal(7.5, converter.ConvertBack(7.5, typeof(double), null, CultureInfo.InvariantCulture));
		}
	}
}
