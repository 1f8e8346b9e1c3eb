// Stand-in for a web browser engine, for Mono's WebBrowser control on a machine without one.
// Mono loads it when MONO_BROWSER_ENGINE=webkit and this assembly (mono-webkit) is on MONO_PATH.
// It renders nothing: it fetches a page over HTTP, raises the load events that the control turns
// into DocumentCompleted, and answers GetElementById(id).InnerText from the page's HTML. An address
// that can't be fetched gives an empty error page, as a browser would show one.
using System;
using System.IO;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser
    {
        private string url;
        private string html = "";

        public bool Load(IntPtr handle, int width, int height) { return true; }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { throw new NotImplementedException(); }
        public void Render(string html) { throw new NotImplementedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotImplementedException(); }
        public void ExecuteScript(string script) { throw new NotImplementedException(); }

        public bool Initialized { get { return true; } }
        public IWindow Window { get { throw new NotImplementedException(); } }
        public IDocument Document { get { return url == null ? null : (IDocument)new Dom(typeof(IDocument), this, null).GetTransparentProxy(); } }
        public bool Offline { get; set; }
        public INavigation Navigation { get { return (INavigation)new Dom(typeof(INavigation), this, null).GetTransparentProxy(); } }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        /// <summary>
        /// Fetches address on a pool thread and raises the load events on the caller's thread.
        /// </summary>
        private void go(string address)
        {
            SynchronizationContext ui = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(delegate
            {
                Uri uri;
                string page = "";
                if (!Uri.TryCreate(address, UriKind.Absolute, out uri))
                    uri = new Uri("about:error");
                else
                {
                    try
                    {
                        using (WebResponse response = WebRequest.Create(uri).GetResponse())
                        using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                            page = reader.ReadToEnd();
                    }
                    catch (System.Exception) { }
                }
                ui.Post(delegate
                {
                    string shown = uri.ToString();
                    if (LoadStarted != null) LoadStarted(this, new LoadStartedEventArgs(shown, ""));
                    url = shown;
                    html = page;
                    if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(shown));
                    if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(shown));
                }, null);
            });
        }

        /// <summary>
        /// The text inside the element whose id is given, tags removed and entities decoded, or
        /// null when the page has no such element.
        /// </summary>
        private string innerText(string id)
        {
            Match open = Regex.Match(html, "<(\\w+)[^>]*\\sid\\s*=\\s*[\"']?" + Regex.Escape(id) + "[\"'\\s>/]", RegexOptions.IgnoreCase);
            if (!open.Success)
                return null;
            int start = html.IndexOf('>', open.Index) + 1;
            int depth = 1, end = start;
            Regex tag = new Regex("<(/?)" + open.Groups[1].Value + "\\b[^>]*>", RegexOptions.IgnoreCase);
            for (Match m = tag.Match(html, start); m.Success; m = m.NextMatch())
            {
                end = m.Index;
                depth += m.Groups[1].Value.Length == 0 ? 1 : -1;
                if (depth == 0)
                    break;
            }
            if (depth != 0)
                end = html.Length;
            return WebUtility.HtmlDecode(Regex.Replace(html.Substring(start, end - start), "<[^>]*>", ""));
        }

        /// <summary>
        /// The navigation, the document and its elements: the members that the WinForms control
        /// calls, by name; any other throws NotImplementedException.
        /// </summary>
        private class Dom : RealProxy
        {
            private readonly WebBrowser browser;
            private readonly string text;

            public Dom(Type type, WebBrowser browser, string text) : base(type)
            {
                this.browser = browser;
                this.text = text;
            }

            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                object result = null;
                switch (call.MethodName)
                {
                    case "Go":
                        if (!(call.InArgs[0] is string))
                            goto default;
                        browser.go((string)call.InArgs[0]);
                        break;
                    case "Reload":
                        // Mono's control reloads whenever it is refreshed, e.g. when a dialog
                        // disables its window; with nothing rendered, the loaded page stays.
                        break;
                    case "get_Url":
                        result = browser.url;
                        break;
                    case "GetElementById":
                        string found = browser.innerText((string)call.InArgs[0]);
                        result = found == null ? null : new Dom(typeof(IElement), browser, found).GetTransparentProxy();
                        break;
                    case "get_InnerText":
                        result = text;
                        break;
                    case "GetHashCode":
                        result = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
                        break;
                    case "Equals":
                        result = ReferenceEquals(GetTransparentProxy(), call.InArgs[0]);
                        break;
                    default:
                        return new ReturnMessage(new NotImplementedException(call.MethodName), call);
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
