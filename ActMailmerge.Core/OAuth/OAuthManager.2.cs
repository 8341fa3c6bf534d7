/*
 * Runs a browser-based OAuth sign-in for Google or Microsoft mail accounts and keeps the resulting
 * tokens in a per-user JSON file. StartOAuth starts a BackgroundWorker. Its DoWork opens the
 * browser at the auth domain's callback route, passing a loopback address as redirect_uri, then
 * waits for one request there. RunWorkerCompleted parses that request's body as a query string
 * into OAuthTokens and raises OnOAuthCompleted. RefreshTokenAsync trades a refresh token for new
 * tokens with a GET on a provider token route, and RefreshAndSaveTokens follows it with
 * SaveConfig.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.IO;
using Newtonsoft.Json;
using ActMailmerge.Core.Configuration;
using System.Threading.Tasks;
using System.Web;

namespace ActMailmerge.Core.OAuth
{
    public class OAuthManager : IDisposable
    {
        public delegate void OAuthCompletedEventHandler(object sender, OAuthCompletedEventArgs e);
        public event OAuthCompletedEventHandler OnOAuthCompleted;

        /// <summary>
        /// Replaced by a new worker on each StartOAuth call; Dispose only reaches the latest one.
        /// </summary>
        private BackgroundWorker BgAuthServer;

        /// <summary>
        /// Set by StartOAuth and the refresh methods, and read by DoWork on the worker thread to
        /// pick the provider parameter.
        /// </summary>
        private EmailType EmailType;
        private bool IsError;
        private string ErrorDetailsJson;
        public string OAuthSuccessHtml { get; set; }
        public string OAuthFailureHtml { get; set; }

        /// <summary>
        /// Created inside DoWork but held in a field so Dispose, called from another thread, can
        /// end the wait for the browser's request.
        /// </summary>
        private HttpListener HttpListener;
        /// <summary>
        /// DoWork adds "/callback" to this field itself, so token routes resolved after a sign-in
        /// use that changed base.
        /// </summary>
        private Uri AuthDomainUri;
        private readonly string ConfigFilePath;

        public OAuthManager(string baseFolder, string databaseName, Guid userId)
        {
            this.AuthDomainUri = new Uri(System.Configuration.ConfigurationManager.AppSettings["auth_domain"] ?? "https://login.service.example");

            OAuthSuccessHtml = Localization.Strings.AuthorizationSuccessfulYouMayCloseThisWebpageAndReturnToTheApp;
            OAuthFailureHtml = Localization.Strings.AuthorizationWasNotSuccessfulPleaseCloseThisWebpageAndReturnToTheAppForMoreDetails;

            // Gives one file per database name and user id, under the configuration folder inside
            // baseFolder.
            this.ConfigFilePath = System.IO.Path.Combine(baseFolder, String.Format($"{Constant.Directory.Level0.ConfigurationFolderName}//{databaseName}//{userId}.json"));
            string configDirectory = System.IO.Path.GetDirectoryName(ConfigFilePath);
            // The directory is created up front so SaveConfig can write the file without checking
            // for it.
            if (!System.IO.Directory.Exists(configDirectory))
            {
                System.IO.Directory.CreateDirectory(configDirectory);
            }
        }

        /// <summary>
        /// Returns at once; the outcome arrives only through OnOAuthCompleted, raised from
        /// RunWorkerCompleted.
        /// </summary>
        public void StartOAuth(EmailType emailType)
        {
            this.BgAuthServer = new BackgroundWorker();
            this.BgAuthServer.DoWork += BgAuth_DoWork;
            this.BgAuthServer.RunWorkerCompleted += BgAuth_RunWorkerCompleted;

            this.EmailType = emailType;

            this.IsError = false;
            this.ErrorDetailsJson = "";

            this.BgAuthServer.RunWorkerAsync();
        }

        /// <summary>
        /// Returns null when no file exists yet; a file that can't be parsed raises an exception
        /// holding the parser error as its inner exception.
        /// </summary>
        public OAuthTokens LoadConfig()
        {
            if (!System.IO.File.Exists(ConfigFilePath))
            {
                return null;
            }

            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<OAuthTokens>(System.IO.File.ReadAllText(ConfigFilePath, System.Text.Encoding.UTF8));
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to deserialize OAuth config file: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Never returns false: the only return is true, and every failure is rethrown wrapped.
        /// </summary>
        public bool SaveConfig(OAuthTokens config)
        {
            try
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(config);
                System.IO.File.WriteAllText(ConfigFilePath, json, System.Text.Encoding.UTF8);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to serialize to OAuth config file: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the async version on the thread pool and blocks on Result, so failures reach the
        /// caller wrapped in an AggregateException.
        /// </summary>
        public OAuthTokens RefreshToken(EmailType emailType, string refreshToken)
        {
            EmailType = emailType;
            return Task.Run(async () => await RefreshTokenAsync(emailType, refreshToken)).Result;
        }

        public async Task<OAuthTokens> RefreshTokenAsync(EmailType oAuthType, string refreshToken)
        {
            this.EmailType = oAuthType;

            // Rejects a null or empty token before any request is made.
            if (String.IsNullOrEmpty(refreshToken))
                throw new ArgumentException(Localization.Strings.RefreshTokenIsNull);

            Uri tokenUri = null;
            if (oAuthType == EmailType.Google)
            {
                tokenUri = new Uri(AuthDomainUri, Constant.Route.Token.Google);
            }
            else if (oAuthType == EmailType.Microsoft)
            {
                tokenUri = new Uri(AuthDomainUri, Constant.Route.Token.Microsoft);
            }

            // The refresh token is URL-encoded into the GET query, so a token "a/b" is sent as
            // "a%2fb".
            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(HttpMethod.Get, $"{tokenUri?.ToString()}?refresh_token={HttpUtility.UrlEncode(refreshToken)}"))
            {
                var response = await client.SendAsync(request);
                var content = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    var tokens = Newtonsoft.Json.JsonConvert.DeserializeObject<OAuthTokens>(content);
                    // When the response omits a refresh token, the caller's one is kept so the
                    // saved config can still be refreshed later.
                    if (String.IsNullOrEmpty(tokens.RefreshToken))
                        tokens.RefreshToken = refreshToken;
                    return tokens;
                }
                else
                {
                    // On a non-success status the response body becomes the exception message.
                    throw new Exception(content);
                }
            }
        }

        private void BgAuth_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var tokens = new OAuthTokens();
            var completedArgs = new OAuthCompletedEventArgs();

            // Background work that failed has no result to read; its error is reported instead.
            if (e.Error != null)
            {
                completedArgs.IsError = true;
                completedArgs.ErrorDetailsJson = e.Error.Message;
                tokens = null;
            }
            // When DoWork returned early, Result is null, so subscribers get an empty OAuthTokens
            // with IsError false.
            var result = e.Error != null || e.Result == null ? null : e.Result.ToString();
            if (!String.IsNullOrEmpty(result))
            {
                // A body "access_token=abc&refresh_token=def" gives AccessToken "abc" and
                // RefreshToken "def", leaving ExpiryTime at its default.
                var query = System.Web.HttpUtility.ParseQueryString(result);
                foreach (string key in query.Keys)
                {
                    switch (key)
                    {
                        case "access_token":
                            tokens.AccessToken = query[key];
                            break;
                        case "refresh_token":
                            tokens.RefreshToken = query[key];
                            break;
                        case "expiry_time":
                            // Parsed with the current culture; a value it can't read throws out of
                            // this handler.
                            tokens.ExpiryTime = DateTimeOffset.Parse(query[key]);
                            break;
                        default:
                            // Any casing of "error" marks failure and drops the tokens, including
                            // keys already parsed.
                            if (key != null && key.ToLower() == "error")
                            {
                                completedArgs.IsError = true;
                                completedArgs.ErrorDetailsJson = query[key];
                                tokens = null;
                            }
                            break;
                    }

                    // Stops at the first error key so later keys can't write to the null tokens.
                    if (tokens == null)
                        break;
                }
            }

            completedArgs.OAuthTokens = tokens;

            if (OnOAuthCompleted != null)
                OnOAuthCompleted(this, completedArgs);
        }

        private static int GetRandomUnusedPort()
        {
            // Binding port 0 lets the OS choose a free loopback port, which is read back and
            // released for HttpListener to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Any exception from disposal is swallowed, so this can be called at any stage of a
        /// sign-in.
        /// </summary>
        public void CancelOAuth()
        {
            try
            {
                this.Dispose();
            }
            catch { }
        }

        private void BgAuth_DoWork(object sender, DoWorkEventArgs e)
        {
            Uri RedirectUri = null;
            string responseString = "";
            string listenerPrefix = String.Format("http://localhost:{0}/", GetRandomUnusedPort());
            string language = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

            // The check stops a second StartOAuth on the same instance from adding "/callback"
            // twice.
            if (!this.AuthDomainUri.ToString().EndsWith("/callback"))
            {
                this.AuthDomainUri = new Uri(this.AuthDomainUri.ToString() + "/callback");
            }

            if (EmailType == EmailType.Google)
            {
                RedirectUri = new Uri(String.Format("{0}?provider=google&lang={1}&redirect_uri={2}", this.AuthDomainUri, language, listenerPrefix));
            }
            else if (EmailType == EmailType.Microsoft)
            {
                RedirectUri = new Uri(String.Format("{0}?provider=microsoft&lang={1}&redirect_uri={2}", this.AuthDomainUri, language, listenerPrefix));
            }

            // Hands the URL to the shell so the user's default browser opens the sign-in page.
            System.Diagnostics.Process.Start(RedirectUri.ToString());

            this.HttpListener = new HttpListener();
            this.HttpListener.Prefixes.Add(listenerPrefix);
            this.HttpListener.Start();

            HttpListenerContext context = null;
            try
            {
                // Blocks the worker thread until one request arrives; if the wait throws, DoWork
                // ends with no Result.
                context = this.HttpListener.GetContextAsync().GetAwaiter().GetResult();
            }
            catch
            {
                return;
            }

            System.Net.HttpListenerRequest req = context.Request;
            using (StreamReader reader = new StreamReader(req.InputStream, req.ContentEncoding))
            {
                // The request body, read in the request's own encoding, becomes the worker result
                // that RunWorkerCompleted parses.
                e.Result = reader.ReadToEnd();
            }

            // Which page is shown depends on the URL's "error" query value, while the token
            // outcome depends on the body.
            if (context.Request.QueryString.Get("error") == null)
            {
                responseString = OAuthSuccessHtml;
            }
            else
            {
                responseString = OAuthFailureHtml;
            }

            HttpListenerResponse resp = context.Response;
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(responseString);
            // The length is set before writing, so the browser receives the full page.
            resp.ContentLength64 = buffer.Length;
            using (Stream output = resp.OutputStream)
            {
                output.Write(buffer, 0, buffer.Length);
            }
            resp.Close();

            // The listener is stopped after one request, so each StartOAuth handles exactly one
            // callback.
            this.HttpListener.Stop();
        }

        /// <summary>
        /// Null checks let this run before any sign-in has started, and exceptions are swallowed so
        /// disposal never fails.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.BgAuthServer != null)
                {
                    this.BgAuthServer.Dispose();
                }

                if (this.HttpListener != null)
                {
                    ((IDisposable)this.HttpListener).Dispose();
                }
            }
            catch { }

            try
            {
                if (this.HttpListener != null) ((IDisposable)this.HttpListener).Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Exceptions from the refresh reach the caller, and SaveConfig runs only when tokens came
        /// back.
        /// </summary>
        public OAuthTokens RefreshAndSaveTokens(EmailType emailType, string refreshToken)
        {
            OAuthTokens tokens = null;

            tokens = RefreshToken(emailType, refreshToken);

            if (tokens != null)
            {
                SaveConfig(tokens);
            }

            return tokens;
        }
    }
}
