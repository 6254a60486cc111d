/*
 * p returns a List of oM, A returns an object for an int, and o returns a DataTable.
 */
namespace Eloqua.Connector {
    internal interface IRecordSet {
        System.Collections.Generic.List<oM> p();
        object A(int p0);
        System.Data.DataTable o();
    }
}
