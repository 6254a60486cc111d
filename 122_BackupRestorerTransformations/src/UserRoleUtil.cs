namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Reads the bits of a security role's AccessMask column.
    /// </summary>
    internal static class UserRoleUtil
    {
        /// <summary>
        /// A role can access an area when every bit of the area's mask is set in the role's mask.
        /// </summary>
        public static bool CanAccess(int aAccessMask, int aAreaMask)
        {
            return (aAccessMask & aAreaMask) == aAreaMask;
        }
    }
}
