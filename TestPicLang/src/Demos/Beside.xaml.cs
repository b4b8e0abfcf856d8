/*
 * Hosts the named beside layout; the picture constructor chains to the default one so
 * InitializeComponent creates beside before Element1 is assigned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TestPicLang.Demos
{
    public partial class Beside : UserControl
    {
        public Beside()
        {
            InitializeComponent();
        }
        public Beside(FrameworkElement elm)
            : this()
        {
            this.beside.Element1 = elm;
        }
    }
}
