using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using YourSiteExplorer.Controls.NestedDesignerHost;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost.Base
{
    /// <summary>
    /// This is the further generic form derived from the <see cref="NDHost{T}"/> class, but with the whole set of generic types specified.
    /// This version is dedicated to grouping and therefore has the functions to support turning grouping based data into a displayable string
    /// </summary>
    /// <typeparam name="O">An object that can have a grouping assigned to it.</typeparam>
    /// <typeparam name="C">The object that is held within the collection in the grouping definition</typeparam>
    /// <typeparam name="D">The <see cref="INestedDesignerHostDefinition"/> type used with this host</typeparam>
    /// <seealso cref="NDHost{T}" />
    [Serializable]
    public class NDHost<O, C, D> : NDHost<O> where D: INestedDesignerHostDefinition
    {
        /// <summary>
        /// These delegates are used only to build DisplayValue. They are passed unchanged to
        /// NDUtility.GetDisplayExpression on every read.
        /// </summary>
        private Func<O, List<C>> f_CollectionAccess;
        private Func<O, jaltaRen.Configuration.BusinessObjects.GuidGroupingContainer> f_GroupAccess;
        private Func<C, Guid> f_GetID;
        private Func<C, string> f_EntityDisplay;
        private Func<C, string> f_JoinDisplay;

        /// <summary>
        /// All five accessors are stored as given. DataSource and DisplayValue depend on them for
        /// the host's lifetime.
        /// </summary>
        public NDHost(Func<O, List<C>> collectionAccess,
                      Func<O, GuidGroupingContainer> groupAccess,
                      Func<C, Guid> getID,
                      Func<C, string> entityDisplay,
                      Func<C, string> joinDisplay) : base()
        {
            this.f_CollectionAccess = collectionAccess;
            this.f_GroupAccess = groupAccess;
            this.f_GetID = getID;
            this.f_EntityDisplay = entityDisplay;
            this.f_JoinDisplay = joinDisplay;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public new O DataSource
        {
            get
            {
                // A null value yields default(O) rather than a cast of null.
                if (base.DataSource != null)
                    return (O)base.DataSource;
                else
                    return default(O);
            }
            set
            {
                // base here is NDHost<O>.DataSource, so this setter also raises DisplayValue.
                base.DataSource = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string DisplayValue
        {
            get
            {
                // Recomputed on every read, with no caching. Changes inside the grouping show the
                // next time the value is read.
                return NDUtility.GetDisplayExpression<O, C>(DataSource, f_CollectionAccess, f_GroupAccess, f_GetID, f_EntityDisplay, f_JoinDisplay);
            }
        }
    }
}
