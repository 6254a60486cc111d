namespace YourSiteExplorer.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.ComponentModel;

    using Csla.Core;

    using jaltaRen.Configuration.BusinessObjects;

    using YourSiteExplorer.Dialogs;
    using System.Linq;

    /// <summary>
    /// Represents a user-interface control for selecting from a collection of <see cref="Entity"/> objects.
    /// </summary>
    /// <remarks>
    /// The <see cref="EntityIdChanged" /> event on the control
    /// is how you can determine the currently selected
    /// entity id.
    /// </remarks>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    [Localizable(true)]
    public class EntityCollectionControlAltToolStripItem : ToolStripControlHost
    {
        #region Fields

        private readonly EntityCollectionControlAlt mCollectionControl;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EntityCollectionControlAltToolStripItem()
            : base(new EntityCollectionControlAlt())
        {
            // The hosted control is created in the base constructor call and cached here with its
            // concrete type.
            this.mCollectionControl = (EntityCollectionControlAlt)this.Control;
            // A clear sets EntityId to Guid.Empty again, even though the control has already reset
            // its Value. That second set does nothing, so ValueChanged is raised once.
            this.mCollectionControl.ClearButtonClicked += (aSender, aArgs) => this.EntityId = Guid.Empty;
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised when the <see cref="EntityId" /> is changed.
        /// </summary>
        public event EventHandler EntityIdChanged
        {
            // Subscribers are passed straight through to the hosted control's ValueChanged, so the
            // sender is that control, not this item.
            add { this.mCollectionControl.ValueChanged += value; }
            remove { this.mCollectionControl.ValueChanged -= value; }
        }

        #endregion

        #region Properties


        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return this.Control.BackColor;
            }

            set
            {
                // Transparent is replaced with White for the hosted control.
                if (value != Color.Transparent)
                {
                    this.Control.BackColor = value;
                }
                else
                {
                    this.Control.BackColor = Color.White;
                }

                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets the visibility of the clear button.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowClearButton
        {
            get
            {
                return this.mCollectionControl.ShowClearButton;
            }

            set
            {
                this.mCollectionControl.ShowClearButton = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the description label.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowDescriptionLabel
        {
            get
            {
                return this.mCollectionControl.ShowDescriptionLabel;
            }

            set
            {
                this.mCollectionControl.ShowDescriptionLabel = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the launch button.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool ShowLaunchButton
        {
            get
            {
                return this.mCollectionControl.ShowLaunchButton;
            }

            set
            {
                this.mCollectionControl.ShowLaunchButton = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the control's description.
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        public string DescriptionText
        {
            get
            {
                return this.mCollectionControl.DescriptionText;
            }

            set
            {
                this.mCollectionControl.DescriptionText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the width of the description label.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(10)]
        public int DescriptionWidth
        {
            get
            {
                return this.mCollectionControl.DescriptionLabelWidth;
            }
            set
            {
                this.mCollectionControl.DescriptionLabelWidth = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the Id of the selected <see cref="Entity"/>.
        /// </summary>
        [Browsable(false)]
        public Guid EntityId
        {
            get
            {
                return this.mCollectionControl.Value;
            }

            set
            {
                this.mCollectionControl.Value = value;
                this.Invalidate();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the control by providing the necessary
        /// arguments to launch the dialog.
        /// </summary>
        /// <remarks>
        /// You must call this method before using the control.
        /// </remarks>
        /// <param name="aBrowseDialogTitle">
        /// The title to display to the user for the <see cref="BrowseEntityCollectionDialog" />, if needed.
        /// </param>
        /// <param name="aBrowseDialogColumnNamesToDisplay">
        /// The columns to display on the <see cref="BrowseEntityCollectionDialog" />, if needed.
        /// </param>
        public void Initialize<C, E>(
            string aBrowseDialogTitle,
            System.Collections.Generic.IEnumerable<IPropertyInfo> aBrowseDialogColumnNamesToDisplay)
            where C : EntityCollection<C, E>, new()
            where E : Entity<E>
        {
            // Names are resolved from the cached lookup list for collection type C.
            this.mCollectionControl.DisplayMemberFunc =
                (Guid aId) => 
                { return LookupManagerEx.GetLookupValueList<C>().FindNameByID(aId); } ;

            // This handler is added, not replaced, so each call to Initialize attaches another
            // dialog launch to the same button.
            this.mCollectionControl.LaunchSelectionDialog += (aSender, aArgs) =>
            {
                this.LaunchSelectionDialog<C,E>(
                    aBrowseDialogTitle,
                    aBrowseDialogColumnNamesToDisplay.Select(aInfo => aInfo.Name).ToArray());
            };
        }

        private void LaunchSelectionDialog<C, E>(
            string aTitle, string[] aColumnNamesToDisplay)
            where C : EntityCollection<C, E>, new()
            where E : Entity<E>
        {
            using (BrowseEntityCollectionDialog aDialog =
                new BrowseEntityCollectionDialog(
                     aTitle,
                    aColumnNamesToDisplay, false, false, null))
            {
                // When an entity is already selected, it is pre-checked in the dialog and sorted
                // to the top.
                if (this.EntityId != Guid.Empty)
                {
                    aDialog.GroupingFilteredpagedList.CheckEntity(this.EntityId);
                    aDialog.GroupingFilteredpagedList.SortBySelected = true;
                }

                aDialog.SetDataSource<C, E>(Entity<E>.New());
                aDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                // Only one record can be selected, so the single selected record can be cast to
                // Entity<E>.
                aDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                // Cancelling the dialog leaves EntityId unchanged.
                if (aDialog.ShowDialog() == DialogResult.OK)
                {
                    this.EntityId = ((Entity<E>)aDialog.GetSelectedRecord()).ID;
                }
            }
        }
        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Cleans up all resources associated with this object.
        /// </summary>
        /// <param name="disposing">
        /// True to cleanup managed resources, otherwise False.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        private IContainer components;
        private void InitializeComponent()
        {
            this.components = new Container();
        }
        #endregion
    }
}
