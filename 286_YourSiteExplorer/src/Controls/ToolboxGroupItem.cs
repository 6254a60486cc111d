/*
 * Wraps one toolbox entry (a ToolboxItem plus its Type) in a low-profile Krypton check button
 * whose layout follows a ToolboxItemViewStyle. The constructors store the name, description, image
 * and style in fields, and initializeButton copies those fields into the button's Values and
 * StateCommon content settings. Only the constructor and the ViewStyle setter rerun that copy, so
 * later changes to the name, description or image reach the button only when ViewStyle is set
 * again. The item takes ownership of its image and disposes it with the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing.Design;

namespace YourSiteExplorer.Controls
{
    public class ToolboxGroupItem : KryptonCheckButton
    {
        #region Private Variables

        private string m_itemName;
        private string m_description;
        private ToolboxItemViewStyle m_viewStyle;
        private Image m_image;
        private ToolboxItem m_toolboxItem;
        private Type m_toolboxItemType;
        /// <summary>
        /// Shared by every instance for the bold name in IconAndDetails; being static, it is never
        /// disposed per item.
        /// </summary>
        private static readonly Font m_boldNameFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);

        #endregion

        #region Public Properties

        public Type ToolboxItemType
        {
            get
            {
                return m_toolboxItemType;
            }
            set
            {
                m_toolboxItemType = value;
            }
        }

        public ToolboxItem ToolboxItem
        {
            get
            {
                return m_toolboxItem;
            }
            set
            {
                m_toolboxItem = value;
            }
        }

        public Image Image
        {
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
            }
        }

        /// <summary>
        /// Setting this rebuilds the whole button appearance, so it is also the way to push changed
        /// ItemName, Description or Image values onto the button.
        /// </summary>
        public ToolboxItemViewStyle ViewStyle
        {
            get
            {
                return m_viewStyle;
            }
            set
            {
                m_viewStyle = value;
                initializeButton();
            }
        }

        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        public string ItemName
        {
            get
            {
                return m_itemName;
            }
            set
            {
                m_itemName = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the full constructor with an empty name and description, IconsAndNames and no
        /// image.
        /// </summary>
        public ToolboxGroupItem(ToolboxItem toolboxItem, Type toolboxItemType): this(toolboxItem, toolboxItemType, string.Empty, string.Empty, ToolboxItemViewStyle.IconsAndNames, null)
        {
        }

        public ToolboxGroupItem(ToolboxItem toolboxItem, Type toolboxItemType, string name) :
                                this(toolboxItem, toolboxItemType, name, string.Empty, ToolboxItemViewStyle.IconsAndNames, null)
        {
        }

        public ToolboxGroupItem(ToolboxItem toolboxItem, Type toolboxItemType, string name, string description,
                                ToolboxItemViewStyle displayStyle, Image image)
        {
            m_itemName = name;
            m_description = description;
            m_viewStyle = displayStyle;
            m_image = image;
            m_toolboxItem = toolboxItem;
            m_toolboxItemType = toolboxItemType;

            initializeButton();
        }

        /// <summary>
        /// The image passed in is disposed here, so one Image instance must not be shared with
        /// another item or control that still uses it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Image != null)
                Image.Dispose();
            base.Dispose(disposing);
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// First resets every content setting that the style cases touch back to Inherit (and the
        /// short-text font to null), so a second call with another style does not keep the previous
        /// style's alignment or bold font.
        /// </summary>
        private void initializeButton()
        {
            ButtonStyle = ButtonStyle.LowProfile;
            PaletteMode = PaletteMode.ProfessionalOffice2003;
            Location = new Point(0, 0);
            Name = m_itemName;
            StateTracking.Back.Draw = InheritBool.False;
            base.Text = m_itemName;
            Values.ExtraText = m_description;
            Values.Image = m_image;
            // Clears checked-state image overrides on the button.
            Values.ImageStates.ImageCheckedNormal = null;
            Values.ImageStates.ImageCheckedPressed = null;
            Values.ImageStates.ImageCheckedTracking = null;
            Values.Text = m_itemName;
            ImeMode = ImeMode.NoControl;
            StateCommon.Content.ShortText.MultiLine = InheritBool.Inherit;
            StateCommon.Content.ShortText.MultiLineH = PaletteRelativeAlign.Inherit;
            StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Inherit;
            StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Inherit;
            StateCommon.Content.LongText.MultiLine = InheritBool.Inherit;
            StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Inherit;
            StateCommon.Content.ShortText.Font = null;

            // Names without image or description; icon plus a wrapped, left-aligned, vertically
            // centred name; icon with bold name and description as extra text; icon alone; an
            // unlisted value keeps the name, description and image set above.
            switch (m_viewStyle)
            {
                case ToolboxItemViewStyle.NamesOnly:
                    Values.Image = null;
                    Values.ExtraText = string.Empty;
                    break;
                
                case ToolboxItemViewStyle.IconsAndNames:
                    Values.ExtraText = string.Empty;
                    StateCommon.Content.ShortText.MultiLine = InheritBool.True;
                    StateCommon.Content.ShortText.MultiLineH = PaletteRelativeAlign.Near;
                    StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
                    StateCommon.Content.ShortText.TextV = PaletteRelativeAlign.Center;
                    break;
                
                case ToolboxItemViewStyle.IconAndDetails:
                    StateCommon.Content.LongText.MultiLine = InheritBool.True;
                    StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
                    StateCommon.Content.LongText.TextV = PaletteRelativeAlign.Center;
                    StateCommon.Content.ShortText.Font = m_boldNameFont;
                    break;

                case ToolboxItemViewStyle.IconsOnly:
                    Values.Text = string.Empty;
                    Values.ExtraText = string.Empty;
                    break;

                default:
                    break;
            }
        }
        #endregion

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Holding the left button while moving over the item calls PerformClick on each move
            // event, not just once per press.
            if (e.Button == MouseButtons.Left)
            {
                PerformClick();
            }
        }
    }
}
