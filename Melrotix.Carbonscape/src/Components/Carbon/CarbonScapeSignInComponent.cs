/*
 * Runs an interactive OAuth sign-in to a Carbonscape server from a Grasshopper component and keeps
 * the resulting token in the shared AuthConfig.Config. SolveInstance first handles logout,
 * cancellation and the already-signed-in case. It then asks the server's API for its authority,
 * client id and audience and builds Auth0 client options from them. The login itself runs as an
 * async delegate on the Rhino UI thread, guarded by the static Working flag and cancellable
 * through _cts. When the attempt ends, the document is re-solved, and on success every online
 * component re-runs with the stored token.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Auth0.OidcClient;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Melrotix.Carbonscape.Components.Online;
using Melrotix.Carbonscape.Helper;
using Newtonsoft.Json;
using JalleZa.Api;
using Duende.IdentityModel.OidcClient;
using Duende.IdentityModel.OidcClient.Browser;
using Rhino.Geometry.Collections;

namespace Melrotix.Carbonscape.Components.Carbon
{
    public class CarbonScapeSignInComponent : GH_Component
    {
        /// <summary>
        /// Static, so it is shared by every instance of this component; it is true only while the
        /// UI-thread login delegate runs, and its finally block clears it.
        /// </summary>
        public static bool Working;
        /// <summary>
        /// A fresh source is created for each login attempt; logout, switching Login off during a
        /// login, and removal from the document cancel it.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        public CarbonScapeSignInComponent() : base("Sign in into CarbonScape", "SignInComponent", "Sign in into Carbonscape",
            CarbonConfig.Category, CarbonConfig.AnalysisCategory)
        {
        }

        public override Guid ComponentGuid => new Guid("{12D1AB0D-4301-4974-B376-7C3B70B25A88}");
        protected override System.Drawing.Bitmap Icon => Icons.EstimateBuilding;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddBooleanParameter("Login", "SI", "Open browser to authenticate", GH_ParamAccess.item, false);
            pManager.AddBooleanParameter("Logout", "LO", "Logout and forget credentials", GH_ParamAccess.item, false);
            pManager.AddTextParameter("Server", "S", "Carbonscape server to connect to", GH_ParamAccess.item, "https://api.public.service.example");
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddBooleanParameter("Success", "S", "True if sign in was succes", GH_ParamAccess.item);
            pManager.AddTextParameter("Server", "S", "Empty, or berlin", GH_ParamAccess.item);
        }

        /// <summary>
        /// Cancelling here stops a login that is still waiting on the browser after the component
        /// is deleted.
        /// </summary>
        public override void RemovedFromDocument(GH_Document document)
        {
            base.RemovedFromDocument(document);
            _cts?.Cancel();
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            var login = da.Fetch<bool>("Login");
            // Logout wins over Login: with both inputs true the credentials are cleared, a login in
            // flight is cancelled and no login starts.
            if (da.Fetch<bool>("Logout"))
            {
                _cts?.Cancel();
                AuthConfig.Config.TokenResult = null;
                AuthConfig.Config.Client = null;
                Working = false;
                this.Message = "";
                return;
            }

            // Login switched off while a login runs cancels it; Working is cleared afterwards by
            // the delegate's finally block, not here.
            if (!login && Working)
            {
                _cts?.Cancel();
                this.Message = "Cancelled";
                return;
            }

            // Both the idle case with Login false and a login already running return without
            // setting any output.
            if (Working || !login)
            {
                return;
            }

            _cts = new CancellationTokenSource();
            var ct = _cts.Token;

            var server = da.Fetch<string>("Server");
            // The comparison runs before the assignment below, so pointing the component at a
            // different server discards the old token and forces a new login.
            if (server != AuthConfig.Config.Server)
            {
                AuthConfig.Config.TokenResult = null;
            }

            AuthConfig.Config.Server = server;

            // This blocks the solver thread until the server returns its OAuth client settings;
            // the call is made on every solve that reaches this point, even when a valid token
            // already exists.
            var response = AuthConfig.Config.GetApiClient()
                .User_GetOAuthClientAsync().Result;
            var audience = response.Result.Audience;

            var optionJalleZa =
                new Auth0ClientOptions
                {
                    Domain = response.Result.Authority
                        .Replace("https://", "")
                        .Replace("http://", "")
                        .Replace("/", ""),

                    ClientId = response.Result.ClientId,
                    Scope = "openid profile email offline_access",
                    Browser = new WebViewBrowserChromium(title: "Authenticating...", width: 1024, height: 768)
                };
            // Port 7890 must match the SystemBrowser listener created in the login delegate.
            optionJalleZa.RedirectUri = "http://127.0.0.1:7890/";
            if (!login || Working)
            {
                da.SetData(0, AuthConfig.Config.TokenResult != null);
                this.Message = "Loading..";
                return;
            }

            // After a successful login, the scheduled re-solve arrives here with Login still true
            // and Working false, so it reports success and the user name without opening the
            // browser again.
            if (AuthConfig.Config.TokenResult != null &&
                AuthConfig.Config.TokenResult?.IsError == false)
            {
                da.SetData(0, true);
                this.Message = AuthConfig.Config.TokenResult.User.Identity.Name ?? "";
                return;
            }

            Rhino.RhinoApp.InvokeOnUiThread(new Func<Task>(async () =>
            {
                Working = true;
                try
                {
                    optionJalleZa.Browser = new SystemBrowser(7890);
                    AuthConfig.Config.Client = new Auth0Client(options: optionJalleZa);
                    await AuthConfig.Config.Client.PrepareLoginAsync(new
                    {
                        audience = audience
                    }, ct);

                    var loginResult = await AuthConfig.Config.Client.LoginAsync(extraParameters: new
                    {
                        audience = audience
                    }, cancellationToken: ct);

                    // The result is stored even when it is an error, so the next solve does not
                    // treat it as a valid token and will try again.
                    AuthConfig.Config.TokenResult = loginResult;
                    if (!loginResult.IsError)
                    {
                        this.Message = loginResult.User.Identity.Name ?? "";
                    }
                    else
                    {
                        this.Message = loginResult.Error;
                    }

                    if (loginResult.IsError)
                    {
                        ExpireSolution(false);
                        return;
                    }
                    // ExpireSolution(false) only marks components as stale; the ScheduleSolution
                    // call below makes them re-run with the new token.
                    ExpireSolution(false);
                    foreach (var comp in OnPingDocument().Objects.OfType<IOnlineComponent>())
                    {
                        if (comp is not GH_Component component) continue;
                        component.ExpireSolution(false);
                    }                
                }
                catch (OperationCanceledException)
                {
                    this.Message = "Cancelled";
                    Working = false;
                }
                catch (Exception e)
                {
                    // A network or listener failure (such as the loopback port being taken) is shown.
                    this.Message = e.Message;
                }
                finally
                {
                    Working = false;
                }

                // Runs after success, error, failure and cancellation alike, so the document always
                // re-solves once the attempt ends.
                OnPingDocument().ScheduleSolution(20);
            }));
        }

    }
}
