/*
 * Answers whether Exchange, 32- or 64-bit Access, or a product given by its product code is
 * installed.
 */
using Microsoft.Win32; 

namespace jaltaRen.Framework.Common.Installation 
{ 
    public interface IApplicationInstalledChecker 
    {
        bool IsExchangeInstalled();
        bool IsMsAccess32BitInstalled();
        bool IsMsAccess64BitInstalled();
        bool IsProductInstalled(string productCode);        
    } 
}
