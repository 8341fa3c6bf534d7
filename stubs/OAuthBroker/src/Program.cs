// Stand-in for the OAuth web app the add-in signs in through (its OAuth-App-Url), on loopback:
//   GET /Connect/{Google|Microsoft}?redirect_uri=...  issues new tokens and posts them to
//       redirect_uri as the form body OAuthManager reads (AccessToken, RefreshToken, ExpiryTime);
//   GET /Refresh/{Google|Microsoft}?refresh_token=... answers new tokens as JSON for a refresh
//       token it issued for that provider, and an error for any other.
// Usage: OAuthBroker.exe [port]   (5099 by default)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace OAuthBroker
{
    static class Program
    {
        private static readonly ConcurrentDictionary<string, string> RefreshTokens = new ConcurrentDictionary<string, string>();
        private static readonly HttpClient Client = new HttpClient();

        static void Main(string[] args)
        {
            string prefix = $"http://127.0.0.1:{(args.Length > 0 ? args[0] : "5099")}/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("OAuth broker listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            string provider = path.Length == 2 ? path[1] : "";
            int status = 404;
            string body = "Not found";
            try
            {
                if (provider != "Google" && provider != "Microsoft")
                {
                }
                else if (path[0] == "Connect")
                {
                    body = Post(context.Request.QueryString["redirect_uri"], Issue(provider, null));
                    status = 200;
                }
                else if (path[0] == "Refresh")
                {
                    string refreshToken = context.Request.QueryString["refresh_token"] ?? "";
                    if (RefreshTokens.TryGetValue(refreshToken, out string issuer) && issuer == provider)
                    {
                        body = JsonConvert.SerializeObject(Issue(provider, refreshToken));
                        status = 200;
                    }
                    else
                    {
                        body = JsonConvert.SerializeObject(new { error = "invalid_grant" });
                        status = 400;
                    }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = ex.Message;
            }
            Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery} -> {status}");
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// New tokens for the provider, valid for an hour; a refresh keeps its refresh token.
        /// </summary>
        private static Dictionary<string, string> Issue(string provider, string refreshToken)
        {
            refreshToken = refreshToken ?? "refresh-" + Guid.NewGuid().ToString("N");
            RefreshTokens[refreshToken] = provider;
            return new Dictionary<string, string>
            {
                ["AccessToken"] = "access-" + Guid.NewGuid().ToString("N"),
                ["RefreshToken"] = refreshToken,
                ["ExpiryTime"] = DateTimeOffset.Now.AddHours(1).ToString("o")
            };
        }

        /// <summary>
        /// Posts the tokens to the add-in's redirect listener, which may start a moment after the
        /// browser came here; answers what the listener answered.
        /// </summary>
        private static string Post(string redirectUri, Dictionary<string, string> tokens)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    HttpResponseMessage response = Client.PostAsync(redirectUri, new FormUrlEncodedContent(tokens)).GetAwaiter().GetResult();
                    return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
                catch (HttpRequestException) when (attempt < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
