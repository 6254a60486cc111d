/*
 * Flags extensions that make outbound calls through nodes licensed for call accounting but are not
 * marked as costed. Start records each such node that has a matching 3300ICPMiTAI attribute row in
 * statusByMedia, keyed by NodeID. HandleSmdrRecord then keeps only records from those nodes that
 * are external outbound calls, matches the calling party to a configured extension's Reporting
 * value, and stores the first record seen for each uncosted extension. Finish reports everything
 * as one error. Start must run before any SMDR records arrive, because an empty statusByMedia
 * makes HandleSmdrRecord ignore every record.
 */
using System.Collections.Generic;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using System;
using System.Text;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using System.Linq;

namespace jaltaRen.Validation.Validators
{
  public class ExtensionOutboundCallActivityNotLicensedForCAValidator : Validator
  {
    /// <summary>
    /// The mediaId passed to HandleSmdrRecord is looked up against these keys, so records count
    /// only when their media id equals a tracked NodeID.
    /// </summary>
    private readonly Dictionary<int, Media> statusByMedia = new Dictionary<int, Media>();
    /// <summary>
    /// Each key wraps a different SMDR record, so keys are never equal by default; duplicates are
    /// kept out by the Reporting search in HandleSmdrRecord.
    /// </summary>
    private readonly Dictionary<ReportingNumberAndRelatedRecord, Media> extensionsNotLicensedForCA = new Dictionary<ReportingNumberAndRelatedRecord, Media>();

    #region Validator Overrides

    public override string Name
    {
      get { return "Extension Outbound Call Activiy Not Licensed For CA Validator"; }
    }

    public override string Description
    {
      get { return "Checks for agents and extensions making outbound calls that are not costed"; }
    }

    public override void Start()
    {
      foreach (tblEnterpriseConfig_NodeRow row in Context.YourSiteConfig.tblEnterpriseConfig_Node.Rows)
      {
        // The null check comes first because reading a typed DataSet column that holds DBNull
        // throws.
        if (!row.IsIsLicensedForCallAccountingNull() && row.IsLicensedForCallAccounting)
        {
          System.Data.DataRow[] matchingTablRows = Context.YourSiteConfig.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select("fknode = '" + row.Pkey.ToString() + "'");
          // A licensed node without an attribute row is never tracked, so its SMDR records are
          // ignored.
          if (matchingTablRows.Length == 0) continue;

          tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow matchingRow = matchingTablRows[0] as tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;
          Media newMedia = new Media
          {
            IsConfiguredAsHotdesking = matchingRow.HasACDHotDesking,
            Id = row.NodeID,
            FKNode = matchingRow.FKNode
          };
          // The indexer overwrites, so if two rows share a NodeID the later one wins.
          statusByMedia[row.NodeID] = newMedia;
        }
      }
    }

    public override void HandleSmdrRecord(int mediaId, SmdrRecord record)
    {
      if (!statusByMedia.ContainsKey(mediaId)) return;

      if (!record.IsExternalOut) return;
      // Records whose called party is exactly "X9999" are skipped.
      if (record.CalledParty == "X9999") return;

      // it is an external call made by an extension
      var matchingExtension = Context.YourSiteConfig.tblConfig_Extension.Cast<tblConfig_ExtensionRow>().FirstOrDefault(a => a.Reporting.Equals(record.CallingParty));
      // Calling parties that match no configured extension are not reported.
      if (matchingExtension != null)
      {
        if (!matchingExtension.IsCosted)
        {
          var agent = new ReportingNumberAndRelatedRecord(matchingExtension.Reporting, record);
          // This is a linear search by reporting number, so only the first call is kept: three
          // calls from extension 2001 give one entry holding the first call's record.
          var existingRecord = extensionsNotLicensedForCA.Keys.FirstOrDefault(a => a.Reporting == matchingExtension.Reporting);
          if (existingRecord == null)
          {
            extensionsNotLicensedForCA.Add(agent, statusByMedia[mediaId]);
          }
        }
      }
    }

    public override void Finish()
    {
      ReportErrors();

      base.Finish();
    }

    #endregion

    private void ReportErrors()
    {
      if (extensionsNotLicensedForCA.Count > 0)
      {
        // A single result carries the total, with one detail per extension below.
        ValidationResult result = new ValidationResult(ValidationResultType.Error,
          Name, extensionsNotLicensedForCA.Count + " Extensions making outbound calls in an environment licensed for CA that are not marked as costed", Name);

        foreach (var item in extensionsNotLicensedForCA)
        {
          var sb = new StringBuilder();

          sb.AppendFormat("Extension {0} is making outbound calls in an environment licensed for CA (Node {1}), but is not marked as costed", item.Key.Reporting, item.Value.Id);
          var detail = new ValidationResult.AdditionalDetail(sb.ToString());
          // The attached record is the first offending call seen for that extension.
          detail.AssociatedRecords.Add(item.Key.RelatedRecord);
          result.AdditionalDetails.Add(detail);
        }

        this.Report(result);
      }
    }
  }
}
