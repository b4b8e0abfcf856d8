/*
 * Shows one child element twice, one copy above the other, using PictureAPI.Below. Render runs
 * from the Loaded handler and puts the result in the Board grid, which becomes Content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using SilverlightContrib.Xaml;

namespace PicLangLib
{
	[ContentProperty("Element1")]
	public class Below : ContentControl
	{
		public static readonly DependencyProperty Element1Property = DependencyProperty.Register("Element1", typeof(FrameworkElement), typeof(Below), new PropertyMetadata(null));

		Grid Board;


		public FrameworkElement Element1
		{
			get { return (FrameworkElement)GetValue(Element1Property); }
			set { SetValue(Element1Property, value); }
		}

		static void OnElement1Changed(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{

		}

		public Below()
		{
			Board = new Grid();
			Loaded += new RoutedEventHandler(OnInitialized);
		}

		protected void OnInitialized(object sender, RoutedEventArgs e)
		{
			Render();
		}

		
		public void Render()
		{
			// Nothing is drawn until Element1 is set, and Board keeps whatever it held before.
			if (Element1 == null) return;
			Board.Children.Clear();
			// Below() stacks two clones, so Element1 itself is never placed in Board.
			Board.Children.Add(Element1.Below());
			Content = Board;
		}
	}
}
