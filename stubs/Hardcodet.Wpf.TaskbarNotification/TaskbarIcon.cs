/*
 * Stand-in for the Hardcodet WPF NotifyIcon library, which the package registry does not serve: a
 * tray icon over WinForms' NotifyIcon with its tool tip and icon, a double-click command and the
 * element's context menu, opened by a right click.
 */
using System.Windows;
using System.Windows.Input;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement
    {
        private readonly System.Windows.Forms.NotifyIcon _notifyIcon = new System.Windows.Forms.NotifyIcon();

        public static readonly DependencyProperty DoubleClickCommandProperty =
            DependencyProperty.Register(nameof(DoubleClickCommand), typeof(ICommand), typeof(TaskbarIcon));

        public TaskbarIcon()
        {
            _notifyIcon.MouseDoubleClick += (s, e) =>
            {
                if (DoubleClickCommand?.CanExecute(null) == true)
                    DoubleClickCommand.Execute(null);
            };
            _notifyIcon.MouseUp += (s, e) =>
            {
                if (e.Button != System.Windows.Forms.MouseButtons.Right || ContextMenu == null)
                    return;
                ContextMenu.DataContext = DataContext;
                ContextMenu.IsOpen = true;
            };
        }

        public ICommand DoubleClickCommand
        {
            get => (ICommand)GetValue(DoubleClickCommandProperty);
            set => SetValue(DoubleClickCommandProperty, value);
        }

        public string ToolTipText
        {
            get => _notifyIcon.Text;
            set => _notifyIcon.Text = value;
        }

        public System.Drawing.Icon Icon
        {
            get => _notifyIcon.Icon;
            set
            {
                _notifyIcon.Icon = value;
                _notifyIcon.Visible = value != null;
            }
        }
    }
}
