/*
 * Code-behind for an empty dialog window; it only loads the XAML, which holds a bare grid.
 */
using System.Windows;

namespace IxsaRio.Core.View
{
    /// <summary>
    /// DialogCefWindowView.xaml 的交互逻辑
    /// </summary>
    public partial class DialogCefWindowView : Window
    {
        public DialogCefWindowView()
        {
            InitializeComponent();
           
        }
    }
}
