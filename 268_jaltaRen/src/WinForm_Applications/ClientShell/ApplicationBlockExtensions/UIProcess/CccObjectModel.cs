/*
 * Gives static, shell-wide access to the application's main form and to session flags such as the
 * current extension, the logged-in agent and whether a profile is loading. Callers use it to run
 * work on the main form's UI thread, to show forms owned by the main form, and to learn when
 * profile loading starts or ends through two static events. Those events are raised only when
 * IsLoadingProfile actually changes value.
 */
using System;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess
{
    internal static class CccObjectModel
    {
        /// <summary>
        /// The main form is cast to SolnoVanForm, so this throws if there is no main form or it is
        /// of another type. ShellNavGraph works the same way.
        /// </summary>
        public static Guid ShellTaskId
        {
            get { return ((SolnoVanForm)WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm).TaskId; }
        }

        public static string ShellNavGraph
        {
            get { return ((SolnoVanForm)WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm).ShellNavGraph; }
        }

        public static string CurrentExtension { get; set; }
        public static bool IsCallAnnotationsRunning { get; set; }

        public static bool IsClassificationCodeEntered { get; set; }

        public static AgentInfo AgentLoggedIn { get; set; }

        private static bool mIsLoadingProfile;

        static CccObjectModel()
        {
            mIsLoadingProfile = false;
        }

        public static bool IsLoadingProfile
        {
            get { return mIsLoadingProfile; }
            // Raises the started or ended event only on a real transition. Setting the same value
            // twice raises nothing.
            set
            {
                if (mIsLoadingProfile != value)
                {
                    mIsLoadingProfile = value;
                    if (mIsLoadingProfile)
                        OnLoadingProfileStarted();
                    else
                        OnLoadingProfilEnded();
                }
            }
        }

        public static event EventHandler LoadingProfilEnded;
        public static event EventHandler LoadingProfileStarted;

        /// <summary>
        /// From another thread the delegate is queued with BeginInvoke, and this returns without
        /// waiting for it. On the UI thread it runs inline. With no main form the delegate is
        /// dropped without running.
        /// </summary>
        public static void Invoke(MethodInvoker aInvoker)
        {
            Form mainForm = WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
            if (mainForm != null)
            {
                if (mainForm.InvokeRequired)
                    mainForm.BeginInvoke(aInvoker);
                else
                    aInvoker();
            }
        }

        /// <summary>
        /// The main form becomes the owner, so the shown form stays above it. ShowDialog does the
        /// same for modal forms.
        /// </summary>
        public static void Show(Form form)
        {
            form.Show(WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm);
        }

        public static DialogResult ShowDialog(Form form)
        {
            return form.ShowDialog(WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm);
        }

        /// <summary>
        /// Static events have no instance to report, so the sender is always null.
        /// </summary>
        private static void OnLoadingProfileStarted()
        {
            if (LoadingProfileStarted != null)
                LoadingProfileStarted(null, EventArgs.Empty);
        }

        private static void OnLoadingProfilEnded()
        {
            if (LoadingProfilEnded != null)
                LoadingProfilEnded(null, EventArgs.Empty);
        }

        public class AgentInfo
        {
            public int NodeId { get; set; }
            public Guid Pkey { get; set; }
            public string DN { get; set; }
        }
    }
}
