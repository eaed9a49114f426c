/*
 * Stand-in for Stylet's XAML joins: View.Model places the view of a view model (found by naming
 * convention) inside a ContentControl, and the Action markup extension calls a view-model method
 * from a command or an event.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Stylet
{
    public static class View
    {
        public static readonly DependencyProperty ActionTargetProperty = DependencyProperty.RegisterAttached(
            "ActionTarget", typeof(object), typeof(View), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static object GetActionTarget(DependencyObject obj) => obj.GetValue(ActionTargetProperty);

        public static void SetActionTarget(DependencyObject obj, object value) => obj.SetValue(ActionTargetProperty, value);

        public static readonly DependencyProperty ModelProperty = DependencyProperty.RegisterAttached(
            "Model", typeof(object), typeof(View), new PropertyMetadata(null, (d, e) =>
            {
                if (d is ContentControl host)
                    host.Content = e.NewValue == null ? null : CreateView(e.NewValue, false);
            }));

        public static object GetModel(DependencyObject obj) => obj.GetValue(ModelProperty);

        public static void SetModel(DependencyObject obj, object value) => obj.SetValue(ModelProperty, value);

        /// <summary>
        /// The view of X.ViewModel.FooViewModel is X.View.FooView, in the view model's assembly.
        /// </summary>
        internal static FrameworkElement CreateView(object viewModel, bool isDialog)
        {
            var viewName = viewModel.GetType().FullName.Replace("ViewModel", "View");
            var viewType = viewModel.GetType().Assembly.GetType(viewName)
                ?? throw new InvalidOperationException($"Unable to find a view for {viewModel.GetType().FullName}: {viewName}");
            var view = (FrameworkElement)Activator.CreateInstance(viewType);
            if (viewModel is Screen screen)
            {
                screen.AttachView(view, isDialog);
            }
            else
            {
                view.DataContext = viewModel;
                SetActionTarget(view, viewModel);
            }
            return view;
        }
    }

    /// <summary>
    /// {s:Action MethodName}: on a command property it gives a command whose parameter is handed to
    /// a one-parameter method; on an event it calls the method with () or (sender, e).
    /// </summary>
    public class ActionExtension : MarkupExtension
    {
        public ActionExtension(string method)
        {
            Method = method;
        }

        public string Method { get; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var target = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            var element = target.TargetObject as DependencyObject;
            switch (target.TargetProperty)
            {
                case DependencyProperty property when property.PropertyType == typeof(ICommand):
                    return new ActionCommand(() => Find(element), Method);
                case EventInfo eventInfo:
                    return Handler(eventInfo.EventHandlerType, element);
                default:
                    return this;
            }
        }

        private object Find(DependencyObject element)
        {
            var owner = element == null ? null : View.GetActionTarget(element) ?? (element as FrameworkElement)?.DataContext;
            return owner ?? throw new InvalidOperationException($"No target for action {Method}");
        }

        private Delegate Handler(Type handlerType, DependencyObject element)
        {
            Action<object, EventArgs> invoke = (sender, e) => Invoke(Find(element), Method, sender, e, null);
            return Delegate.CreateDelegate(handlerType, invoke.Target, invoke.Method);
        }

        internal static void Invoke(object owner, string name, object sender, EventArgs e, object parameter)
        {
            var method = owner.GetType().GetMethod(name) ?? throw new InvalidOperationException($"{owner.GetType().Name} has no method {name}");
            var count = method.GetParameters().Length;
            var arguments = e == null
                ? new[] { parameter }.Take(count).ToArray()
                : count == 2 ? new[] { sender, e } : new object[0];
            method.Invoke(owner, arguments);
        }

        private class ActionCommand : ICommand
        {
            private readonly Func<object> _owner;
            private readonly string _method;

            public ActionCommand(Func<object> owner, string method)
            {
                _owner = owner;
                _method = method;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter) => Invoke(_owner(), _method, null, null, parameter);
        }
    }
}
