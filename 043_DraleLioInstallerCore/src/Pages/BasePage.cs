/*
 * Base class for installer wizard pages. It exposes bindable validity, back-navigation and active
 * flags, and lets subclasses restore their controls through SetPageData and report their settings
 * through GetPageData. It forwards a Next command to nextClicked subscribers. On load it focuses
 * the page, allows Back, then calls SetPageData.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DraleLio.Installer.Core.Data;
using jaltaRen.Framework.Common.Logging;


namespace DraleLio.Installer.Core.Pages
{
    public class BasePage : UserControl
    {
        public static DependencyProperty IsValidProperty = DependencyProperty.Register("IsValid", typeof(bool), typeof(BasePage));

        public static DependencyProperty IsBackAllowedProperty = DependencyProperty.Register("IsBackAllowed", typeof(bool), typeof(BasePage));

        public static DependencyProperty ShouldSkipProperty = DependencyProperty.Register("ShouldSkip", typeof(bool), typeof(BasePage));

        public static DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(BasePage));

        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        public bool IsBackAllowed
        {
            get { return (bool)GetValue(IsBackAllowedProperty); }
            set { SetValue(IsBackAllowedProperty, value); }
        }

        /// <summary>
        /// By default a page is skipped in uninstall mode; subclasses override this to show only in
        /// that mode or to add other conditions.
        /// </summary>
        public virtual bool ShouldSkip => GlobalData.ConfigurationData.UninstallMode;

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        /// <summary>
        /// Pages that contribute settings must override this; calling the base version throws
        /// NotSupportedException.
        /// </summary>
        public virtual BaseData GetPageData() { throw new NotSupportedException(); }

        /// <summary>
        /// Does nothing by default; BasePage_Loaded calls it so subclasses can refill their
        /// controls from saved data.
        /// </summary>
        public virtual void SetPageData() 
        {

        }


        #region Events

        public event EventHandler nextClicked;

        public virtual void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(Application.Current.MainWindow, this);
            IsBackAllowed = true;

            SetPageData();
        }
        

        public void ProcessNextClickExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Next does nothing when no handler is subscribed; the command's sender, not this
            // page, is passed to handlers.
            if (nextClicked != null)
                nextClicked(sender, new EventArgs());
        }

        #endregion
    }
}
