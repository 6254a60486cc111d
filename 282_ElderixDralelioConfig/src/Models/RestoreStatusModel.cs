using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using System;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Bean to hold restore information to be used for retrieving current restore status information
    /// </summary>
    public class RestoreStatusModel : ModelBase
    {
        /// <summary>
        /// Retored status can have following values Failed, Complete, Not Started, Started
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// If there was an error during restore then the error model object will be populated
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Last time a restore sucessfully completed
        /// </summary>
        public string LastRestoreDate { get; set; }

        /// <summary>
        /// Convert Restore Response object into model object
        /// </summary>
        /// <param name="response">Restore response object</param>
        /// <param name="restorestatus">Restore Status</param>
        /// <param name="LastRestoreDate">Last restore date</param>
        /// <returns></returns>
        public static RestoreStatusModel ToModel(RestoreResponse response, String restorestatus, string LastRestoreDate)
        {
            // Fields not set on a path stay null, which differs from the empty strings set on
            // others.
            var restoreStatusModel = new RestoreStatusModel();
            if (response.HasErrors)
            {
                // Any error in the response overrides the given status, so a failed response
                // always reports "Failed".
                restoreStatusModel.Status = "Failed";
                // Error is read without a null check whenever HasErrors is true.
                restoreStatusModel.ErrorMessage = response.Error.InnerExceptionMessage;
                restoreStatusModel.LastRestoreDate = string.Empty;
            }
            else
            {
                restoreStatusModel.Status = restorestatus;
                // Only the exact strings "Complete", "Not Started" and "Started" are matched; any
                // other status leaves ErrorMessage and LastRestoreDate null.
                switch (restorestatus)
                {
                    case "Complete":
                        // The restore date comes from the caller as given, not from the current
                        // time.
                        restoreStatusModel.LastRestoreDate = LastRestoreDate;
                        restoreStatusModel.ErrorMessage = string.Empty;
                        break;
                    case "Not Started":
                    case "Started":
                        restoreStatusModel.ErrorMessage = string.Empty;
                        restoreStatusModel.LastRestoreDate = string.Empty;
                        break;
                }
            }
            return restoreStatusModel;
        }
    }
}
