/*
 * A content control that displays PictureAPI.Spine of Element1: ReapetNumber copies laid over one
 * another in a new Grid. Each copy is turned Angle degrees more than the last, about the point
 * (AngleX, AngleY). The result goes into a private Grid used as Content. Render runs when
 * initialization finishes and again from OnValuesChanged whenever any of the five properties
 * changes.
 */
namespace PictureLanguage
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    [ContentProperty("Element1")]
    public class Spine : ContentControl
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
        /// Number of copies, default 1, which shows one unrotated copy.
        /// </summary>
        public int ReapetNumber
        {
            get { return (int)GetValue(ReapetNumberProperty); }
            set { SetValue(ReapetNumberProperty, value); }
        }

        /// <summary>
        /// AngleX and AngleY are passed as the rotation origin, relative to the element's size. The
        /// default 0, 0 turns copies about the top-left corner, not the centre used by the shorter
        /// PictureAPI.Spine overload.
        /// </summary>
        public double AngleX
        {
            get { return (double)GetValue(AngleXProperty); }
            set { SetValue(AngleXProperty, value); }
        }
        public double AngleY
        {
            get { return (double)GetValue(AngleYProperty); }
            set { SetValue(AngleYProperty, value); }
        }

        /// <summary>
        /// Step between copies in degrees, default 1; for example, ReapetNumber 4 and Angle 90 give
        /// turns of 0, 90, 180 and 270.
        /// </summary>
        public int Angle
        {
            get { return (int)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        #endregion

        #region Constructors

        public Spine()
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
            // Other properties may be set before Element1 while markup is read; this guard skips
            // those renders.
            if (Element1 == null)
            {
                return;
            }
            // Clearing keeps Board to one child; the API builds its own overlay Grid for the
            // copies.
            Board.Children.Clear();
            Board.Children.Add(PictureAPI.Spine(Element1, ReapetNumber, Angle, AngleX, AngleY ));
            Content = Board;



        }

        #endregion
        #region Event handling

        public static readonly DependencyProperty Element1Property =
          DependencyProperty.Register("Element1",
          typeof(UIElement),
          typeof(Spine),
          new FrameworkPropertyMetadata(null,
          FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnValuesChanged));

        public static readonly DependencyProperty ReapetNumberProperty =
         DependencyProperty.Register("ReapetNumber",
         typeof(int),
         typeof(Spine),
         new FrameworkPropertyMetadata(1,
         FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnValuesChanged));

        public static readonly DependencyProperty AngleXProperty =
          DependencyProperty.Register("AngleX",
          typeof(double),
          typeof(Spine),
          new FrameworkPropertyMetadata((double)0,
          FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnValuesChanged));


        public static readonly DependencyProperty AngleYProperty =
          DependencyProperty.Register("AngleY",
          typeof(double),
          typeof(Spine),
          new FrameworkPropertyMetadata((double)0,
          FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnValuesChanged));

        public static readonly DependencyProperty AngleProperty =
         DependencyProperty.Register("Angle",
         typeof(int),
         typeof(Spine),
         new FrameworkPropertyMetadata(1,
         FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnValuesChanged));



        private static void OnValuesChanged(DependencyObject obj,
         DependencyPropertyChangedEventArgs args)
        {
            // All five properties register this callback, so any change rebuilds the whole set of
            // copies.
            Spine ucs = obj as Spine;

            ucs.Render();
        }

        #endregion
    }
}
