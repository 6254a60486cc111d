/*
 * Carries designer state to handlers of callflow designer events. The loaded args hold a designer
 * host and the site of its root component, and the selection args hold the selected objects and,
 * optionally, the design surface they belong to. Both are plain settable holders; only the
 * loaded-args constructor derives a value, taking Site from the host's root component.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace YourSiteExplorer.ObjectModel.Types
{
    public class CallflowLoadedEventArgs : EventArgs
    {
        private ISite m_site;
        private IDesignerHost m_designerHost;

        public IDesignerHost DesignerHost
        {
            get { return m_designerHost; }
            set { m_designerHost = value; }
        }

        public ISite Site
        {
            get { return m_site; }
            set { m_site = value; }
        }

        /// <summary>
        /// Leaves both DesignerHost and Site null until they are assigned.
        /// </summary>
        public CallflowLoadedEventArgs()
        { }

        public CallflowLoadedEventArgs(IDesignerHost designerHost)
        {
            m_designerHost = designerHost;

            // Site stays null when the host or its root component is null, so handlers must check
            // Site even when DesignerHost is set.
            if (designerHost != null && designerHost.RootComponent != null)
            {
                m_site = designerHost.RootComponent.Site;
            }
        }
    }

    public class CallflowSelectionChangedEventArgs : EventArgs
    {
        private System.Collections.ICollection m_selectedObjects;
        private DesignSurface m_designSurface;
        
        public System.Collections.ICollection SelectedObjects
        {
            get { return m_selectedObjects; }
            set { m_selectedObjects = value; }
        }

        /// <summary>
        /// Gets the design surface of the designer that the args are being binded to.
        /// </summary>
        public DesignSurface DesignSurface
        {
            get { return m_designSurface; }
            set { m_designSurface = value; }
        }

        public CallflowSelectionChangedEventArgs()
        { }
        
        /// <summary>
        /// DesignSurface is left null here; handlers that need the surface rely on the two-argument
        /// constructor.
        /// </summary>
        public CallflowSelectionChangedEventArgs(System.Collections.ICollection selectedObjects)
            : this(selectedObjects, null)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="selectedObjects">Items that have been selected</param>
        /// <param name="designSurface">Designsurface of the designer that the args are being binded to.</param>
        public CallflowSelectionChangedEventArgs(System.Collections.ICollection selectedObjects, DesignSurface designSurface)
        {
            m_selectedObjects = selectedObjects;
            m_designSurface = designSurface;
        }
    }
}
