/*
 * Code-behind for a WPF login control that hosts a LoginViewModel as its DataContext. The host
 * must call SetProperties with the application name, client credentials, security constant and
 * logo. That call builds the view model, wiring a LoginService over the shared web-client upload
 * and response objects. Until then the DataContext is unset and loginViewModel is null. The Loaded
 * and Unloaded handlers then call the view model's Initialize and Exit, so they depend on
 * SetProperties having run first.
 */
using jaltaRen.CustomControls.CommonLogin.Models;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using jaltaRen.CustomControls.CommonLogin.Services;
using jaltaRen.CustomControls.Properties;
using jaltaRen.Framework.Common.WebClient;
using jaltaRen.Configuration.BusinessObjects.Login;
using System.Drawing;
using System.Diagnostics;

namespace jaltaRen.CustomControls.CommonLogin
{
    /// <summary>
    /// Interaction logic for LoginView.xaml
    /// </summary>
    public partial class LoginView : System.Windows.Controls.UserControl
    {
        public string AppDisplayName { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public System.Drawing.Image AppLogo { get; set; }

        public string AppSecurityConstant { get; set; }

        public LoginView()
        {
            // The render mode applies to the whole process and is set before InitializeComponent,
            // so it is in place before this control's visual tree is built.
            if (Settings.Default.ForceSoftwareRendering)
            {
                RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
            }
            InitializeComponent();

            this.Loaded += (sender, args) =>
                {
                    // Initialize is queued on the dispatcher rather than run inside Loaded, so it
                    // runs after the current layout and load work has finished.
                    this.Dispatcher.BeginInvoke(new MethodInvoker(() =>
                                                                      {
                                                                          loginViewModel.Initialize();
                                                                      }));
                };

            // Moves keyboard focus to the first focusable child once loaded, so the user can start
            // typing without clicking.
            this.Loaded += (sender, e) => this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        /// <summary>
        /// Casts the DataContext, so this is null until SetDataContext has assigned a
        /// LoginViewModel.
        /// </summary>
        public LoginViewModel loginViewModel
        {
            get { return this.DataContext as LoginViewModel; }
        }

        public void SetProperties(string appName, string clientId, string clientSecret, string appSecurityConstant, System.Drawing.Image appLogo)
        {
            AppDisplayName = appName;

            ClientId = clientId;

            ClientSecret = clientSecret;

            AppSecurityConstant = appSecurityConstant;

            AppLogo = appLogo;

            // Must come last, because the view model is built from the values assigned above.
            this.SetDataContext();
        }

        private void SetDataContext()
        {
            var model = new LoginModel();
            // The view model receives this control's stored client id, secret and security
            // constant; the trailing argument is passed as an empty string.
            var vm = new LoginViewModel(new LoginService(new WebClientUpload(), new WebClientResponse()), 
                                        model, AppDisplayName, new BackgroundLogin(),
                                        this.ClientId, this.ClientSecret, this.AppSecurityConstant, "");

            this.DataContext = vm;
        }

        private void SelectAllPassword(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            if (passwordBox != null)
            {
                passwordBox.SelectAll();
            }
        }

        private void LoginView_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Relies on SetProperties having set the DataContext; otherwise loginViewModel is null
            // at this point.
            this.loginViewModel.Exit();
        }

        private void LnkChangePassword_OnClick(object sender, RoutedEventArgs e)
        {
            // Hands the link's absolute URI to the shell, which opens it in the user's default
            // handler.
            Process.Start(this.lnkChangePassword.NavigateUri.AbsoluteUri.ToString());
        }
   }
}
