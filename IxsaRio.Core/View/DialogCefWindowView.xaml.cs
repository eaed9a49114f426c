/*
 * Code-behind for the dialog window; it only loads the XAML, which shows the view model's content.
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
