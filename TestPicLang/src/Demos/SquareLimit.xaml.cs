/*
 * Hosts the named squareLimit layout, giving it a picture via Element1 and updating its
 * ReapetNumber from a slider on every change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TestPicLang.Demos
{
    public partial class SquareLimit : UserControl
    {
        public SquareLimit()
        {
            InitializeComponent();
            // The slider exists only after InitializeComponent, so the handler is attached
            // afterwards.
            slReapetNumber.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slReapetNumber_ValueChanged);
        }
        public SquareLimit(FrameworkElement elm)
            : this()
        {
            squareLimit.Element1 = elm;
        }
        /// <summary>
        /// 重复次数改变
        /// </summary>
        void slReapetNumber_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Truncating cast: a slider value of 2.5 yields a ReapetNumber of 2.
            this.squareLimit.ReapetNumber = (int)slReapetNumber.Value;
        }
    }
}
