/*
 * Render takes a report object, a Languages value and a DataSet, and returns a DataSet.
 */
using System.Data;
using jaltaRen.Lookup;

namespace jaltaRen.RDL.Render
{
    public interface IRDLRender
    {
        DataSet Render(object report, Languages lang, DataSet data);
    }
}
