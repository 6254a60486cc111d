/*
 * Binds a value of type P to several data source members at once. Reading and writing are
 * delegated entirely to the caller's getValue and setValue callbacks, which combine or split the
 * value across those members. The property list only gates access: when the bind rule yields null,
 * reads give default(P) and writes do nothing. Every write calls setValue inside an NDDataLoader
 * scope with no equality check, so an unchanged value still reaches the callback.
 */
using System;
using System.Collections.Generic;

using YourSiteExplorer.NestedDesignerHost.Base;
using System.Reflection;
namespace YourSiteExplorer.NestedDesignerHost.NDControls
{
    public class NDCDataSourceMultiEditor<P, D> : NDControlBase<P>
    {
        #region Constructor
        /// <summary>
        /// As in the single-member editor, overlayRule is first called with null to supply the base
        /// constructor's overlay.
        /// </summary>
        public NDCDataSourceMultiEditor(Func<NDCDataSourceMultiEditor<P, D>, System.Enum> overlayRule, NestedDesigner parent, 
                                               Func<NDCDataSourceMultiEditor<P, D>, List<PropertyInfo>> bindRule, Func<object, P> inputMap,
                                               Func<NDCDataSourceMultiEditor<P, D>, P> getValue, Action<NDCDataSourceMultiEditor<P, D>, P> setValue)
            : base(overlayRule(null), parent)
        {
            this.f_Rule_Bind = bindRule;
            this.f_Rule_Overlay = overlayRule;
            this.f_Get_Value_From_Members = getValue;
            this.a_Set_Value_To_Members = setValue;
            this.f_ValueMap = inputMap;
        }
        /// <summary>
        /// The fixed list is captured, so the same list instance is returned on every bind-rule
        /// call.
        /// </summary>
        public NDCDataSourceMultiEditor(System.Enum overlayID, NestedDesigner parent, List<PropertyInfo> dataSourceMemberInfo, Func<object, P> inputMap,
                                        Func<NDCDataSourceMultiEditor<P, D>, P> getValue, Action<NDCDataSourceMultiEditor<P, D>, P> setValue)
            : this((This) =>
            {
                return overlayID;
            }, parent, (This) =>
            {
                return dataSourceMemberInfo;
            }, inputMap, getValue, setValue)
        {
        }
        #endregion

        #region Properties
        #region Public
        /// <summary>
        /// Re-evaluated on every access, so the rule can return a different list as the editor's
        /// state changes.
        /// </summary>
        public List<PropertyInfo> BoundMembersInfo { get { return this.f_Rule_Bind(this); } }
        public override System.Enum OverlayID { get { return this.f_Rule_Overlay(this); } }

        public override P BindingValue
        {
            get
            {
                if (this.BoundMembersInfo != null)
                {
                    // The getter callback receives this editor, so it can reach BoundMembersInfo
                    // and HostNestedDesigner itself.
                    return this.f_Get_Value_From_Members(this);
                }
                return default(P);
            }
            set
            {
                if (this.BoundMembersInfo != null)
                {
                    // The using block disposes the loader even if setValue throws.
                    using (NDDataLoader<NestedDesigner> loader = new NDDataLoader<NestedDesigner>(this.HostNestedDesigner))
                    {
                        this.a_Set_Value_To_Members(this, value);
                    }
                }
            }

        }
        private Func<object, P> f_ValueMap;
        private Func<NDCDataSourceMultiEditor<P, D>, System.Enum> f_Rule_Overlay;
        private Func<NDCDataSourceMultiEditor<P, D>, List<PropertyInfo>> f_Rule_Bind;
        /// <summary>
        /// The read and write callbacks carry all member access logic, because this class reads and
        /// writes no member itself.
        /// </summary>
        private Func<NDCDataSourceMultiEditor<P, D>, P> f_Get_Value_From_Members;
        private Action<NDCDataSourceMultiEditor<P, D>, P> a_Set_Value_To_Members;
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
