/*
 * This file includes primarily functions, which are named like in SICP lecture 
 * book on the "picture language" chapter.
 * https://mitpress.mit.edu/sites/default/files/sicp/full-text/book/book-Z-H-32.html#%25_sec_2.2.4
 * 
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Xml;
using System.Windows.Markup;
using System.Windows.Media;

namespace PictureLanguage
{
    /// <summary>
    /// Extension methods that build pictures out of a source UIElement. Most of them work on XAML
    /// clones, so one source can appear many times. The two-argument Beside and Below, and Border,
    /// insert the elements they are given, so callers hand them fresh clones or newly built grids.
    /// </summary>
    public static class PictureAPI
    {

        #region Clone !
        /// <summary>
        /// Serializes the element with XamlWriter and parses the text back, giving a new tree with
        /// no parent; only what XamlWriter.Save writes survives the copy.
        /// </summary>
        public static UIElement Clone(this UIElement source)
        {
            string s = XamlWriter.Save(source);
            StringReader stringReader = new StringReader(s);
            XmlReader xmlReader = XmlReader.Create(stringReader);
            return (UIElement)XamlReader.Load(xmlReader);
        }

        /// <summary>
        /// Returns the XAML text that Clone parses, which shows what a copy will contain.
        /// </summary>
        public static string Dump(this UIElement source)
        {
            return XamlWriter.Save(source);
        }


        #endregion

        #region Painter

        /// <summary>
        /// Applied to every Grid that Beside and Below create; true draws the cell lines of each
        /// split.
        /// </summary>
        static bool ShowGridLines = false;
        /*
         * left, to the right, 
         */

        #region flip pattern

        public static UIElement Beside(this UIElement source)
        {
            // Both halves are clones, so the source is never placed in the result.
            return Beside(source.Clone(), source.Clone());
        }

        /// <summary>
        /// Two 0.5 star columns split the width equally whatever the elements' own sizes. Both
        /// arguments are added as they are, so neither may already belong to another panel.
        /// </summary>
        public static UIElement Beside(this UIElement source, UIElement element)
        {
            Grid board = new Grid();

            ColumnDefinition left = new ColumnDefinition();
            left.Width = new GridLength(0.5, GridUnitType.Star);
            ColumnDefinition right = new ColumnDefinition();
            right.Width = new GridLength(0.5, GridUnitType.Star);

            board.ColumnDefinitions.Add(left);
            board.ColumnDefinitions.Add(right);
            board.ShowGridLines = ShowGridLines;
            board.Children.Add(source);
            board.Children.Add(element);
            Grid.SetColumn(source, 0);
            Grid.SetColumn(element, 1);

            return board;

        }

        /*
         * up, below, 
         */
        public static UIElement Below(this UIElement source)
        {
            return Below(source.Clone(), source.Clone());
        }

        /// <summary>
        /// Two equal star rows: source takes the top half and element the bottom half, both added
        /// without cloning.
        /// </summary>
        public static UIElement Below(this UIElement source, UIElement element)
        {
            Grid board = new Grid();

            RowDefinition up = new RowDefinition();
            up.Height = new GridLength(0.5, GridUnitType.Star);
            RowDefinition down = new RowDefinition();
            down.Height = new GridLength(0.5, GridUnitType.Star);

            board.RowDefinitions.Add(up);
            board.RowDefinitions.Add(down);
            board.ShowGridLines = ShowGridLines;
            board.Children.Add(source);
            board.Children.Add(element);
            Grid.SetRow(source, 0);
            Grid.SetRow(element, 1);

            return board;

        }

        #endregion

        #region Transformations

        /* Flip (V)ertically! 
         */
        public static UIElement FlipV(this UIElement source)
        {
            // Cloning leaves the source untouched. The 0.5, 0.5 origin mirrors the element about
            // its own centre, so it stays in its cell instead of flipping about its top edge.
            UIElement target = source.Clone();

            target.RenderTransformOrigin = new Point(0.5, 0.5);
            TransformGroup tg;
            // A group already on the clone, as left by an earlier FlipV, FlipH, Scale, Skew or
            // Rotate, is extended so that transforms stack. For example, FlipV().FlipH() ends with
            // scales (1, -1) then (-1, 1), which is a half turn. Any other single transform is
            // replaced.
            if (target.RenderTransform is TransformGroup)
            {
                tg = target.RenderTransform as TransformGroup;
            }
            else
            {
                tg = new TransformGroup();

            }

            tg.Children.Add(new ScaleTransform(1, -1));

            target.RenderTransform = tg;

            return target;

        }

        /* Flip (H)orizontally
         */
        public static UIElement FlipH(this UIElement source)
        {
            UIElement target = source.Clone();

            target.RenderTransformOrigin = new Point(0.5, 0.5);
            TransformGroup tg;
            if (target.RenderTransform is TransformGroup)
            {
                tg = target.RenderTransform as TransformGroup;
            }
            else
            {
                tg = new TransformGroup();

            }

            tg.Children.Add(new ScaleTransform(-1, 1));



            target.RenderTransform = tg;

            return target;

        }

        /// <summary>
        /// Uniform render scale about the centre. Layout still reserves the original size, so n =
        /// 0.5 draws the picture at half size, centred in its full slot.
        /// </summary>
        public static UIElement Scale(this UIElement source, double n)
        {
            UIElement target = source.Clone();

            target.RenderTransformOrigin = new Point(0.5, 0.5);
            TransformGroup tg;
            if (target.RenderTransform is TransformGroup)
            {
                tg = target.RenderTransform as TransformGroup;
            }
            else
            {
                tg = new TransformGroup();

            }

            tg.Children.Add(new ScaleTransform(n, n));

            target.RenderTransform = tg;

            return target;
        }

        /// <summary>
        /// Unlike the other overload, this sets layout Width and Height rather than a transform,
        /// and only on FrameworkElements; any other UIElement comes back as a plain clone.
        /// </summary>
        public static UIElement Scale(this UIElement source, double width, double height)
        {
            UIElement target = source.Clone();
            if (target is FrameworkElement)
            {
                FrameworkElement element = target as FrameworkElement;
                element.Width = width;
                element.Height = height;

            }

            return target;
        }


        public static UIElement Skew(this UIElement source, double angleX, double angleY)
        {
            UIElement target = source.Clone();

            target.RenderTransformOrigin = new Point(0.5, 0.5);
            TransformGroup tg;
            if (target.RenderTransform is TransformGroup)
            {
                tg = target.RenderTransform as TransformGroup;
            }
            else
            {
                tg = new TransformGroup();

            }

            tg.Children.Add(new SkewTransform(angleX, angleY));

            target.RenderTransform = tg;

            return target;

        }

        /// <summary>
        /// Rotates a clone by angle degrees about (x, y), a point relative to the element's size:
        /// 0.5, 0.5 is the centre and 0, 0 the top-left corner.
        /// </summary>
        public static UIElement Rotate(this UIElement source, int angle, double x, double y)
        {
            UIElement target = source.Clone();

            target.RenderTransformOrigin = new Point(x, y);
            TransformGroup tg;
            if (target.RenderTransform is TransformGroup)
            {
                tg = target.RenderTransform as TransformGroup;
            }
            else
            {
                tg = new TransformGroup();

            }

            tg.Children.Add(new RotateTransform(angle));

            target.RenderTransform = tg;

            return target;

        }

        #endregion

        #region Pattern: Spine

     
        public static UIElement Spine(this UIElement source, int n, int angle)
        {
            // Pivots about the centre and fills a new Grid, where all copies share one cell and
            // overlap.
            return Spine(source, new Grid(), n, angle, 0.5, 0.5);
        }

        public static UIElement Spine(this UIElement source, int n, int angle, double x, double y)
        {
            return Spine(source, new Grid(), n, angle, x, y);
        }

        /// <summary>
        /// Adds n copies to panel in order, turned by 0, angle, 2 * angle and so on. For example, n
        /// = 3 and angle = 30 add 0, 30 and 60 degrees, with later copies drawn on top. n = 0 adds
        /// one plain clone, and a negative n adds one copy turned by angle * n. The given panel is
        /// filled and returned, so its type decides the layout.
        /// </summary>
        public static UIElement Spine(this UIElement source, Panel panel, int n, int angle, double x, double y)
        {
            // The pre-decrement means the copy added at this level uses the decremented n as its
            // multiplier; the recursion stops once it reaches zero, so the plain copy is added once.
            if (n > 0 && --n > 0)
            {
                Spine(source, panel, n, angle, x, y);
            }

            if (n == 0)
            {
                panel.Children.Add(source.Clone());
                return panel;
            }

            panel.Children.Add(source.Rotate(angle * n, x, y));

            return panel;
        }

        #endregion

        #region Border and Animation

        public static Border Border(this UIElement source)
        {
            // Wraps the source itself, not a clone, in a 3-unit yellow border, so the source must
            // not already have a parent.
            Border border = new Border();
            border.BorderThickness = new Thickness(3);
            border.BorderBrush = new SolidColorBrush(Colors.Yellow);
            border.Child = source;
            return border;
        }

        /* Animation show the picture draw up or left and standing. */
        public static void Animation(this FrameworkElement source, UIElement item)
        {
            Animation(source, item, 0);
        }

        /// <summary>
        /// Walks the logical tree depth first and adds 0.1 seconds to n before each child, so the
        /// delay grows along siblings and is passed down. The first child starts at 0.1, its first
        /// child at 0.2, and the root's second child also at 0.2.
        /// </summary>
        public static void Animation(this FrameworkElement source, UIElement item, double n)
        {
            if (source == null)
            {
                return;
            }

            // GetChildren also yields non-element content such as text; the cast then gives null,
            // and the recursive call returns at the null check above.
            foreach (var child in LogicalTreeHelper.GetChildren(source))
            {
                n += 0.1;
                Animation(child as FrameworkElement, item, n);

                // Only the exact type counts, not subclasses; item serves just as a sample of the
                // type that gets the fade.
                if (child is UIElement && child.GetType() == item.GetType())
                {

                    System.Windows.Media.Animation.DoubleAnimation doubleAnimation = new System.Windows.Media.Animation.DoubleAnimation();
                    doubleAnimation.To = 1;
                    doubleAnimation.From = 0;
                    doubleAnimation.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                    doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.2));
                    doubleAnimation.BeginTime = TimeSpan.FromSeconds(n);

                    // The storyboard names no target, so it animates the element whose trigger
                    // starts it.
                    System.Windows.Media.Animation.Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("(UIElement.Opacity)"));
                    System.Windows.Media.Animation.Storyboard storyBoard = new System.Windows.Media.Animation.Storyboard();
                    storyBoard.Children.Add(doubleAnimation);

                    System.Windows.Media.Animation.BeginStoryboard beginStoryboard = new System.Windows.Media.Animation.BeginStoryboard();
                    beginStoryboard.Storyboard = storyBoard;

                    EventTrigger eventTrigger = new EventTrigger();
                    eventTrigger.Actions.Add(beginStoryboard);
                    // Window.LoadedEvent is the Loaded event every FrameworkElement raises, so
                    // each fade starts when that child loads.
                    eventTrigger.RoutedEvent = Window.LoadedEvent;

                    (child as FrameworkElement).Triggers.Add(eventTrigger);
                }
            
            }
        }
        #endregion

        #region SicpAlgorithms

        /*
         * How do you handle the cases when it comes to "0"? 
         * The original SICP source code cause an error. 
         */
        public static UIElement RightSplit(this UIElement source, int n)
        {
            // Depth 0 or below ends the recursion with a plain clone rather than failing.
            if (n == 0 || n < 0)
            {
                return source.Clone();
            }

            // Each level holds the original plus two stacked copies of the smaller split, so the
            // picture uses 2^(n+1) - 1 clones. For n = 2 that is 7, at full, half and quarter
            // height along the right edge.
            UIElement right = RightSplit(source, --n);

            return Beside(source.Clone(), Below(right));

        }

        public static UIElement UpSplit(this UIElement source, int n)
        {
            if (n == 0 || n < 0)
            {
                return source.Clone();
            }

            // Mirrors RightSplit with rows and columns swapped, using the same 2^(n+1) - 1 clones.
            UIElement up = UpSplit(source, --n);

            // The original picture fills the top half, with two copies of the smaller split side
            // by side below it.
            return Below( source.Clone(), Beside( up ));

        }

        /// <summary>
        /// Builds a two by two grid: the original at the top left, two up splits at the bottom
        /// left, two right splits at the top right and a smaller corner split at the bottom right.
        /// </summary>
        public static UIElement CornerSplit(this UIElement source, int n)
        {
            if (n == 0 || n < 0)
            {
                return source.Clone();
            }

            // With n = 1 every recursive part is a plain clone, giving two side by side at the
            // bottom left, two stacked at the top right and the original at the top left and
            // bottom right.
            int number = n - 1;

            UIElement up = UpSplit(source, number);
            UIElement right = RightSplit(source, number);
            UIElement upLeft = Beside(up);
            UIElement rightDown = Below(right);

            UIElement corner = CornerSplit(source, number);

            // Below puts its first argument on top, so the original sits at the top of the left
            // column and the recursive corner at the bottom of the right column.
            return Beside(
                Below(source.Clone(), upLeft),
                Below(rightDown, corner)
);
        }

        public static UIElement BoxSplit(this UIElement source, int n)
        {
            // n is not checked here; CornerSplit turns n <= 0 into a plain clone, leaving four
            // mirrored copies.
            UIElement corner = CornerSplit(source, n);
            UIElement half = Beside(corner.FlipH(), corner);

            // The left half mirrors the corner split sideways and the upper row mirrors it top to
            // bottom, so all four originals meet at the centre.
            return Below(half.FlipV(), half);
        }



        #endregion

        /// <summary>
        /// Returns a function rather than a picture; each call applies tl, tr, bl and br to the
        /// same painter. Their results go straight into grids, so each function should return a new
        /// element without a parent, which is why the bottom-right functions below clone.
        /// </summary>
        public static Func<UIElement, UIElement> SquareOfFour(
            Func<UIElement,UIElement> tl,
            Func<UIElement, UIElement> tr,
            Func<UIElement, UIElement> bl,
            Func<UIElement, UIElement> br
            )
        {

            return (UIElement painter) =>
            {
                var top = Beside(tl(painter), tr(painter));
                var bottom = Beside(bl(painter), br(painter));

                return Below(top, bottom);
            };
        }

        public static UIElement FlippedPairs(this UIElement source)
        {
            // The original sits bottom right. The top right is mirrored top to bottom, the bottom
            // left left to right, and the top left both ways, which is a half turn.
            Func<UIElement, UIElement> flipPattern = PictureAPI.SquareOfFour (
                    tl => tl.FlipV().FlipH(),
                    tr => tr.FlipV(),
                    PictureAPI.FlipH,
                    br => br.Clone()
               );

            return flipPattern (source);
        }

        public static UIElement SquareLimit(this UIElement source, int n)
        {

            // Same quadrant pattern as FlippedPairs; n <= 0 gives four mirrored clones of the
            // source.
            Func<UIElement, UIElement> flipPattern = PictureAPI.SquareOfFour(
                    tl => tl.FlipV().FlipH(),
                    PictureAPI.FlipV,
                    PictureAPI.FlipH,
                    br => br.Clone()
               );

            // Each quadrant is a mirrored copy of the corner split, so the four originals meet at
            // the centre and the small detail converges on the outer edges.
            return flipPattern(CornerSplit(source, n));
            
        }

        #endregion
    }
}
