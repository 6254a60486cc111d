namespace jaltaRen.EnterpriseServices.Configuration.Types {
    public partial class DSPhoneNumbers : global::System.Data.DataSet {
    
        public delegate void tblEnterpriseConfig_EnterpriseRowChangeEventHandler(object sender, tblEnterpriseConfig_EnterpriseRowChangeEvent e);
        
        public delegate void tblConfig_RegionRowChangeEventHandler(object sender, tblConfig_RegionRowChangeEvent e);
        
        public delegate void tblConfig_DeleteTrackingRowChangeEventHandler(object sender, tblConfig_DeleteTrackingRowChangeEvent e);
    }
}
