/*
 * Describes an employee device: the principal id is the Cloudlink id, the device name is first
 * plus last name, and the nickname setting picks the display name.
 */
using System;
namespace CloudLinkProxy.Models
{
    public class EmployeeModel : DeviceModel
    {
        public string CloudlinkId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Nickname { get; set; }

        public string Email { get; set; }

        public bool IsChatEnabled { get; set; }

        public bool IsSupervisor { get; set; }

        public DateTime? LastModified { get; set; }
        public bool UseAgentNickname { get; set; }
        /// <summary>
        /// Ignores any stored name; a null LastName leaves a trailing space, so Ann with no last
        /// name gives "Ann ".
        /// </summary>
        public override string Name { get => GetDeviceName(); set => base.Name = value; }

        public override string GetPrincipalId()
        {
            return CloudlinkId;
        }

        public override string GetDeviceType()
        {
            return "Employee";
        }

        public override string GetDeviceName()
        {
            return $"{FirstName} {LastName}";
        }

        public override string GetDisplayName()
        {
            // With UseAgentNickname true and Nickname Annie the result is Annie; a blank nickname
            // or the flag off falls back to FirstName.
            if (!UseAgentNickname || string.IsNullOrWhiteSpace(Nickname))
                return FirstName;
            return Nickname;
        }
    }
}
