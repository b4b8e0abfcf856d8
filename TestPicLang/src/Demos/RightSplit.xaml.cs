/*
 * Hosts the named rightSplit layout: a picture goes in through Element1 and a slider drives its
 * ReapetNumber, pushed on each value change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PicLangLib;

namespace TestPicLang.Demos
{
    public partial class RightSplit : UserControl
    {
        public RightSplit()
        {
            InitializeComponent();
            // Hooked up only after InitializeComponent, which is what assigns the slReapetNumber
            // field.
            slReapetNumber.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slReapetNumber_ValueChanged);
        }
        public RightSplit(FrameworkElement elm)
            : this()
        {
            rightSplit.Element1 = elm;

        }

        /// <summary>
        /// 重复次数改变
        /// </summary>
        void slReapetNumber_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Casting to int drops the fraction, so 5.9 on the slider gives ReapetNumber 5.
            this.rightSplit.ReapetNumber = (int)slReapetNumber.Value;
        }
    }
}
