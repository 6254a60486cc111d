namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Names of the configuration tables that the transformers look up by
    /// <c>TableName.X.ToString()</c>; each member is named exactly as its table.
    /// </summary>
    internal enum TableName
    {
        tblConfig_AreaCityCode,
        tblConfig_VWM_DBConnection,
        tblConfig_VWM_Subroutine,
        tblConfig_VWM_Variables
    }
}
