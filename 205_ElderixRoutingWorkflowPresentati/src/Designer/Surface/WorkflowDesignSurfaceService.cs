/*
 * Controls what a workflow design surface displays by assigning its SurfaceContent. It sets null
 * while loading, a (source, error) pair on failure, or the designer itself. Dispose clears the
 * content, disposes the surface and drops the reference, and it does this only once.
 */
using System;
using System.Activities.Presentation;
using System.Windows;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;

using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;


namespace Elderix.Routing.Workflow.Presentation.Designer.Surface
{
    public class WorkflowDesignSurfaceService : IDisposable
    {
        #region Constructors
        /// <summary>
        /// The surface is stored as given. Every Show method dereferences it, so these methods must
        /// be called before Dispose, while Surface is still set.
        /// </summary>
        public WorkflowDesignSurfaceService(WorkflowDesignSurface surface)
        {
            this.IsDisposed = false;
            this.Surface = surface;
        }
        
        #endregion
        #region Properties
        public Boolean IsDisposed { get; private set; }

        public WorkflowDesignSurface Surface { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// The description argument is not stored anywhere; the surface only receives null content.
        /// </summary>
        public void ShowLoading(String description)
        {
            this.Surface.SurfaceContent = null;
        }


        public void ShowError(WorkflowDataSource source, Exception error)
        {
            // The source and error are packed together as one Tuple so the surface receives both
            // in a single assignment.
            this.Surface.SurfaceContent = new Tuple<WorkflowDataSource, Exception>(source, error);
        }

        public void ShowDesigner(WorkflowDesigner designer)
        {
            this.Surface.SurfaceContent = designer;
        }

        #endregion
        #region IDisposable Members
        public void Dispose()
        {
            // Later calls find IsDisposed already true and skip, so the surface is disposed only
            // once.
            if (!this.IsDisposed)
            {
                // The content is cleared before the surface is disposed.
                this.Surface.SurfaceContent = null;
                this.Surface.Dispose();
                this.Surface = null;

                this.IsDisposed = true;
            }
        }


        #endregion
    }
}
