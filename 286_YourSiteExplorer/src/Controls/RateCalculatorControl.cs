/*
 * Shows a rate's name and the cost of one call, worked out from a start time and a typed duration,
 * for whatever rate the active tab points at. On App.SelectionChanged, RefreshEntity drops the
 * previous source and finds either a Rate directly or a parent entity that supplies one through
 * GetRate. A parent's PropertyChanged fetches the rate again, and a rate's PropertyChanged redraws
 * the view. mCurrentRate and mParent hold the current subscriptions and are swapped only through
 * MonitorRate and MonitorRateParent, which unhook the old object first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class RateCalculatorControl : UserControl
    {
        /// <summary>
        /// While this field is non-null, RateWrapper is attached to its PropertyChanged event.
        /// </summary>
        private Rate mCurrentRate;
        /// <summary>
        /// While this field is non-null, RateChangeWrapper is attached, so any property change
        /// re-reads the rate from it.
        /// </summary>
        private IHasRateEntity mParent;

        #region Constructors...

        public RateCalculatorControl()
        {
            InitializeComponent();
            App.SelectionChanged += RefreshEntity;
            // App.SelectionChanged is static, so without this unsubscription the app would keep
            // calling RefreshEntity on a disposed control.
            Disposed += (a, b) => App.SelectionChanged -= RefreshEntity;
            mStartPicker.ValueChanged += (a, b) => RefreshView();
            mDurationTextBox.TextChanged += OnDurationTextBoxTextChanged;
        }

        #endregion

        #region Methods...

        /// <summary>
        /// Unhooking before reassigning keeps only one rate wired up. The view refreshes even when
        /// the rate is null, which blanks the name and cost.
        /// </summary>
        private void MonitorRate(Rate aRate)
        {
            if (mCurrentRate != null)
            {
                mCurrentRate.PropertyChanged -= RateWrapper;
            }
            mCurrentRate = aRate;
            if (mCurrentRate != null)
            {
                mCurrentRate.PropertyChanged += RateWrapper;
            }
            RefreshView();
        }

        private void MonitorRateParent(IHasRateEntity aParent)
        {
            if (mParent != null)
            {
                mParent.PropertyChanged -= RateChangeWrapper;
            }
            mParent = aParent;
            if (mParent != null)
            {
                mParent.PropertyChanged += RateChangeWrapper;
            }
            // The rate is re-read at once, so a null parent also clears the current rate.
            SetRateFromParent();
        }

        private void RateChangeWrapper(object sender, PropertyChangedEventArgs e)
        {
            SetRateFromParent();
        }

        private void SetRateFromParent()
        {
            MonitorRate(mParent != null ? mParent.GetRate() : null);
        }

        private void RateWrapper(object aSender, PropertyChangedEventArgs aE)
        {
            RefreshView();
        }

        private void RefreshView()
        {
            UpdateRateName();
            CalculateRate();
        }

        private void UpdateRateName()
        {
            mRateNameLabel.Text = mCurrentRate == null ? string.Empty : mCurrentRate.Name;
        }

        private void CalculateRate()
        {
            string lCostString = string.Empty;
            TimeSpan lDuration;
            // Cost stays blank unless there is a rate and the duration parses. For example, "1:30"
            // parses as one hour thirty minutes.
            if (mCurrentRate != null && TimeSpan.TryParse(mDurationTextBox.Text, out lDuration))
            {

                // The result is formatted with "c", the current culture's currency format.
                lCostString = mCurrentRate.CostCall(mStartPicker.Value, lDuration).ToString("c");
            }
            mCostTextBox.Text = lCostString;
        }

        private void RefreshEntity(object aSender, EventArgs aArgs)
        {
            // Clears both parent and rate first, so a missing tab or an unmatched page type leaves
            // the control empty.
            MonitorRateParent(null);
            if (App.ActiveTab == null) return;
            // If the page is not an IEntityPage, the cast gives null, no branch below matches, and
            // the control stays cleared.
            var lActivePage = App.ActiveTab.Page as IEntityPage;
            if (lActivePage is RatePage)
            {
                MonitorRate(((RatePage)lActivePage).DataSource);
            }
            else if (lActivePage is RateCategorySplitLayoutPage)
            {
                MonitorRate(GetEntityFrom<Rate>((RateCategorySplitLayoutPage)lActivePage));
            }
            else if (lActivePage is CarrierPlanCategorySplitLayoutPage)
            {
                MonitorRateFrom((CarrierPlanCategorySplitLayoutPage)lActivePage);
            }
        }

        /// <summary>
        /// Picks the rate source from the selected sub-page. The outbound and digit-pattern pages
        /// supply a parent entity.
        /// </summary>
        private void MonitorRateFrom(CarrierPlanCategorySplitLayoutPage aActivePage)
        {
            if (aActivePage.PropertyPage == null) return;
            var lSelectedSubPage = aActivePage.PropertyPage.GetSelectedSubPage();
            if (lSelectedSubPage is CarrierPlanOutboundSplitLayoutPage)
            {
                MonitorRateParent(GetEntityFrom<jaltaRen.Configuration.BusinessObjects.CallAccounting.DigitPattern>((CarrierPlanOutboundSplitLayoutPage)lSelectedSubPage));
            }
            else if (lSelectedSubPage is DigitPatternPropertiesPage)
            {
                var lPage = ((DigitPatternPropertiesPage)lSelectedSubPage).DataSource;
                if (lPage != null)
                {
                    MonitorRateParent(lPage);
                }
            }
            else if (lSelectedSubPage is CarrierPlanInboundSplitLayoutPage)
            {
                // On the inbound page, the DNIS property page's data source is preferred, falling
                // back to the plan's inbound pattern root.
                var lPage = ((CarrierPlanInboundSplitLayoutPage)lSelectedSubPage).CarrierPlanInboundDNISPropertyPage;
                if (lPage.DataSource != null)
                {
                    MonitorRateParent(lPage.DataSource);
                }
                else if (lPage.PlanEntity.GetInboundPatternRoot() != null)
                {
                    MonitorRateParent(lPage.PlanEntity.GetInboundPatternRoot());
                }
            }
        }

        /// <summary>
        /// Returns null when there is no property page, no data source, or a data source that is
        /// not a T.
        /// </summary>
        private static T GetEntityFrom<T>(DataSplitLayoutPageBase aEntityPage) where T : class, jaltaRen.Configuration.BusinessObjects.IEntity
        {
            var lPropertiesPage = aEntityPage.PropertyPage;
            if (lPropertiesPage == null || lPropertiesPage.DataSource == null) return default(T);
            return lPropertiesPage.DataSource as T;
        }

        private void OnDurationTextBoxTextChanged(object aSender, EventArgs aE)
        {
            RefreshView();
            var lErrorMessage = TimeSpan.TryParse(mDurationTextBox.Text,
                out TimeSpan _)
                ? string.Empty
                : Resources.ErrorTimeSpanFormat;
            // An empty message clears the error icon. An unparsable duration shows the format
            // error next to the box.
            mBadTimeSpanErrorProvider.SetError(mDurationTextBox, lErrorMessage);
        }
        #endregion
    }
}
