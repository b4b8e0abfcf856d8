/*
 * Hosts the named spine layout, hands it a picture via Element1, and wires three sliders to its
 * ReapetNumber, AngleX and AngleY properties, each updated as its slider moves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PicLangLib;

namespace TestPicLang.Demos
{
    public partial class Spine : UserControl
    {
        public Spine()
        {
            InitializeComponent();
            // All three handlers are attached after InitializeComponent, once the slider fields
            // exist.
            slReapetNumber.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slReapetNumber_ValueChanged);
            slAngleX.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slAngleX_ValueChanged);
            slAngleY.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slAngleY_ValueChanged);
        }
        public Spine(FrameworkElement elm)
            : this()
        {
            this.spine.Element1 = elm;
        }
        private void slAngleY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Angles are truncated to whole numbers, e.g. a slider value of -12.8 becomes -12.
            this.spine.AngleY = (int)slAngleY.Value;
        }

        private void slAngleX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.spine.AngleX = (int)slAngleX.Value;
        }

        private void slReapetNumber_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Same truncation applies here.
            this.spine.ReapetNumber = (int)slReapetNumber.Value;
        }
    }
}
