/*
 * Stand-in for the Panuon.UI.Silver control library, which the package registry does not serve:
 * MessageBoxX over WPF's MessageBox (its look settings are kept but not drawn), the colour and
 * brush helpers, and the tab-removed event that a tab raises when its close button (RemoveCommand) is pressed.
 */
using Panuon.UI.Silver.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Panuon.UI.Silver
{
    public enum MessageBoxStyle
    {
        ConsoleStyle
    }

    public static class MessageBoxX
    {
        public static MessageBoxResult Show(string message, string title = null, Window owner = null, MessageBoxButton messageBoxButton = MessageBoxButton.OK, MessageBoxXConfigurations configurations = null)
        {
            return owner == null
                ? MessageBox.Show(message, title ?? "", messageBoxButton)
                : MessageBox.Show(owner, message, title ?? "", messageBoxButton);
        }
    }

    public static class Extension
    {
        public static Color ToColor(this string color)
        {
            return (Color)ColorConverter.ConvertFromString(color);
        }

        public static SolidColorBrush ToBrush(this Color color)
        {
            return new SolidColorBrush(color);
        }
    }

    public static class TabControlHelper
    {
        public static readonly RoutedEvent RemovedEvent = EventManager.RegisterRoutedEvent(
            "Removed", RoutingStrategy.Bubble, typeof(TabItemRemovedEventHandler), typeof(TabControlHelper));

        /// <summary>
        /// The command of a close button inside a tab: the tab raises RemovedEvent with itself.
        /// </summary>
        public static readonly RoutedCommand RemoveCommand = new RoutedCommand();

        static TabControlHelper()
        {
            CommandManager.RegisterClassCommandBinding(typeof(TabItem), new CommandBinding(RemoveCommand,
                (s, e) => ((TabItem)s).RaiseEvent(new TabItemRemovedEventArgs(RemovedEvent, (TabItem)s))));
        }

        public static void AddRemovedHandler(DependencyObject d, TabItemRemovedEventHandler handler)
        {
            (d as UIElement)?.AddHandler(RemovedEvent, handler);
        }
    }
}

namespace Panuon.UI.Silver.Core
{
    public delegate void TabItemRemovedEventHandler(object sender, TabItemRemovedEventArgs e);

    public class TabItemRemovedEventArgs : RoutedEventArgs
    {
        public TabItemRemovedEventArgs(RoutedEvent routedEvent, TabItem removedItem) : base(routedEvent)
        {
            RemovedItem = removedItem;
        }

        public TabItem RemovedItem { get; }
    }

    public class MessageBoxXConfigurations
    {
        public Brush ButtonBrush { get; set; }
        public MessageBoxStyle MessageBoxStyle { get; set; }
        public string YesButton { get; set; }
        public string NoButton { get; set; }
    }
}
