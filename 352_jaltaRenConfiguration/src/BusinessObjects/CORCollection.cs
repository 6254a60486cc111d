/*
 * Holds a list of COR entities that is loaded from the COR table, either from a data reader
 * through the Get factory or by adding filter and ordering clauses to an instance.
 */
using System;
using Csla;
using Csla.Validation;
using System.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
   [Serializable]
   public class CORCollection : EntityCollection<CORCollection, COR>
   {
      #region Business Methods

      internal static CORCollection Get(IDataReader aDataReader)
      {
         return new CORCollection(aDataReader);
      }


      public CORCollection()
      { }

      private CORCollection(IDataReader aDataReader)
         : base(aDataReader)
      { /* require use of factory method */ }

      /// <summary>
      /// Adds a grouped filter FKNode == msID and ordering by Name to this instance and returns the
      /// same instance, so repeated calls keep adding clauses to one query.
      /// </summary>
      public CORCollection GetAllCORForMediaServer(Guid msID)
      {
         BeginWhereGroup();
         Where<Guid>(COR.Properties.FKNode, msID);
         EndWhereGroup();

         OrderBy(COR.Properties.Name);

         return this;
      }

      protected override string TableName
      {
         // The table name is taken from COR, so the queries built here target the same table that
         // the entity uses.
         get { return COR.TableName; }
      }
      #endregion
   }
}
