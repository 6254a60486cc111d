/*
 * A one-way WCF contract: callers send a logbook entry and do not wait for any reply.
 */
using jaltaRen.Framework.Common.WCF.ServiceModelEx.Errors;
using System.ServiceModel;

[ServiceContract]
public interface ILogbookManager
{
    [OperationContract(IsOneWay = true)]
    void LogEntry(LogbookEntryClient entry);
}
