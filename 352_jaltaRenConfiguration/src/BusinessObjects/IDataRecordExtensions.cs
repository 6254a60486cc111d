using System.Data;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// IDataRecord Extension.
    /// </summary>
    public static class IDataRecordExtensions
    {

        /// <summary>
        /// return true if Field(column name) in IDataRecord
        /// </summary>
        /// <param name="myRecord">system.data.idatarecord record</param>
        /// <param name="fieldName">column name</param>
        /// <returns>return true if Field(column name) in IDataRecord</returns>
        public static bool FieldExists(this IDataRecord myRecord, string fieldName)
        {
            // A record with no columns skips the loop and returns false.
            for (int i = 0; i <= myRecord.FieldCount - 1; i++)
            {
                string name = myRecord.GetName(i);
                // Uses case-sensitive ordinal string equality, so "Name" does not match "name". A
                // null fieldName matches only a column whose name is null.
                if (fieldName == name)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
