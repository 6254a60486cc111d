using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.CustomControls
{
    // Fixed job association validator
    public delegate bool FixedJobAssociationValidator(ConfigurationData.tblJobTypeRow jobTypeRow);
    // Fixed break association validator
    public delegate bool FixedBreakAssociationValidator(ConfigurationData.tblBreakTypeRow breakTypeRow);
}
