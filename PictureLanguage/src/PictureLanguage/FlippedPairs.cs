/*
 * A content control that displays PictureAPI.FlippedPairs of Element1, a two by two square of
 * mirrored clones, inside a private Grid used as Content. Render runs when initialization finishes
 * and again from OnValuesChanged whenever Element1 changes. A null Element1 leaves the current
 * content in place.
 */
namespace PictureLanguage
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
    using System.Windows.Markup;

    [ContentProperty("Element1")]
  public class FlippedPairs : ContentControl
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

      #endregion

    #region Constructors

    public FlippedPairs()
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
      if (Element1 == null)
      {
        return;
      }
      Board.Children.Clear();
      // The API builds the square from clones, so Element1 is never added to Board.
      Board.Children.Add(PictureAPI.FlippedPairs(Element1));

        Content = Board;



    }

    #endregion
    #region Event handling

    public static readonly DependencyProperty Element1Property =
      DependencyProperty.Register("Element1",
      typeof(UIElement),
      typeof(FlippedPairs),
      new FrameworkPropertyMetadata(null,
    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnValuesChanged));




    private static void OnValuesChanged(DependencyObject obj,
         DependencyPropertyChangedEventArgs args)
    {
      // The callback is registered only on this class's Element1Property, so obj is a
      // FlippedPairs.
      FlippedPairs ucs = obj as FlippedPairs;

      ucs.Render();
    }

    #endregion


  }
}
