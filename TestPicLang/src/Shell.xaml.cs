/*
 * Builds the main view from a tree menu: picking an item whose header is a picture stores a
 * size-free clone of it, and picking an item whose header names a layout puts that demo control,
 * fed with the stored clone, into brMain. The stored picture persists between selections, so one
 * picture can be shown in several layouts in turn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PictureAPI = PicLangLib.PictureAPI;
using TestPicLang.Demos;


namespace TestPicLang
{
    public partial class Shell : UserControl
    {
        /// <summary>
        /// Last picked picture, null until a picture item is chosen; six of the layouts receive
        /// this same instance.
        /// </summary>
        FrameworkElement myContent = null;
        FrameworkElement spineContent = null;
        public Shell()
        {
            InitializeComponent();
        }

        //点击树形菜单
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem tvi = e.NewValue as TreeViewItem;
            if (tvi == null) return;
            if (tvi.Header is FrameworkElement)//多分支
            {
                myContent = PictureAPI.Clone(tvi.Header as FrameworkElement);
                // NaN is Auto size, so the clone fills whatever room the layout gives it instead
                // of the size set on the header.
                myContent.Width = Double.NaN;
                myContent.Height = Double.NaN;
            }
            if (brMain == null) return;
            // A picture header is not a string, so it matches no case and only the layout refresh
            // below runs.
            switch (tvi.Header as string)
            {
                case "Below"://元素上下叠加组合
                    brMain.Child = new Below(myContent);
                    break;
                case "Beside"://元素左右叠加组合
                    brMain.Child = new Beside(myContent);
                    break;
                case "RightSplit"://右拆分
                    brMain.Child = new RightSplit(myContent);
                    break;
                case "UpSplit"://上拆分
                    brMain.Child = new UpSplit(myContent);
                    break;
                case "SquareLimit"://方拆分
                    brMain.Child = new SquareLimit(myContent);
                    break;
                case "CornerSplit":
                    brMain.Child = new CornerSplit(myContent);
                    break;
                case "FlippedPairs"://垂直方向复制和映像组合
                    {
                        // This layout ignores the picked picture.
                        brMain.Child = new FlippedPairs();
                    }
                    break;
                case "Spine I"://镜像、缩放和复制
                    // Spine gets its own fixed 100x100 clone, so the shared source keeps its NaN
                    // size for the other layouts. With no picture picked yet it gets null, as the
                    // other layouts do.
                    if (myContent == null) { brMain.Child = new Spine(null); break; }
                    spineContent = PictureAPI.Clone(myContent);
                    spineContent.Width = 100;
                    spineContent.Height = 100;
                    brMain.Child = new Spine(spineContent);
                    break;
            }
            brMain.UpdateLayout();
        }
    }
}
