using jaltaRen.IQInterfaces;

namespace jaltaRen.IQFramework.Ownership
{
    /// <summary>
    /// Records one owner's claim on an IOwnable, with the rights level it was granted at and why
    /// access was refused.
    /// </summary>
    public class Certificate : ICertificate
    {

        private IOwner m_owner;
        public IOwner Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        private IOwnable m_owned;
        public IOwnable Owned
        {
            get { return m_owned; }
        }

        private eAccessStatus m_status;
        public eAccessStatus AccessStatus
        {
            get { return m_status; }
        }


        private eOwnershipRights m_rights;

        public eOwnershipRights Rights
        {
            get { return m_rights; }
            set { m_rights = value; }
        }

        private string m_blockedReason = string.Empty;
        public string BlockedReason
        {
            get { return m_blockedReason; }
        }

        public void SetOwnership(IOwnable ownable)
        {

            // Acquiring works only from statuses ordered at or below Released; the order of
            // eAccessStatus values controls this.
            if (m_status <= eAccessStatus.Released)
            {
                // The certificate's rights must not exceed the object's; otherwise the status
                // becomes Blocked and the reason is recorded.
                if (m_rights <= ownable.Rights)
                {
                    m_owned = ownable;
                    m_status = eAccessStatus.Acquired;
                }
                else
                {
                    m_status = eAccessStatus.Blocked;
                    m_blockedReason = string.Format("Ownable object rights {0} lower than certificate rights {1}.", ownable.Rights, Rights);
                }
            }
            else
            {
                // Reached when the certificate is already past Released; the status and owned
                // object stay as they were.
            }
        }

        public void ReleaseOwnership()
        {

            if (m_status == eAccessStatus.Acquired)
            {
                if (m_owned != null)
                {
                    m_owned = null;
                }

                m_status = eAccessStatus.Released;

            }
        }

        public void BlockOwnership(string reason)
        {

            // Blocking works from any status and drops any held object.
            m_owned = null;
            m_status = eAccessStatus.Blocked;
            m_blockedReason = reason;

        }

        public override bool Equals(object obj)
        {

            var isEqual = false;

            if (obj is Certificate)
            {
                ICertificate tempCertificate = (Certificate)obj;

                // A certificate without an Owner matches only itself; two certificates match when
                // owner ID and the same owned instance match, whatever their status.
                if (ReferenceEquals(tempCertificate, this) ||
                    (tempCertificate.Owner != null && this.Owner != null &&
                    tempCertificate.Owner.OwnerID == this.Owner.OwnerID &&
                    tempCertificate.Owned == this.Owned))
                {
                    isEqual = true;
                }
            }
            return isEqual;

        }

        public override int GetHashCode()
        {
            // Combines the owner ID and the owned instance reference, matching Equals.
            object ownerId = m_owner == null ? null : (object)m_owner.OwnerID;
            int hash = ownerId == null ? 0 : ownerId.GetHashCode();
            return hash * 31 + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(m_owned);
        }

    }
}
