/*
 * Code-behind for the toolbar control, whose buttons call the view model's commands; the constructor
 * only loads the XAML and attaches no handlers.
 */
using IxsaRio.Basic.Extensions;
using IxsaRio.Basic.Utils;
using IxsaRio.Core.JsBridgeServices;
using IxsaRio.Core.Server;
using IxsaRio.Core.View.NoticeBoard;
using Hardcodet.Wpf.TaskbarNotification;
using Infrastructure;
using Panuon.UI.Silver;
using System.Windows;
using System.Windows.Controls;

namespace IxsaRio.Core.View
{
    /// <summary>
    /// ToolBarView.xaml 的交互逻辑
    /// </summary>
    public partial class ToolBarView : UserControl
    {
        public ToolBarView()
        {
            InitializeComponent();            
        }
    }
}
