/*
 * An internal delegate with the ADO.NET row-updating signature: a sender and RowUpdatingEventArgs.
 */
using System;
using System.Data.Common;

namespace Eloqua.Connector {
    internal delegate void RowUpdatingHandler(Object sender, RowUpdatingEventArgs e);
}
