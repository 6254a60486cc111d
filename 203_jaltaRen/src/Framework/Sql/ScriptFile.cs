/*
 * Two EventArgs types: one carries a name and the other a batch count, each alongside an Exception
 * property that handlers can inspect.
 */
using System;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Data.SqlClient;

namespace jaltaRen.Framework.Sql
{
    public class ScriptFileEventArgs : System.EventArgs
    {
        public string Name { get; set; }
        public System.Exception Error { get; set; }
    }

    public class ScriptBatchEventArgs : System.EventArgs
    {
        public Int32 CurrentBatchCount { get; set; }
        public System.Exception Error { get; set; }
    }
}
