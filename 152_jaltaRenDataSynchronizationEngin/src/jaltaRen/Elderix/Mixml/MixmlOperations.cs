using System;
using System.Linq;

namespace jaltaRen.Elderix.Mixml
{
    /// <summary>
    /// This enumeration defines the Elderix Standard Speech Server (SSS) MiXml Operations.
    /// </summary>
    /// <remarks>
    /// This enumeration defines the Elderix Standard Speech Server (SSS) MiXml Operations.
    /// </remarks>
    public enum MixmlOperations
    {
        /// <summary>
        /// No operation
        /// </summary>
        None = 0x0000,

        /// <summary>
        /// Retrieves one tuple from each MiXML GDO (get tuple)
        /// </summary>
        GetTuple       = 0x0001,

        /// <summary>
        /// Inserts one or more tuples into a MiXml Gdo (insert tuple)
        /// </summary>
        InsertTuple    = 0x0002,

        /// <summary>
        /// Updates one or more existing tuples in a MiXml Gdo.
        /// </summary>
        UpdateTuple    = 0x0004,

        /// <summary>
        /// Deletes one or more tuples from a MiXml Gdo.
        /// </summary>
        DeleteTuple    = 0x0008,

        /// <summary>
        /// Gets the overall number of tuples for a Mixml Gdo.
        /// </summary>
        GetCardinality = 0x0010,

        /// <summary>
        /// Reads the first tuple in a Mixml Gdo using a startkey.
        /// </summary>
        GetFirstTuple  = 0x0020,

        /// <summary>
        /// Reads the next tuple in a Mixml Gdo using a startkey.
        /// </summary>
        GetNextTuple   = 0x0040,

        /// <summary>
        /// Gets metadata of a MiXml Gdo.
        /// </summary>
        GetMetaData    = 0x0080,

        /// <summary>
        /// Get the first n number of Tuples for a given SearchCriteria.
        /// </summary>
        SearchFirstNTuples = 0x0100,

        /// <summary>
        /// Gets the next n number of Tuples for a given searchCriteria.
        /// </summary>
        SearchNextNTuples = 0x0200
    }

    /// <summary>
    /// Each value is a single bit, so several view types can be combined with bitwise OR and tested
    /// with a mask. The summaries say which operations each view permits.
    /// </summary>
    public enum MixmlViewTypes
    {
        /// <summary>
        /// This GDO type is unknown to Mixml
        /// </summary>
        Unknown = 0x0000,

        /// <summary>
        /// This GDO is a singleton - it contains only one Tuple. The
        /// GetFirstTuple, GetNextTuple, InsertTuple and DeleteTuple  functions are not allowed on this
        /// GDO. The modifydatavalue XML-String may be used for operations on this view.
        /// </summary>
        Singleton = 0x0001,

        /// <summary>
        /// Default GDO view
        /// </summary>
        Tabular = 0x0002,

        /// <summary>
        /// GDO you can only modify existing Tuples (no insert or delete).
        /// </summary>
        CompressList = 0x0004,

        /// <summary>
        /// GDO does not allow insert and delete, but the existing tuples of
        /// the GDO can be modified
        /// </summary>
        FixedList = 0x0008,

        /// <summary>
        /// Operations allowed on this GDO: get, first, next, key search, insert,
        /// delete
        /// </summary>
        ModifyOnly = 0x0010,

        /// <summary>
        /// Not allowed to write field values in this GDO
        /// </summary>
        NoModify = 0x0020
    }

    /// <summary>
    /// This enumeration provides the different types of work item results.
    /// </summary>
    /// <remarks>
    /// This enumeration provides the Standard Speech Server (SSS) with MiCollab, different types of work item results.
    /// </remarks>
    public enum MixmlWorkItemStatus : byte
    {
        /// <summary>
        /// The work item was successful.
        /// </summary>
        Success = 0x0000,

        /// <summary>
        /// The work item was unsuccessful.
        /// </summary>
        Failure = 0x0001
    }

    /// <summary>
    /// The numbers may be exchanged with the server, so members should keep their values rather
    /// than be renumbered.
    /// </summary>
    public enum SearchOperator
    {
        /// <summary>
        /// Search operator for "Contains"
        /// </summary>
        Contains = 0,

        /// <summary>
        /// Search operator for "StartsWith"
        /// </summary>
        StartsWith = 1,

        /// <summary>
        /// Search operator for "Equal"
        /// </summary>
        EqualTo = 2,

        /// <summary>
        /// Search operator for "NotEqual"
        /// </summary>
        NotEqualTo = 3,

        /// <summary>
        /// Search operator for "GreaterThan"
        /// </summary>
        GreaterThan = 4,

        /// <summary>
        /// Search operator for "GreaterThanOrEqual"
        /// </summary>
        GreaterThanOrEqual = 5,

        /// <summary>
        /// Search operator for "LessThan"
        /// </summary>
        LessThan = 6,

        /// <summary>
        /// Search operator for "LessThanOrEqual"
        /// </summary>
        LessThanOrEqual = 7
    }
}
