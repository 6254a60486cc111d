/*
 * Binds a value of type P directly to a property of the host designer, not to its data source,
 * with D constrained to NestedDesigner. As in the data source editor, the overlay ID and the bound
 * property come from rule delegates evaluated on each access, and the second constructor wraps
 * fixed values. Equal values are not written again, and any other write runs inside an
 * NDPropertyLoader scope.
 */
using System;

using YourSiteExplorer.NestedDesignerHost.Base;
using System.Reflection;
namespace YourSiteExplorer.NestedDesignerHost.NDControls
{
    public class NDCPropertyEditor<P, D>: NDControlBase<P> where D : NestedDesigner
    {
        #region Constructor
        /// <summary>
        /// overlayRule is first invoked with null for the base constructor, so it must tolerate a
        /// null argument.
        /// </summary>
        public NDCPropertyEditor(Func<NDCPropertyEditor<P, D>, System.Enum> overlayRule, D parent, Func<NDCPropertyEditor<P, D>, PropertyInfo> bindRule, Func<object, P> inputMap)
            : base(overlayRule(null), parent)
        {
            this.f_Rule_Bind = bindRule;
            this.f_Rule_Overlay = overlayRule;
            this.f_ValueMap = inputMap;
        }
        public NDCPropertyEditor(System.Enum overlayID, D parent, PropertyInfo dataSourceMemberInfo, Func<object, P> inputMap)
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
        #region Public
        public PropertyInfo BoundMemberInfo { get { return this.f_Rule_Bind(this); } }
        public override System.Enum OverlayID { get { return this.f_Rule_Overlay(this); } }

        public override P BindingValue
        {
            get
            {
                if (this.BoundMemberInfo != null)
                {
                    // A single reflection step reads the property from HostNestedDesigner and
                    // casts it to P.
                    return (P)this.BoundMemberInfo.GetValue(this.HostNestedDesigner, null);
                }
                // With no bound property, reads give default(P).
                return default(P);
            }
            set
            {
                if (this.BoundMemberInfo != null)
                {
                    object sourceValue = BoundMemberInfo.GetValue(this.HostNestedDesigner, null);
                    // An equal value is not written again.
                    if (!object.Equals(sourceValue, (object)value))
                        using (NDPropertyLoader<NestedDesigner> loader = new NDPropertyLoader<NestedDesigner>(this.HostNestedDesigner))
                        {
                            BoundMemberInfo.SetValue(this.HostNestedDesigner, value, null);
                        }
                }
            }

        }
        #region Rules
        private Func<object, P> f_ValueMap;
        /// <summary>
        /// Both rules run on every OverlayID and BoundMemberInfo access, and each receives this
        /// editor.
        /// </summary>
        private Func<NDCPropertyEditor<P, D>, System.Enum> f_Rule_Overlay;
        private Func<NDCPropertyEditor<P, D>, PropertyInfo> f_Rule_Bind;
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
