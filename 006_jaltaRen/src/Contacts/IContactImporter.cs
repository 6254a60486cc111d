/*
 * Contract for a named, disposable contact source that exposes a DataSet, with RefreshData to
 * renew it.
 */
using System;
using System.Data;
using jaltaRen.DataAccess;
using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace jaltaRen.Contacts
{
    public interface IContactImporter: IDisposable
    {
        string Name { get; }

        DataSet Data { get; }

        void RefreshData();
    }

}
