namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Node type numbers (FKNodeType) that the 8.1 upgrade step tests: a SIP client node is the
    /// SIP node of jaltaRen.Lookup.NodeTypes.
    /// </summary>
    public enum NodeType
    {
        SipClient = (int)jaltaRen.Lookup.NodeTypes.SIP,
        Avaya = (int)jaltaRen.Lookup.NodeTypes.Avaya,
    }
}
