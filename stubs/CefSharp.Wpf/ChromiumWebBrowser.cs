/*
 * Plain stand-in for the CefSharp WPF browser control, a whole rendering engine that is not rebuilt
 * here: it shows the address it was given, keeps the objects bound for the page's scripts and the
 * scripts sent to the page, and renders nothing else.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl
    {
        public ChromiumWebBrowser(string address)
        {
            Address = address;
            Content = new TextBlock { Text = address };
        }

        public string Address { get; }

        public Dictionary<string, object> BoundObjects { get; } = new Dictionary<string, object>();

        public List<string> ExecutedScripts { get; } = new List<string>();

        public void RegisterJsObject(string name, object objectToBind, bool isAsync)
        {
            BoundObjects[name] = objectToBind;
        }

        public void ExecuteScriptAsync(string script)
        {
            ExecutedScripts.Add(script);
        }
    }
}
