/*
 * Keeps one TabControl in step with a set of IViewContent views. Each tab stores its view in Tag,
 * and the service tracks the current view so that switching tabs calls Activated on the new view
 * and Deactivated on the old one. Initialize must run once with the container before any open
 * call, since the open and switch methods all use that field. Views can be opened by reference,
 * reopened by display name with fresh content, or opened with empty content that is filled from
 * GetContent when the tab is selected.
 */
using System.Windows;
using System.Windows.Controls;
using IxsaRio.Core.Extension;
using Panuon.UI.Silver;
using Panuon.UI.Silver.Core;

namespace IxsaRio.Core.Server
{
    public class ViewContentManagerService
    {
        /// <summary>
        /// Set once by the static constructor; the private constructor prevents any other instance
        /// from being created.
        /// </summary>
        public static ViewContentManagerService Instance { get; private set; }

        private ViewContentManagerService()
        {
        }

        static ViewContentManagerService()
        {
            Instance = new ViewContentManagerService();
        }

        private TabControl _container;


        public void Initialize(TabControl mainContainer)
        {
            _container = mainContainer;
            _container.SelectionChanged += Container_SelectionChanged;
            // Registers with TabControlHelper so that tab-removal events raised by the control
            // reach TabCloseHandler.
            TabControlHelper.AddRemovedHandler(_container, TabCloseHandler);
        }

        private void Container_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also bubbles up from selectors inside tab content, so the handler
            // reads the container's own selection, and the comparison with _currentView keeps such
            // events from switching to the same view again.
            if (!(_container.SelectedItem is TabItem item))
                return;

            var view = item.Tag as IViewContent;

            if (_currentView != view)
            {
                SwitchView(view, item);
            }
        }


        private void TabCloseHandler(object sender, TabItemRemovedEventArgs e)
        {
            var view = e.RemovedItem.Tag as IViewContent;
            // The tab is removed from Items before the view's Closed runs, and a tab whose Tag is
            // not an IViewContent is still removed.
            _container.Items.Remove(e.RemovedItem);
            if (view != null)
            {
                Close(view);
            }
        }


        /// <summary>
        /// Holds the view most recently opened or switched to; it stays null until the first one.
        /// </summary>
        private IViewContent _currentView;


        public bool OpenReTab(IViewContent view, Visibility visibility = Visibility.Visible)
        {
            if (view != null)
            {
                // Matches by header text rather than by reference, so an existing tab with the
                // same DisplayName is removed and replaced by a new tab with newly built content,
                // even if it belonged to another view instance.
                var item = FindTabByName(view);


                if (item != null)
                {
                    _container.Items.Remove(item);
                }
                item = new TabItem()
                {
                    Tag = view,
                    Header = view.DisplayName,
                    Content = view.GetContent(),
                    IsSelected = true,
                    Visibility = visibility,
                    Width = 200,
                };
                _container.Items.Add(item);

                // Activation is swapped only when another view is already current, so on the very
                // first open neither Activated nor Deactivated is called here. If the selection
                // handler has already switched to this view, _currentView equals view and the
                // block is skipped.
                if (_currentView != null && _currentView != view)
                {
                    _currentView.Deactivated();
                    view.Activated();
                }

                _currentView = view;
            }

            return true;
        }


        /// <summary>
        /// 查找名字相同的窗口
        /// </summary>
        private TabItem FindTabByName(IViewContent view)
        {
            foreach (TabItem item in _container.Items)
            {
                // Header was set from DisplayName, so for tabs created here ToString returns that
                // text.
                if (item.Header.ToString() == view.DisplayName)
                {
                    return item;
                }
            }

            return null;
        }


        public bool OpenNewTab(IViewContent view, Visibility visibility  = Visibility.Visible)
        {
            if (view != null)
            {
                // Matches by reference on Tag, so reopening the same instance only reselects its
                // tab, while another instance with the same name gets a second tab.
                var item = FindTab(view);


                if (item != null)
                {
                    item.IsSelected = true;
                }
                else
                {
                    item = new TabItem()
                    {
                        Tag = view,
                        Header = view.DisplayName,
                        Content = view.GetContent(),
                        IsSelected = true,
                        Visibility = visibility,
                        Width = 200,
                    };
                    _container.Items.Add(item);
                }

                if (_currentView != null && _currentView != view)
                {
                    _currentView.Deactivated();
                    view.Activated();
                }

                _currentView = view;
            }

            return true;
        }

        public bool OpenNewNullTab(IViewContent view, Visibility visibility  = Visibility.Visible)
        {
            if (view != null)
            {
                var item = FindTab(view);


                if (item != null)
                {
                    item.IsSelected = true;
                }
                else
                {
                    // Content is left null here; SwitchView calls GetContent when this tab is
                    // selected and its content is still empty.
                    item = new TabItem()
                    {
                        Tag = view,
                        Header = view.DisplayName,
                        Content = null,
                        IsSelected = true,
                        Visibility = visibility,
                        Width = 200,
                    };
                    _container.Items.Add(item);
                }

                if (_currentView != null && _currentView != view)
                {
                    _currentView.Deactivated();
                    view.Activated();
                }

                _currentView = view;
            }

            return true;
        }


        private TabItem FindTab(IViewContent view)
        {
            foreach (TabItem item in _container.Items)
            {
                if (item.Tag == view)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Always returns true, and calls the view's Activated only when the view is not null.
        /// </summary>
        public bool Activated(IViewContent view)
        {
            if (view != null)
            {
                view.Activated();
            }

            return true;
        }

        private bool SwitchView(IViewContent view, TabItem item)
        {
            if (view != null)
            {
                // The new view is activated before the previous one is deactivated.
                view.Activated();
            }

            _currentView?.Deactivated();
            _currentView = view;

            // Content that is already built is kept, so this path calls GetContent at most once
            // per tab.
            if (item.Content != null)
            {
                return true;
            }

            if (view != null)
            {
                item.Content = view.GetContent();
            }

            return true;
        }

        /// <summary>
        /// Only tells the view that it closed; removing its tab is left to the caller, as
        /// TabCloseHandler does, and _currentView is not changed.
        /// </summary>
        public bool Close(IViewContent view)
        {
            if (view != null)
            {
                view.Closed();
            }


            return true;
        }
    }
}
