using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    public class RibbonDropDownMenu : UserControl
    {
        private IContainer components = null;

        private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelBackground;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelBottom;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonExit;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonOptions;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelInnerBackground;
        private FlowLayoutPanel flowLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelInnerLeftMenuItems;

        private FlowLayoutPanel flowLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonNew;
        private ComponentFactory.Krypton.Toolkit.KryptonButton buttonOpen;

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroupRight;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge borderEdgeInnerLeft;

        public RibbonDropDownMenu()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonDropDownMenu));
            this.kryptonManager1 = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.panelBackground = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panelBottom = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonExit = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonOptions = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panelInnerBackground = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.headerGroupRight = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.panelInnerLeftMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.borderEdgeInnerLeft = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonNew = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.buttonOpen = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panelBackground.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.panelInnerBackground.SuspendLayout();
            this.headerGroupRight.SuspendLayout();
            this.panelInnerLeftMenuItems.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBackground
            // 
            this.panelBackground.Controls.Add(this.panelBottom);
            this.panelBackground.Controls.Add(this.panelInnerBackground);
            resources.ApplyResources(this.panelBackground, "panelBackground");
            this.panelBackground.Name = "panelBackground";
            this.panelBackground.StateCommon.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.SeriesScreenFade;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.flowLayoutPanel);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.StateCommon.Color1 = System.Drawing.Color.Transparent;
            this.panelBottom.StateCommon.Color2 = System.Drawing.Color.Transparent;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel.Controls.Add(this.buttonExit);
            this.flowLayoutPanel.Controls.Add(this.buttonOptions);
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // buttonExit
            // 
            resources.ApplyResources(this.buttonExit, "buttonExit");
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.buttonExit.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Disabled;
            this.buttonExit.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Normal;
            this.buttonExit.Values.ExtraText = resources.GetString("buttonExit.Values.ExtraText");
            this.buttonExit.Values.Image = global::YourSiteExplorer.Properties.Resources.closeButtonOfficeBlue;
            this.buttonExit.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonExit.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonExit.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonExit.Values.Text = resources.GetString("buttonExit.Values.Text");
            // 
            // buttonOptions
            // 
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Values.ExtraText = resources.GetString("buttonOptions.Values.ExtraText");
            this.buttonOptions.Values.Image = null;
            this.buttonOptions.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonOptions.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonOptions.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonOptions.Values.Text = resources.GetString("buttonOptions.Values.Text");
            // 
            // panelInnerBackground
            // 
            this.panelInnerBackground.Controls.Add(this.headerGroupRight);
            this.panelInnerBackground.Controls.Add(this.panelInnerLeftMenuItems);
            resources.ApplyResources(this.panelInnerBackground, "panelInnerBackground");
            this.panelInnerBackground.Name = "panelInnerBackground";
            // 
            // headerGroupRight
            // 
            resources.ApplyResources(this.headerGroupRight, "headerGroupRight");
            this.headerGroupRight.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.TabLowProfile;
            this.headerGroupRight.HeaderVisibleSecondary = false;
            this.headerGroupRight.Name = "headerGroupRight";
            this.headerGroupRight.StateCommon.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.headerGroupRight.StateCommon.Back.Color2 = System.Drawing.Color.WhiteSmoke;
            this.headerGroupRight.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.headerGroupRight.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.headerGroupRight.StateCommon.HeaderPrimary.Back.Color1 = System.Drawing.Color.Transparent;
            this.headerGroupRight.StateCommon.HeaderPrimary.Back.Color2 = System.Drawing.Color.Transparent;
            this.headerGroupRight.StateCommon.HeaderPrimary.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
            this.headerGroupRight.StateCommon.HeaderPrimary.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom;
            this.headerGroupRight.StateCommon.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerGroupRight.ValuesPrimary.Description = resources.GetString("headerGroupRight.ValuesPrimary.Description");
            this.headerGroupRight.ValuesPrimary.Heading = resources.GetString("headerGroupRight.ValuesPrimary.Heading");
            this.headerGroupRight.ValuesPrimary.Image = null;
            this.headerGroupRight.ValuesSecondary.Description = resources.GetString("headerGroupRight.ValuesSecondary.Description");
            this.headerGroupRight.ValuesSecondary.Heading = resources.GetString("headerGroupRight.ValuesSecondary.Heading");
            this.headerGroupRight.ValuesSecondary.Image = null;
            // 
            // panelInnerLeftMenuItems
            // 
            this.panelInnerLeftMenuItems.Controls.Add(this.borderEdgeInnerLeft);
            this.panelInnerLeftMenuItems.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panelInnerLeftMenuItems, "panelInnerLeftMenuItems");
            this.panelInnerLeftMenuItems.MinimumSize = new System.Drawing.Size(115, 0);
            this.panelInnerLeftMenuItems.Name = "panelInnerLeftMenuItems";
            this.panelInnerLeftMenuItems.StateCommon.Color1 = System.Drawing.Color.White;
            this.panelInnerLeftMenuItems.StateCommon.Color2 = System.Drawing.Color.White;
            // 
            // borderEdgeInnerLeft
            // 
            resources.ApplyResources(this.borderEdgeInnerLeft, "borderEdgeInnerLeft");
            this.borderEdgeInnerLeft.Name = "borderEdgeInnerLeft";
            this.borderEdgeInnerLeft.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.buttonNew);
            this.flowLayoutPanel1.Controls.Add(this.buttonOpen);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // buttonNew
            // 
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.buttonNew.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.OverrideFocus.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.buttonNew.OverrideFocus.Content.LongText.Color1 = System.Drawing.Color.Black;
            this.buttonNew.OverrideFocus.Content.LongText.Color2 = System.Drawing.Color.Black;
            this.buttonNew.OverrideFocus.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.buttonNew.OverrideFocus.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.buttonNew.StateCommon.Content.LongText.Color1 = System.Drawing.Color.Black;
            this.buttonNew.StateCommon.Content.LongText.Color2 = System.Drawing.Color.Black;
            this.buttonNew.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.buttonNew.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.buttonNew.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.buttonNew.StateNormal.Back.Color2 = System.Drawing.Color.White;
            this.buttonNew.StateNormal.Border.Color1 = System.Drawing.Color.White;
            this.buttonNew.StateNormal.Border.Color2 = System.Drawing.Color.White;
            this.buttonNew.StateNormal.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.buttonNew.Values.ExtraText = resources.GetString("buttonNew.Values.ExtraText");
            this.buttonNew.Values.Image = null;
            this.buttonNew.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonNew.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonNew.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonNew.Values.Text = resources.GetString("buttonNew.Values.Text");
            // 
            // buttonOpen
            // 
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.OverrideFocus.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.buttonOpen.OverrideFocus.Content.LongText.Color1 = System.Drawing.Color.Black;
            this.buttonOpen.OverrideFocus.Content.LongText.Color2 = System.Drawing.Color.Black;
            this.buttonOpen.OverrideFocus.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.buttonOpen.OverrideFocus.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.buttonOpen.StateCommon.Content.LongText.Color1 = System.Drawing.Color.Black;
            this.buttonOpen.StateCommon.Content.LongText.Color2 = System.Drawing.Color.Black;
            this.buttonOpen.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.buttonOpen.StateCommon.Content.ShortText.Color2 = System.Drawing.Color.Black;
            this.buttonOpen.StateNormal.Back.Color1 = System.Drawing.Color.White;
            this.buttonOpen.StateNormal.Back.Color2 = System.Drawing.Color.White;
            this.buttonOpen.StateNormal.Border.Color1 = System.Drawing.Color.White;
            this.buttonOpen.StateNormal.Border.Color2 = System.Drawing.Color.White;
            this.buttonOpen.StateNormal.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.buttonOpen.Values.ExtraText = resources.GetString("buttonOpen.Values.ExtraText");
            this.buttonOpen.Values.Image = null;
            this.buttonOpen.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonOpen.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonOpen.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonOpen.Values.Text = resources.GetString("buttonOpen.Values.Text");
            // 
            // RibbonDropDownMenu
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBackground);
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(378, 412);
            this.Name = "RibbonDropDownMenu";
            this.panelBackground.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.flowLayoutPanel.ResumeLayout(false);
            this.panelInnerBackground.ResumeLayout(false);
            this.headerGroupRight.ResumeLayout(false);
            this.panelInnerLeftMenuItems.ResumeLayout(false);
            this.panelInnerLeftMenuItems.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
