using System;
using System.ComponentModel;
using System.ServiceProcess;
using Sms.Gateway;
using jaltaRen.Framework.Common.Logging;
using System.Threading.Tasks;
using System.Web.Http.SelfHost;
using Ninject.Web.Common.SelfHost;
using Ninject;
using System.Reflection;
using Sms.Common.Interfaces;

namespace SmsService
{
    public class WindowsSmsService : ServiceBase
    {
        private volatile NinjectSelfHostBootstrapper mSelfHost;
        private volatile IKernel mKernel;

        public WindowsSmsService()
        {
            InitializeComponent();
        }

        public void ConsoleStart()
        {
            OnStart(null);
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // Startup runs on a long-running task so OnStart returns quickly to the service
                // control manager. Because of this, exceptions thrown inside the task are not
                // caught by the catch below. They are logged inside the task instead.
                Task.Factory.StartNew(() =>
                {
                  try
                  {
                    // Set up server configuration
                    HttpSelfHostConfiguration config = SmsWebConfiguration.GenerateSelfHostConfiguration();

                    // The bootstrapper calls CreateKernel, which fills in mKernel. The gateway
                    // line below depends on that call having already happened.
                    mSelfHost = new NinjectSelfHostBootstrapper(CreateKernel, config);
                    mSelfHost.Start();       // server is now listening

                    // The gateway starts only after the web host is already listening.
                    mKernel.Get<ISmsGateway>().Start();
                  }
                  catch (Exception taskError)
                  {
                    jaltaRen.Framework.Common.Logging.Logger.Log(this, taskError);
                  }
                }, TaskCreationOptions.LongRunning);
            }
            catch (Exception er)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, er);
            }
        }
        
        /// <summary>
        /// The kernel is stored in a field so OnStart and OnStop can resolve the gateway from the
        /// same container.
        /// </summary>
        private IKernel CreateKernel()
        {
            mKernel = new StandardKernel(new NinjectBindings());
            mKernel.Load(Assembly.GetExecutingAssembly());

            return mKernel;
        }

        protected override void OnStop()
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Information, "Sms Service has been told to stop.");
            // If this runs before the startup task has created the kernel, mKernel is still null
            // here.
            IKernel kernel = mKernel;
            if (kernel != null)
            {
                kernel.Get<ISmsGateway>().Stop();
            }
            NinjectSelfHostBootstrapper selfHost = mSelfHost;
            if (selfHost != null)
            {
                mSelfHost = null;
                selfHost.Dispose();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ServiceName = "SmsServices";
        }
        #endregion

        private IContainer components;
    }
}
