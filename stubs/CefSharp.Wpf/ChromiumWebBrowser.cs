/*
 * Plain stand-in for the CefSharp WPF browser control, a whole rendering engine that is not rebuilt
 * here: it shows the address it was given and renders nothing else; bound objects and scripts are
 * taken and dropped.
 */
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl
    {
        public ChromiumWebBrowser(string address)
        {
            Content = new TextBlock { Text = address };
        }

        public void RegisterJsObject(string name, object objectToBind, bool isAsync)
        {
        }

        public void ExecuteScriptAsync(string script)
        {
        }
    }
}
