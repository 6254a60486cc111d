/*
 * Shows an entity as text and lets the user pick or clear it through two buttons.
 * InitializeEntitySelectionDialog must run before either button does anything, because it supplies
 * the dialog configuration and attaches the click handlers. Picking goes through
 * LaunchSelectionDialog, which opens a modal browse dialog and returns its record. Every
 * assignment to Value refreshes the text box and raises ValueChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Utils;

using YourSiteExplorer.Dialogs;
using System;

using Syncfusion.Windows.Forms;

using YourSiteExplorer.Properties;
            
namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
	    public partial class EntitySelectionControl : UserControl
	    {
	        /// <summary>
	        /// These three fields are all set together by InitializeEntitySelectionDialog. The
	        /// dialog opens only when none of them is null.
	        /// </summary>
	        private Dictionary<IEntityCollection,BrowseDualEntityCollectionDialogMember> mDialogColumnMapping;
	        private string[] mDialogPageTitles;
	        private string mDialogTitle;		

	        private IEntity mEntity;

	        /// <summary>
	        /// When set, this takes priority over the default text and is called even when the
	        /// value is null.
	        /// </summary>
	        [Browsable(false)]
	        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	        public Func<IEntity, string> DisplayMemberFunc;


	        public event EventHandler ValueChanged;

	        public EntitySelectionControl()
	        {
	            // This call is required by the Windows.Forms Designer.
	            InitializeComponent();
	        }

	        #region Public Designer Properties

	        public bool ShowClearButton
	        {
	            get
	            {
	                return btnClear.Visible;
	            }
	            set
	            {
	                btnClear.Visible = value;
	            }
	        }

	        [Browsable(false)]
	        [DefaultValue(null)]
	        public IEntity Value
	        {
	            get
	            {
	                return mEntity;
	            }
	            set
	            {
                    // When we set the entity, we will display 
					// its name and type string
	                this.mEntity = value;
	                // Without DisplayMemberFunc, an entity named Pump of type Valve shows as
	                // "Pump(Valve)", and null shows an empty box.
	                this.txteEntity.Text = DisplayMemberFunc != null
	                    ? DisplayMemberFunc(mEntity)
	                    : mEntity == null
	                        ? string.Empty
	                        : string.Format("{0}({1})", mEntity.Name, EnumUtil.TypeConverterToString(mEntity));

	                // This fires on every assignment, including null and reassigning the same
	                // entity.
	                EventsHelper.Fire(this.ValueChanged, this, EventArgs.Empty);
	            }
	        }

	        #endregion

	        [Browsable(false)]
	        public List<Control> CustomSuperToolTipControls
	        {
	            // A new list holding only the text box is built on each read.
	            get { return new List<Control> {txteEntity}; }
	        }

	        /// <summary>
	        /// Returns null without showing anything if the dialog has not been configured.
	        /// </summary>
	        public IEntity LaunchSelectionDialog(object requester)
	        {
	            if (this.mDialogTitle != null && this.mDialogPageTitles != null && this.mDialogColumnMapping != null)
	            {
	                BrowseDualEntityCollectionDialog selDlg;
	                // The current entity's ID is passed for preselection only when the control
	                // itself asks and an entity is already chosen.
	                if (requester == this
	                    && Value != null)
	                {
	                    selDlg = new BrowseDualEntityCollectionDialog(
	                        mDialogTitle,
	                        mDialogPageTitles,
	                        mDialogColumnMapping,
	                        Value.ID);
	                }
	                else
	                {
	                    selDlg = new BrowseDualEntityCollectionDialog(
	                        mDialogTitle,
	                        mDialogPageTitles,
	                        mDialogColumnMapping);
	                }



	                try
	                {
	                    // Whatever GetSelectedRecord reports after the modal dialog closes is
	                    // returned, and the dialog is disposed on every path.
	                    selDlg.ShowDialog();

	                    return selDlg.GetSelectedRecord();
	                }
	                finally
	                {
	                    selDlg.Dispose();
	                }
	            }
	            return null;
	        }

	        public void InitializeEntitySelectionDialog(
	            string title, string[] tabPageTitles, Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> tabColumnMapping)
	        {
	            // Detaching first keeps repeated calls from attaching the handlers twice, which
	            // would open the dialog twice per click.
	            this.unhookEvents();
	            this.mDialogTitle = title;
	            this.mDialogPageTitles = tabPageTitles;
	            this.mDialogColumnMapping = tabColumnMapping;
	            this.hookEvents();
	        }

	        #region Private Methods
	        private void hookEvents()
	        {
	            // Hook up events
	            btnSelect.Click += ShowSelectionDialog;
                btnClear.Click += btnClear_Click;
	        }

        void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing goes through Value, so the text empties and ValueChanged fires.
            this.Value = null;
        }

	        // Helper to unhook events
	        private void unhookEvents()
	        {
	            btnSelect.Click -= ShowSelectionDialog;
                btnClear.Click -= btnClear_Click;
	        }

	        private void ShowSelectionDialog(object sender, EventArgs args)
	        {
	            var selected = this.LaunchSelectionDialog(this);
	            // Whatever the dialog returns, including null, replaces the current value.
	            this.Value = selected;
	        }

	        #endregion
	    }
}
