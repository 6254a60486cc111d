/*
 * Holds one row of a voice queue report, read from a SqlDataReader, as SqlTypes fields that start
 * out as SQL null. The reader constructor copies the current row's seven columns by position into
 * the fields, and the properties then expose them for reading or overwriting. The reader must
 * already be on a row.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting
{
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    using System.Data.Common;
    using jaltaRen.Framework.Common;
    using jaltaRen.DataAccess;

#region Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow

[Serializable()]
public class Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow
{

    /// <summary>
    /// Every field starts as its SqlTypes Null, so a DBNull column, or a row built with the empty
    /// constructor, reads back with IsNull true rather than zero.
    /// </summary>
    protected System.Data.SqlTypes.SqlString _dayOfWeek = System.Data.SqlTypes.SqlString.Null;

    protected System.Data.SqlTypes.SqlInt32 _offered = System.Data.SqlTypes.SqlInt32.Null;

    protected System.Data.SqlTypes.SqlInt32 _answered = System.Data.SqlTypes.SqlInt32.Null;

    protected System.Data.SqlTypes.SqlSingle _aNSPercentage = System.Data.SqlTypes.SqlSingle.Null;

    protected System.Data.SqlTypes.SqlSingle _callsAnsIn30Sec = System.Data.SqlTypes.SqlSingle.Null;

    protected System.Data.SqlTypes.SqlDouble _avgTTAns = System.Data.SqlTypes.SqlDouble.Null;

    protected System.Data.SqlTypes.SqlDouble _avgTalk = System.Data.SqlTypes.SqlDouble.Null;

    public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow()
    {
    }

    /// <summary>
    /// Reads the reader's current row, so Read must already have returned true, because the column
    /// getters need a current row.
    /// </summary>
    public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow(SqlDataReader reader)
    {
        this.LoadFromReader(reader);
    }

    #region Method

    /// <summary>
    /// Maps columns purely by ordinal, from 0 for the day of week through 6 for the average talk
    /// value. The procedure's select order must therefore match this order, and a changed column
    /// type, such as bigint at ordinal 1, makes GetInt32 throw InvalidCastException.
    /// </summary>
    protected void LoadFromReader(SqlDataReader reader)
    {
        // A null or closed reader leaves every field Null and raises no error.
        if (reader != null && !reader.IsClosed)
        {

            // Each column is tested for DBNull first because the typed getters throw on a DBNull
            // value.
            if (!reader.IsDBNull(0))
            {
                this._dayOfWeek = (System.Data.SqlTypes.SqlString)(reader.GetString(0));
            }
            if (!reader.IsDBNull(1))
            {
                this._offered = (System.Data.SqlTypes.SqlInt32)(reader.GetInt32(1));
            }
            if (!reader.IsDBNull(2))
            {
                this._answered = (System.Data.SqlTypes.SqlInt32)(reader.GetInt32(2));
            }
            if (!reader.IsDBNull(3))
            {
                // Ordinals 3 and 4 use GetSqlSingle, which expects SQL real columns and already
                // returns a SqlSingle.
                this._aNSPercentage = (System.Data.SqlTypes.SqlSingle)(reader.GetSqlSingle(3));
            }
            if (!reader.IsDBNull(4))
            {
                this._callsAnsIn30Sec = (System.Data.SqlTypes.SqlSingle)(reader.GetSqlSingle(4));
            }
            if (!reader.IsDBNull(5))
            {
                // Ordinals 5 and 6 use GetDouble, which expects SQL float columns.
                this._avgTTAns = (System.Data.SqlTypes.SqlDouble)(reader.GetDouble(5));
            }
            if (!reader.IsDBNull(6))
            {
                this._avgTalk = (System.Data.SqlTypes.SqlDouble)(reader.GetDouble(6));
            }
        }
    }

    #endregion Method

    #region Properties

    /// <summary>
    /// Setting a property to its type's Null puts it back in the unloaded state.
    /// </summary>
    public System.Data.SqlTypes.SqlString DayOfWeek
    {
        get { return this._dayOfWeek; }
        set { this._dayOfWeek = value; }
    }

    public System.Data.SqlTypes.SqlInt32 Offered
    {
        get { return this._offered; }
        set { this._offered = value; }
    }

    public System.Data.SqlTypes.SqlInt32 Answered
    {
        get { return this._answered; }
        set { this._answered = value; }
    }

    public System.Data.SqlTypes.SqlSingle ANSPercentage
    {
        get { return this._aNSPercentage; }
        set { this._aNSPercentage = value; }
    }

    public System.Data.SqlTypes.SqlSingle CallsAnsIn30Sec
    {
        get { return this._callsAnsIn30Sec; }
        set { this._callsAnsIn30Sec = value; }
    }

    public System.Data.SqlTypes.SqlDouble AvgTTAns
    {
        get { return this._avgTTAns; }
        set { this._avgTTAns = value; }
    }

    public System.Data.SqlTypes.SqlDouble AvgTalk
    {
        get { return this._avgTalk; }
        set { this._avgTalk = value; }
    }


    #endregion Properties

}//Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow
#endregion Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVo_SingleQueueGroupRow


}//namespace

#pragma warning restore 1591
