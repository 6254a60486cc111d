/*
 * Declares the row updating and row updated event delegate types: public ones and
 * Template-prefixed internal ones in the Azure data namespace, and internal callbacks in
 * AzureProvider.Internal.
 */
using System;
using System.Data.Common;
using System.Data.CData.Salesforce;

namespace System.Data.CData.Azure {
internal delegate void TemplateRowUpdatingEventHandler(Object sender, TemplateRowUpdatingEventArgs e);
public delegate void RowUpdatingEventHandler(Object sender, RowUpdatingEventArgs e);
internal delegate void TemplateRowUpdatedEventHandler(Object sender, TemplateRowUpdatedEventArgs e);
public delegate void RowUpdatedEventHandler(Object sender, RowUpdatedEventArgs e);
}

namespace AzureProvider.Internal {
using System.Data.CData.Azure;
/// <summary>
/// Fully qualifying System.Data.Common pins these callbacks to the framework's event argument
/// types, whatever the imported Azure namespace declares.
/// </summary>
internal delegate void RowUpdatingCallback(Object sender, System.Data.Common.RowUpdatingEventArgs e);
internal delegate void RowUpdatedCallback(Object sender, System.Data.Common.RowUpdatedEventArgs e);
}
