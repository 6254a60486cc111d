/*
 * Runs the CloudLink sign-in step of the installer wizard as an OAuth authorization-code flow with
 * a loopback redirect. Clicking the launch button opens the browser at the authorize endpoint, and
 * a TcpListener on a random loopback port catches the redirect and pulls out the code. The code is
 * then exchanged for an access token, and that token is used to PUT the list of gateway redirect
 * URIs for the six listening ports plus the enterprise server. The code, token, listener and
 * client live in fields shared by these steps, so the steps must run in that order. Success is
 * recorded by setting the status text to the success resource string, which enables the Next
 * command, and the chosen ports are then copied into the global configuration.
 */
using IHttpMachine.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jaltaRen.Framework.Common.CloudLink;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities.Wrappers;
using DraleLio.Installer.Core.Validators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for CloudLinkAuthenticationPage.xaml
    /// </summary>
    public partial class CloudLinkAuthenticationPage : BasePage, INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Listener and client for the single browser redirect. They are created in
        /// GetCloudLinkCodeAsync and torn down by StopTcpListener, by a cancel, or in the click
        /// handler's catch.
        /// </summary>
        private TcpListener mListener = null;
        private TcpClient mClient = null;
        /// <summary>
        /// Filled from the redirect's code query value. It stays as it was if the request could not
        /// be parsed, and is sent as is in the token exchange.
        /// </summary>
        private string mCloudLinkAuthenticationCode = string.Empty;
        /// <summary>
        /// Bearer token from the token endpoint. The admin-email lookup and the redirect URI PUT
        /// both read it, so GetCloudLinkTokensAsync must run before them.
        /// </summary>
        private string mCloudLinkAccessToken = string.Empty;
        /// <summary>
        /// Doubles as the page's state: Launch means idle and Cancel means a sign-in is in
        /// progress. The click handler branches on which one it holds.
        /// </summary>
        private string mAuthenticateButtonText = null;
        private string mCloudLinkAuthProvisionedText = null;
        /// <summary>
        /// Gateway listening ports start at the shared setting defaults. They are sent as redirect
        /// URIs, returned by GetPageData and copied to global data after success.
        /// </summary>
        private int mPortYSE = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortYSE;
        private int mPortFLEX = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortFLEX;
        private int mPortCCC = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortCCC;
        private int mPortWFS = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortWFS;
        private int mPortInspectors = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortInspectors;
        private int mPortForecasting = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortForecasting;
        private TestResult mAuhenticationResult;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Construction

        /// <summary>
        /// Starts idle: the button shows Launch, the status shows the description, and the result
        /// is Warning until a sign-in finishes.
        /// </summary>
        public CloudLinkAuthenticationPage() : base()
        {
            InitializeComponent();

            // Initialize member variables after components have been initialized
            this.AuthenticateButtonText = Properties.Resources.Launch;
            this.CloudLinkAuthProvisionedText = Properties.Resources.CloudLinkAuthDescriptionText;
            this.AuthenticationResult = TestResult.Warning;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Builds a fresh data object from the current port values on each call and does not read
        /// the global configuration.
        /// </summary>
        public override BaseData GetPageData()
        {
            Logger.Log( Level.VERBOSE, "Started CloudLinkAuthenticationPage.GetPageData" );
            var tmpret = new CloudLinkAuthenticationData
            {
                CloudLinkPortYSE = this.PortYSE,
                CloudLinkPortCCC = this.PortCCC,
                CloudLinkPortFLEX = this.PortFLEX,
                CloudLinkPortWFS = this.PortWFS,
                CloudLinkPortInspectors = this.PortInspectors,
                CloudLinkPortForecasting = this.PortForecasting
            };
            Logger.Log( Level.VERBOSE, "Finished CloudLinkAuthenticationPage.GetPageData" );
            return tmpret;
        }

        /// <summary>
        /// The page is shown only when the chosen authentication type is CloudLink. Any other type,
        /// including the DraleLio default, skips it.
        /// </summary>
        override public bool ShouldSkip
        {
            get
            {
                var authenticationType = jaltaRen.Common.AuthenticationType.DraleLio; // Default value
                // If a custom workflow 'Update CloudLink Ports' is defined, check enterprise settings table for CloudLink authentication type
                if( StringUtil.EqualsIgnoreCase( GlobalData.ConfigurationData.DeploymentName, "Update CloudLink Ports" ) )
                {
                    var enterpriseDb = new EnterpriseDbWrapper();
                    authenticationType = enterpriseDb.AuthenticationType;
                }
                else
                {
                    // Outside that workflow the type comes from the service credentials page data.
                    // If that data is absent, the DraleLio default stands and the page is skipped.
                    var serviceCredsData = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
                    if ( serviceCredsData != null )
                        authenticationType = serviceCredsData.AuthType;
                }

                return authenticationType != jaltaRen.Common.AuthenticationType.CloudLink;
            }
        }

        #endregion

        #region Event handlers

        private void ProcessNextClick_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.ProcessNextClickExecuted(sender,e);
        }

        /// <summary>
        /// Next is enabled only when the status text equals the success string, so the text itself
        /// is the success flag. Starting a new attempt, cancelling or failing changes the text and
        /// disables Next again.
        /// </summary>
        private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;

            if (this.CloudLinkAuthProvisionedText == Properties.Resources.CloudLinkAuthenticationSuccessful)
                e.CanExecute = true;
        }

        /// <summary>
        /// Because this is an async void event handler, exceptions from the three awaited steps are
        /// handled by the catch below.
        /// </summary>
        private async void LaunchCloudLinkAuthBrowser_Click( object sender, RoutedEventArgs e )
        {
            try
            {
                // The button text selects the branch. While the awaits below are pending the text
                // is Cancel, so a second click goes to the Cancel branch and stops the listener
                // instead of starting another flow.
                if (this.AuthenticateButtonText.Equals(Properties.Resources.Launch))
                {
                    this.AuthenticateButtonText = Properties.Resources.Cancel;
                    this.CloudLinkAuthProvisionedText = Properties.Resources.CancelCloudLinkAuthenticationProvision;
                    this.CloudLinkAuthProvisioned.Foreground = new SolidColorBrush(Colors.White);
                    this.AuthenticationResult = TestResult.Checking;

                    // Order matters: the code is needed for the token request, and the token is
                    // the bearer for the redirect URI registration.
                    await GetCloudLinkCodeAsync();
                    await GetCloudLinkTokensAsync();
                    var redirectUriResponse = await SetCloudLinkAuthenticationCodeRedirectUriAsync();
                    
                    // Only the registration response is checked here. The first two steps report
                    // their own failures through the log and leave the code or token field
                    // unchanged.
                    if (redirectUriResponse.IsSuccessStatusCode)
                    {
                        this.CloudLinkAuthProvisionedText = Properties.Resources.CloudLinkAuthenticationSuccessful;
                        this.CloudLinkAuthProvisioned.Foreground = new SolidColorBrush(Colors.Gold);
                        this.AuthenticationResult = TestResult.Success;
                        //save user specified or default listening ports to global data object
                        SetCloudLinkListeningPortsInGlobalData();
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, $"Failed to register redirect Uris: {redirectUriResponse.ReasonPhrase}");
                        this.CloudLinkAuthProvisionedText = Properties.Resources.CloudLinkAuthenticationFailed;
                        this.CloudLinkAuthProvisioned.Foreground = new SolidColorBrush(Colors.Tomato);
                        this.AuthenticationResult = TestResult.Failure;
                        StopTcpListener();
                    }

                    // Both outcomes return the button to Launch so another attempt can be started.
                    this.AuthenticateButtonText = Properties.Resources.Launch;
                }
                else if (this.AuthenticateButtonText.Equals(Properties.Resources.Cancel))
                {
                    // Stopping the listener interrupts the blocking accept in
                    // GetCloudLinkCodeAsync. The status returns to the description text, so Next
                    // stays disabled.
                    StopTcpListener();
                    this.AuthenticateButtonText = Properties.Resources.Launch;
                    this.CloudLinkAuthProvisionedText = Properties.Resources.CloudLinkAuthDescriptionText;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, $"Failed to register redirect Uris due to exception: {ex}");
                // Resets the page to an idle, failed state: button back to Launch and result
                // Failure, so another attempt can be made.
                mListener?.Stop();
                this.AuthenticateButtonText = Properties.Resources.Launch;
                this.CloudLinkAuthProvisionedText = Properties.Resources.CloudLinkAuthenticationFailed;
                this.CloudLinkAuthProvisioned.Foreground = new SolidColorBrush(Colors.Tomato);
                this.AuthenticationResult = TestResult.Failure;
            }
        }

        #endregion

        #region Authentication functions

        /// <summary>
        /// Runs the browser half of the flow. It completes once one redirect request has been
        /// accepted, answered and the listener stopped, or once accepting or answering has thrown.
        /// </summary>
        private async Task GetCloudLinkCodeAsync()
        {
            //open browser for CloudLink authentication using a TCP listener
            //local randomly generated port will be used for handling a redirect from the browser and it will only be visible for a few seconds

            var port = GetRandomUnusedPort();
            // mClient is set to an unconnected client before accepting, so it is non-null if
            // AcceptTcpClient throws.
            mClient = new TcpClient();
            // Bound to loopback only, on the port just found free. The same port goes into
            // redirect_uri so the browser's redirect comes back here.
            mListener = new TcpListener(IPAddress.Loopback, port);
            mListener.Start();

            // When IsDevCloud is set, the cloud name plus a dot is inserted into the host: a cloud
            // name dev gives auth.dev.cloudservice.example. Otherwise the host is
            // auth.cloudservice.example.
            var devEnvironment = CloudLinkGlobalSettings.IsDevCloud ? $"{CloudLinkGlobalSettings.CloudLinkCloud}." : string.Empty;
            // Process.Start with a URL opens the default browser. redirect_uri is the gateway
            // redirect format with the port in place of {0}, for example 54321.
            System.Diagnostics.Process.Start($"https://auth.{devEnvironment}cloudservice.example/authorize?client_id={CloudLinkGlobalSettings.DralelioAppId}&response_type=code&redirect_uri={string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, port)}");

            // AcceptTcpClient blocks until the browser connects, so the wait runs on a pool thread
            // and the UI thread stays free for the Cancel click.
            await Task.Run(() =>
            {
                try
                {
                    Logger.Log(this, Level.DEBUG, "Tcp listening for CloudLink authentication response on {0}, waiting for a connection...", string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, port));
                    // Exactly one connection is accepted; later requests to this port are not
                    // read.
                    mClient = mListener.AcceptTcpClient();

                    //parse response and get authentication code
                    var reqResp = GetHttpResponseAsync(mClient);
                    if (reqResp != null)
                    {
                        // ParseQueryString decodes the request's query part, and Get returns null
                        // when there is no code parameter.
                        var queryString = HttpUtility.ParseQueryString(reqResp.QueryString);
                        mCloudLinkAuthenticationCode = queryString.Get("code");
                    }

                    //write response to browser
                    var message = $"<!DOCTYPE html><html><head><title>{Properties.Resources.CloudLinkAuthentication}</title></head><body><h1>{Properties.Resources.CloudLinkLoginSucceed}</h1></body></html>";
                    var writeStringTask = WriteStringAsync(mClient, message);
                    // Waits for the page to be written before the listener and client are closed,
                    // so the reply is sent before teardown.
                    writeStringTask.Wait();

                    StopTcpListener();
                }
                catch (Exception)
                {
                    // Reached when accepting, parsing or writing throws, including after Cancel
                    // stops the listener. The failure page is then written to mClient.
                    Logger.Log(this, Level.ERROR, "TcpListener did not accept a TcpClient connection.");
                    var message = $"<!DOCTYPE html><html><head><title>{Properties.Resources.CloudLinkAuthentication}</title></head><body><h1>{Properties.Resources.CloudLinkLoginFailed}</h1></body></html>";
                    var writeStringTask = WriteStringAsync(mClient, message);
                    writeStringTask.Wait();
                }
            });
        }

        /// <summary>
        /// Shared by the success path, the cancel branch and the failed-registration branch. It
        /// stops the listener only when one exists, then closes and disposes the current client.
        /// </summary>
        private void StopTcpListener()
        {
            //terminate TCP client and listener
            if (mListener != null)
                mListener.Stop();
            mClient.Close();
            mClient.Dispose();
            Logger.Log(this, Level.INFO, "Stopped TcpListener and TcpClient.");
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick a free ephemeral port. The port is read from the
        /// bound endpoint, then the listener is stopped so GetCloudLinkCodeAsync can bind it again.
        /// </summary>
        private int GetRandomUnusedPort()
        {
            //start TCP with random port
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Logger.Log(this, Level.DEBUG, $"Found an unused TCP port: {port}");
            return port;
        }

        /// <summary>
        /// Writes a minimal HTTP/1.0 response: the status line, two headers, an empty line, then
        /// the body.
        /// </summary>
        private Task WriteStringAsync(TcpClient client, string str)
        {
            //write response to browser
            return Task.Run(() =>
            {
                // UTF8Encoding(false) writes no byte-order mark, so the bytes sent match the
                // Content-Length computed below. Disposing the writer also closes the client's
                // stream.
                using (var sw = new StreamWriter(client.GetStream(), new UTF8Encoding(false)))
                {
                    sw.Write("HTTP/1.0 200 OK");
                    sw.Write(Environment.NewLine);
                    sw.Write("Content-Type: text/html; charset=UTF-8");
                    sw.Write(Environment.NewLine);
                    // The length is the UTF-8 byte count, not the character count: a body
                    // containing one é counts that character as 2.
                    sw.Write("Content-Length: " + Encoding.UTF8.GetByteCount(str));
                    sw.Write(Environment.NewLine);
                    sw.Write(Environment.NewLine);
                    sw.Write(str);
                }
            });
        }

        /// <summary>
        /// Runs synchronously. It reads one chunk from the client and parses it as an HTTP request
        /// with HttpMachine, returning null when nothing could be parsed.
        /// </summary>
        private HttpRequestResponse GetHttpResponseAsync(TcpClient client)
        {
            // Both arrays are sized to the socket's receive buffer. If the client is not
            // connected, data keeps its zero-filled contents and is still handed to the parser.
            var buffer = new byte[client.ReceiveBufferSize];
            var data = new byte[client.ReceiveBufferSize];
            HttpRequestResponse reqResp = null;

            using (var ms = new MemoryStream())
            {
                if (client.Connected)
                {
                    // A single Read is made, so only the bytes returned by that call are parsed; a
                    // request split across several reads is cut off.
                    var readSize = client.GetStream().Read(buffer, 0, buffer.Length);
                    ms.Write(buffer, 0, readSize);
                    data = ms.ToArray();
                }
            }

            using (var parserDelegate = new HttpMachine.HttpParserDelegate())
            using (var parser = new HttpMachine.HttpCombinedParser(parserDelegate))
            {
                // Execute returns how many bytes the parser consumed. A result of 0 means no
                // request was recognised, and the method returns null.
                var readSize = parser.Execute(data);
                if (readSize == 0)
                {
                    Logger.Log(this, Level.ERROR, "Failed to parse HttpRequestResponse.");
                }
                else
                {
                    // The delegate fills HttpRequestResponse while Execute runs, so it is read
                    // only after parsing.
                    reqResp = parserDelegate.HttpRequestResponse;
                }
            }

            return reqResp;
        }

        /// <summary>
        /// Exchanges the authorization code for an access token with an authorization_code form
        /// POST to the token endpoint. Outside the port-update workflow, it then looks up the admin
        /// email with that token.
        /// </summary>
        private async Task GetCloudLinkTokensAsync()
        {
            using (var client = new HttpClient())
            {
                //retrieve access token
                var reqAccessToken = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("grant_type", "authorization_code"),
                    new KeyValuePair<string, string>("client_id", CloudLinkGlobalSettings.DralelioAppId),
                    new KeyValuePair<string, string>("code", mCloudLinkAuthenticationCode)
                });

                var uri = GetCloudLinkTokenkUrl();
                var result = await client.PostAsync(uri, reqAccessToken);
                // On a non-success status only an error is logged, and the token field keeps its
                // earlier value, which is empty on a first attempt.
                if (result.IsSuccessStatusCode)
                {
                    //Get access token
                    var json = await result.Content.ReadAsStringAsync();
                    JObject tokenJson = JObject.Parse(json);
                    // If access_token is missing from the JSON, the cast yields null.
                    mCloudLinkAccessToken = (string) tokenJson["access_token"];
                    //if this is a custom workflow to update CloudLink ports, do not perform farther operations
                    if (StringUtil.EqualsIgnoreCase(GlobalData.ConfigurationData.DeploymentName, "Update CloudLink Ports"))
                        return;
                    //get the default admin user email in user data
                    await SetDefaultAdminUserEmailAsync();
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "Failed to get CloudLink access token.");
                }
            }
        }

        /// <summary>
        /// Registers the allowed redirect URIs by PUTting the full list to the application record
        /// for CloudLinkAuthenticationClientId, authorised with the access token. The response is
        /// returned unread for the caller to check.
        /// </summary>
        private async Task<HttpResponseMessage> SetCloudLinkAuthenticationCodeRedirectUriAsync()
        {
            // Starts from the shared settings and lets the location page data, when present,
            // override the SSL flag and the address.
            var SSL = jaltaRen.BAL.Settings.Common.SSL;
            var IPAddress = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
            var locationData = GlobalData.ConfigurationData.GetDataForType<LocationData>();
            if (locationData != null)
            {
                SSL = locationData.UseSSL;
                IPAddress = locationData.IPAddress;
            }
            
            // Six gateway redirects, one per listening port, in the order CCC, YSE, FLEX, WFS,
            // Inspectors, Forecasting.
            var requestModel = new List<string>
            {
                string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, PortCCC),
                string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, PortYSE),
                string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, PortFLEX),
                string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, PortWFS),
                string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, PortInspectors),
                string.Format(CloudLinkGlobalSettings.CloudLinkGateway_Redirect_Uri, PortForecasting)
            };

            IPAddress = IPAddress != null ? IPAddress.ToLower() : IPAddress;
            requestModel.Add($"http{(SSL ? "s" : "")}://{IPAddress}/authorizationserver");

            var redirectUriRequest = requestModel.ToArray();

            using (var client = new HttpClient())
            {
                // The array is wrapped in ApplicationsRequestModel and serialized to JSON for the
                // body.
                var content = new ApplicationsRequestModel<string[]>(redirectUriRequest);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", mCloudLinkAccessToken);
                var data = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
                var devEnvironment = CloudLinkGlobalSettings.IsDevCloud ? $"{CloudLinkGlobalSettings.CloudLinkCloud}." : string.Empty;
                var uri = $"https://authentication.{devEnvironment}api.cloudservice.example/2017-09-01/applications/{CloudLinkGlobalSettings.CloudLinkAuthenticationClientId}";
                // Awaited inside the using block, so the HttpClient is not disposed before the
                // response arrives.
                return await client.PutAsync(uri, data);
            }
        }

        /// <summary>
        /// Gets the signed-in user's email by GETting the token URL with the bearer token, and
        /// stores it as the CloudLink admin username in the service credentials data. Any failure
        /// is logged and swallowed, so the sign-in flow continues.
        /// </summary>
        private async Task SetDefaultAdminUserEmailAsync()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    //set default admin user email in user data
                    var uri = GetCloudLinkTokenkUrl();
                    client.DefaultRequestHeaders.Authorization =
                        new AuthenticationHeaderValue("Bearer", mCloudLinkAccessToken);
                    var result = await client.GetAsync(uri);
                    if (result.IsSuccessStatusCode)
                    {
                        //Get username
                        var json = await result.Content.ReadAsStringAsync();
                        JObject tokenJson = JObject.Parse(json);
                        var username = (string)tokenJson["email"];
                        // Assumes the service credentials data exists; when it is absent, this line
                        // throws and is logged below.
                        var serviceCredsData = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
                        serviceCredsData.CloudLinkAdminAccountUsername = username;
                    }
                    else
                    {
                        Logger.Log(this, Level.ERROR, "Failed to set default admin user email.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, "Failed to set default admin user email, ex: {0}", ex);
            }
        }

        #endregion

        #region CheckBox Button event handlers - For overriding default listening ports for CloudLink

        /// <summary>
        /// Showing the override panel refills every port text box with its default setting, so
        /// earlier edits in the boxes are lost.
        /// </summary>
        private void OverwriteDefaultListeningPortsChecked(object sender, RoutedEventArgs e)
        {
            OverwriteListeningPortsScrollViewer.Visibility = Visibility.Visible;
            //set default listening port for each service
            PortYSETextBox.Text = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortYSE.ToString();
            PortCCCTextBox.Text = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortCCC.ToString();
            PortFLEXTextBox.Text = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortFLEX.ToString();
            PortWFSTextBox.Text = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortWFS.ToString();
            PortInspectorsTextBox.Text = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortInspectors.ToString();
            PortForecastingTextBox.Text = jaltaRen.BAL.Settings.Common.CloudLinkGatewayListeningPortForecasting.ToString();
        }

        /// <summary>
        /// Only hides the panel; the Port properties keep their current values.
        /// </summary>
        private void OverwriteDefaultListeningPortsUnchecked(object sender, RoutedEventArgs e)
        {
            OverwriteListeningPortsScrollViewer.Visibility = Visibility.Hidden;
        }

        #endregion

        #region Utility functions

        /// <summary>
        /// Copies the ports into the existing global CloudLinkAuthenticationData; if none is
        /// registered, nothing is stored. Errors are logged, not rethrown, so a successful sign-in
        /// stays successful.
        /// </summary>
        private void SetCloudLinkListeningPortsInGlobalData()
        {
            try
            {
                var cloudLinkData = GlobalData.ConfigurationData.GetDataForType<CloudLinkAuthenticationData>();
                if (cloudLinkData != null)
                {
                   cloudLinkData.CloudLinkPortYSE = PortYSE;
                   cloudLinkData.CloudLinkPortCCC = PortCCC;
                   cloudLinkData.CloudLinkPortFLEX = PortFLEX;
                   cloudLinkData.CloudLinkPortWFS = PortWFS;
                   cloudLinkData.CloudLinkPortInspectors = PortInspectors;
                   cloudLinkData.CloudLinkPortForecasting = PortForecasting;
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "Invocation of SetCloudLinkListeningPortsInGlobalData() failed, ex: {0}", e);
            }
        }

        /// <summary>
        /// Token endpoint, using the same dev-cloud host prefix rule as the authorize URL. It
        /// serves both the code exchange and the email lookup.
        /// </summary>
        private string GetCloudLinkTokenkUrl()
        {
            var devEnvironment = CloudLinkGlobalSettings.IsDevCloud ? $"{CloudLinkGlobalSettings.CloudLinkCloud}." : string.Empty;
            return $"https://authentication.{devEnvironment}api.cloudservice.example/2017-09-01/token";
        }

        #endregion

        #region Binding Properties - View-Viewmodel interaction

        /// <summary>
        /// Raises PropertyChanged so the view sees the new button text; the Port properties raise
        /// nothing.
        /// </summary>
        public string AuthenticateButtonText
        {
            get { return mAuthenticateButtonText; }
            set
            {
                mAuthenticateButtonText = value;
                OnPropertyChanged("AuthenticateButtonText");
            }
        }

        public string CloudLinkAuthProvisionedText
        {
            get { return mCloudLinkAuthProvisionedText; }
            set
            {
                mCloudLinkAuthProvisionedText = value;
                OnPropertyChanged("CloudLinkAuthProvisionedText");
            }
        }

        public int PortYSE
        {
            get { return mPortYSE; }
            set { mPortYSE = value; }
        }

        public int PortFLEX
        {
            get { return mPortFLEX; }
            set { mPortFLEX = value; }
        }

        public int PortCCC
        {
            get { return mPortCCC; }
            set { mPortCCC = value; }
        }

        public int PortWFS
        {
            get { return mPortWFS; }
            set { mPortWFS = value; }
        }

        public int PortInspectors
        {
            get { return mPortInspectors; }
            set { mPortInspectors = value; }
        }

        public int PortForecasting
        {
            get { return mPortForecasting; }
            set { mPortForecasting = value; }
        }

        /// <summary>
        /// Raises PropertyChanged. The value is Checking while the flow runs, then Success or
        /// Failure.
        /// </summary>
        public TestResult AuthenticationResult
        {
            get { return this.mAuhenticationResult; }
            set
            {
                mAuhenticationResult = value;
                OnPropertyChanged("AuthenticationResult");
            }
        }

        #endregion

        #region Notify property changed implementation

        /// <summary>
        /// The null-conditional invoke means raising the event with no subscribers does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
