/*
 * Hosts the named upSplit layout; a picture is set through Element1 and a slider's value is copied
 * into ReapetNumber as it changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TestPicLang.Demos
{
    public partial class UpSplit : UserControl
    {
        public UpSplit()
        {
            InitializeComponent();
            // Attached after InitializeComponent, which is what assigns slReapetNumber.
            slReapetNumber.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slReapetNumber_ValueChanged);
        }
        public UpSplit(FrameworkElement elm)
            : this()
        {
            upSplit.Element1 = elm;

        }

        /// <summary>
        /// 重复次数改变
        /// </summary>
        void slReapetNumber_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The (int) cast cuts off the fraction, so 4.2 becomes 4.
            this.upSplit.ReapetNumber = (int)slReapetNumber.Value;
        }
    }
}
