/*
 * Stand-in for Microsoft.Web.WebView2 (Core and WinForms), the Edge WebView2 browser host, which
 * has no runtime on Linux. It runs no page. A navigation completes at once; a local page that
 * exists posts "KidouOK", as the map page ResTempl/index.html does when it has loaded. Each script
 * is recorded, printed on standard output and answered "null"; a script that is a call to
 * window.chrome.webview.postMessage(text) posts the text back, as the page does for a clicked marker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace Microsoft.Web.WebView2.Core
{
    /// <summary>ブラウザ環境(代替)</summary>
    public class CoreWebView2Environment
    {
        /// <summary>この代替のバージョンを返す(ランタイムは常にある)</summary>
        public static string GetAvailableBrowserVersionString(string browserExecutableFolder = null)
        {
            // Returns this assembly's version, so a runtime always appears to be installed; the
            // real method returns the installed Edge WebView2 runtime version and throws when
            // there is none.
            return typeof(CoreWebView2Environment).Assembly.GetName().Version.ToString();
        }

        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    /// <summary>ブラウザ本体(代替): スクリプトを記録して出力する</summary>
    public class CoreWebView2
    {
        private static readonly Regex postMessage = new Regex(@"^window\.chrome\.webview\.postMessage\((.*)\);?$", RegexOptions.Singleline);

        private readonly Action<string> post;

        internal CoreWebView2(Action<string> post)
        {
            this.post = post;
        }

        /// <summary>実行を頼まれたスクリプト(順に)</summary>
        public List<string> ExecutedScripts { get; } = new List<string>();

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            ExecutedScripts.Add(javaScript);
            Console.WriteLine(javaScript);
            Match m = postMessage.Match(javaScript.Trim());
            if (m.Success)
            {
                post(JsonConvert.DeserializeObject<string>(m.Groups[1].Value));
            }
            return Task.FromResult("null");
        }

        public Task<string> CallDevToolsProtocolMethodAsync(string methodName, string parametersAsJson)
        {
            // Sends nothing and always answers an empty JSON object, unlike WebView2, which
            // returns the DevTools method's result.
            return Task.FromResult("{}");
        }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        private readonly string message;

        internal CoreWebView2WebMessageReceivedEventArgs(string message)
        {
            this.message = message;
        }

        public string TryGetWebMessageAsString()
        {
            return message;
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>WebView2コントロール(代替): 無地の面を描くだけ</summary>
    public class WebView2 : Control, ISupportInitialize
    {
        private Uri source;

        public object CreationProperties { get; set; }

        public Color DefaultBackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public double ZoomFactor { get; set; } = 1;

        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        /// <summary>表示するアドレス。同じアドレスを入れても遷移しない</summary>
        public Uri Source
        {
            get { return source; }
            set
            {
                if (source?.AbsoluteUri != value.AbsoluteUri)
                {
                    source = value;
                    Reload();
                }
            }
        }

        /// <summary>
        /// Ignores the environment argument; the real control creates its browser from it.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            CoreWebView2 ??= new CoreWebView2(Post);
            return Task.CompletedTask;
        }

        /// <summary>今のアドレスを読み直す。ローカルのページは読み込み後に"KidouOK"を送る</summary>
        public void Reload()
        {
            Uri page = source;
            if (page == null)
            {
                return;
            }
            BeginInvoke((Action)(() =>
            {
                if (page.IsFile && File.Exists(page.LocalPath))
                {
                    Post("KidouOK");
                }
                NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
            }));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void Post(string message)
        {
            BeginInvoke((Action)(() => WebMessageReceived?.Invoke(this, new CoreWebView2WebMessageReceivedEventArgs(message))));
        }
    }
}
