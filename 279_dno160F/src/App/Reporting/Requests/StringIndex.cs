/*
 * Part of a class with one static table of string maps shared across instances and one string map
 * per instance.
 */
using System.Data.SqlClient;
using System.Management;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace App.Reporting.Requests
{
    internal partial class StringIndex
    {
        private static NameMap<string, NameMap<string, string>> sharedTables;
        private NameMap<string, string> entries = new NameMap<string, string>();
        /// <summary>
        /// Private, so only code inside this class can create instances.
        /// </summary>
        private StringIndex()
        {
        }
    }
}
