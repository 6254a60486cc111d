/*
 * Declares a stream contract with two calls: Open, which returns a bool, and Close, which returns
 * nothing.
 */
namespace jaltaRen.BAL.DataAnalysis
{
    public interface IDBStream
    {
        bool Open();
        void Close();
    }
}
