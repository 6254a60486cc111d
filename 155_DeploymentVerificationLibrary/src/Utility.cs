/*
 * Replaces the referenced array with a new one whose entries have the given end characters
 * trimmed; a null array stays null.
 */
using System.Linq;

namespace DeploymentVerificationLibrary
{
    public static class Utility
    {
        public static void TrimEnds(ref string[] specificFoldersToExclude, params char[] ends)
        {
            if (specificFoldersToExclude != null)
            {
                specificFoldersToExclude = specificFoldersToExclude.Select(folder => folder.TrimEnd(ends)).ToArray();
            }
        }
    }
}
