/*
 * Base Stylet screen for the shell's view models. It takes the window manager by constructor
 * injection, seeds Title from the app configuration service, and offers helpers to show windows,
 * show dialogs and close itself. Loading is a change-notifying flag that LoadingExecute raises
 * while a background task runs and always lowers afterwards, so views can bind a busy indicator to
 * it.
 */
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions;
using Infrastructure.Utils;
using Stylet;
using System;
using System.Threading.Tasks;

namespace IxsaRio.Core
{
    public class BaseViewModel : Screen
    {
        private bool loading;
        public bool Loading
        {
            get
            {
                return loading;
            }

            set
            {

                // Equal values return early, so bound views get no redundant change notice.
                if (value == this.loading)
                    return;
                this.loading = value;
                NotifyOfPropertyChange(() => this.Loading);
            }
        }

        protected IWindowManager WindowManager { get; set; }

        public BaseViewModel(IWindowManager windowManager)
        {
            WindowManager = windowManager;
            var appService = IoC.Get<IAppConfigService>();
            Title = appService.AppName;
        }

        string title;
        public string Title
        {
            get { return this.title; }
            set
            {
                if (string.Equals(this.title, value, StringComparison.Ordinal))
                    return;
                this.title = value;
                NotifyOfPropertyChange("Title");
            }
        }

        protected void ShowWindow(object viewModel)
        {
            // Marshals to the UI thread and waits, so code running on a worker thread, such as a
            // LoadingExecute action, can still open windows.
            Stylet.Execute.OnUIThreadSync(() =>
            {
                WindowManager.ShowWindow(viewModel);
            });
        }

        protected bool? ShowDialog(object viewModel)
        {
            return WindowManager.ShowDialog(viewModel);
        }

        protected void Close(bool? dialogResult = null)
        {
            Stylet.Execute.OnUIThreadSync(() =>
            {
                this.RequestClose(dialogResult);
            });
        }

        /// <summary>
        /// Being async void, the caller cannot await this call or see its errors. Exceptions from
        /// the action are logged, not rethrown, and Loading resets in finally either way.
        /// </summary>
        public async void LoadingExecute(Func<Task> action)
        {
            Loading = true;
            try
            {
                await Task.Run(action);
            }
            catch (Exception e)
            {

                LogUtil.WriteErrorLog(string.Format("加载问题{0}", e));
            }
            finally
            {
                Loading = false;
            }
        }
    }
}
