/*
 * Holds a site's variables in a dictionary keyed by row Pkey and gives COM clients both lookup by
 * key and a single shared forward cursor. Callers step the cursor with NextVariable, read
 * GetCurrentVariable, and restart with ResetToFront.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PF = jaltaRen.Configuration.EnterpriseServices;


namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    [ClassInterface(ClassInterfaceType.None),
    Guid("bd551a1f-5f76-46cf-9c5a-c74105e1b7ea")]
    public class Variables : IVariables
    {       
        #region " Declaration "
        private Dictionary<Guid, Variable> m_VariableMap;  
        private IEnumerator m_VariableEnumerator;
        #endregion
        #region " Internal "
        internal Dictionary<Guid, Variable> VariableMap
        {
            get { return m_VariableMap; }
        }
        #endregion
        #region " Constructor "
        public Variables(PF.Configuration.Types.DSWallboard.tblWallBoarder_VariableRow[] variableRows)
        {
            //  Load 
            m_VariableMap = new Dictionary<Guid , Variable>( variableRows.Length );
            foreach (PF.Configuration.Types.DSWallboard.tblWallBoarder_VariableRow variableRow in variableRows)
            {
                // Dictionary.Add throws on a duplicate Pkey, so two rows with the same key make
                // construction fail.
                m_VariableMap.Add(variableRow.Pkey,new Variable(variableRow));
            }
            // One enumerator is created here and shared by all callers. It starts before the first
            // value, and it stays valid because the map is never changed after construction.
            m_VariableEnumerator = m_VariableMap.Values.GetEnumerator();         
        }
        #endregion         
        #region " IVariables Implementation "

        IVariable IVariables.GetCurrentVariable()
        {
            // Reading Current before the first NextVariable, or after NextVariable has returned
            // false, throws from the dictionary enumerator.
            return(IVariable)(m_VariableEnumerator.Current);
        }
        IVariable IVariables.Item(string Pkey)
        {
            // A malformed key string throws FormatException, and an unknown key throws
            // KeyNotFoundException.
            return m_VariableMap[new Guid( Pkey )];

        }
        bool IVariables.NextVariable()
        {
            return m_VariableEnumerator.MoveNext() ? true : false;
        }
        void IVariables.ResetToFront()
        {
            m_VariableEnumerator.Reset();
        }
        #endregion
    }
}
