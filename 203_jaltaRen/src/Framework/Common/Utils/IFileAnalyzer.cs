/*
 * Computes a hash string for the file at the given path.
 */
namespace jaltaRen.Framework.Common.Utils
{
    public interface IFileAnalyzer    
    {
        string GetHash(string pathToFile);
    }
}
