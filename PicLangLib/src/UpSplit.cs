/*
 * Control that shows Element1 as a PictureAPI.UpSplit of depth ReapetNumber, using BaseSplit's
 * shared properties and redraw.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Markup;

namespace PicLangLib
{
	public class UpSplit : BaseSplit
	{
		public override void Render()
		{
			if (Element1 == null) return;
			Board.Children.Clear();
			Board.Children.Add(Element1.UpSplit(ReapetNumber));
			Content = Board;
		}
	}
}
