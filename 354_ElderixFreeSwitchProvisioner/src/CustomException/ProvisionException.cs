/*
 * Exception for a provisioning failure that can render its message as an indented JSON object
 * whose status is "Exception".
 */
using System;

namespace Elderix.FreeSwitch_Provisioner.CustomException
{
    public class ProvisionException : Exception
    {
        public ProvisionException(string message) : base(message) { }
        public string ToJson() => Utility.CreateJsonResponse("Exception", this.Message);
    }
}
