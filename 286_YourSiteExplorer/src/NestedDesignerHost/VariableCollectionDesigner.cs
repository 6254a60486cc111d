/*
 * Edits a VariableCollection and ties each Variable to a parent Rules through FKRule. The parent
 * is resolved on demand from the host by the delegate given to the constructor. When that delegate
 * yields null, variables assigned through DataSource or created by Generate_Child_DataSource get
 * the fixed fallback key m_Default_FKRule instead.
 */
using Csla;
using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost
{
	public class VariableCollectionDesigner : EntityCollectionDesigner<VariableCollection, Variable>
	{
        private Func<INestedDesignerHost, Rules> f_GetParentRule;
        
        public Rules ParentRule
        {
            get
            {
                return f_GetParentRule(Host);
            }
        }

        public new VariableCollection DataSource
        {
            get
            {
                return base.DataSource;
            }
            set
            {
                // The parent is looked up again for every variable, and FKRule is left unchanged
                // when a parent exists. A null collection makes ToList throw ArgumentNullException
                // before base.DataSource is set.
                value.ToList().ForEach(n =>
                {
                    if (ParentRule == null)
                    {
                        n.FKRule = m_Default_FKRule;
                    }
                });

                base.DataSource = value;
            }
        }

        static Guid m_Default_FKRule = Guid.Parse("976287ab-6b07-4df7-82cb-bc9303d80d73");
        
        public VariableCollectionDesigner(INestedDesignerHost hostControl, Func<INestedDesignerHost, Rules> parentRule)
            : base(hostControl, Types.CollectionRoot)
        {
            f_GetParentRule = parentRule;
        }
		public VariableCollectionDesigner(NestedDesigner parentDesigner, Func<INestedDesignerHost, Rules> parentRule)
            : base(parentDesigner, Types.CollectionRoot)
        {
            f_GetParentRule = parentRule;
        }

        #region For NestedDesigners (ObjectCollectionDesigner)

        protected override VariableCollection Generate_This_DataSource()
        {
			VariableCollection collection = new VariableCollection();

			return collection;
        }

        protected override Variable Generate_Child_DataSource()
        {
			Variable variable = Variable.New();

            // When the parent is non-null, the delegate is called a second time to read the ID.
            Rules parent = f_GetParentRule(Host);
            variable.FKRule = parent == null ? m_Default_FKRule : f_GetParentRule(Host).ID;
			variable.Validate();

			return variable;
        }

		#endregion
	}
}
