/*
 * Hosts the named cornerSplit layout, passes it a picture through Element1, and feeds a slider's
 * value into its ReapetNumber while the slider moves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TestPicLang.Demos
{
    public partial class CornerSplit : UserControl
    {
        public CornerSplit()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, because the slider field is only assigned
            // there.
            slReapetNumber.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slReapetNumber_ValueChanged);
        }
        public CornerSplit(FrameworkElement elm)
            : this()
        {
            cornerSplit.Element1 = elm;
            
        }
        /// <summary>
        /// 重复次数改变
        /// </summary>
        void slReapetNumber_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates, so a slider value of 3.7 sets ReapetNumber to 3.
            this.cornerSplit.ReapetNumber = (int)slReapetNumber.Value;
        }
    }
}
