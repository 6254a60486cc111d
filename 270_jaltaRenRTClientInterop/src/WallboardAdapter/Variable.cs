/*
 * Copies one wallboard variable row into a COM-visible IVariable with read-only, explicitly
 * implemented properties. Lookup-row keys become enums, Guids are exposed as strings, and null
 * columns get fixed substitutes. Nothing reads the dataset again after construction.
 */
using System;
using System.Runtime.InteropServices;
using PF = jaltaRen.Configuration.EnterpriseServices;


namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// As with the other adapters, ClassInterfaceType.None limits COM access to the IVariable
    /// interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),
    Guid("3ff4c941-085d-4d9a-8c46-e47ed146d8e2")]
    public class Variable : IVariable
    {
        #region " Declaration "

        private ACDVariableType m_ACDVariableSourceType;
        private Colors m_Color1;
        private Colors m_Color2;
        private int m_Color1ThreshHold;
        private int m_Color2ThreshHold;
        private Guid m_DeviceKey;
        private Colors m_ElseColor;
        private bool m_IsActive;
        private SignJustification m_Justification;
        private int m_MediaServerID;
        private string m_Name;
        private string m_LongName;
        private Guid m_ParentSitePKey;
        private Guid m_PKey;
        private string m_Reporting;
        private VariableSource m_VariableSourceType;
        private int m_Width;
        private string m_VariableID;
        #endregion
        #region " Constructor "

        public Variable(PF.Configuration.Types.DSWallboard.tblWallBoarder_VariableRow variableRow)
        {
            //  Init
            m_ACDVariableSourceType = (ACDVariableType)(variableRow.tblLookup_WallSignACDVariableTypeRow.Pkey);
            // The variable row has three separate relations to the color lookup table, one each
            // for Color1, Color2 and ElseColor.
            m_Color1 = (Colors)(variableRow.tblLookup_WallSignColorRowBytblLookup_WallSignColor_tblWallBoarder_Variable.Pkey);
            m_Color2 = (Colors)(variableRow.tblLookup_WallSignColorRowBytblLookup_WallSignColor_tblWallBoarder_Variable1.Pkey);
            m_Color1ThreshHold = variableRow.Color1Threshold;
            m_Color2ThreshHold = variableRow.Color2Threshold;
            m_DeviceKey = variableRow.FKDeviceKey;
            m_ElseColor = (Colors)(variableRow.tblLookup_WallSignColorRowBytblLookup_WallSignColor_tblWallBoarder_Variable2.Pkey);
            m_IsActive = variableRow.IsActive;
            m_Justification = (SignJustification)variableRow.tblLookup_WallSignJustificationRow.Pkey;
            m_DeviceKey = variableRow.FKDeviceKey;
            // The media server ID is not taken from the row; it is always -1.
            m_MediaServerID = -1;
            m_Name = variableRow.Name;
            // A null LongName becomes an empty string, so COM callers never receive null for it.
            m_LongName = variableRow.IsLongNameNull() ? "" : variableRow.LongName;
            m_ParentSitePKey = variableRow.FKSite;
            m_PKey = variableRow.Pkey;
            // The format pads to at least two digits, and a null ID counts as 1. For example, ID 7
            // gives "07", a null ID gives "01", and 123 stays "123".
            m_VariableID = string.Format( "{0:00}" , variableRow.IsVariableIDNull() ? 1 : variableRow.VariableID );
            // The reporting text is the unpadded ID, or empty when the ID is null. For ID 7 it is
            // "7", while VariableID returns "07".
            m_Reporting = variableRow.IsVariableIDNull() ? "" : variableRow.VariableID.ToString();
            m_VariableSourceType = (VariableSource)variableRow.tblLookup_DeviceTypeRow.Pkey;
            m_Width = variableRow.Width;
        }
        #endregion
        #region " Variable Implementation "

        ACDVariableType IVariable.ACDVariableSourceType
        {
            get { return m_ACDVariableSourceType; }
        }
        Colors IVariable.Color1
        {
            get { return m_Color1; }
        }
        int IVariable.Color1ThreshHold
        {
            get { return m_Color1ThreshHold; }
        }
        Colors IVariable.Color2
        {
            get { return m_Color2; }
        }
        int IVariable.Color2ThreshHold
        {
            get
            {
                return m_Color2ThreshHold;
            }
        }
        string IVariable.DeviceKey
        {
            get { return m_DeviceKey.ToString(); }
        }
        Colors IVariable.ElseColor
        {
            get { return m_ElseColor; }
        }
        bool IVariable.IsActive
        {
            get { return m_IsActive; }
        }
        SignJustification IVariable.Justification
        {
            get { return m_Justification; }
        }
        string IVariable.LongName
        {
            get { return m_LongName; }
        }
        int IVariable.MediaServerID
        {
            get { return m_MediaServerID; }
        }
        string IVariable.Name
        {
            get { return m_Name; }
        }
        string IVariable.ParentSitePKey
        {
            get { return m_ParentSitePKey.ToString(); }
        }
        string IVariable.Pkey
        {
            get { return m_PKey.ToString(); }
        }
        VariableSource IVariable.VariableSourceType
        {
            get { return m_VariableSourceType; }
        }
        int IVariable.Width
        {
            get { return this.m_Width; }
        }

        string IVariable.VariableID
        {
            get { return m_VariableID; }
        }

        string IVariable.GetReporting()
        {
            return m_Reporting;
        }
        #endregion
    }
}
