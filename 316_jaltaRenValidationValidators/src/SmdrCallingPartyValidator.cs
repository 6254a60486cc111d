/*
 * Collects successfully parsed SMDR records from any media whose CallingParty is an empty string.
 * Finish reports them as one error. That error has a single detail to which every collected record
 * is attached.
 */
using System.Collections.Generic;
using System.Text;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using jaltaRen.Validation.HealthCheckValidator.Engine;

namespace jaltaRen.Validation.Validators
{
  public class SmdrCallingPartyValidator : Validator
  {
    private readonly List<SmdrRecord> noCallingParty = new List<SmdrRecord>();

    #region Validator Overrides

    public override string Name
    {
      get { return "Smdr Calling Party Validator";}
    }

    public override string Description
    {
      get { return "Ensures that all SMDR records have data in the calling party field."; }
    }

    public override void HandleSmdrRecord(int mediaId, SmdrRecord record)
    {
      // Records that failed parsing are excluded, so parse failures do not count as missing
      // calling parties.
      if (!record.IsParsedSuccessfully) return;

      // Only the empty string matches here; a null CallingParty is not collected.
      if (record.CallingParty == "")
      {
        noCallingParty.Add(record);
      }
    }

    public override void Finish()
    {
      ReportError();

      base.Finish();
    }
    #endregion

    private void ReportError()
    {
      if (noCallingParty.Count > 0)
      {
        ValidationResult result = new ValidationResult(ValidationResultType.Error, Name, noCallingParty.Count.ToString() + " SMDR records do not have data in the calling party field", this.Name);
        var sb = new StringBuilder();

        sb.Append(noCallingParty.Count.ToString() + " SMDR records do not have data in the calling party field:\n");
        // Unlike the other validators, this uses one detail holding all records rather than one
        // detail per record.
        ValidationResult.AdditionalDetail detail = new ValidationResult.AdditionalDetail(sb.ToString());

        foreach (SmdrRecord badRecord in noCallingParty)
        {
          detail.AssociatedRecords.Add(badRecord);
        }

        result.AdditionalDetails.Add(detail);

        this.Report(result);
      }
    }
  }
}
