using System;
using System.Data;
using jaltaRen.Enterprise.Data;
namespace jaltaRen.Enterprise.Business
{

    /// <summary>
    /// The base class for all business objects
    /// </summary>
    public abstract class EnterpriseBase
    {
        /// <summary>
        /// The connection string to the database holding these fields.
        /// </summary>
        protected object _ConnectionString;

        /// <summary>
        /// The primary key of this object in the SQL database.
        /// </summary>
        protected Guid _iPkey;

        /// <summary>
        /// The date and time this object was last saved in the SQL database.
        /// </summary>
        protected DateTime _dtLastModified;

        /// <summary>
        /// Data-access object used by GetIndividual; it must be assigned before GetIndividual is
        /// called, otherwise the call throws a NullReferenceException.
        /// </summary>
        protected BaseEnterprise _Data;

        /// <summary>
        /// Fills this instance with properties from the DataTable.
        /// </summary>
        /// <param name="vData">The DataTable containing properties.</param>
        protected abstract void FillMe (DataTable vData);

        /// <summary>
        /// Adds a new instance to the database.
        /// </summary>
        /// <returns>The Globally Unique Identifier of the inserted instance.</returns>
        public abstract Guid AddNew ();

        /// <summary>
        /// Updates an instance in the database.
        /// </summary>
        public abstract void Update ();

        /// <summary>
        /// The primary key for this business object in the database.
        /// </summary>
        public Guid PKey
        {
            get
            {
                return _iPkey;
            }
        }

        /// <summary>
        /// Protected so that only derived business objects can be built; PKey and LastModified keep
        /// their default values until a derived class sets them.
        /// </summary>
        protected EnterpriseBase ()
        {
        }

        /// <summary>
        /// The date and time this object was last updated in the database.
        /// </summary>
        public DateTime LastModified
        {
            get
            {
                return _dtLastModified;
            }
        }

        /// <summary>
        /// Gets the selected record from the database and sets properties accordingly.
        /// </summary>
        /// <param name="ID">Uniquely identifies the record</param>
        protected void GetIndividual (Guid ID)
        {
            // The record is fetched through _Data and handed straight to the derived class's
            // FillMe, so each subclass decides which columns it reads.
            FillMe (_Data.GetIndividual (ID));
        }
    }
}
