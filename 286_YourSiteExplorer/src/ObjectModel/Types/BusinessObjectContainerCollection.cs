/*
 * Keeps a keyed set of containers and keeps the license tracker's registrations matched to the
 * entities those containers hold. Adding or removing a container hooks or unhooks its Showing and
 * DataSourceChanged events and recomputes registrations at once. A data-source change does not
 * recompute straight away: it restarts a one-shot 500 ms timer, so a burst of changes leads to a
 * single update after the changes stop. Showing events that no handler has cancelled are passed on
 * through ItemShowing. ClearRegistrations stops the timer before clearing, so an update already
 * scheduled does not register entities again right after the clear.
 */
using System;
using System.Linq;
using System.Timers;
using YourSiteExplorer.ObjectModel.Base;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Framework.Common.Collections;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class BusinessObjectContainerCollection : BindingDictionary<IBusinessObjectContainer>
	{
        /// <summary>
        /// One-shot timer used to delay registration updates; OnDataSourceChanged restarts it and
        /// ClearRegistrations stops it.
        /// </summary>
        protected Timer mDataSourceChangedTimer;

		public BusinessObjectContainerCollection()
			: base()
		{
            initializeDataSourceChangedTimer();
		}

        public event EventHandler<ContainerShowEventArgs> ItemShowing;

		public void Add(IBusinessObjectContainer aEntity)
		{
			HookEvents(aEntity);
			base.Add(aEntity);
		    UpdateRegistrations();
		}

		public object FindContainerDataSourceByID(Guid id)
		{
			object dataSource = null;

			// Only BusinessObjectContainer instances are searched and other container types are
			// skipped; the first non-null match ends the loop, and null is returned when nothing
			// matches.
			foreach (IBusinessObjectContainer container in m_lookupTable.Values)
			{
                var entityContainer = container as BusinessObjectContainer;

                if (entityContainer != null)
				{
                    dataSource = entityContainer.FindDataSourceByID(id);
					if (dataSource != null)
					{
						break;
					}
				}
			}

			return dataSource;
		}

        public void ClearRegistrations()
        {
            mDataSourceChangedTimer.Stop();
            Tracker.ClearRegistrations();
        }

		#region Protected Methods

		protected override void RemoveItem(int index)
		{
			// The container is read before removal because after base.RemoveItem the index no
			// longer refers to it.
			IBusinessObjectContainer container = this[index];
			UnhookEvents(container);
			base.RemoveItem(index);
		    UpdateRegistrations();
		}
		#endregion
        
		#region Private Methods

        private void initializeDataSourceChangedTimer()
        {
            // With SynchronizingObject null, Elapsed runs on a thread-pool thread rather than the
            // UI thread.
            mDataSourceChangedTimer = new Timer
            {
                AutoReset = false,
                Interval = 500,
                SynchronizingObject = null
            };
            mDataSourceChangedTimer.Elapsed += mDataSourceChangedTimer_Elapsed;
        }

        void mDataSourceChangedTimer_Elapsed(object sender, 
            ElapsedEventArgs e)
        {
            mDataSourceChangedTimer.Stop();
            UpdateRegistrations();
        }

        /// <summary>
        /// Fetched from LicenseTracker.Get() on every access instead of being cached in a field.
        /// </summary>
        static LicenseTracker Tracker
	    {
            get { return LicenseTracker.Get(); }
	    }

        #region Event Handling Methods

        private void OnEntityContainerShowing(object sender, ContainerShowEventArgs e)
        {
            if (!e.Cancel)
            {
                OnItemShowing(sender, e);
            }            
        }

        private void OnItemShowing(object sender, ContainerShowEventArgs e)
        {
            EventsHelper.Fire(ItemShowing, sender, e);
        }

        private void HookEvents(IBusinessObjectContainer aEntityContainer)
        {
            aEntityContainer.Showing += OnEntityContainerShowing;
            aEntityContainer.DataSourceChanged += OnDataSourceChanged;
        }

        private void OnDataSourceChanged(object aSender, ContainerDataSourceChangedEventArgs aContainerDataSourceChangedEventArgs)
        {
            // Stop then Start restarts the countdown: changes at 0, 300 and 600 ms give one update
            // at about 1100 ms.
            mDataSourceChangedTimer.Stop();
            mDataSourceChangedTimer.Start();
        }

        private void UnhookEvents(IBusinessObjectContainer aEntityContainer)
        {
            aEntityContainer.Showing -= OnEntityContainerShowing;
            aEntityContainer.DataSourceChanged -= OnDataSourceChanged;
        }

        private void UpdateRegistrations()
        {
            // Gathers each distinct IEntity across all containers' data sources; items that are
            // not IEntity are dropped.
            var lCurrentEntities = this.Values
                .SelectMany((IBusinessObjectContainer aContainer) => aContainer.DataSource.AsQueryable().OfType<IEntity>())
                .Distinct().ToList();
            var lRegisteredEntities = Tracker.GetRegistered().ToList();

            // Registers supported entities that are not yet registered. For example, current {A,
            // B} and registered {B, C} registers A if it is supported, unregisters C below and
            // leaves B as it is.
            lCurrentEntities.Where(Tracker.IsSupported)
                .Where((IEntity aEntity) => lRegisteredEntities.Contains(aEntity) == false)
                .ForEach(Tracker.Register);

            // Unregisters every registered entity that no container still holds, without checking
            // IsSupported.
            lRegisteredEntities.Where((IEntity aEntity) => lCurrentEntities.Contains(aEntity) == false)
                .ForEach(Tracker.Unregister);
        }
        #endregion
        #endregion
    }
}
