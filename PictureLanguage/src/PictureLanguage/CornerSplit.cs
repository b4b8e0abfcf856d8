/*
 * A content control that displays the PictureAPI.CornerSplit of Element1 at depth ReapetNumber,
 * inside a private Grid used as Content. Render runs when initialization finishes. It runs again
 * from OnValuesChanged whenever either property changes, so markup that sets both properties may
 * render more than once. Each pass rebuilds the picture from clones of Element1.
 */
namespace PictureLanguage
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
    using System.Windows.Markup;

    [ContentProperty("Element1")]
  public class CornerSplit : ContentControl
  {
        #region Fields

        private Grid Board;

        #endregion

    #region Properties

    public UIElement Element1
        {
            get { return (UIElement)GetValue(Element1Property); }
          set { SetValue(Element1Property, value); }
        }

        /// <summary>
        /// Recursion depth, default 1; zero or a negative value shows one plain clone of Element1.
        /// </summary>
        public int ReapetNumber
        {
            get { return (int)GetValue(ReapetNumberProperty); }
          set { SetValue(ReapetNumberProperty, value); }
        }

    #endregion

    #region Constructors

    public CornerSplit()
    {
      Board = new Grid();

    }

    #endregion

    #region Methods

    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);
      Render();
    }

    public void Render()
    {
      // Also reached when ReapetNumber changes while Element1 is still unset, which would
      // otherwise pass null to the API.
      if (Element1 == null)
      {
        return;
      }
      // Clearing keeps Board to a single child across repeated renders.
      Board.Children.Clear();
        Board.Children.Add(PictureAPI.CornerSplit(Element1, ReapetNumber));
        Content = Board;



    }

    #endregion
    #region Event handling

    public static readonly DependencyProperty Element1Property =
      DependencyProperty.Register("Element1",
      typeof(UIElement),
      typeof(CornerSplit),
      new FrameworkPropertyMetadata(null,
    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnValuesChanged));

    public static readonly DependencyProperty ReapetNumberProperty =
     DependencyProperty.Register("ReapetNumber",
     typeof(int),
     typeof(CornerSplit),
     new FrameworkPropertyMetadata(1,
     FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnValuesChanged));

    private static void OnValuesChanged(DependencyObject obj,
         DependencyPropertyChangedEventArgs args)
    {
      CornerSplit ucs = obj as CornerSplit;

      ucs.Render();
    }

    #endregion
  }
}
