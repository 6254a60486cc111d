/*
 * Maps each generic stored-procedure kind to an Exchange-specific procedure name. The AddNew and
 * Update methods inherited from Sixty150MCC look up their procedure through GetStoredProc, so they
 * run the Exchange procedures.
 */
namespace jaltaRen.Enterprise.Data
{
    public class Exchange : Sixty150MCC
    {
        
        public Exchange(string connectionString) : 
                base(connectionString)
        {
        }
        
        protected override string GetStoredProc(BaseEnterprise.StoredProcTypes eStoredProc)
        {
            // Any kind without a case falls through and returns this empty string. Delete shares
            // the generic node procedure rather than an Exchange one.
            string strSproc = "";
            switch (eStoredProc)
            {
                case BaseEnterprise.StoredProcTypes.getAll:
                    strSproc = "proc_getAllExchange";
                    break;
                case BaseEnterprise.StoredProcTypes.Delete:
                    strSproc = "proc_DeleteNode";
                    break;
                case BaseEnterprise.StoredProcTypes.getIndividual:
                    strSproc = "proc_getIndividualExchange";
                    break;
                case BaseEnterprise.StoredProcTypes.AddNew:
                    strSproc = "proc_AddExchange";
                    break;
                case BaseEnterprise.StoredProcTypes.Update:
                    strSproc = "proc_UpdateExchange";
                    break;
            }
            return strSproc;
        }
    }
}
