using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Configuration.BusinessObjects.Login
{
    /// <summary>
    /// Exception thrown when login fails.
    /// </summary>
    public class LoginFailedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginFailedException"/> class.
        /// </summary>
        public LoginFailedException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginFailedException"/> class.
        /// </summary>
        /// <param name="status">The status.</param>
        public LoginFailedException(LoginStatus status) 
            : this(Properties.Resources.LoginFailed + ": " + new LocalizableEnumConverter<LoginStatus>(Properties.Resources.ResourceManager).Convert(status, null, CultureInfo.CurrentUICulture))
        {
            // The message is built in the chained constructor first, from the localized status
            // text in the current UI culture; the status itself is stored only afterwards.
            LoginStatus = status;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginFailedException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public LoginFailedException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginFailedException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public LoginFailedException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginFailedException"/> class.
        /// </summary>
        /// <param name="info"> An object that holds the serialized object data about the exception being thrown.</param><param name="context"> A <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or <see cref="P:System.Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info"/> parameter is null. </exception><filterpriority>2</filterpriority>
        protected LoginFailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            
        }

        /// <summary>
        /// Gets the login status.
        /// </summary>
        public LoginStatus LoginStatus { get; private set; }
    }

    /// <summary>
    /// Runs LoginHelper.Login on a BackgroundWorker and reports the helper back through
    /// LoginCompleted.
    /// </summary>
    public class BackgroundLogin
    {
        private readonly BackgroundWorker mBackgroundWorker;
        /// <summary>
        /// The UI culture of the thread that called RunAsync on this BackgroundLogin.
        /// </summary>
        private CultureInfo currentCulture;

        /// <summary>
        /// Initializes a new instance of the <see cref="BackgroundLogin"/> class.
        /// </summary>
        public BackgroundLogin()
        {
            mBackgroundWorker = new BackgroundWorker();
            mBackgroundWorker.DoWork += OnDoWork;
            // The handler runs even after a failure, because OnDoWork catches every exception and
            // args.Result is set before Login is called. Subscribers therefore always get the
            // helper.
            mBackgroundWorker.RunWorkerCompleted += (sender, args) =>
            {
                if (LoginCompleted != null)
                {
                    LoginCompleted((LoginHelper)args.Result);
                }
            };
        }

        /// <summary>
        /// Occurs when login completes.
        /// </summary>
        public event Action<LoginHelper> LoginCompleted;

        /// <summary>
        /// Gets a value indicating whether there is a login process currently running.
        /// </summary>
        public bool IsLoginRunning
        {
            get { return mBackgroundWorker.IsBusy; }
        }

        /// <summary>
        /// Runs the login helper asynchonously.
        /// </summary>
        /// <param name="helper">The helper.</param>
        public void RunAsync(LoginHelper helper)
        {
            currentCulture = Thread.CurrentThread.CurrentUICulture;
            // RunWorkerAsync throws InvalidOperationException when a run is already in progress;
            // check IsLoginRunning before calling.
            mBackgroundWorker.RunWorkerAsync(helper);
        }

        private void OnDoWork(object sender, DoWorkEventArgs args)
        {
            // Worker threads do not take on the caller's UI culture, so it is copied across so
            // that login messages are localized the same way as on the calling thread.
            Thread.CurrentThread.CurrentUICulture = currentCulture;
            var loginHelper = (LoginHelper) args.Argument;
            try
            {
                // The result is assigned before Login so that the completion handler still gets
                // the helper if Login throws.
                args.Result = loginHelper;
                loginHelper.Login();

                if (loginHelper.LoginStatus == LoginStatus.Success)
                {
                    // The client is configured only on success, and before the success event is
                    // raised, so handlers can already use the enterprise address.
                    ClientContext.Configure(loginHelper.Settings.EnterpriseAddress, null);
                    loginHelper.RaiseSuccessfulLogin();
                }
                else
                {
                    loginHelper.RaiseFailedLogin();
                }
            }
            catch (Exception e)
            {
                // Exceptions from Login or from the success path are turned into a failed-login
                // event and do not reach RunWorkerCompleted as an error.
                loginHelper.RaiseFailedLogin(e);
            }

        }
    }
}
