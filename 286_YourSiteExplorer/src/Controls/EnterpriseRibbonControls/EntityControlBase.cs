/*
 * Binds a ribbon control to one entity and saves that entity. A new entity is accepted only when
 * the license check passes. Subclasses react to the change through linkToEntity, unlinkFromEntity
 * and RespondToEntityUpdate. SaveEntity either saves the bound entity itself or hands it to a save
 * delegate set from outside.
 */
using System.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
	public class EntityControlBase : RibbonControlBase
	{
        /// <summary>
        /// Signature for an external save routine; it receives the bound entity wrapped in a
        /// business object container.
        /// </summary>
        public delegate void SaveEntityDelegate(IBusinessObjectContainer aActiveContainer);
        protected SaveEntityDelegate d_SaveDelegate = null;
        protected  IEntity m_Entity;
        protected IEntity DataSource
		{
			get
			{
				return this.m_Entity;
			}
			// A null value or the entity already bound changes nothing. Otherwise the old entity
			// is detached and unlinked first, so the control never listens to two entities at
			// once. If licensing fails, the current entity stays bound and only the restrictions
			// are applied.
			set
			{
                if (isLicensingRequirementMet(YourSiteExplorer.ObjectModel.App.LicenseInfo))
			    {
			        if (this.m_Entity != value && value != null)
			        {
			            if (this.m_Entity != null)
			            {
                            this.m_Entity.PropertyChanged -= this.RespondToEntityUpdate;
			                unlinkFromEntity();
			            }
			            this.m_Entity = value;
			            this.linkToEntity();
			            this.m_Entity.PropertyChanged += this.RespondToEntityUpdate;
			        }
			    }
			    else
			    {
			        this.applyLicensingRestrictions(YourSiteExplorer.ObjectModel.App.LicenseInfo);
			    }
            }
		}

        [Browsable(false)]
        public SaveEntityDelegate EntitySaveOverride
        {
            get
            {
                return d_SaveDelegate;
            }
            set
            {
                d_SaveDelegate = value;
            }
        }

		public virtual void InitializeDataSourceLink(IEntity dataSource)
		{
            DataSource = dataSource;
		}

		protected virtual void linkToEntity()
		{

		}

		protected virtual void unlinkFromEntity()
		{

		}

        /// <summary>
        /// Without an override, the entity is validated before ForceSave. With an override, the
        /// delegate replaces both steps.
        /// </summary>
        protected virtual void SaveEntity()
        {
            if (d_SaveDelegate == null)
            {
                DataSource.Validate();
                DataSource.ForceSave();
            }
            else
            {
                d_SaveDelegate(new BusinessObjectContainer(DataSource));
            }
            
        }

        protected virtual void RespondToEntityUpdate( object sender, PropertyChangedEventArgs e )
		{
			
		}
	}
}
