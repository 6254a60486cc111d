using System.Windows.Forms;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using System.ComponentModel;
using YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Windows.Forms.Tools;
using System;

namespace YourSiteExplorer.NestedDesignerHost.Base
{
    /// <summary>
    /// Base HostDefinition class with ineritable CRUD operations
    /// </summary>
    public abstract partial class NDHDBase : INestedDesignerHostDefinition, IDisposable, INotifyPropertyChanged
    {
        #region Instance Properties
        private object m_DesignedObject;
        /// <summary>
        /// The base object being designed
        /// </summary>
        public object DesignedObject
        {
            get { return m_DesignedObject; }
            set { m_DesignedObject = value; NotifyPropertyChanged("DesignedObject"); }
        }

        /// <summary>
        /// Overlays are keyed by enum value. Enum members of different types with the same number
        /// are different keys because equality checks the type too.
        /// </summary>
        private Dictionary<System.Enum, YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHostOverlay> m_Overlays;
        private List<NestedDesignerVerb> m_DesignerVerbs;

        #endregion
        public NDHDBase()
        {
            m_Overlays = new Dictionary<System.Enum, YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHostOverlay>();
            m_DesignerVerbs = new List<NestedDesignerVerb>();
        }
        #region Disposable
        private bool disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            // Dispose can be called more than once; only the first call with disposing set
            // disposes the overlays.
            if (disposed)
                return;

            if (disposing)
            {
                //Dispose each registered overlay
                foreach (var item in m_Overlays)
                {
                    // The definition owns its overlays and disposes them. Overlays handed out by
                    // GetOverlayByID must not be used after this.
                    item.Value.Dispose();
                }
            }

            disposed = true;
        }
        #endregion
        #region Strategy Pattern Implementation with Abstract View
        /// <summary>
        /// This method should provide the basic logic of moving a collection NestedDesigners for reordering purposes.
        /// 
        /// The concrete definition is to implement operations involving Constructing the DesignedObject from the consituent
        /// objects for each NestedDesigner and the related machanics.
        /// </summary>
        protected static void MoveNestedDesigners(List<NestedDesigner> targets, NestedDesigner destination, int destinationIndex)
        {
        }
        #endregion
        #region NestedDesignerHostDefinition
        public void InitializeHost(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost target)
        {
            // A null target leaves the empty collections from the constructor, so lookups return
            // nothing instead of throwing.
            if (target != null)
            {
                this.m_DesignerVerbs = this.Generate_DesignerVerbs(target);
                // Each call replaces the verbs and overlays. The old overlays are not disposed
                // here.
                this.m_Overlays = this.GenerateOverlays(target);
            }
        }

        /// <summary>
        /// Due to the fact that overlays can be used in different targets as NestedDesignerControlIDs change
        /// you simply ask host for an compatible OverlayDefinition by passing in an enum used to differentiate them.
        /// </summary>
        public YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHostOverlay GetOverlayByID(System.Enum id)
        {
            if (this.m_Overlays.ContainsKey(id))
                return this.m_Overlays[id];
            return null;
        }

        /// <summary>
        /// For instance, A selected NestedDesigner could be represented with both a Copy/Clone verb, and a Delete/Remove verb. or the
        /// host could have a few verbs bound to  universal translators, or shared indicators like consistent search criteria indicator,
        /// or a check-all action.
        /// </summary>
        public List<NestedDesignerVerb> Get_Verbs(NestedDesigner me)
        {
            // Designer verbs are filtered per designer by MatchVerbToDesigner, while host and view
            // verbs below are chosen only by their CommandID group Guid.
            return m_DesignerVerbs.Where<NestedDesignerVerb>(v => MatchVerbToDesigner(v, me)).ToList();
        }
        /// <summary>
        /// For instance, A selected NestedDesigner could be represented with both a Copy/Clone verb, and a Delete/Remove verb. or the
        /// host could have a few verbs bound to  universal translators, or shared indicators like consistent search criteria indicator,
        /// or a check-all action.
        /// </summary>
        public List<NestedDesignerVerb> Get_Verbs(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost me)
        {
            return m_DesignerVerbs.Where<NestedDesignerVerb>(v => v.CommandID.Guid == VerbGuids[VerbID.Host]).ToList();
        }

        /// <summary>
        /// For instance, A selected NestedDesigner could be represented with both a Copy/Clone verb, and a Delete/Remove verb. or the
        /// host could have a few verbs bound to  universal translators, or shared indicators like consistent search criteria indicator,
        /// or a check-all action.
        /// </summary>
        public List<NestedDesignerVerb> Get_Verbs(YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerView me)
        {
            return m_DesignerVerbs.Where<NestedDesignerVerb>(v => v.CommandID.Guid == VerbGuids[VerbID.View]).ToList();
        }


        /// <summary>
        /// Applices the respective verb rules of a given Guid ID to the INestedDesignerHost context
        /// </summary>
        public void Update_Verbs( YourSiteExplorer.NestedDesignerHost.Interfaces.INestedDesignerHost target, Guid groupID )
        {
            // Verbs are grouped by the Guid part of CommandID, so one call refreshes every verb in
            // the group, such as all Host verbs.
            foreach (NestedDesignerVerb verb in m_DesignerVerbs)
            {
                if ( verb.CommandID.Guid == groupID )
                {
                    verb.ApplyRule(target);
                }
            }
        }

        /// <summary>
        /// No finalizer is declared, so the overlays are only released when Dispose is called.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        //INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(info));

            }
        }


        #region VerbGuids declaration
        /// <summary>
        /// Each member marks a scope a verb belongs to. Its Guid in VerbGuids becomes the group
        /// part of the verb's CommandID.
        /// </summary>
        public enum VerbID
        {
            Host,
            View,
            Root,
            Branch,
            Leaf
        }

        /// <summary>
        /// These Guids are matched against verb CommandIDs. Changing one separates existing verbs
        /// from their group.
        /// </summary>
        public static Dictionary<VerbID, System.Guid> VerbGuids = new Dictionary<VerbID, System.Guid>()
        {
            {VerbID.Host, new Guid("5e687bb9-5a08-46c7-a77b-0c3e709a0ba7")},
            {VerbID.View, new Guid("4ba7486a-76a4-4639-8f77-c4dbf76a6a59")},
            {VerbID.Root, new Guid("2895c755-aa04-4a56-ba61-7ff758099fee")},
            {VerbID.Branch, new Guid("b1b3f732-c693-4af2-b879-1de9ee294507")},
            {VerbID.Leaf, new Guid("d1e6c51f-5f40-47d7-ba84-1d690e3a8249")},
        };
        #endregion
    }
}
