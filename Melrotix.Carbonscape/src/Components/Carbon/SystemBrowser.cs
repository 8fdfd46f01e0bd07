/*
 * Handles the browser step of an OpenID Connect sign-in by running a one-shot HTTP listener on the
 * loopback address and opening the system's default browser at the authorization URL. InvokeAsync
 * starts the listener before it launches the browser, waits for the first request that reaches the
 * prefix, answers it with a static confirmation page, and then stops the listener. The query
 * string of that request becomes the result. If the wait is broken by cancellation or by the
 * listener shutting down, the result is a user cancel.
 */
using Duende.IdentityModel.OidcClient.Browser;
using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Melrotix.Carbonscape.Components.Carbon
{

    public class SystemBrowser : IBrowser
    {
        /// <summary>
        /// Listener prefix built from the port. HttpListener requires a prefix to end with "/", so
        /// the trailing slash must stay.
        /// </summary>
        private readonly string _urlBase;
        private readonly int _port;
        public SystemBrowser(int port)
        {
            _port = port;
            _urlBase = $"http://127.0.0.1:{port}/";
        }

        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken)
        {
            // The listener starts before the browser opens, so a fast redirect cannot arrive
            // before anything is listening.
            using var listener = new HttpListener();
            listener.Prefixes.Add(_urlBase);
            listener.Start();

            // Cancelling stops the listener, which makes the pending GetContextAsync throw; the
            // catch below turns that into UserCancel. The registration is disposed when the method
            // returns, so a later cancel has no effect.
            using var cancellationRegistration = cancellationToken.Register(() => listener.Stop());

            // Open the default web browser with the authorization URL
            Process.Start(new ProcessStartInfo(options.StartUrl) { UseShellExecute = true });
            HttpListenerContext context = null;
            try
            {
                // Takes the first request on the prefix, whatever its path; only one request is
                // ever served.
                context = await listener.GetContextAsync();
            }
            catch (Exception ex) when (ex is System.Net.HttpListenerException || ex is ObjectDisposedException)
            {
                return new BrowserResult { ResultType = BrowserResultType.UserCancel };
            }
            if (context == null)
            {
                return new BrowserResult { ResultType = BrowserResultType.UserCancel };
            }
            // From here the result is Success unless something outside the guarded write throws.
            HttpListenerResponse response = null;
            try
            {
                response = context?.Response;
                string responseString = @"
<!DOCTYPE html>
<html lang='en'>
<head>
    <meta charset='UTF-8'>
    <title>Sign-in Complete</title>
    <style>
        body {
            background: #f4f6f8;
            font-family: 'Segoe UI', Arial, sans-serif;
            color: #222;
            display: flex;
            flex-direction: column;
            align-items: center;
            justify-content: center;
            height: 100vh;
            margin: 0;
        }
        .container {
            background: #fff;
            border-radius: 8px;
            box-shadow: 0 2px 8px rgba(0,0,0,0.07);
            padding: 32px 40px;
            text-align: center;
        }
        h1 {
            color: #2e7d32;
            margin-bottom: 12px;
        }
        p {
            margin-bottom: 0;
            font-size: 1.1em;
        }
        .close {
            margin-top: 24px;
            color: #888;
            font-size: 0.95em;
        }
        button {
            margin-top: 28px;
            padding: 10px 28px;
            font-size: 1em;
            background: #2e7d32;
            color: #fff;
            border: none;
            border-radius: 4px;
            cursor: pointer;
            transition: background 0.2s;
        }
        button:hover {
            background: #256026;
        }
    </style>
</head>
<body>
    <div class='container'>
        <h1>Sign-in Successful</h1>
        <p>You have successfully signed in.<br>You may now close this window.</p>
        <button onclick='window.close()'>Close Window</button>
    </div>
</body>
</html>
";
                // The length is set before the first write, because the response headers go out
                // with that write.
                byte[] buffer = Encoding.UTF8.GetBytes(responseString);
                response.ContentLength64 = buffer.Length;
                try
                {
                    // A failed write is ignored because the browser may already have gone away,
                    // and the sign-in data has already arrived in the request.
                    await response.OutputStream.WriteAsync(buffer, 0, buffer.Length);
                }
                catch (Exception ex) when (ex is System.Net.HttpListenerException || ex is ObjectDisposedException || ex is System.IO.IOException)
                {
                    // Ignore errors when writing to the response stream
                }
                finally
                {
                    // Closing the response finishes it, so the browser stops waiting.
                    try { response?.Close(); } catch { }
                }
            }
            finally
            {
                // The listener is stopped here once the page is sent; the using declaration
                // disposes it afterwards as well.
                try { listener?.Stop(); } catch { }
            }
            // Query includes its leading "?", for example "?code=…&state=…". Any error parameters
            // the server sent are carried in this same string.
            return new BrowserResult { Response = context?.Request.Url.Query ?? "", ResultType = BrowserResultType.Success };
        }
    }
}
