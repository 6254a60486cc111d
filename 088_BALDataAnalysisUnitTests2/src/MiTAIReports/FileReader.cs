namespace jaltaRen.Framework.Common
{
    /// <summary>
    /// Reads a test input file whole (the A-to-D fixtures' message XML), as the library's
    /// FileReaderWriter reads a file to its end.
    /// </summary>
    public static class FileReader
    {
        public static string readFile(string pathToFile)
        {
            return new FileReaderWriter.FileReaderWriter().ReadFileToEnd(pathToFile);
        }
    }
}
