/*
 * Holds the two client tokens as properties, plus a store of ProxyToken entries found by device
 * Guid or by token string, with upsert and delete.
 */
using System;
using CloudLinkProxy.Models;

namespace CloudLinkProxy.Services.Common
{
    public interface ITokenService
    {
        ProxyToken DralelioClientToken { get; set; }

        ProxyToken CloudlinkClientToken { get; set; }
                
        ProxyToken GetToken(Guid deviceId);
        
        ProxyToken GetToken(string token);
        
        void InsertUpdateToken(ProxyToken token);
        
        void DeleteToken(Guid deviceId);
        
        void DeleteTokens();
    }
}
