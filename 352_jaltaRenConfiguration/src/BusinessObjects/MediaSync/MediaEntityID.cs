/*
 * Immutable record that links one synced entity's id on a media server, held as a string key/value
 * pair, to its database row id, its table name and the media server it belongs to.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
  public class MediaEntityID
  {
    #region Fields

    public readonly string EntityTableName;
    public readonly KeyValuePair<string, string> EntityIDOnMediaServer;
    public readonly Guid EntityIDInDataBase;
    public readonly Guid MediaServerRefID;
    
    #endregion
    
    #region Constructor
    
    /// <summary>
    /// Values are stored as given, so a null table name or an empty Guid passes through.
    /// </summary>
    public MediaEntityID(string aEntityTableName,
                         KeyValuePair<string,string> aEntityIDOnMediaServer,
                         Guid aEntityIDInDataBase,
                         Guid aMediaServerRefID)
    {
      EntityTableName = aEntityTableName;
      EntityIDOnMediaServer = aEntityIDOnMediaServer;
      EntityIDInDataBase = aEntityIDInDataBase;
      MediaServerRefID = aMediaServerRefID;
    }

    #endregion
  }
}
