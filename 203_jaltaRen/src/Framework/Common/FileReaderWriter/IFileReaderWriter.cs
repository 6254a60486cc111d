/*
 * Reads a whole file into a string, or writes a string to one.
 */
namespace jaltaRen.Framework.Common.FileReaderWriter
{
    public interface IFileReaderWriter    
    {
        string ReadFileToEnd(string pathToFile);
        void WriteToFile(string content, string pathToFile);
    }
}
