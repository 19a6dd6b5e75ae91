/*
 * Builds a JavaScript call from a function name and its arguments and runs it in the page. It
 * returns the JSON text that WebView2 gives as the script's result.
 */
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

/// <summary>
/// Web制御オブジェクトの拡張定義
/// </summary>
public static class Extensions
{
    /// <summary>
    ///  WebView2の拡張関数
    /// </summary>
    /// <param name="webView">WEbView2オブジェクト</param>
    /// <param name="functionName">関数名</param>
    /// <param name="parameters">パラメータ</param>
    /// <returns>Webのスクリプト関数の戻り値</returns>
    public static async Task<string> ExecuteScriptFunctionAsync(this WebView2 webView, string functionName, params object[] parameters)
    {
        string script = functionName + "(";
        for (int i = 0; i < parameters.Length; i++)
        {
            // Each argument is JSON-serialised, so strings are quoted and escaped:
            // ("removeMarker", "m1") becomes removeMarker("m1");. With no arguments the script is
            // just name();.
            script += JsonConvert.SerializeObject(parameters[i]);

            if (i < parameters.Length - 1)
            {
                script += ", ";
            }
        }

        script += ");";
        // Needs an existing CoreWebView2; a null one throws here.
        return await webView.CoreWebView2.ExecuteScriptAsync(script);
    }
}
