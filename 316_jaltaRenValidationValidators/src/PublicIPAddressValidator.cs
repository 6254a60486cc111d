/*
 * Reports nodes whose configured IP address falls outside a small set of private ranges. Start
 * splits each nonempty IPAddress on '.' and passes the parts to IsPrivateIPAddress. It stores a
 * message for each address that fails. Finish wraps those messages into a single error with one
 * detail per node.
 */
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Validation.Validators
{
  public class PublicIPAddressValidator : Validator
  {
    private readonly List<string> incorrectIpAddressErrors = new List<string>();

    #region Validator Overrides

    public override string Name
    {
      get { return "Public IP Address Validator"; }
    }

    public override string Description
    {
      get { return "Checks for public IP addresses"; }
    }

    public override void Start()
    {
      // Nodes with an empty IPAddress are skipped rather than reported.
      foreach (var row in Context.YourSiteConfig.tblEnterpriseConfig_Node.Cast<tblEnterpriseConfig_NodeRow>().Where(a => a.IPAddress != "").Where(a => !IsPrivateIPAddress(a.IPAddress.Split(new[] { '.' }))))
      {
        incorrectIpAddressErrors.Add(string.Format("{0} (node {1}) has a public IP address: {2}", row.Name, row.NodeID, row.IPAddress));
      }
    }

    private static bool IsPrivateIPAddress(IList<string> ipAddress)
    {
      switch (ipAddress[0])
      {
        case "10":
          return true;
        case "127":
          // These are string comparisons, so "00" or other padded forms do not match.
          if (ipAddress[1] == "0" && ipAddress[2] == "0" && ipAddress[3] == "1") return true;
          break;
        case "172":
          // The two comparisons together make both bounds inclusive, so both 16 and 31 count as
          // private.
          if (int.Parse(ipAddress[1]).CompareTo(16) >= 0 && int.Parse(ipAddress[1]).CompareTo(31) <= 0) return true;
          break;
        case "192":
          if (ipAddress[1] == "168") return true;
          break;
      }
      return false;
    }

    public override void Finish()
    {
      ReportErrors();

      base.Finish();
    }
    #endregion

    private void ReportErrors()
    {
      if (incorrectIpAddressErrors.Count > 0)
      {
        ValidationResult result = new ValidationResult(ValidationResultType.Error,
                                      Name, incorrectIpAddressErrors.Count.ToString() + " nodes have public IP addresses", this.Name);

        foreach (var ipAddressError in incorrectIpAddressErrors)
        {
          var sb = new System.Text.StringBuilder();

          sb.Append(ipAddressError);
          ValidationResult.AdditionalDetail detail = new ValidationResult.AdditionalDetail(sb.ToString());
          result.AdditionalDetails.Add(detail);
        }

        this.Report(result);
      }
    }
  }
}
