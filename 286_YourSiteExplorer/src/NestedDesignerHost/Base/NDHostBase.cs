/*
 * A control that shows a nested designer, with a toolbar of verb buttons across the top and a
 * scrolling view panel below. An INestedDesignerHostDefinition drives it. Assigning Definition
 * creates the root designer, lets the definition set up the host, builds one toolbar button per
 * verb and points the view at the root designer. DataSource pushes an object into the definition,
 * while OnDataSourceAltered reads the designed object back and asks the definition to update its
 * verbs. Definition has to be assigned before DataSource, HostVerbs or OnDataSourceAltered are
 * used, because each of them calls into it.
 */
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost.Base
{
    /// <summary>
    /// Base implementation of a <see cref="System.Windows.Forms.Control" /> that implements INestedDesignerHost
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Control" />
    /// <seealso cref="YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost" />
    [Serializable]
    public partial class NDHostBase : Control, INestedDesignerHost, INotifyPropertyChanged
    {
        #region Privat members

        /// <summary>
        /// The toolbar goes in row 0 with vertical weight 0 and horizontal fill; the view goes in
        /// row 1 with weight 1.0 both ways and full fill, so the view takes all the height the bar
        /// does not use.
        /// </summary>
        private static GridBagConstraints gbc_HostBar = new GridBagConstraints(0, 0, 1, 1, 1.0, 0.0, AnchorTypes.Center, FillType.Horizontal, new Insets(), 0, 0, false),
                                          gbc_HostView = new GridBagConstraints(0, 1, 1, 1, 1.0, 1.0, AnchorTypes.Center, FillType.Both, new Insets(), 0, 0, false);

        /// <summary>
        /// The last designed object, set by the DataSource setter or read back from the definition
        /// in OnDataSourceAltered.
        /// </summary>
        private object m_DataSource;

        private ToolStripEx c_HostBar;

        private Panel c_ViewPanel;
        /// <summary>
        /// Draws the scroll bars for c_ViewPanel, to which the constructor attaches it.
        /// </summary>
        private ScrollersFrame c_ViewPanel_Scrollers;
        private NDViewControl c_HostView;

        private GridBagLayout m_LayoutManager;

        /// <summary>
        /// NonSerialized fields are left out of serialization, so they are null after
        /// deserialization until Definition is assigned again.
        /// </summary>
        [NonSerialized]
        private INestedDesignerHostDefinition m_Definition;

        [NonSerialized]
        private NestedDesigner m_RootDesigner;

        /// <summary>
        /// Maps each toolbar button to the verb it invokes; it also records which verbs carry the
        /// PropertyChanged handler.
        /// </summary>
        [NonSerialized]
        private Dictionary<ToolStripItem, NestedDesignerVerb> m_EventHandlerLookup;

        /// <summary>
        /// Makes repeated Dispose calls return at once.
        /// </summary>
        private bool disposed;

        #endregion Privat members

        #region Class Constructor

        public NDHostBase()
        {
            c_HostBar = new ToolStripEx() { Office12Mode = false, AutoSize = false };
            c_HostView = new NDViewControl();

            c_ViewPanel = new Panel() { BackColor = Color.GhostWhite, AutoScroll = true, BorderStyle = BorderStyle.Fixed3D };
            c_ViewPanel_Scrollers = new ScrollersFrame() { VisualStyle = ScrollBarCustomDrawStyles.Office2010, AttachedTo = c_ViewPanel };
            // The view sits inside the panel, so the panel's AutoScroll scrolls it when it is
            // larger than the visible area.
            c_ViewPanel.Controls.Add(c_HostView);

            this.m_LayoutManager = new GridBagLayout(this);

            this.Controls.Add(this.c_HostBar);
            this.Controls.Add(this.c_ViewPanel);

            // Keeps the toolbar at least 22 pixels high, even before any buttons exist.
            this.m_LayoutManager.SetMinimumSize(this.c_HostBar, new Size(10, 22));

            this.m_LayoutManager.SetConstraints(this.c_HostBar, gbc_HostBar);
            this.m_LayoutManager.SetConstraints(this.c_ViewPanel, gbc_HostView);
        }

        #endregion Class Constructor

        /// <summary>
        /// Reload the view control and all properties
        /// </summary>
        public override void Refresh()
        {
            c_HostView.LoadTarget();

            base.Refresh();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposed == true)
                return;
                

            // Handlers are removed from the verbs the definition returns now. m_Definition is
            // checked first because HostVerbs dereferences it.
            if (m_Definition != null && HostVerbs != null)
            {
                foreach (NestedDesignerVerb verb in HostVerbs)
                    verb.PropertyChanged -= Respond_Verb_PropertyChanged;
            }

            // The definition is disposed whether or not disposing is true, and it is cleared
            // afterwards.
            m_Definition?.Dispose();
            m_Definition = null;

            disposed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Bind a data source to the host via an INestedDesignerDefinition
        /// </summary>
        /// <param name="definition">Declares the <see cref="NestedDesignerHost"/>, out UI, and event hooks to display the data</param>
        protected virtual void Define(INestedDesignerHostDefinition definition)
        {
            // Unhooks the previous toolbar's verbs, taken from the lookup because those are the
            // instances that were actually subscribed.
            if (m_EventHandlerLookup != null)
            {
                foreach (NestedDesignerVerb verb in m_EventHandlerLookup.Values)
                    verb.PropertyChanged -= Respond_Verb_PropertyChanged;
            }

            // Reassigning the current definition rebuilds the host without disposing that
            // definition.
            if (m_Definition != null && !ReferenceEquals(m_Definition, definition))
                m_Definition.Dispose();

            // This must be stored before Generate_RootDesigner, which is reached through the
            // Definition property and so reads this field. A null definition fails at that call.
            m_Definition = definition;
            m_RootDesigner = Definition.Generate_RootDesigner(this);

            // A fresh lookup, so buttons from the previous definition no longer map to any verb.
            m_EventHandlerLookup = new Dictionary<ToolStripItem, NestedDesignerVerb>();

            // Runs after the root designer exists and before the menu is built from the
            // definition's verbs.
            m_Definition.InitializeHost(this);

            GenerateMainMenu();
            c_HostView.Target = m_RootDesigner;
        }

        #region UI Methods

        private void SetRootDesigner_Active(object sender, System.EventArgs e)
        {
            ActiveView.Overlay(null);
        }

        private void GenerateMainMenu()
        {
            // Clearing both keeps the dictionary and the toolbar holding the same set of buttons
            // after the rebuild.
            m_EventHandlerLookup.Clear();
            c_HostBar.Items.Clear();

            // With no verbs, the toolbar stays empty.
            if (HostVerbs == null)
                return;

            foreach (NestedDesignerVerb verb in HostVerbs)
            {
                // Every button shares Verb_EventHandlder, which finds its verb through the lookup.
                ToolStripButton btn = new ToolStripButton(verb.Text, null, Verb_EventHandlder);
                m_EventHandlerLookup.Add(btn, verb);

                Setup_ToolStripItem_Using_DesignerVerb(btn, verb);
                // Any later property change on the verb copies its image, visibility, text and
                // enabled state onto the button again.
                verb.PropertyChanged += Respond_Verb_PropertyChanged;

                c_HostBar.Items.Add(btn);
                // Updated after each added button, so the bar's layout size follows the toolbar's
                // growing preferred size.
                m_LayoutManager.SetPreferredSize(c_HostBar, c_HostBar.PreferredSize);
            }
        }

        private void Setup_ToolStripItem_Using_DesignerVerb(ToolStripItem tsi, NestedDesignerVerb verb)
        {
            tsi.Image = verb.Image;
            tsi.Visible = verb.Visible;
            tsi.Text = verb.Text;
            tsi.Enabled = verb.Enabled;
        }

        #endregion UI Methods

        #region Interface INestedDesignerHost Methods / Properties

        /// <summary>
        /// Called by a <see cref="NestedDesigner"/> to notify the host that the DataSource value has changed
        /// </summary>
        public virtual void OnDataSourceAltered()
        {
            // The stored object is replaced by whatever the definition now reports, and listeners
            // are notified afterwards.
            m_DataSource = m_Definition.Get_DesignedObject(this);
            this.NotifyPropertyChanged("DataSource");

            // HostVerbs queries the definition again. Only the first verb's CommandID Guid is
            // passed on, and nothing happens when there are no verbs.
            List<NestedDesignerVerb> verbs = HostVerbs;
            if (verbs != null && verbs.Count > 0)
                Definition.Update_Verbs(this, verbs.First().CommandID.Guid);
                
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The view reloads its target on every resize, as Refresh does.
            c_HostView.LoadTarget();
        }

        private void Verb_EventHandlder(object sender, EventArgs e)
        {
            // Clicks from items that are not in the lookup are ignored.
            if (m_EventHandlerLookup.ContainsKey(sender as ToolStripItem))
                m_EventHandlerLookup[sender as ToolStripItem].Invoke();

        }

        private void Respond_Verb_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each button mapped to the changed verb, matched by reference, gets all four settings
            // copied again, whichever property changed.
            if (sender is NestedDesignerVerb)
                foreach (ToolStripItem t in from t1 in m_EventHandlerLookup.Keys where m_EventHandlerLookup[t1] == sender let t = t1 select t)
                {
                    Setup_ToolStripItem_Using_DesignerVerb(t, (sender as NestedDesignerVerb));
                }
        }


        #endregion Interface INestedDesignerHost Methods / Properties

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }



        #region Properties

        /// <summary>
        /// Gets or sets the definition.
        /// </summary>
        /// <value>
        /// The definition.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public INestedDesignerHostDefinition Definition
        {
            get
            {
                return m_Definition;
            }
            set
            {
                // Assigning even the same definition runs Define again, which rebuilds the root
                // designer, the toolbar and the view target.
                Define(value);
            }
        }


        /// <summary>
        /// Returns Designed Object managed by IDesingerHost client
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object DataSource
        {
            get
            {
                return m_DataSource;
            }
            set
            {
                // A null value is ignored, so the previous object stays and no event is raised.
                if (value != null)
                {
                    m_DataSource = value;
                    // Requires Definition to be set, because the object is handed to it directly.
                    m_Definition.Set_DesignedObject(value, this);
                    this.NotifyPropertyChanged("DataSource");

                    // The view is pointed at the root designer again after the object changes.
                    c_HostView.Target = m_RootDesigner;
                }
            }
        }

        /// <summary>
        /// Gets or sets the root designer.
        /// </summary>
        /// <value>
        /// The root designer.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NestedDesigner RootDesigner
        {
            get { return m_RootDesigner; }
        }

        /// <summary>
        /// Gets the active view.
        /// </summary>
        /// <value>
        /// The active view.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public INestedDesignerView ActiveView
        {
            get { return c_HostView; }
        }

        /// <summary>
        /// Returns list of Verbs from the definition
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<NestedDesignerVerb> HostVerbs
        {
            // Not cached: each read asks the definition for its verbs again.
            get { return Definition.Get_Verbs(this); }
        }

        /// <summary>
        /// Responds to bad data source.
        /// </summary>
        /// <param name="error">The error.</param>
        public void RespondBadDataSource(Exception error)
        {
            // Disables the control, logs the message and stack trace, and shows a generic error
            // box from resources; the exception is not rethrown.
            this.Enabled = false;
            Logger.Log(Level.ERROR, "Grouping Control ERROR - {0} - {1}", error.Message, error.StackTrace);
            MessageBox.Show(Properties.Resources.ErrorUnknown,
                            Properties.Resources.ErrorMessageTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Gets the display value.
        /// </summary>
        /// <value>
        /// The display value.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string DisplayValue
        {
            get
            {
                // NDHost<O, C, D> overrides this to build text from its data source.
                return string.Empty;
            }
        }

        #endregion Properties
    }
}
