/*
 * A public delegate with the same sender and RowUpdatedEventArgs signature as the internal
 * RowUpdatedHandler.
 */
using System;
using System.Data.Common;

namespace System.Data.CData.Eloqua {
    public delegate void RowUpdatedEventHandler(Object sender, RowUpdatedEventArgs e);
}
