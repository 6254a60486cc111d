using System.Data.Common;

namespace rms220i {
	/// <summary>
	/// A class that can be used by higher-level API to create provider instances like Entity Framework.
	/// </summary>
    class Dt_ProviderFactory : System.Data.Common.DbProviderFactory {
        #region Static - Singleton Instance Methods
        /// <summary>
        /// The public field can be reassigned by any caller.
        /// </summary>
        public static Dt_ProviderFactory Instance = null;
        public static object SyncLock = new object();
        private Dt_ProviderFactory() {}// eof 'prevent instantiation because this is a singleton'.
        /// <summary>
        /// The static constructor already runs only once, so this lock and null check only guard
        /// against Instance having been set elsewhere first.
        /// </summary>
        static Dt_ProviderFactory() {
            lock(SyncLock){
                if(Instance == null){
                    Instance = new Dt_ProviderFactory();
                }
            }// unblock the thread...
        }// eof static constructor...
        #endregion
        
        #region [ Properties ]	
        // some other applications will check if the provider can deliver an enumerator before allowing that
        // application to ask for one !
        public override bool CanCreateDataSourceEnumerator {
            // Always false, so callers that check this first will not ask for an enumerator even
            // though CreateDataSourceEnumerator returns one.
            get {   
                bool retVal = false;
                return retVal; 
            }
        }//eof method
        #endregion

        #region [ Methods ]	
        // ADO.NET data providers are always implemented as a combination of: Connection, command, data reader, 
        // data adapter, parameter, and transaction objects.
        
        public override DbCommand CreateCommand() {
            // Each factory call returns a new object; nothing is pooled or shared here.
            DbCommand retVal = new Dxq();
            return retVal;
        }//eof method
        
        public override DbCommandBuilder CreateCommandBuilder() {
            DbCommandBuilder retVal = new Dxj();
            return retVal;
        }//eof method

        public override DbConnection CreateConnection() {
            DbConnection retVal = new Dxe();
            return retVal;
        }//eof method

        public override DbDataAdapter CreateDataAdapter() {
            DbDataAdapter retVal = new Dxb();
            return retVal;
        }//eof method

        public override DbDataSourceEnumerator CreateDataSourceEnumerator() {
            DbDataSourceEnumerator retVal = new Dxu();
            return retVal;
        }// eof method

        public override DbParameter CreateParameter() {
            DbParameter retVal = new DgH();
            return retVal;
        }// eof method

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() {
            DbConnectionStringBuilder retVal = new DxR();
            return retVal;
        }// eof method
        #endregion
    }// eof Dt_ProviderFactory class...
}// eof rms220i namespace.
