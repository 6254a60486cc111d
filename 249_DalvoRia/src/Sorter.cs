/*
 * IComparer for FileInfo objects that orders them by name, last write time or size, chosen once in
 * the constructor, for non-generic sorts such as Array.Sort or ArrayList.Sort.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Configuration;

public class Sorter : System.Collections.IComparer
{
    public Sorter(CompareByOptions cBy)
    {
        SortBy = cBy;
    }

    private CompareByOptions SortBy;

    public virtual int Compare(object file1, object file2)
    {
        int returnValue;
        // Non-FileInfo arguments throw InvalidCastException.
        FileInfo sortFile1 = (FileInfo)file1;
        FileInfo sortFile2 = (FileInfo)file2;
        switch (this.SortBy)
        {
            case CompareByOptions.FileName:
                // string.Compare here is culture-sensitive and case-sensitive.
                returnValue = string.Compare(sortFile1.Name, sortFile2.Name);
                break;
            case CompareByOptions.LastWriteTime:
                returnValue = DateTime.Compare(sortFile1.LastWriteTime, sortFile2.LastWriteTime);
                break;
            case CompareByOptions.Length:
                // The sizes are compared directly, so files whose sizes differ by more
                // than int.MaxValue neither throw nor wrap around.
                returnValue = sortFile1.Length.CompareTo(sortFile2.Length);
                break;
            // Unlisted options fall back to name order.
            default:
                returnValue = string.Compare(sortFile1.Name, sortFile2.Name);
                break;
        }
        return returnValue;
    }
}
