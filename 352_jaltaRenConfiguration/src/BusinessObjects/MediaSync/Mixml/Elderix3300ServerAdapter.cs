/*
 * Sends the changed settings of a media server entity to the server itself. Write runs five steps
 * in a fixed order: class of restriction, class of service, system options, the silent monitor
 * feature access code, and SMDR options. Each step first checks whether its data changed and
 * returns before connecting if not. Otherwise it opens its own facade with the server's IP
 * address, credentials and GDM-mode flag, sends the update, and disposes the facade when the
 * method ends. An exception in one step stops every later step, and Delete sends nothing to the
 * server.
 */
using System.Linq;
using Csla;
using System.Runtime.CompilerServices;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;
using jaltaRen.Configuration.BusinessObjects.Properties;
namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;

public class Elderix3300ServerAdapter : IMediaSync<ICP3300MediaServer>
{
    /// <summary>
    /// The steps share no state and each opens its own connection, so the order only decides which
    /// updates are already sent if a later step throws.
    /// </summary>
    public void Write(ICP3300MediaServer aEntity)
    {
        WriteClassOfRestriction(aEntity);
        WriteClassOfService(aEntity);
        WriteSystemOptions(aEntity);
        WriteFeatureAccessCode(aEntity);
        WriteSmdrOptions(aEntity);
    }

    /// <summary>
    /// Empty body: removing the entity sends nothing to the server.
    /// </summary>
    public void Delete(ICP3300MediaServer entity)
    {
    }

    private static void WriteClassOfRestriction(ICP3300MediaServer aMediaServer)
    {
        var corOptions = aMediaServer.GetCorOptionsCollection();
        // A missing collection and a collection with no changes both return before any connection
        // is opened.
        if (corOptions is null || !corOptions.IsDirty) { return; }

        using var cor = new ClassOfRestrictionFacade(aMediaServer.IPAddress, aMediaServer.Username, aMediaServer.Password, aMediaServer.IsInGdmMode);
        // Only the changed rows are sent, with one UpdateCoR call per row over the same
        // connection.
        foreach (COR aCor in corOptions.Where(aCor => aCor.IsDirty))
        {
            cor.UpdateCoR(aCor.Name, aCor.CORGroup);
        }
    }

    private static void WriteClassOfService(ICP3300MediaServer aMediaServer)
    {
        var cosOptions = aMediaServer.GetCosOptionsCollection();
        // Same early exit as for restrictions: a null or unchanged collection opens no connection.
        if (cosOptions is null || !cosOptions.IsDirty) { return; }

        using var cosFacade = new ClassOfServiceFacade(aMediaServer.IPAddress, aMediaServer.Username, aMediaServer.Password, aMediaServer.IsInGdmMode);
        // Each changed class of service is sent whole, every field in one call, not just the
        // fields that changed.
        foreach (COS cos in cosOptions.Where(aCos => aCos.IsDirty))
        {
            cosFacade.UpdateCos(cos.Name, cos.Comment, cos.CallControlAllowed, cos.MonitorAllowed, cos.SMDRExternal, cos.SMDRInternal, cos.CallForwardDelay, cos.CallForwardNoAnswerTimer, cos.MessageWaiting, cos.MessageWaitingAudibleToneNotification, cos.DoNotDisbturb, cos.DoNotDisbturbPermanent, cos.PublicNetworkAccessViaDpnss, cos.SuppressSimulatedCallConnectMessageAfterIsdnProgress, cos.RecordedAnnouncementDevice, cos.AcceptHotDeskLogin, cos.IsVoiceMailPort, cos.MessageLengthTimer, cos.ExpectedOffHookTimer, cos.ExternalHotDeskUserAnswerConfirmation, cos.WorkTimer);
        }
    }

    private static void WriteSystemOptions(ICP3300MediaServer aMediaServer)
    {
        var systemOptions = aMediaServer.GetSystemOption();
        // Unlike the collections above, the result is not checked for null before IsDirty is read.
        if (!systemOptions.IsDirty) { return; }

        using var systemOptionsFacade = new SystemOptionsFacade(aMediaServer.IPAddress, aMediaServer.Username, aMediaServer.Password, aMediaServer.IsInGdmMode);
        systemOptionsFacade.UpdateSystemOptions(systemOptions.ACDRealTimeEvents, systemOptions.ACD2000LastLogOn, systemOptions.ACDMakeBusyWalkAway, systemOptions.RegistrationAccessCode, systemOptions.ReplacementAccessCode);
    }

    private static void WriteFeatureAccessCode(ICP3300MediaServer aMediaServer)
    {
        // The property name is upper-cased before the lookup, so this matches only if
        // ChangedProperties holds names in upper case.
        if (!aMediaServer.ChangedProperties.Contains(ICP3300MediaServer.Properties.SilentMonitor.Name.ToUpper())) { return; }

        // Uses a second SystemOptionsFacade connection, separate from the one used for system
        // options.
        using var options = new SystemOptionsFacade(aMediaServer.IPAddress, aMediaServer.Username, aMediaServer.Password, aMediaServer.IsInGdmMode);
        options.UpdateFeatureAccessCode(aMediaServer.SilentMonitor);
    }

    private static void WriteSmdrOptions(ICP3300MediaServer aMediaServer)
    {
        var smdrOptions = aMediaServer.GetSmdrOptions();
        if (!smdrOptions.IsDirty) { return; }

        using var smdrFacade = new SMDRFacade(aMediaServer.IPAddress, aMediaServer.Username, aMediaServer.Password, aMediaServer.IsInGdmMode);
        // All SMDR fields go in one call; only McdReportTransfers is cast to int and the rest pass
        // through as they are.
        smdrFacade.Update(
            smdrOptions.ExtendedDigitLength, 
            (int)smdrOptions.McdReportTransfers, 
            smdrOptions.NetworkFormat, 
            smdrOptions.ReportAccountCodes, 
            smdrOptions.ReportIncomingCalls,
            smdrOptions.ReportInternalCalls, 
            smdrOptions.ReportMeterPulses,
            smdrOptions.ReportOutgoingCalls,
            smdrOptions.SmdrRecordTransfer, 
            smdrOptions.SystemIdentification, 
            smdrOptions.TimeChangeReporting, 
            smdrOptions.TwentyFourHourTimeReporting,
            smdrOptions.NumberDeliveryReporting,
            smdrOptions.OliNodeIdFormatForIncomingTrunkCalls,
            smdrOptions.ExtendedTimeToAnswer,
            smdrOptions.StandardizedNetworkOli, 
            smdrOptions.StandardizedCallIdFormat,
            smdrOptions.SuiteServicesReporting,
            smdrOptions.ReportInternalUnansweredCalls,
            smdrOptions.SmdrExtendedReportingLevel1,
            smdrOptions.SmdrExtendedReportingLevel2,
            smdrOptions.ReportAttendantName,
            smdrOptions.AccountCodeReportingForInternalCalls,
            smdrOptions.PathReportingForInternalAcd2Calls,
            smdrOptions.SmdrMeterUnitPerStation,
            smdrOptions.ExternalHotDeskUserReporting,
            smdrOptions.LocationInformationReporting,
            smdrOptions.TwoBChannelTransferReporting
        );        
    }
}
