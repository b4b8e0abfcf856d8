/*
 * Hosts the named below layout; the one-argument constructor runs InitializeComponent first, so
 * the named field exists, then sets its Element1.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TestPicLang.Demos
{
    public partial class Below : UserControl
    {
        public Below()
        {
            InitializeComponent();
        }
        public Below(FrameworkElement elm)
            : this()
        {
            this.below.Element1 = elm;
        }
    }
}
