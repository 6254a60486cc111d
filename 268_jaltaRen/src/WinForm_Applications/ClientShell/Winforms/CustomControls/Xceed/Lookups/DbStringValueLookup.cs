/*
 * Implements IStringLookup for grid data rows by passing the source column, the row and the
 * ApplicationData given at construction to a delegate. The source column goes through `as string`,
 * so a non-string key reaches the delegate as null. Any exception is logged with the delegate's
 * type and error text, then rethrown unchanged.
 */
using System;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Logging;
using Xceed.Grid;
using DataRow = Xceed.Grid.DataRow;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.Lookups
{
    public class DbStringValueLookup : IStringLookup<DataRow>
    {
        private readonly ApplicationData mApplicationData;
        private readonly Func<string, DataRow,ApplicationData, string> mLookupFunc;

        public DbStringValueLookup(ApplicationData applicationData, 
            Func<string, DataRow, ApplicationData, string> lookupFunct)
        {
            mApplicationData = applicationData;
            mLookupFunc = lookupFunct;
        }

        public string Lookup(object sourceColumn, DataRow dataRow)
        {
            try
            {
                return mLookupFunc.Invoke(sourceColumn as string, dataRow, mApplicationData);
            }
            catch (Exception error)
            {
                Logger.Log(Level.Error, 
                    string.Format("Lookup of type {0} threw an exception with exception \n\"{1}\"",
                    mLookupFunc.GetType(), error));

                throw;
            }
        }
    }
}
