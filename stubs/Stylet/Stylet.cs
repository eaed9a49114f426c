/*
 * Stand-in for the MVVM part of the Stylet package, which the package registry does not serve:
 * change notification, screens, a window manager that finds a view by naming convention, the UI
 * thread helper, a bindable collection and the bootstrapper that builds the container and shows
 * the root view model. Only the members the program calls.
 */
using StyletIoC;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Threading;

namespace Stylet
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyOfPropertyChange(string propertyName = "")
        {
            OnPropertyChanged(propertyName);
        }

        public virtual void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class Screen : PropertyChangedBase
    {
        private object _window;
        private bool _isDialog;

        internal void AttachView(FrameworkElement view, bool isDialog = false)
        {
            view.DataContext = this;
            View.SetActionTarget(view, this);
            view.Loaded += (s, e) => OnViewLoaded();
            _window = view as Window;
            _isDialog = isDialog;
        }

        protected virtual void OnViewLoaded()
        {
        }

        public virtual void RequestClose(bool? dialogResult = null)
        {
            if (!(_window is Window window))
                return;
            if (_isDialog && dialogResult != null)
                window.DialogResult = dialogResult;
            else
                window.Close();
        }
    }

    public interface IWindowManager
    {
        void ShowWindow(object viewModel);
        bool? ShowDialog(object viewModel);
    }

    public class WindowManager : IWindowManager
    {
        public void ShowWindow(object viewModel)
        {
            CreateWindow(viewModel, false).Show();
        }

        public bool? ShowDialog(object viewModel)
        {
            return CreateWindow(viewModel, true).ShowDialog();
        }

        private static Window CreateWindow(object viewModel, bool isDialog)
        {
            var window = (Window)View.CreateView(viewModel, isDialog);
            if (isDialog && Application.Current?.MainWindow != null && Application.Current.MainWindow != window)
                window.Owner = Application.Current.MainWindow;
            return window;
        }
    }

    public static class Execute
    {
        internal static Dispatcher Dispatcher { get; set; }

        public static void OnUIThreadSync(Action action)
        {
            if (Dispatcher == null || Dispatcher.CheckAccess())
                action();
            else
                Dispatcher.Invoke((Delegate)action);
        }
    }

    /// <summary>
    /// Makes its changes on the UI thread, so a collection bound to a view may be changed from any thread.
    /// </summary>
    public class BindableCollection<T> : ObservableCollection<T>
    {
        protected override void InsertItem(int index, T item) => Execute.OnUIThreadSync(() => base.InsertItem(index, item));

        protected override void RemoveItem(int index) => Execute.OnUIThreadSync(() => base.RemoveItem(index));

        protected override void SetItem(int index, T item) => Execute.OnUIThreadSync(() => base.SetItem(index, item));

        protected override void MoveItem(int oldIndex, int newIndex) => Execute.OnUIThreadSync(() => base.MoveItem(oldIndex, newIndex));

        protected override void ClearItems() => Execute.OnUIThreadSync(() => base.ClearItems());
    }

    public abstract class Bootstrapper<TRootViewModel> where TRootViewModel : class
    {
        protected StyletIoC.IContainer Container { get; private set; }

        public void Start(string[] args)
        {
            Execute.Dispatcher = Dispatcher.CurrentDispatcher;
            OnStart();
            var builder = new StyletIoCBuilder();
            builder.Assemblies.Add(GetType().Assembly);
            builder.Bind<IWindowManager>().To<WindowManager>().InSingletonScope();
            ConfigureIoC(builder);
            Container = builder.BuildContainer();
            Configure();
            Container.Get<IWindowManager>().ShowWindow(Container.Get<TRootViewModel>());
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void ConfigureIoC(IStyletIoCBuilder builder)
        {
        }

        protected virtual void Configure()
        {
        }
    }
}
