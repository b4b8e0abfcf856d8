/*
 * Shows one child element as four mirrored copies in a two-by-two grid, using
 * PictureAPI.FlippedPairs. Render runs on Loaded and again whenever Element1 changes, each time
 * replacing Board's child.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Markup;

namespace PicLangLib
{
	[ContentProperty("Element1")]
	public class FlippedPairs : ContentControl
	{
		/// <summary>
		/// The change callback redraws at once, so a new Element1 shows without waiting for Loaded.
		/// </summary>
		public static readonly DependencyProperty Element1Property = DependencyProperty.Register("Element1", typeof(FrameworkElement), typeof(FlippedPairs), new PropertyMetadata(null,new PropertyChangedCallback(OnValuesChanged)));

		Grid Board;


		public FrameworkElement Element1
		{
			get { return (FrameworkElement)GetValue(Element1Property); }
			set { SetValue(Element1Property, value); }
		}

		public FlippedPairs()
		{
			// Created here and not in Render because the change callback can run while XAML sets
			// Element1, before Loaded fires.
			Board = new Grid();
			Loaded += new RoutedEventHandler(OnInitialized);
		}

		protected void OnInitialized(object sender, RoutedEventArgs e)
		{
			Render();
		}

		public void Render()
		{
			if (Element1 == null) return;
			Board.Children.Clear();
			Board.Children.Add(Element1.FlippedPairs());
			Content = Board;
		}

		static void OnValuesChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			(obj as FlippedPairs).Render();
		}
	}
}
