/*
 * Binds a value of type P to a member of the host designer's data source by reflection in two
 * steps: first the host's DataSource property of type D, then the bound member on that object. The
 * overlay ID and the bound member come from rule delegates that are evaluated on every read, so
 * they can depend on the editor's current state. The second constructor wraps fixed values into
 * such rules. A write is skipped when the value is equal, and otherwise runs inside an
 * NDDataLoader scope on the host designer.
 */
using System;

using YourSiteExplorer.NestedDesignerHost.Base;
using System.Reflection;
namespace YourSiteExplorer.NestedDesignerHost.NDControls
{
    public class NDCDataSourceEditor<P, D>: NDControlBase<P>
    {
        #region Constructor
        /// <summary>
        /// overlayRule is called once with null to supply the base constructor's overlay, so a rule
        /// must not dereference its argument on that first call.
        /// </summary>
        public NDCDataSourceEditor(Func<NDCDataSourceEditor<P, D>, System.Enum> overlayRule, NestedDesigner parent, Func<NDCDataSourceEditor<P, D>, PropertyInfo> bindRule, Func<object, P> inputMap)
            : base(overlayRule(null), parent)
        {
            this.f_Rule_Bind = bindRule;
            this.f_Rule_Overlay = overlayRule;
            // The DataSource property is looked up once by name and by return type D, then reused
            // for every read and write.
            info_DataSource = this.HostNestedDesigner.GetType().GetProperty("DataSource", typeof(D));
            this.f_ValueMap = inputMap;
        }
        public NDCDataSourceEditor(System.Enum overlayID, NestedDesigner parent, PropertyInfo dataSourceMemberInfo, Func<object, P> inputMap)
            : this((This) =>
            {
                return overlayID;
            }, parent, (This) =>
            {
                return dataSourceMemberInfo;
            }, inputMap)
        {
        }
        #endregion

        #region Properties
        private PropertyInfo info_DataSource;
        #region Public
        public PropertyInfo BoundMemberInfo { get { return this.f_Rule_Bind(this); } }
        public override System.Enum OverlayID { get { return this.f_Rule_Overlay(this); } }

        public override P BindingValue
        {
            get
            {
                if (this.BoundMemberInfo != null)
                {
                    // The data source is read from the host, then the bound member is read from
                    // that object and cast to P.
                    return (P)this.BoundMemberInfo.GetValue(info_DataSource.GetValue(this.HostNestedDesigner, null), null);
                }
                // With no bound member, reads yield default(P), for example null for a reference
                // type.
                return default(P);
            }
            set
            {
                if (this.BoundMemberInfo != null)
                {
                    // The current value is read first so it can be compared. For example,
                    // assigning 5 when the member already holds 5 makes object.Equals true, so no
                    // loader is created and nothing is written.
                    object sourceValue = BoundMemberInfo.GetValue(info_DataSource.GetValue(this.HostNestedDesigner, null), null);
                    // An equal value is not written again.
                    if (!object.Equals(sourceValue, (object)value))
                        using (NDDataLoader<NestedDesigner> loader = new NDDataLoader<NestedDesigner>(this.HostNestedDesigner))
                        {
                            // The data source object is fetched again inside the loader scope, and
                            // the new value is set on it.
                            BoundMemberInfo.SetValue(info_DataSource.GetValue(this.HostNestedDesigner, null), value, null);
                        }
                }
            }

        }
        #region Rules
        private Func<object, P> f_ValueMap;
        /// <summary>
        /// The overlay and bind rules run on every OverlayID and BoundMemberInfo access, and each
        /// receives this editor.
        /// </summary>
        private Func<NDCDataSourceEditor<P, D>, System.Enum> f_Rule_Overlay;
        private Func<NDCDataSourceEditor<P, D>, PropertyInfo> f_Rule_Bind;
        #endregion
        #endregion
        #region Private
        #endregion
        #endregion

        #region Methods
        #region Public
        #endregion Public
        #region Private
        #endregion
        #region Overrides
        #endregion Overrides
        #endregion
    }
}
