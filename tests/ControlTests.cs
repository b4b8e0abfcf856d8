/*
 * Checks the PicLangLib controls as plain elements. Each test gives a control a picture from
 * PictureApiTests.Picture and attaches it with Show. It then reads what the control displays
 * through Shown, which reduces its content to PictureApiTests.Shape notation. The tests pin when
 * each control renders: Below and Beside only when shown, FlippedPairs on each set of its picture,
 * the split controls on each change of Element1 and ReapetNumber, and Spine also on its angles.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PicLangLib;
using Xunit;
using static PicLang.Tests.PictureApiTests;

namespace PicLang.Tests
{
	public class ControlTests
	{
		/// <summary>
		/// Making the element part of a new Application's RootVisual is what loads it here: Below
		/// has no Content before this call and has it after.
		/// </summary>
		static void Show(UIElement element)
		{
			new Application { RootVisual = new Border { Child = element } };
		}

		/// <summary>
		/// Gives null when nothing is rendered yet; otherwise Content must be a Grid with exactly
		/// one child, or Single throws.
		/// </summary>
		static string Shown(ContentControl control)
		{
			return control.Content == null ? null : Shape(((Grid)control.Content).Children.Single());
		}

		[Fact]
		public void BelowAndBesideRenderCopiesOnLoadedOnly()
		{
			var picture = Picture();
			var below = new PicLangLib.Below { Element1 = picture };
			var beside = new PicLangLib.Beside { Element1 = picture };
			var empty = new PicLangLib.Below();

			Assert.Null(below.Content);
			Show(new Grid { Children = { below, beside, empty } });

			Assert.Equal("[F/F]", Shown(below));
			Assert.Equal("[F|F]", Shown(beside));
			Assert.Null(empty.Content);
			// Below and Beside copy their picture only when loaded, so a later Element1 leaves the
			// shown [F|F] as it was.
			beside.Element1 = Picture("G");
			Assert.Equal("[F|F]", Shown(beside));
		}

		[Fact]
		public void FlippedPairsRendersOnEachSetOfItsPicture()
		{
			var control = new PicLangLib.FlippedPairs { Element1 = Picture() };

			// Renders without Show. Quadrant order is top-left Fvh over bottom-left Fh, then Fv
			// over F.
			Assert.Equal("[[Fvh/Fh]|[Fv/F]]", Shown(control));
			control.Element1 = Picture("G");
			Assert.Equal("[[Gvh/Gh]|[Gv/G]]", Shown(control));
		}

		[Theory]
		[InlineData(typeof(PicLangLib.RightSplit), "[F|[F/F]]", "G")]
		[InlineData(typeof(PicLangLib.UpSplit), "[F/[F|F]]", "G")]
		[InlineData(typeof(PicLangLib.CornerSplit), "[[F/[F|F]]|[[F/F]/F]]", "G")]
		[InlineData(typeof(PicLangLib.SquareLimit), "[[Chv/Ch]|[Cv/C]]", "[[Ghv/Gh]|[Gv/G]]")]
		[InlineData(typeof(PicLangLib.Spine), "{F,Fr1}", "{G}")]
		public void SplitControlsRenderOnLoadedAndOnEachChangeOfPictureAndDepth(Type type, string atOne, string atZero)
		{
			var control = (BaseSplit)Activator.CreateInstance(type);
			control.Element1 = Picture();
			// Content already holds a rendering before Show; after Show it must be a different
			// child, so loading renders again.
			var beforeLoaded = ((Grid)control.Content).Children.Single();

			Show(control);
			Assert.NotSame(beforeLoaded, ((Grid)control.Content).Children.Single());
			// C is CornerSplit at depth 1, which SquareLimit places in each of its four quadrants.
			atOne = atOne.Replace("C", "[[F/[F|F]]|[[F/F]/F]]");
			Assert.Equal(atOne, Shown(control));
			control.Element1 = Picture("G");
			Assert.Equal(atOne.Replace("F", "G"), Shown(control));
			// The atZero values use G because Element1 was changed just before; Spine at depth 0
			// keeps only its unrotated copy.
			control.ReapetNumber = 0;
			Assert.Equal(atZero, Shown(control));
		}

		[Fact]
		public void SpineRendersOnEachChangeOfItsAnglesWhichGiveStepAndOrigin()
		{
			var spine = new PicLangLib.Spine { Element1 = Picture(), ReapetNumber = 2 };
			Show(spine);

			// With ReapetNumber 2 and Angle 90, copy k is rotated by 90·k, giving F, Fr90 and
			// Fr180.
			spine.Angle = 90;
			Assert.Equal("{F,Fr90,Fr180}", Shown(spine));
			spine.AngleX = 1;
			// Content's first child is the Spine panel; its third copy's RenderTransformOrigin
			// follows AngleX and then AngleY.
			Assert.Equal(new Point(1, 0), ((Grid)((Grid)spine.Content).Children[0]).Children[2].RenderTransformOrigin);
			spine.AngleY = 1;
			Assert.Equal(new Point(1, 1), ((Grid)((Grid)spine.Content).Children[0]).Children[2].RenderTransformOrigin);
		}
	}
}
