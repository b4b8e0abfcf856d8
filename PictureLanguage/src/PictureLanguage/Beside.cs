/*
 * Wraps one child element, which XAML content fills through Element1, and at initialization shows
 * PictureAPI.Beside(Element1) inside a private Grid used as Content. Element1 changes invalidate
 * measure, arrange and render, but the Grid is filled only in OnInitialized.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace PictureLanguage
{
    [ContentProperty("Element1")]
    public class Beside : ContentControl
    {
        public UIElement Element1
        {
            get { return (UIElement)GetValue(Element1Property); }
            set { SetValue(Element1Property, value); }
        }

        private Grid Board;

        public Beside()
        {
            Board = new Grid();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // With no Element1, Content stays unset and nothing is shown.
            if (Element1 == null)
                return;

            // Clearing first leaves the Grid holding just the single composed element.
            Board.Children.Clear();
            Board.Children.Add(PictureAPI.Beside(Element1));
            Content = Board;
        }

        public static readonly DependencyProperty Element1Property =
            DependencyProperty.Register("Element1", typeof(UIElement),
            typeof(Beside), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        private static void OnElement1Changed(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
        }
    }
}
