/*
 * An internal delegate taking a sender and the TemplateRowUpdatedEventArgs type from the imported
 * namespace.
 */
using System;
using System.Data.CData.Salesforce;

namespace System.Data.CData.Eloqua {
    internal delegate void TemplateRowUpdatedEventHandler(Object sender, TemplateRowUpdatedEventArgs e);
}
