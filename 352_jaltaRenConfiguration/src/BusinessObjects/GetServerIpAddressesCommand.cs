/*
 * Data portal command that returns IP address strings for one extension. It falls back to the
 * server-wide list when no extension is found for the given key.
 */
using Csla;
using System.Collections.Generic;
using System;

namespace jaltaRen.Configuration.BusinessObjects
{    
    [Serializable]
    public class GetServerIpAddressesCommand : CommandBase
    {        
        public Guid ExtensionID { get; set; }
        public List<string> Result { get; set; }
        public GetServerIpAddressesCommand(Guid extensionPkey)
        {
            this.ExtensionID = extensionPkey;
        }
        protected override void DataPortal_Execute()
        {            
            Extension ex = Extension.GetByID(this.ExtensionID);            

            if (ex != null)
                this.Result = ex.GetIPAddreses();
            else
                this.Result = Extension.GetServerIpAddresses();
        }
    }
}
