/*
 * Byte ring buffer contract, where reads and writes report success as bool and two methods give
 * the counts readable and writable.
 */
namespace jaltaRen.Services.Collector {
    public interface ICircularBuffer {
        bool Read(byte[] data, int numberOfBytesToRead);
        bool Read(byte[] data);
        bool Write(byte[] data, int numberOfBytesToWrite);
        bool Write(byte[] data);
        int GetAvailableForRead();
        int GetAvailableForWrite();
    }
}
