using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using Csla;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
    /// <summary>
    /// Deletes items from the given entity-colletion.
    /// </summary>
    /// <typeparam name="T">The entity-collection to operate on.</typeparam>
    /// <typeparam name="C">The entity.</typeparam>
    [Serializable]
    internal class DeleteCommand<T, C> : CommandBase where T : EntityCollection<T, C>, IEntityCollection, new() where C : Entity<C>
    {

        private readonly IEnumerable<WhereInfo> mWhereInfos;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteCommand{T,C}"/> class.
        /// </summary>
        /// <param name="aCriterias">The entity criteria to use to identify rows to delete.</param>
        /// <param name="aEntities">The specific entities to delete.</param>
        internal DeleteCommand(IEnumerable<Entity<C>.EntityCriteria> aCriterias, IEnumerable<C> aEntities, IEnumerable<WhereInfo> aWhereInfos)
        {
            CriteriaList = aCriterias;
            Entities = aEntities;
            mWhereInfos = aWhereInfos;
        }

        /// <summary>
        /// Gets the total records affected.
        /// </summary>
        /// <value>The total records affected.</value>
        public int TotalRecordsAffected { get; private set; }

        /// <summary>
        /// Gets the total record count.
        /// </summary>
        /// <value>The total record count.</value>
        public int TotalRecordCount { get; private set; }

        /// <summary>
        /// Gets the list of search criterias.
        /// </summary>
        public IEnumerable<Entity<C>.EntityCriteria> CriteriaList { get; set; }

        /// <summary>
        /// Gets or sets the entity ids.
        /// </summary>
        public Guid[] EntityIDs { get; set; }

        /// <summary>
        /// Gets the list of entities to be deleted.
        /// </summary>
        public IEnumerable<C> Entities { get; set; }
        
        protected virtual void OnBeforeDelete()
        {
            // blank for inheritance.
        }

        /// <summary>
        /// Performs the delete operation.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            OnBeforeDelete();

            // Batch mode needs a non-empty criteria list whose first item supports batch delete;
            // the first item stands for the whole list.
            if (ShouldBatchDelete())
            {
                //Build the criteria list as a comma-delimited string that can be evaluated for an IN clause
                string whereClause = string.Join(",", CriteriaList.Select(aCriteria => string.Format("'{0}'", aCriteria.ID)).ToArray());

                using (SqlConnection connection = new SqlConnection(DBConnectionManager.ConnectionString))
                {
                    connection.Open();

                    using (SqlCommand command = connection.CreateCommand())
                    {
                        try
                        {
                            // One statement removes every listed row, so entity-level delete logic
                            // is bypassed; change notifications are sent only after the statement
                            // succeeds.
                            command.CommandText = string.Format("delete from {0} where {1} IN ({2})", CriteriaList.First().TableName, Entity<C>.Properties.ID.FieldName, whereClause);
                            command.ExecuteNonQuery();
                            CriteriaList.ForEach(lCriteria => Enterprise.NotifyEntityChanged(lCriteria.EntityDataChange));
                        }
                        catch (SqlException e)
                        {
                            // SQL Server error 547 is a constraint conflict, reported with the
                            // first criterion's id even when another row caused it.
                            if (e.Number == 547)
                            {
                                //This is a relationship violation
                                throw new ForeignKeyException(this.CriteriaList.First().ID.ToString());
                            }
                            else throw;
                        }
                    }
                }
            }
            else
            {
                // Without batch support each entity is deleted one at a time through the entity's
                // own delete.
                Entities.ForEach(Entity<C>.Delete);
            }

            if (this.CriteriaList != null)
            {
                // The affected count is the number of criteria supplied, not the rows the database
                // actually removed, and it stays zero when only entities were passed.
                this.TotalRecordsAffected = this.CriteriaList.Count();
            }
            // Recounted after the delete, using the caller's filter, so the count reflects the
            // remaining records.
            this.TotalRecordCount = new T().Where(mWhereInfos).GetTotalRecordCount();
        }

        /// <summary>
        /// Gives the ids from the same source the delete used, criteria in batch mode, entities
        /// otherwise.
        /// </summary>
        protected IEnumerable<Guid> GetEntityIds()
        {
            if (ShouldBatchDelete())
            {
                return CriteriaList.Select(aCriteria => aCriteria.ID);
            }
            else
            {
                return Entities.Select(aEntity => aEntity.ID);
            }
        }

        /// <summary>
        /// Determines whether to batch the delete at the SQL level, or to pull entities locally and then delete them.    
        /// </summary>
        /// <returns>True if the entities should be deleted using SQL batching.</returns>
        private bool ShouldBatchDelete()
        {
            return CriteriaList != null && CriteriaList.Any() && CriteriaList.First().SupportsBatchDelete;
        }
    }
}
