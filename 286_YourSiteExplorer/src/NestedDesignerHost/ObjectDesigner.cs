/*
 * Holds a single typed data source and answers dirty and valid queries through functions supplied
 * at construction. Dirty results can be switched off with AllowDirtying, while validity always
 * comes straight from its function. Virtual hooks let subclasses choose which properties to bind
 * and which editor controls to build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost
{
    public class ObjectDesigner<T> :
        NestedDesigner
    {
        private Func<ObjectDesigner<T>, bool> f_IsDirty;
        private Func<ObjectDesigner<T>, bool> f_IsValid;
        private bool m_AllowDirtying;

        #region Public Properties

        public new T DataSource
        {
            get
            {
                // Checks the base's stored field rather than the property and returns default(T)
                // when nothing is stored. A stored value that is not a T makes the cast throw.
                if (this.m_DataSource != null)
                    return (T)base.DataSource;
                return default(T);
            }
            set
            {
                base.DataSource = value;
            }
        }

        public override bool isDirty
        {
            get
            {
                // Short-circuits: with AllowDirtying false, the dirty function is not called and
                // the result is false.
                return this.m_AllowDirtying && this.f_IsDirty.Invoke(this);
            }
        }

        public override bool isValid
        {
            get
            {
                // Not gated by AllowDirtying; the supplied function alone decides.
                return this.f_IsValid.Invoke(this);
            }
        }

        public bool AllowDirtying
        {
            get
            {
                return this.m_AllowDirtying;
            }
            set
            {
                this.m_AllowDirtying = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Root designer accessible from ThisDesignerHost
        /// </summary>
        public ObjectDesigner(INestedDesignerHost hostControl, Enum designerType, Func<ObjectDesigner<T>, bool> isDirtyFunction, Func<ObjectDesigner<T>, bool> isValidFunction)
            : base(hostControl, designerType)
        {
            this.f_IsDirty = isDirtyFunction;
            this.f_IsValid = isValidFunction;
            // Dirty tracking starts enabled for every new designer.
            this.m_AllowDirtying = true;
        }

        /// <summary>
        /// Forced SubDesigner Type
        /// </summary>
        public ObjectDesigner(NestedDesigner parentDesigner, Enum designerType, Func<ObjectDesigner<T>, bool> isDirtyFunction, Func<ObjectDesigner<T>, bool> isValidFunction) :
            base(parentDesigner, designerType)
        {
            this.f_IsDirty = isDirtyFunction;
            this.f_IsValid = isValidFunction;
            this.m_AllowDirtying = true;
        }
        #endregion

        #region Public - Virtual Methods

        protected virtual List<PropertyInfo> Get_PropertiesToBind()
        {
            // Picks the public properties of T that have a public setter. Read-only properties and
            // those with non-public setters are skipped.
            return typeof(T).GetProperties().Where(p => p.GetSetMethod() != null).ToList();
        }

        protected virtual List<INestedDesignerControl> Generate_EditorControls()
        {
            // By default there are no editors; subclasses supply their own list.
            List<INestedDesignerControl> returnValue = new List<INestedDesignerControl>();
            return returnValue;
        }
        #endregion
    }

}
