using Auth0.OidcClient;
using JalleZa.Api;
using System;
using System.Threading;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Threading;
using Duende.IdentityModel.OidcClient;

namespace Melrotix.Carbonscape
{

    public class AuthConfig
    {
        private static AuthConfig _config;

        /// <summary>
        /// Created on first access. Calling Initialize again replaces the instance, dropping any
        /// client and login result it held.
        /// </summary>
        public static AuthConfig Config
        {
            get
            {
                if (_config == null)
                {
                    Initialize();
                }
                return _config;
            }
        }

        static public void Initialize()
        {
            _config = new AuthConfig();
        }

        /// <summary>
        /// True only when a login result exists, carries an access token and reports no error.
        /// </summary>
        public bool IsAuthenticated => TokenResult is { AccessToken: not null, IsError: false };

        protected AuthConfig()
        {
            //Register client options
            var options = new Auth0.OidcClient.Auth0ClientOptions
            {
                Domain = "your-tenant.eu.auth0.com",
                ClientId = "YOUR_AUTH0_CLIENT_ID",
                MaxAge = TimeSpan.FromDays(30)
            };

            //Use options to create a new client
            Client = new Auth0Client(options);

            //Fix redirect failes
            options.PostLogoutRedirectUri = options.RedirectUri;
        }


        public IAuth0Client Client { get; set; }

        public LoginResult TokenResult { get; set; }

        public string Server { get; set; }

        public ApiClient GetApiClient()
        {
            var apiClient = new ApiClient() { BaseUrl = Server };
            // Server must be set to an absolute URI first, or the Uri constructor throws.
            apiClient.HttpClient = new System.Net.Http.HttpClient() { BaseAddress = new Uri(Server) };
            apiClient.Token = TokenResult!=null?TokenResult.AccessToken:null;
            apiClient.HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Config.TokenResult?.TokenResponse.AccessToken);

            return apiClient;
        }

        /// <summary>
        /// Blocks the caller until LoginAsync finishes, running it on a new STA thread with its own
        /// dispatcher loop; a login that throws rethrows here, wrapped in an AggregateException.
        /// </summary>
        public LoginResult Login(object extraParameters = null)
        {
            var tcs = new TaskCompletionSource<LoginResult>();

            // Create a new thread
            Thread thread = new Thread(() =>
            {
                // Get a dispatcher for the current thread
                var dispatcher = Dispatcher.CurrentDispatcher;

                // Use the dispatcher to invoke the Login method on this thread
                dispatcher.InvokeAsync<Task>(async () =>
                {
                    try
                    {
                        var result = await Client.LoginAsync(extraParameters);
                        tcs.SetResult(result);
                    }
                    catch (Exception e)
                    {
                        // A failed or cancelled login reaches the caller instead of leaving it waiting.
                        tcs.SetException(e);
                    }
                    finally
                    {
                        // Ending the loop lets Dispatcher.Run return so the thread exits.
                        dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
                    }
                });
                // Pumps the queued login and returns only after the shutdown above.
                Dispatcher.Run();
            });

            // Set the apartment state to STA (if needed for your specific case)
            thread.SetApartmentState(ApartmentState.STA);

            // Start the thread
            thread.Start();

            // Wait for the result
            return tcs.Task.Result;
        }
    }

}
