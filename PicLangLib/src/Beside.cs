/*
 * Shows one child element twice side by side, using PictureAPI.Beside. The work is done inside the
 * Loaded handler itself.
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
	public class Beside : ContentControl
	{
		public static readonly DependencyProperty Element1Property = DependencyProperty.Register("Element1", typeof(FrameworkElement), typeof(Beside), new PropertyMetadata(null));

		Grid Board;
	
		
		public FrameworkElement  Element1
		{
			get { return (FrameworkElement)GetValue(Element1Property); }
			set { SetValue(Element1Property, value); }
		}

		static void OnElement1Changed(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{

		}

		public Beside()
		{
			Board = new Grid();
			Loaded += new RoutedEventHandler(OnInitialized);
		}

		protected void OnInitialized(object sender, RoutedEventArgs e)
		{
			// Without Element1 nothing is built and Content is left as it was.
			if (Element1 == null) return;
			Board.Children.Clear();			
			// Beside() puts two clones in equal columns, so Element1 itself never gets a parent
			// here.
			Board.Children.Add(Element1.Beside());
			Content = Board;
		}

	}
}
