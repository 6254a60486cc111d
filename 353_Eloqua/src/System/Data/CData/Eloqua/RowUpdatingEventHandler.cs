/*
 * A public delegate with the same sender and RowUpdatingEventArgs signature as the internal
 * RowUpdatingHandler.
 */
using System;
using System.Data.Common;

namespace System.Data.CData.Eloqua {
    public delegate void RowUpdatingEventHandler(Object sender, RowUpdatingEventArgs e);
}
