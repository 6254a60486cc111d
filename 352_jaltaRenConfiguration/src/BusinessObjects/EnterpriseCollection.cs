/*
 * Builds a collection of Enterprise entities, either empty or filled from a data reader by the
 * base EntityCollection constructor.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Data;

namespace jaltaRen.Configuration.BusinessObjects
{
  [Serializable]
  public class EnterpriseCollection : EntityCollection<EnterpriseCollection, Enterprise>
  {
    #region Factory Methods

    internal static EnterpriseCollection Get( IDataReader aDataReader )
    {
      return new EnterpriseCollection( aDataReader );
    }

    public EnterpriseCollection() { }

    #endregion

    private EnterpriseCollection( IDataReader aDataReader ) : base( aDataReader ) { }

    /// <summary>
    /// Takes the table name from Entity&lt;Enterprise&gt; rather than declaring its own.
    /// </summary>
    protected override string TableName { get { return Entity<Enterprise>.TableName; } }
  }
}
