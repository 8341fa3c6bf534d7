/*
 * Runs a browser sign-in with a local loopback callback, refreshes tokens through an HTTP service,
 * and stores tokens for one database and user in a JSON file whose token values are encrypted.
 * StartOAuth records the provider and starts a BackgroundWorker. Its DoWork opens the browser,
 * waits for one request on a random localhost port and captures that request's body.
 * RunWorkerCompleted then parses the body into OAuthTokens and raises OnOAuthCompleted.
 * RefreshToken and RefreshAndSaveTokens call the service synchronously, and SaveConfig and
 * LoadConfig pass both tokens through the AES class as Base64 cipher text.
 */
using ActMailmerge.Core.Configuration;
using ActMailmerge.Localization;
using Newtonsoft.Json;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace ActMailmerge.Core.OAuth
{
    public class OAuthManager : IDisposable
    {
        /// <summary>
        /// StartOAuth creates a new worker on each call, and Dispose disposes whichever instance is
        /// current.
        /// </summary>
        private BackgroundWorker bg;
        private readonly string _configFilePath;

        public delegate void OAuthCompletedEventHandler(object sender, OAuthCompletedEventArgs e);

        /// <summary>
        /// Raised from RunWorkerCompleted, which BackgroundWorker runs on the starting thread's
        /// synchronization context when that thread has one.
        /// </summary>
        public event OAuthCompletedEventHandler OnOAuthCompleted;

        /// <summary>
        /// BgAuth_DoWork reads this to pick the Connect path. With any value other than Google or
        /// Microsoft no URL is built, so DoWork throws and RunWorkerCompleted reports the failure
        /// as an error.
        /// </summary>
        private EmailType EmailType { get; set; }
        private bool IsError { get; set; }
        private string ErrorDetailsJson { get; set; }

        public string OAuthSuccessHtml { get; set; }
        public string OAuthFailureHtml { get; set; }

        /// <summary>
        /// BgAuth_DoWork may replace this with a copy ending in "/", which also changes later
        /// refresh URLs built from it.
        /// </summary>
        private Uri _baseUrl = new Uri(ConfigurationManager.AppSettings["OAuth-App-Url"] ?? "http://mailmergeoauth.example/");

        public OAuthManager(string baseFolder, string databaseName, Guid userId)
        {
            OAuthSuccessHtml = Strings.AuthorizationSuccessfulYouMayCloseThisWebpageAndReturnToTheApp;
            OAuthFailureHtml = Strings.AuthorizationWasNotSuccessfulPleaseCloseThisWebpageAndReturnToTheAppForMoreDetails;

            // For example, baseFolder C:\data and database Sales give
            // C:\data\Sales\<userId>\tokenSettings.config.
            _configFilePath = Path.Combine(baseFolder, string.Format("{0}\\{1}\\tokenSettings.config", databaseName, userId));
            string directory = Path.GetDirectoryName(_configFilePath);
            // Creating the folder here means SaveConfig's WriteAllText does not fail on a missing
            // directory.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        public void StartOAuth(EmailType emailType)
        {
            this.IsError = false;
            this.ErrorDetailsJson = "";
            this.EmailType = emailType;

            bg = new BackgroundWorker();
            bg.DoWork += BgAuth_DoWork;
            bg.RunWorkerCompleted += BgAuth_RunWorkerCompleted;
            bg.RunWorkerAsync();
        }

        public OAuthTokens LoadConfig()
        {
            if (!File.Exists(_configFilePath))
            {
                return null;
            }

            try
            {
                // Invalid JSON, invalid Base64 or cipher text that fails to decrypt throws inside
                // this try, and the catch wraps it with its own message.
                var config = JsonConvert.DeserializeObject<OAuthTokens>(File.ReadAllText(_configFilePath, Encoding.UTF8));
                // Tokens in a file whose Version is below 1 are blanked before Decrypt is called,
                // so the caller receives empty strings instead of an exception.
                if (config.Version < 1)
                {
                    config.AccessToken = "";
                    config.RefreshToken = "";
                }
                config.RefreshToken = new AES().Decrypt(config.RefreshToken);
                config.AccessToken = new AES().Decrypt(config.AccessToken);

                return config;
            }
            catch (Exception ex)
            {
                throw new Exception("Couldn't load the configuration file. " + ex.Message, ex);
            }
        }

        public bool SaveConfig(OAuthTokens config)
        {
            try
            {
                var aes = new AES();
                // Only Version and the two encrypted tokens are set on the object that is written,
                // so other properties such as ExpiryTime are saved with their default values.
                // Version 1 tells LoadConfig to decrypt the tokens.
                var jsonString = JsonConvert.SerializeObject(new OAuthTokens
                {
                    Version = 1,
                    RefreshToken = aes.Encrypt(config.RefreshToken),
                    AccessToken = aes.Encrypt(config.AccessToken),
                });
                File.WriteAllText(_configFilePath, jsonString, Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Couldn't write the config to file. " + ex.Message, ex);
            }
        }

        public OAuthTokens RefreshToken(EmailType emailType, string refreshToken)
        {
            this.EmailType = emailType;

            // The async call runs on the thread pool and this call blocks on Result, so its awaits
            // do not need the caller's synchronization context. Failures surface wrapped in an
            // AggregateException.
            return Task.Run(async () => await RefreshTokenAsync(emailType, refreshToken)).Result;
        }

        public async Task<OAuthTokens> RefreshTokenAsync(EmailType oAuthType, string refreshToken)
        {
            this.EmailType = oAuthType;

            // A missing token is rejected before any network call is made.
            if (string.IsNullOrEmpty(refreshToken))
            {
                throw new ArgumentException("Please enter a refresh token.");
            }

            Uri url = null;
            if (oAuthType == EmailType.Google)
            {
                url = new Uri(_baseUrl, "/Refresh/Google");
            }
            else if (oAuthType == EmailType.Microsoft)
            {
                url = new Uri(_baseUrl, "/Refresh/Microsoft");
            }

            using (HttpClient httpClient = new HttpClient())
            {
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, url + "?refresh_token=" + HttpUtility.UrlEncode(refreshToken)))
                {
                    HttpResponseMessage result = await httpClient.SendAsync(requestMessage);
                    var responseString = await result.Content.ReadAsStringAsync();

                    if (result.IsSuccessStatusCode)
                    {
                        var tokens = JsonConvert.DeserializeObject<OAuthTokens>(responseString);
                        // When the response carries no new refresh token, the one just used is
                        // kept so the saved tokens can still be refreshed later.
                        if (string.IsNullOrEmpty(tokens.RefreshToken))
                        {
                            tokens.RefreshToken = refreshToken;
                        }
                        return tokens;
                    }
                    else
                    {
                        // On a non-success status, the response body becomes the exception
                        // message.
                        throw new Exception(responseString);
                    }
                }
            }
        }

        private void BgAuth_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var tokens = new OAuthTokens();
            OAuthCompletedEventArgs eventArg = new OAuthCompletedEventArgs();

            // Background work that failed has no result to read; its error is reported instead.
            if (e.Error != null)
            {
                eventArg.IsError = true;
                eventArg.ErrorDetailsJson = e.Error.Message;
                tokens = null;
            }

            // If DoWork returned without a body, for example after CancelOAuth, result is null.
            // The event then carries an empty OAuthTokens with IsError false.
            var result = e.Error == null ? e.Result?.ToString() : null;
            if (! string.IsNullOrEmpty(result))
            {
                // The body is form-encoded: "AccessToken=a&RefreshToken=r" fills both tokens. Keys
                // must match the property names exactly, and unknown keys are ignored.
                NameValueCollection capturedData = HttpUtility.ParseQueryString(result);
                foreach (string key in capturedData.Keys)
                {
                    switch (key)
                    {
                        case nameof(tokens.AccessToken): tokens.AccessToken = capturedData[key]; break;
                        case nameof(tokens.RefreshToken): tokens.RefreshToken = capturedData[key]; break;
                        // DateTimeOffset.Parse throws on an unrecognizable date, and the event is
                        // then never raised.
                        case nameof(tokens.ExpiryTime): tokens.ExpiryTime = DateTimeOffset.Parse(capturedData[key]); break;
                        // Only "error" is matched case-insensitively. The when clause also copes
                        // with a null key, which ParseQueryString produces for a part without "=".
                        case string error when error?.ToLower() == "error":
                            eventArg.IsError = true;
                            eventArg.ErrorDetailsJson = capturedData[key];
                            tokens = null;
                            break;
                    }

                    // The loop stops at the first error key because tokens is now null and later
                    // token keys would dereference it.
                    if (tokens == null)
                    {
                        break;
                    }
                }
            }

            eventArg.OAuthTokens = tokens;
            OnOAuthCompleted?.Invoke(this, eventArg);
        }

        /// <summary>
        /// Port 0 lets the OS choose a free loopback port. The port is released again so
        /// HttpListener can bind it.
        /// </summary>
        private static int GetRandomUnusedPort()
        {
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void CancelOAuth()
        {
            try
            {
                this.Dispose();
            }
            catch
            {
            }
        }

        private void BgAuth_DoWork(object sender, DoWorkEventArgs e)
        {
            Uri url = null;
            string responseHtml = "";
            // The same string is both the listener prefix and the redirect target the service
            // calls back.
            string callbackURL = $"http://localhost:{GetRandomUnusedPort()}/";
            var currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

            if (!_baseUrl.ToString().EndsWith("/"))
            {
                _baseUrl = new Uri(_baseUrl.ToString() + "/");
            }

            if (this.EmailType == EmailType.Google)
            {
                url = new Uri($"{_baseUrl}Connect/Google?lang={currentCulture}&redirect_uri={callbackURL}");
            }
            else if (this.EmailType == EmailType.Microsoft)
            {
                url = new Uri($"{_baseUrl}Connect/Microsoft?lang={currentCulture}&redirect_uri={callbackURL}");
            }

            // The URL is handed to the OS shell, which opens it in the default browser.
            Process.Start(url.ToString());

            HttpListener = new HttpListener();
            HttpListener.Prefixes.Add(callbackURL);
            HttpListener.Start();

            HttpListenerContext context = null;
            try
            {
                // Blocks until one request arrives. If CancelOAuth disposes the listener, this
                // throws and the method returns with e.Result left null.
                context = HttpListener.GetContextAsync().GetAwaiter().GetResult();
            }
            catch
            {
                return;
            }

            HttpListenerRequest request = context.Request;
            using (StreamReader sr = new StreamReader(request.InputStream,
                                                      request.ContentEncoding))
            {
                // The tokens arrive in the request body, which RunWorkerCompleted parses as a
                // query string.
                e.Result = sr.ReadToEnd();
            }

            // The page shown depends only on an "error" query parameter, separately from the body
            // already captured.
            if (context.Request.QueryString.Get("error") != null)
            {
                responseHtml = OAuthFailureHtml;
            }
            else
            {
                responseHtml = OAuthSuccessHtml;
            }

            HttpListenerResponse response = context.Response;
            byte[] buffer = Encoding.UTF8.GetBytes(responseHtml);
            // The length is set before the output stream is written, because the response headers
            // go out first.
            response.ContentLength64 = buffer.Length;
            using (var output = response.OutputStream)
            {
                output.Write(buffer, 0, buffer.Length);
            }

            response.Close();
            // Stopping the listener after one request closes the port, so later callbacks to it
            // are refused.
            HttpListener.Stop();
        }

        private HttpListener HttpListener { get; set; }


        /// <summary>
        /// All exceptions are swallowed, so CancelOAuth can call this at any stage, including
        /// before StartOAuth.
        /// </summary>
        public void Dispose()
        {
            try
            {
                bg?.Dispose();
                ((IDisposable)HttpListener)?.Dispose();
            }
            catch
            {
            }

            try
            {
                ((IDisposable)HttpListener)?.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// SaveConfig throws rather than returning false, so a write failure reaches the caller
        /// after the refresh has already succeeded.
        /// </summary>
        public OAuthTokens RefreshAndSaveTokens(EmailType emailType, string refreshToken)
        {
            var tokens = RefreshToken(emailType, refreshToken);
            if (tokens != null)
            {
                SaveConfig(tokens);
            }
            return tokens;
        }
    }

}

namespace ActMailmerge.Core.Configuration
{
    /// <summary>
    /// Wraps RijndaelManaged with the library's default mode and padding. Every instance uses the
    /// same static key and vector, so text encrypted by one instance decrypts with any other.
    /// </summary>
    public sealed class AES
    {
        static private byte[] key =
                     {
              0x00, 0x00, 0x00, 0x00,
              0x00, 0x00, 0x00, 0x00,
              0x00, 0x00, 0x00, 0x00,
              0x00, 0x00, 0x00, 0x00,
              0x00, 0x00, 0x00, 0x00,
              0x00, 0x00, 0x00, 0x00,
              0x00, 0x00, 0x00, 0x00,
              0x00, 0x00, 0x00, 0x00};
        static private byte[] vector =
                    {
                      0x00, 0x00, 0x00, 0x00,
                      0x00, 0x00, 0x00, 0x00,
                      0x00, 0x00, 0x00, 0x00,
                      0x00, 0x00, 0x00, 0x00
                    };

        private ICryptoTransform encryptor;
        private ICryptoTransform decryptor;
        private UTF8Encoding encoder;

        public AES()
        {
            RijndaelManaged rm = new RijndaelManaged();
            encryptor = rm.CreateEncryptor(key, vector);
            decryptor = rm.CreateDecryptor(key, vector);
            encoder = new UTF8Encoding();
        }

        public string Encrypt(string unencrypted)
        {
            // Returning "" for empty input pairs with Decrypt's own empty check, so empty tokens
            // round-trip without touching the cipher.
            if (string.IsNullOrEmpty(unencrypted))
            {
                return "";
            }

            // The text is UTF-8 encoded, encrypted, and Base64-encoded so the result can be stored
            // as a JSON string.
            return Convert.ToBase64String(Encrypt(encoder.GetBytes(unencrypted)));
        }

        public string Decrypt(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted))
            {
                return string.Empty;
            }

            // FromBase64String throws on input that is not Base64, and LoadConfig wraps that
            // exception.
            return encoder.GetString(Decrypt(Convert.FromBase64String(encrypted)));
        }

        internal byte[] Encrypt(byte[] buffer)
        {
            return Transform(buffer, encryptor);
        }

        internal byte[] Decrypt(byte[] buffer)
        {
            return Transform(buffer, decryptor);
        }

        internal byte[] Transform(byte[] buffer, ICryptoTransform transform)
        {
            MemoryStream stream = new MemoryStream();

            // Disposing the CryptoStream flushes the final padded block into the memory stream, so
            // ToArray is read only after this block ends.
            using (CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Write))
            {
                cs.Write(buffer, 0, buffer.Length);
            }

            // MemoryStream.ToArray still works after the CryptoStream has closed the memory
            // stream.
            return stream.ToArray();
        }
    }
}
