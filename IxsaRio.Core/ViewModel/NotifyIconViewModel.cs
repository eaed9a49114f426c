/*
 * Supplies the tray icon's commands. Each property get builds a new DelegateCommand. One command
 * restores the main window from minimized, and the other shuts down the application.
 */
using IxsaRio.Basic;
using System.Windows;
using System.Windows.Input;

namespace IxsaRio.Core.ViewModel
{
    public class NotifyIconViewModel
    {
        /// <summary>
        /// Shows a window, if none is already open.
        /// </summary>
        public ICommand ShowWindowCommand
        {
            get
            {
                // Can execute only when a main window exists and is minimized; with no main window
                // the comparison is false.
                return new DelegateCommand
                {
                    CanExecuteFunc = () => Application.Current.MainWindow?.WindowState == WindowState.Minimized,
                    CommandAction = () =>
                    {
                        if (Application.Current.MainWindow != null)
                        {
                            // Restores to maximized, not to the state the window had before it was
                            // minimized.
                            Application.Current.MainWindow.WindowState = WindowState.Maximized;
                            Application.Current.MainWindow.ShowInTaskbar = true;
                            //应用程序处于活动状态
                            Application.Current.MainWindow.Topmost = true;
                            // Setting Topmost true and then false brings the window to the front
                            // without leaving it always on top.
                            Application.Current.MainWindow.Topmost = false;
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Shuts down the application.
        /// </summary>
        public ICommand ExitApplicationCommand
        {
            get
            {
                // Always enabled; shuts down the whole application.
                return new DelegateCommand { CommandAction = () => Application.Current.Shutdown() };
            }
        }
    }
}
