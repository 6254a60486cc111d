/*
 * Holds the card collection for one device type, which the constructor builds through
 * DeviceCardFactory from the host view model, the device type and the host's EnterpriseAssistant.
 * SourceCards is filled once at construction, and its setter is private. DisplayCards is a
 * separate collection view with a public setter; the constructor never assigns it. Disposing
 * empties SourceCards so that anything bound to it sees no cards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects;

using Ignite.Extensibility;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Utilities;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Enterprise;

using RealtimeExtension.Controllers;

namespace RealtimeExtension.ViewModels
{
    public class CardsViewModel : ViewModelBase
    {
        #region Properties

        // Acts as the Display Name to the View Tab
        private string mViewTitle;
        public string ViewTitle
        {
            get { return mViewTitle; }
            set { SetPropertyValue(value, ref mViewTitle, "ViewTitle"); }
        }

        private bool mIsSelected;
        public bool IsSelected
        {
            get { return mIsSelected; }
            set { SetPropertyValue(value, ref mIsSelected, "IsSelected"); }
        }

        /// <summary>
        /// Fixed at construction; it selects which kind of cards the factory generates.
        /// </summary>
        public SystemDeviceType DeviceType { get; private set; }

        private ObservableCollection<CardViewModel> mSourceCards;
        public ObservableCollection<CardViewModel> SourceCards
        {
            get { return mSourceCards; }
            private set { SetPropertyValue(value, ref mSourceCards, "SourceCards"); }
        }

        private ICollectionView mDisplayCards;
        /// <summary>
        /// Stays null until something outside the constructor assigns a view.
        /// </summary>
        public ICollectionView DisplayCards
        {
            get { return mDisplayCards; }
            set { SetPropertyValue(value, ref mDisplayCards, "DisplayCards"); }
        }
        #endregion

        #region Constructor
        public RealtimeViewModel HostVM { get; private set; }
        public CardsViewModel(RealtimeViewModel hostVM, SystemDeviceType deviceType)
            : base(false)
        {
            this.HostVM = hostVM;
            this.DeviceType = deviceType;
            // hostVM must not be null, because its EnterpriseAssistant is read here and handed to
            // the factory.
            SourceCards = DeviceCardFactory.GenerateObservableCardCollection(this.HostVM, deviceType, hostVM.EnterpriseAssistant);
        }
        #endregion

        #region Implementation

        /// <summary>
        /// No property names are listed for auto update on this view model.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            // SourceCards is set in the constructor, so it is never null here; clearing it empties
            // any list bound to it.
            this.SourceCards.Clear();
        }
        #endregion
    }
}
