namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The enterprise tree's node types that frmExtSelect offers devices under (the values its
    /// comment gives for tblEnterpriseConfig_Node.FKNodeType).
    /// </summary>
    public static class MainTree
    {
        public enum NodeTypes
        {
            Agent = 5,
            Position = 15,
            Device = 16,
        }
    }
}
