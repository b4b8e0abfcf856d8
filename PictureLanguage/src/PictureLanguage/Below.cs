/*
 * A content control that shows Element1 stacked above a copy of itself. Render asks
 * PictureAPI.Below for two XAML clones and puts the result in a private Grid, which becomes
 * Content. Rendering happens when initialization finishes. Element1 has no change callback, so
 * this class does not re-render by itself when Element1 is set later.
 */
namespace PictureLanguage
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
    using System.Windows.Markup;

    [ContentProperty("Element1")]
  public class Below : ContentControl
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

        public Below()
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
      // Only clones go into Board, so Element1 itself never gains a parent here.
      Board.Children.Add(PictureAPI.Below(Element1));
      Content = Board;



    }

    #endregion

    #region Event handling

    public static readonly DependencyProperty Element1Property =
      DependencyProperty.Register("Element1",
      typeof(UIElement),
      typeof(Below),
        new FrameworkPropertyMetadata(null,
        FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender
      )
    );

    #endregion

  }
}
