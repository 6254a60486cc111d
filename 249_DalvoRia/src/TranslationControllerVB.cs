/*
 * Replaces report and report-type names with culture-specific names looked up by report ID through
 * ReportNames, and maps node family IDs to localized strings from the ZENVAFENWebstrings resource
 * class. The collection methods rename objects in place and return them, so the caller's original
 * objects change as well; the DataTable method overwrites a column in every row and returns the
 * same table. Each call creates its own ReportNames, so no state is shared between calls.
 */
using Resources;
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Reporting.Translation;
using jaltaRen.Lookup.Translation;
using System.Globalization;
using System.Linq;

public class TranslationControllerVB
{

    public IEnumerable<Report> TranslateReportTitles(IEnumerable<Report> reports, CultureInfo aCulture)
    {
        ReportNames translator = new ReportNames();
        // A List<Report> argument is reused; any other sequence is copied once with ToList so it
        // is enumerated a single time and the returned list holds the renamed items.
        List<Report> reportItems = reports as List<Report> ?? reports.ToList();

        foreach (Report report in reportItems)
        {
            // Flexible reports keep their stored names; only the others are translated.
            if (!report.IsFlexibleReport())
            {
                report.Name = translator.GetTranslatedReportName(report.ReportID, aCulture);
            }
        }

        return reportItems;
    }

    public IEnumerable<ReportType> TranslateReportTypeTitles(IEnumerable<ReportType> reportTypes, CultureInfo aCulture)
    {
        ReportNames translator = new ReportNames();
        List<ReportType> reportTypeItems = reportTypes as List<ReportType> ?? reportTypes.ToList();

        // The name is set through an Entity<ReportType> cast, so the value lands on the Name
        // defined for that base entity type.
        foreach (ReportType reportType in reportTypeItems)
        {
            ((Entity<ReportType>)reportType).Name = translator.GetTranslatedReportName((int)reportType.ReportId, aCulture);
        }

        return reportTypeItems;
    }

    /// <summary>
    /// Returns the translated name without changing reportType.
    /// </summary>
    public string TranslateReportTypeTitle(ReportType reportType, CultureInfo aCulture)
    {
        ReportNames translator = new ReportNames();
        string translatedReportType = translator.GetTranslatedReportName((int)reportType.ReportId, aCulture);

        return translatedReportType;
    }

    public DataTable GetTranslatedReportList(DataTable reportList, string lookupFieldName, string updateFieldName, CultureInfo aCulture)
    {
        ReportNames translator = new ReportNames();

        // lookupFieldName must hold report IDs that Convert.ToInt32 accepts; a DBNull value throws
        // InvalidCastException. Both field names may name the same column.
        foreach (DataRow row in reportList.Rows)
        {
            row[updateFieldName] = translator.GetTranslatedReportName(Convert.ToInt32(row[lookupFieldName]), aCulture);
        }

        // AcceptChanges marks the rewritten rows as unchanged, so a later DataAdapter update does
        // not treat the translated names as edits.
        reportList.AcceptChanges();
        return reportList;
    }

    public string GetTranslatedMediaFamilyName(int nodeFamilyId)
    {
        // IDs without a case, including unknown values, return this empty string. Both CVP
        // families map to the same resource string. No culture is passed; the resource class
        // chooses the language.
        string translatedMediaFamilyName = string.Empty;

        switch (nodeFamilyId)
        {
            case (int)jaltaRen.Lookup.NodeFamilies.SYSTEMNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1120;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.VOICENODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1237;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.EMAILNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1238;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.CHATNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1242;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.VOIPNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1240;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.CUSTOMFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._402;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.TRAFFICNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._546;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.CALLBACKNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._909;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.MULTIMEDIAFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1241;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.CVPNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1885;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.SIPNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._2039;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.SOCIALMEDIIA_NODE_FAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1889;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.LEGACYCVPNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._1885;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.WORKFLOWNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings._2228;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.VWMNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings.Reporter_VWM;
                break;
            case (int)jaltaRen.Lookup.NodeFamilies.SMSNODEFAMILY:
                translatedMediaFamilyName = ZENVAFENWebstrings.PageHeaderMenuSms;
                break;
        }

        return translatedMediaFamilyName;
    }

}
