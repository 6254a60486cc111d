/*
 * Hands out operation IDs from one process-wide counter, guarded by a single lock so concurrent
 * callers never get the same value.
 */
namespace jaltaRen.QueueControlLib
{
    internal class OperationIDGenerator
    {
        private const int m_MAX_ID_VALUE = 9999;
        private static int _nOperationID;
        private static object _lock;

        static OperationIDGenerator()
        {
            _lock = new object();
        }
        public static int GetNextOperationID()
        {
            lock (_lock)
            {
                // The first call returns 1; after 9999 the counter wraps to 0, so IDs repeat.
                if (_nOperationID < m_MAX_ID_VALUE)
                    ++_nOperationID;
                else
                    _nOperationID = 0;
                return _nOperationID;
            }
        }
    }
}
