namespace YourSiteExplorer.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using Csla.Core;

    using jaltaRen.Configuration.BusinessObjects;

    using YourSiteExplorer.Dialogs;

    /// <summary>
    /// A ribbon item with a caption and an <see cref="EntityCollectionControl"/> for picking one
    /// <see cref="Entity"/> of a collection.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class EntityCollectionControlToolStripItem : ToolStripControlHost
    {
        private readonly Label mLabel;
        private readonly EntityCollectionControl mCollectionControl;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EntityCollectionControlToolStripItem()
            : base(new Panel { BackColor = System.Drawing.Color.Transparent })
        {
            this.mCollectionControl = new EntityCollectionControl { Dock = DockStyle.Fill };
            this.mLabel = new Label { Dock = DockStyle.Left, AutoSize = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            this.Control.Controls.Add(this.mCollectionControl);
            this.Control.Controls.Add(this.mLabel);
            this.Control.Height = this.mCollectionControl.Height;
            this.mCollectionControl.ClearButtonClicked += (aSender, aArgs) => this.EntityId = Guid.Empty;
        }

        /// <summary>
        /// Raised when the <see cref="EntityId" /> is changed.
        /// </summary>
        public event EventHandler EntityIdChanged
        {
            add { this.mCollectionControl.ValueChanged += value; }
            remove { this.mCollectionControl.ValueChanged -= value; }
        }

        /// <summary>
        /// Gets or sets the caption shown before the selector.
        /// </summary>
        [DefaultValue("")]
        public string LabelText
        {
            get { return this.mLabel.Text; }
            set { this.mLabel.Text = value; this.SetWidth(); }
        }

        /// <summary>
        /// Gets or sets the width of the selector.
        /// </summary>
        public int SelectorWidth
        {
            get { return this.mCollectionControl.Width; }
            set { this.mCollectionControl.Width = value; this.SetWidth(); }
        }

        /// <summary>
        /// Gets or sets the visibility of the clear button.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowClearButton
        {
            get { return this.mCollectionControl.ShowClearButton; }
            set { this.mCollectionControl.ShowClearButton = value; }
        }

        /// <summary>
        /// Gets or sets the Id of the selected <see cref="Entity"/>.
        /// </summary>
        [Browsable(false)]
        public Guid EntityId
        {
            get { return this.mCollectionControl.Value; }
            set { this.mCollectionControl.Value = value; this.Invalidate(); }
        }

        private void SetWidth()
        {
            this.Control.Width = this.mLabel.PreferredWidth + this.mCollectionControl.Width;
            this.Size = this.Control.Size;
        }

        /// <summary>
        /// Binds the selector to collection C of entity E: names come from C's lookup list and the
        /// launch button opens a <see cref="BrowseEntityCollectionDialog"/> with the given columns.
        /// </summary>
        public void Initialize<C, E>(string aBrowseDialogTitle, IEnumerable<IPropertyInfo> aBrowseDialogColumnNamesToDisplay)
            where C : EntityCollection<C, E>, new()
            where E : Entity<E>
        {
            this.mCollectionControl.DisplayMemberFunc = aId => LookupManagerEx.GetLookupValueList<C>().FindNameByID(aId);
            this.mCollectionControl.LaunchSelectionDialog += (aSender, aArgs) =>
            {
                using (BrowseEntityCollectionDialog aDialog = new BrowseEntityCollectionDialog(
                    aBrowseDialogTitle, aBrowseDialogColumnNamesToDisplay.Select(aInfo => aInfo.Name).ToArray(), false, false, null))
                {
                    if (this.EntityId != Guid.Empty)
                    {
                        aDialog.GroupingFilteredpagedList.CheckEntity(this.EntityId);
                        aDialog.GroupingFilteredpagedList.SortBySelected = true;
                    }

                    aDialog.SetDataSource<C, E>(Entity<E>.New());
                    aDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                    if (aDialog.ShowDialog() == DialogResult.OK)
                        this.EntityId = ((Entity<E>)aDialog.GetSelectedRecord()).ID;
                }
            };
        }
    }
}
