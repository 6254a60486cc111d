/*
 * Represents a skill group as a device whose identity, names and principal id all come from the
 * skill group id. Its AtCapacity and Ready flags are copied by GetState into a ContactCenterState
 * snapshot that can be compared or printed.
 */
using System;

namespace CloudLinkProxy.Models
{
    public class ContactCenterModel : DeviceModel
    {
        public ContactCenterModel(string skillgroupId)
        {
            // Every contact center model has DeviceId Guid.Empty, so DeviceId cannot tell them
            // apart.
            DeviceId = Guid.Empty;
            SkillGroupId = skillgroupId;
        }
        public string SkillGroupId { get; private set; }

        public bool AtCapacity { get; set; }

        public bool Ready { get; set; }
        /// <summary>
        /// The getter ignores any stored name and returns SkillGroupId.
        /// </summary>
        public override string Name { get => GetDeviceName(); set => base.Name = value; }

        public ContactCenterState GetState()
        {
            return new ContactCenterState
            {
                AtCapacity = AtCapacity,
                Ready = Ready
            };
        }

        public override string GetPrincipalId()
        {
            // Skill group id 42 gives principal id MiCCB-42.
            return "MiCCB-" + SkillGroupId;
        }

        public override string GetDeviceType()
        {
            return "Contact Center";
        }

        public override string GetDeviceName()
        {
            return SkillGroupId;
        }

        public override string GetDisplayName()
        {
            return SkillGroupId;
        }
    }

    public class ContactCenterState
    {
        public bool AtCapacity { get; set; }

        public bool Ready { get; set; }

        public override string ToString()
        {
            return $"At Capacity: {AtCapacity} | Ready: {Ready}";
        }

        public bool Equals(ContactCenterState state)
        {
            // A null state throws NullReferenceException.
            return (AtCapacity == state.AtCapacity) && (Ready == state.Ready);
        }
    }
}
