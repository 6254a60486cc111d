/*
 * Holds a SignPlan for each plan row, keyed by the row's Pkey, and gives COM callers key lookup
 * plus a walk with one shared cursor. Call NextSignPlan and read GetCurrentSignPlan only after it
 * returns true. For example, with two plans NextSignPlan returns true, true, then false, and
 * ResetToFront rewinds the walk.
 */
namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;

    [ClassInterface(ClassInterfaceType.None), Guid("75706689-3b7e-49d0-8967-73699ad4a581")]
    public class SignPlans : ISignPlans
    {
        private Dictionary<Guid, SignPlan> m_planMap;
        private IEnumerator m_planEnumerator;

        internal Dictionary<Guid, SignPlan> SignPlanMap
        {
            get { return m_planMap; }
        }

        public SignPlans(tblWallBoarder_PlanRow[] planRows)
        {
            m_planMap = new Dictionary<Guid, SignPlan>(planRows.Length);

            foreach (tblWallBoarder_PlanRow planRow in planRows)
                m_planMap.Add(planRow.Pkey, new SignPlan(planRow));

            // The enumerator is boxed once into the field, so the cursor position persists between
            // calls.
            m_planEnumerator = (IEnumerator)m_planMap.Values.GetEnumerator();
        }

        ISignPlan ISignPlans.GetCurrentSignPlan()
        {
            return (ISignPlan)m_planEnumerator.Current;
        }

        ISignPlan ISignPlans.Item(string Pkey)
        {
            // Throws if the text is not a Guid or names no stored plan.
            return m_planMap[new Guid(Pkey)];
        }

        bool ISignPlans.NextSignPlan()
        {
            return m_planEnumerator.MoveNext();
        }

        void ISignPlans.ResetToFront()
        {
            m_planEnumerator.Reset();
        }
    }
}
