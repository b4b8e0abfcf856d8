/*
 * Plays actions through SilverlightHost.Program.Run and checks the XAML page it prints. Run
 * captures Console.Error for the call, so reports the application writes there come back as text.
 * It parses the page and picks the element named brMain, the area where a picked layout appears.
 * Shown then takes the texts of the copies under that area. Most tests pick a picture first by its
 * tree position, then a layout by header, then optional slider moves such as slReapetNumber=2.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace PicLang.Tests
{
	/// <summary>
	/// The application's jobs, played through the stand-in plug-in as the README's start command
	/// plays them. Tree order: #1 Pictures, #2 F, #3 a bordered G, #4 L, #5 Layouts, then layouts.
	/// </summary>
	public class HostTests
	{
		static (XElement page, XElement main, string error) Run(params string[] actions)
		{
			var output = new StringWriter();
			var error = new StringWriter();
			var console = Console.Error;
			// Swapped only for the call and restored in finally. Test parallelization is off for
			// the assembly, which keeps this swap from reaching other tests.
			Console.SetError(error);
			try
			{
				// A non-zero return fails here; it is 2 when an action names no tree item or
				// slider.
				Assert.Equal(0, SilverlightHost.Program.Run(actions, output, error));
			}
			finally
			{
				Console.SetError(console);
			}
			var page = XElement.Parse(output.ToString());
			// Single requires exactly one element named brMain on the page.
			return (page, page.Descendants().Single(e => (string)e.Attribute("Name") == "brMain"), error.ToString());
		}

		/// <summary>
		/// The texts of the copies that the PicLangLib control shows.
		/// </summary>
		static string[] Shown(XElement main)
		{
			// Only elements under property elements ending in .Content count, so tree headers and
			// other page texts are left out; elements without a Text attribute are dropped.
			return main.Descendants().Where(e => e.Name.LocalName.EndsWith(".Content")).SelectMany(c => c.Descendants())
				.Select(e => (string)e.Attribute("Text")).Where(t => t != null).ToArray();
		}

		[Fact]
		public void StartShowsTheTreeAndAnEmptyPictureArea()
		{
			var (page, main, error) = Run();

			Assert.Empty(main.Elements());
			// The picture items #2 to #4 have element headers rather than strings, so they carry
			// no Header attribute; they are the three TreeViewItem.Header elements counted next,
			// and Run can reach them only by #N.
			Assert.Equal(new[] { "Pictures", "Layouts", "Below", "Beside", "RightSplit", "UpSplit", "CornerSplit", "SquareLimit", "FlippedPairs", "Spine I" },
				page.Descendants().Select(e => (string)e.Attribute("Header")).Where(h => h != null));
			Assert.Equal(3, page.Descendants().Count(e => e.Name.LocalName == "TreeViewItem.Header"));
			Assert.Empty(error);
		}

		[Fact]
		public void BelowAndBesideShowTwoCopiesOfThePickedPictureWithoutItsSize()
		{
			var below = Run("#2", "Below").main;
			var beside = Run("#2", "Beside").main;

			Assert.Equal(new[] { "F", "F" }, Shown(below));
			Assert.Equal(new[] { "F", "F" }, Shown(beside));
			Assert.Equal(new[] { "0", "1" }, below.Descendants().Select(e => (string)e.Attribute("Grid.Row")).Where(r => r != null));
			Assert.Equal(new[] { "0", "1" }, beside.Descendants().Select(e => (string)e.Attribute("Grid.Column")).Where(c => c != null));
			// NaN is an unset Width, so the copies do not keep the picture's own size.
			Assert.All(below.Descendants().Where(e => e.Name.LocalName == "TextBlock"), t => Assert.Equal("NaN", (string)t.Attribute("Width")));
		}

		[Theory]
		[InlineData("RightSplit", 3, 7)]
		[InlineData("UpSplit", 3, 7)]
		[InlineData("CornerSplit", 6, 19)]
		[InlineData("SquareLimit", 24, 76)]
		public void SplitLayoutsAreRedrawnAtTheDepthTheirSliderGives(string layout, int atOne, int atTwo)
		{
			// RightSplit at depth n holds 1 + 2·(count at n−1): 1+2·1 = 3, then 1+2·3 = 7.
			// CornerSplit holds 6, then 19, and SquareLimit puts one CornerSplit in each of four
			// quadrants: 4·6 = 24 and 4·19 = 76.
			Assert.Equal(atOne, Shown(Run("#2", layout).main).Length);
			Assert.Equal(atTwo, Shown(Run("#2", layout, "slReapetNumber=2").main).Length);
		}

		[Fact]
		public void FlippedPairsShowsFourMirroredCopiesOfItsOwnPicture()
		{
			// #3 is the bordered G, yet FlippedPairs shows F, its own picture.
			var main = Run("#3", "FlippedPairs").main;

			Assert.Equal(new[] { "F", "F", "F", "F" }, Shown(main));
			// In [[Fvh/Fh]|[Fv/F]] order, the first copy has two scales (v, then h), the next two
			// copies have one each, and the last has none.
			Assert.Equal(new[] { "1,-1", "-1,1", "-1,1", "1,-1" }, main.Descendants().Where(e => e.Name.LocalName == "ScaleTransform")
				.Select(s => s.Attribute("ScaleX").Value + "," + s.Attribute("ScaleY").Value));
		}

		[Fact]
		public void SpineShowsAHundredSquareCopyRedrawnForEachSlider()
		{
			var main = Run("#2", "Spine I", "slReapetNumber=3", "slAngleX=1", "slAngleY=1").main;

			// ReapetNumber 3 gives four copies. Only three of them carry an origin attribute, each
			// 1,1 from the two angle sliders.
			var copies = main.Descendants().Where(e => e.Name.LocalName == "Spine.Content").Descendants().Where(e => e.Name.LocalName == "TextBlock").ToList();
			Assert.Equal(4, copies.Count);
			Assert.All(copies, c => Assert.Equal(("100", "100"), ((string)c.Attribute("Width"), (string)c.Attribute("Height"))));
			Assert.Equal(new[] { "1,1", "1,1", "1,1" }, copies.Select(c => (string)c.Attribute("RenderTransformOrigin")).Where(o => o != null));
		}

		[Fact]
		public void APictureLaterPickedIsTheOneTheNextLayoutUses()
		{
			// Each action re-reads the tree, so the later #3 changes the picture Beside uses. The
			// bordered G keeps its Border, one per copy.
			var main = Run("#2", "Below", "#3", "Beside").main;

			Assert.Equal(new[] { "G", "G" }, Shown(main));
			Assert.Equal(2, main.Descendants().Where(e => e.Name.LocalName.EndsWith(".Content")).Descendants().Count(e => e.Name.LocalName == "Border"));
		}

		[Fact]
		public void ALayoutPickedBeforeAnyPictureShowsNothingAndAnErrorIsReportedAndPassedOver()
		{
			var empty = Run("RightSplit").main;
			var (_, spine, none) = Run("Spine I");
			// slReapetNumber=x fails to parse inside the application. The application reports it
			// once and carries on, so the following Below still runs with F.
			var (_, main, error) = Run("#2", "RightSplit", "slReapetNumber=x", "Below");

			Assert.Empty(Shown(empty));
			Assert.Single(empty.Descendants(), e => e.Name.LocalName == "RightSplit" && e.Attribute("Name") != null);
			Assert.Empty(Shown(spine));
			Assert.Single(spine.Descendants(), e => e.Name.LocalName == "Spine" && e.Attribute("Name") != null);
			Assert.Empty(none);
			var report = Assert.Single(error.TrimEnd().Split('\n'));
			// The report is a single line of script text, with the stack trace's newlines written
			// as \n.
			Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application ", report);
			Assert.EndsWith("\");", report);
			Assert.Contains("\\n   at ", report);
			Assert.Equal(new[] { "F", "F" }, Shown(main));
		}
	}
}
