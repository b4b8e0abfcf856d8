/*
 * Hosts a layout that takes no picture from outside; only InitializeComponent runs on
 * construction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TestPicLang.Demos
{
    public partial class FlippedPairs : UserControl
    {
        public FlippedPairs()
        {
            InitializeComponent();
        }
    }
}
