/*
 * Wraps a Krypton drop button so that it shows a collection of entities, colours itself by whether
 * they are real-time or historical, and builds its drop-down menu on demand. Setting
 * CollectionForContextMenu works out the pressed state and recolours the button. Clicking the
 * button body toggles that state and raises CreateNewItem. Each drop-down rebuilds the menu from
 * the current flags and collection. Menu clicks become events whose arguments carry a Guid or a
 * link number read back from the clicked item's Tag. Disabling the button lays a snapshot of it,
 * on a panel that shares its tooltip, over the button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using YourSiteExplorer.Controls.CustomEventArgs;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Controls
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class CustomSplitButton : UserControl
    {
        #region Private Vars
        /// <summary>
        /// Null until CollectionForContextMenu is set. UpdateButtonText reads it without a null
        /// check, and so do the create and associate labels when AllowOnlyOneItem is true, so set
        /// it before either is used.
        /// </summary>
        private IEnumerable<IEntity> mCollection;
        /// <summary>
        /// Used for historical media entities, either on the whole button or on the lower half of
        /// its gradient; mRealTimeColor also marks the pressed state.
        /// </summary>
        private readonly Color mHistoricalColor = Color.LightGray;
        private readonly Color mRealTimeColor = Color.Orange;
        private System.ComponentModel.IContainer components;
        private KryptonDropButton kryptonDropButton;
        private KryptonContextMenu kryptonContextMenu;
        private KryptonContextMenuHeading kryptonContextMenuHeading;
        private ToolTip mToolTip;
        private Panel mDisabledPanel;
        #endregion

        #region Constructors

        public CustomSplitButton()
        {
            // Set before InitializeComponent, so entity items are listed unless a caller turns
            // this off.
            ShowCollectionItems = true;
            InitializeComponent();

            // Re-raises the inner button's enable changes as ButtonEnabledChanged with empty
            // arguments, so changes made through ButtonEnabled reach subscribers.
            kryptonDropButton.EnabledChanged += (sender, args) =>
            {
                RaiseButtonEnabledChanged();
            };
        }
        #endregion

        #region Events
        public event System.EventHandler NewLinkClicked;

        public event System.EventHandler AssociationLinkCLicked;

        /// <summary>
        /// The arguments carry CustomAssosiateLinkNumber, the 1-based position of the clicked entry
        /// in CustomAssosiateLinkList.
        /// </summary>
        public event System.EventHandler<CustomSplitButtonOptionsClickEventArgs>
            CustomAssociationLinkCLicked;

        /// <summary>
        /// Raised on each click of the button body; action is Create when the click leaves the
        /// button pressed and Summary when it releases it.
        /// </summary>
        public event System.EventHandler<CustomSplitButtonOptionsClickEventArgs>
            CreateNewItem;

        /// <summary>
        /// ItemTag is the clicked entity's ID, parsed back into a Guid from the menu item's Tag.
        /// </summary>
        public event System.EventHandler<CustomSplitButtonOptionsClickEventArgs>
            EditClicked;

        /// <summary>
        /// The arguments carry either ItemTag for one entity or DirectDelete when the menu was
        /// built in ShowOnlyDelete mode.
        /// </summary>
        public event System.EventHandler<CustomSplitButtonOptionsClickEventArgs>
            DeleteClicked;

        public event System.EventHandler<CustomSplitButtonOptionsClickEventArgs>
            ButtonEnabledChanged;
        #endregion

        #region Properties
        /// <summary>
        /// When not null, it is appended after a space to the create and associate labels; null
        /// adds nothing.
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// The tooltip is set on the snapshot panel too, so the same text shows while the panel
        /// covers the disabled button.
        /// </summary>
        public String ToolTipText
        {
            get
            {
                return mToolTip.GetToolTip(kryptonDropButton);
            }
            set
            {
                mToolTip.SetToolTip(kryptonDropButton, value);
                mToolTip.SetToolTip(mDisabledPanel, value);
            }
        }

        /// <summary>
        /// Shown only after UpdateButtonText is called, together with the collection count.
        /// </summary>
        public string ButtonText { get; set; }

        public string ContextMenuHeaderText
        {
            get
            {
                return kryptonContextMenuHeading.Text;
            }
            set
            {
                kryptonContextMenuHeading.Text = value;
            }
        }

        /// <summary>
        /// A null value is stored, but the state is not recalculated, so the previous pressed state
        /// and colours stay. Three non-media entities give pressed true and orange; an empty list
        /// gives false and white.
        /// </summary>
        public IEnumerable<IEntity> CollectionForContextMenu
        {
            get { return mCollection; }
            set
            {
                mCollection = value;
                if (mCollection == null) return;
                IsAtPressesState = mCollection.Any() && AreItemsRealTime();
                ControlButtonState();
            }
        }

        public bool AllowCreation { get; set; }

        public Boolean ButtonEnabled
        {
            get { return kryptonDropButton.Enabled; }
            set
            {
                // The state changes before the snapshot, so the bitmap shows the button's new
                // look.
                kryptonDropButton.Enabled = value;
                var clearImage = new Bitmap(kryptonDropButton.Width, kryptonDropButton.Height);
                kryptonDropButton.DrawToBitmap(clearImage, kryptonDropButton.ClientRectangle);
                var previousImage = mDisabledPanel.BackgroundImage;
                mDisabledPanel.BackgroundImage = (Image)clearImage;
                // The old snapshot is disposed only after the panel has switched to the new one,
                // so the panel never points at a disposed image.
                if (previousImage != null)
                {
                    previousImage.Dispose();
                }
                // When disabled, the panel fills the control in front of the button, because it
                // was added to Controls first; when enabled, it goes back to its undocked 1x1
                // size.
                mDisabledPanel.Dock = kryptonDropButton.Enabled ? DockStyle.None : DockStyle.Fill;
            }
        }

        public Boolean AllowAssociation { get; set; }

        public List<string> CustomAssosiateLinkList { get; set; }

        /// <summary>
        /// When the collection has items, this switches the create and associate labels to the
        /// replace wording.
        /// </summary>
        public Boolean AllowOnlyOneItem { get; set; }

        /// <summary>
        /// With a non-empty collection, the menu is reduced to a single Delete entry.
        /// </summary>
        public Boolean ShowOnlyDelete { get; set; }

        public System.Drawing.Image ImageMain
        {
            get
            {
                return kryptonDropButton.Values.Image;
            }
            set
            {
                kryptonDropButton.Values.Image = value;
            }
        }

        /// <summary>
        /// Used on real-time media items and on every non-media item; if null, those items get no
        /// image.
        /// </summary>
        public Image ImageContextmenuRealtime { get; set; }

        public Image ImageContextmenuHistorical { get; set; }

        public NodeTypes Node { get; set; }

        public Boolean ShowCollectionItems { get; set; }

        public Boolean IsAtPressesState { get; set; }
        #endregion

        #region Public methods

        /// <summary>
        /// With ButtonText "Devices" and three entities, ExtraText becomes "Devices (3)"; Count()
        /// enumerates the whole collection.
        /// </summary>
        public void UpdateButtonText()
        {
            kryptonDropButton.Values.ExtraText = ButtonText + " (" + mCollection.Count() + ")";
        }

        private void RaiseButtonEnabledChanged()
        {
            if (ButtonEnabledChanged != null)
            {
                ButtonEnabledChanged(this, new CustomSplitButtonOptionsClickEventArgs());
            }
        }
        #endregion

        #region On events
        private void KryptonDropButtonClick(object sender, System.EventArgs args)
        {
            // The state is toggled and the button recoloured before the event fires, so handlers
            // see the new state. For media collections, ControlButtonState takes the colour from
            // the entities, so the colour may not change.
            IsAtPressesState = !IsAtPressesState;
            ControlButtonState();
            EventsHelper.Fire(CreateNewItem, this, new CustomSplitButtonOptionsClickEventArgs
            {
                action = IsAtPressesState ? CustomSplitButtonAction.Create : CustomSplitButtonAction.Summary
            });
        }

        private void KryptonDropButtonDropDown(object sender, ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs args)
        {
            // Clearing removes the heading added in InitializeComponent too, so it is added back
            // whenever it has text.
            kryptonContextMenu.Items.Clear();
            if (!string.IsNullOrEmpty(kryptonContextMenuHeading.Text))
            {
                kryptonContextMenu.Items.AddRange(new KryptonContextMenuItemBase[]
                {
                    kryptonContextMenuHeading
                });
            }
            CreateContextMenu();
        }

        private void KryptonContextMenuLinkLabelCreationClick(object sender, System.EventArgs args)
        {
            EventsHelper.Fire(NewLinkClicked, this, args);
        }

        private void KryptonContextMenuLinkLabelAssociationClick(object sender, System.EventArgs args)
        {
            EventsHelper.Fire(AssociationLinkCLicked, this, args);
        }

        private void CustomAssociatedLinkClick(object sender, System.EventArgs args)
        {
            // Tag holds the boxed 1-based int set in CreateContextMenu, so its text always parses
            // back.
            EventsHelper.Fire(CustomAssociationLinkCLicked, this, new CustomSplitButtonOptionsClickEventArgs
            {
                CustomAssosiateLinkNumber =
                int.Parse(((KryptonContextMenuItem)sender).Tag.ToString())
            });
        }

        private void EditClick(object sender, System.EventArgs args)
        {
            // Tag holds item.ID.ToString(), so this works only while entity IDs have Guid text
            // form.
            EventsHelper.Fire(EditClicked, this, new CustomSplitButtonOptionsClickEventArgs
            {
                ItemTag = new Guid(((KryptonContextMenuItem)sender).Tag.ToString())
            });
        }

        private void DeleteClick(object sender, System.EventArgs args)
        {
            var customEventArgs = new CustomSplitButtonOptionsClickEventArgs
            {
                action = CustomSplitButtonAction.Delete
            };

            // The lone delete entry built in ShowOnlyDelete mode has no Tag, so DirectDelete is
            // sent instead of an ItemTag.
            if (ShowOnlyDelete)
            {
                customEventArgs.DirectDelete = true;
            }
            else
            {
                customEventArgs.ItemTag = new Guid(((KryptonContextMenuItem)sender).Tag.ToString());
            }
            EventsHelper.Fire(DeleteClicked, this, customEventArgs);
        }
        #endregion

        #region Misc
        /// <summary>
        /// Entries are added in order: create, associate, each custom associate link, then one
        /// entry per entity with an Edit and Delete submenu. Each entry sits in its own
        /// KryptonContextMenuItems group.
        /// </summary>
        private void CreateContextMenu()
        {
            // An empty or null collection skips this branch and falls through to the full menu.
            if (ShowOnlyDelete && mCollection != null && mCollection.Any())
            {
                var deleteMenuItem = new KryptonContextMenuItem(Resources.Delete)
                {
                    Image = Resources.Delete_image
                };
                deleteMenuItem.Click += DeleteClick;
                kryptonContextMenu.Items.AddRange(new KryptonContextMenuItemBase[]
                {
                    new KryptonContextMenuItems
                    {
                        Items = { deleteMenuItem }
                    }
                });
                return;
            }

            if (AllowCreation)
            {
                // With AllowOnlyOneItem, one entity and DeviceName "Camera", the label is
                // ReplaceWithNew followed by " Camera".
                string createLabel = (AllowOnlyOneItem && mCollection.Any() ? Resources.ReplaceWithNew : Resources.Add)
                + (DeviceName == null ? string.Empty : " " + DeviceName);

                var newMenuItem = new KryptonContextMenuItem(createLabel)
                {
                    Image = Resources.btn_add14x14
                };
                newMenuItem.Click += KryptonContextMenuLinkLabelCreationClick;
                kryptonContextMenu.Items.AddRange(new KryptonContextMenuItemBase[]
                {
                    new KryptonContextMenuItems
                    {
                        Items = {newMenuItem}
                    }
                });
            }

            if (AllowAssociation)
            {
                string assocLabel = (AllowOnlyOneItem && mCollection.Any() ? Resources.ReplaceWithExisting : Resources.AssociateExisting)
                                    + (DeviceName == null ? string.Empty : " " + DeviceName);

                var assocMenuItem = new KryptonContextMenuItem(assocLabel)
                {
                    Image = Resources.btn_browse14x14
                };
                assocMenuItem.Click += KryptonContextMenuLinkLabelAssociationClick;
                kryptonContextMenu.Items.AddRange(new KryptonContextMenuItemBase[]
                {
                    new KryptonContextMenuItems
                    {
                        Items = {assocMenuItem}
                    }
                });

                if (CustomAssosiateLinkList != null && CustomAssosiateLinkList.Count > 0)
                {
                    // Counting starts at 1, and the number is stored in Tag for
                    // CustomAssociatedLinkClick.
                    var customAssociatedLinkNumber = 0;
                    foreach (string customAssociatedLink in CustomAssosiateLinkList)
                    {
                        customAssociatedLinkNumber++;

                        // The link's own text takes the place of DeviceName here.
                        string customAssocLabel = (AllowOnlyOneItem && mCollection.Any() ? Resources.ReplaceWithExisting : Resources.AssociateExisting)
                                                  + " " + customAssociatedLink;

                        var customAssocMenuItem = new KryptonContextMenuItem(customAssocLabel)
                        {
                            Tag = customAssociatedLinkNumber,
                            Image = Resources.btn_browse14x14
                        };
                        customAssocMenuItem.Click += CustomAssociatedLinkClick;
                        kryptonContextMenu.Items.AddRange(new KryptonContextMenuItemBase[]
                        {
                            new KryptonContextMenuItems
                            {
                                Items = {customAssocMenuItem}
                            }
                        });
                    }
                }
            }

            if (ShowCollectionItems && mCollection != null)
            {
                foreach (IEntity item in mCollection)
                {
                    // The same ID text goes into every related Tag, so Edit and Delete can recover
                    // the entity.
                    string tagId = item.ID.ToString();
                    bool isMedia = item is IMediaEntity;
                    string menuText = item.Name;

                    if (isMedia)
                    {
                        var mediaEntity = (IMediaEntity)item;
                        // Gives the name, Reporting, two spaces, then the server name in
                        // parentheses. MediaServerRefId must be a key of
                        // LookUpManager.MediaServersAll.
                        menuText = string.Format(
                            "{0} {1}  ({2})", menuText,
                            mediaEntity.Reporting,
                            LookUpManager.MediaServersAll[mediaEntity.MediaServerRefId].Name);
                    }

                    var menuItem = new KryptonContextMenuItem(menuText)
                    {
                        Tag = tagId
                    };

                    var editMenuItem = new KryptonContextMenuItem(Resources.Edit)
                    {
                        Tag = tagId,
                        Image = Resources.edit16x16
                    };
                    editMenuItem.Click += EditClick;

                    var deleteMenuItem = new KryptonContextMenuItem(Resources.Delete)
                    {
                        Tag = tagId,
                        Image = Resources.Delete_image
                    };
                    deleteMenuItem.Click += DeleteClick;

                    var editDeleteCollection = new KryptonContextMenuItems
                    {
                        Tag = tagId,
                        Items = { editMenuItem, deleteMenuItem }
                    };

                    // Edit and Delete open as a submenu of the entity's entry, not at the top
                    // level.
                    menuItem.Items.AddRange(new KryptonContextMenuItemBase[]
                    {
                        editDeleteCollection
                    });

                    // Media entities get the real-time or historical image by IsRealTime; if the
                    // matching image is null, the entry has none.
                    if (isMedia)
                    {
                        var mediaEntity = item as IMediaEntity;
                        if (mediaEntity != null && mediaEntity.IsRealTime && ImageContextmenuRealtime != null)
                        {
                            menuItem.Image = ImageContextmenuRealtime;
                        }
                        else if (mediaEntity != null && !mediaEntity.IsRealTime && ImageContextmenuHistorical != null)
                        {
                            menuItem.Image = ImageContextmenuHistorical;
                        }
                    }
                    else if (ImageContextmenuRealtime != null)
                    {
                        menuItem.Image = ImageContextmenuRealtime;
                    }

                    var associatedCollection = new KryptonContextMenuItems
                    {
                        Tag = tagId,
                        Items = { menuItem }
                    };

                    kryptonContextMenu.Items.AddRange(new KryptonContextMenuItemBase[]
                    {
                        associatedCollection
                    });
                }
            }
        }

        private void ControlButtonState()
        {
            // The pressed colour is the default, and a media collection overrides it below.
            SetDropdownButtonColor(IsAtPressesState ? mRealTimeColor : Color.White);

            // The first element decides whether the collection is treated as media, and every item
            // is then cast to IMediaEntity.
            if (mCollection != null && mCollection.Any() && mCollection.ElementAt(0) is IMediaEntity)
            {
                bool hasRealTimeMediaEntities = mCollection.Any(mediaEntity => ((IMediaEntity)mediaEntity).IsRealTime);
                bool hasHistoricalMediaEntities = mCollection.Any(mediaEntity => !((IMediaEntity)mediaEntity).IsRealTime);

                // A mix gives a split button: orange on top and light gray below. All real-time
                // gives all orange; all historical gives all gray.
                if (hasRealTimeMediaEntities && hasHistoricalMediaEntities)
                {
                    SetBackgroundColorUpper(mRealTimeColor);
                    SetBackgroundColorLower(mHistoricalColor);
                }
                else if (hasRealTimeMediaEntities)
                {
                    SetDropdownButtonColor(mRealTimeColor);
                }
                else if (hasHistoricalMediaEntities)
                {
                    SetDropdownButtonColor(mHistoricalColor);
                }
            }
        }

        private void SetDropdownButtonColor(Color color)
        {
            SetBackgroundColorUpper(color);
            SetBackgroundColorLower(color);
        }

        private void SetBackgroundColorLower(Color color)
        {
            // Writes the same colour to the default, normal, tracking and common palettes, so it
            // holds whether or not the pointer is over the button.
            kryptonDropButton.OverrideDefault.Back.Color2 = color;
            kryptonDropButton.StateNormal.Back.Color2 = color;
            kryptonDropButton.StateTracking.Back.Color2 = color;
            kryptonDropButton.StateCommon.Back.Color2 = color;
        }

        private void SetBackgroundColorUpper(Color color)
        {
            kryptonDropButton.OverrideDefault.Back.Color1 = color;
            kryptonDropButton.StateNormal.Back.Color1 = color;
            kryptonDropButton.StateTracking.Back.Color1 = color;
            kryptonDropButton.StateCommon.Back.Color1 = color;
        }

        /// <summary>
        /// Returns false for null or empty. Returns true when the first item is not media. For
        /// media collections, returns true only if every item is real-time.
        /// </summary>
        private bool AreItemsRealTime()
        {
            if (mCollection == null || !mCollection.Any())
                return false;

            if (!(mCollection.ElementAt(0) is IMediaEntity))
                return true;

            for (int i = 0; i < mCollection.Count(); i++)
            {
                var mediaEntity = (IMediaEntity)mCollection.ElementAt(i);
                if (!mediaEntity.IsRealTime)
                    return false;
            }
            return true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The panel's snapshot bitmaps are created here, not by the designer container, so the
            // current one is disposed explicitly.
            if (disposing && mDisabledPanel != null && mDisabledPanel.BackgroundImage != null)
            {
                mDisabledPanel.BackgroundImage.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The heading added here has empty text, so the drop-down handler will not add it back
        /// after clearing until ContextMenuHeaderText is set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            kryptonDropButton = new KryptonDropButton();
            kryptonContextMenu = new KryptonContextMenu();
            kryptonContextMenuHeading = new KryptonContextMenuHeading();
            mToolTip = new ToolTip(components);
            mDisabledPanel = new Panel();
            SuspendLayout();
            //
            // kryptonDropButton
            //
            kryptonDropButton.ButtonStyle = ButtonStyle.BreadCrumb;
            kryptonDropButton.Dock = DockStyle.Fill;
            kryptonDropButton.KryptonContextMenu = kryptonContextMenu;
            kryptonDropButton.Location = new Point(0, 0);
            kryptonDropButton.Name = "kryptonDropButton";
            kryptonDropButton.Size = new Size(80, 59);
            kryptonDropButton.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
            kryptonDropButton.StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Far;
            kryptonDropButton.TabIndex = 1;
            kryptonDropButton.Values.Text = "";
            kryptonDropButton.DropDown += KryptonDropButtonDropDown;
            kryptonDropButton.Click += KryptonDropButtonClick;
            //
            // kryptonContextMenu
            //
            kryptonContextMenu.Items.AddRange(new KryptonContextMenuItemBase[]
            {
                kryptonContextMenuHeading
            });
            //
            // kryptonContextMenuHeading
            //
            kryptonContextMenuHeading.ExtraText = "";
            kryptonContextMenuHeading.Text = "";
            //
            // mDisabledPanel
            //
            mDisabledPanel.BackColor = Color.White;
            mDisabledPanel.Location = new Point(0, 0);
            mDisabledPanel.Name = "mDisabledPanel";
            mDisabledPanel.Size = new Size(1, 1);
            mDisabledPanel.TabIndex = 2;
            //
            // CustomSplitButton
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mDisabledPanel);
            Controls.Add(kryptonDropButton);
            Name = "CustomSplitButton";
            Size = new Size(80, 59);
            ResumeLayout(false);
        }
    }
}
