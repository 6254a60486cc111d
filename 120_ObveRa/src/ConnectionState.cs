namespace ObveRa
{
    /// <summary>
    /// The adapter's general connection state (m_GeneralConnectionState): 0 while the phone system
    /// and the enterprise server are not both connected, 1 once they are (the numbers the engine
    /// sets and compares).
    /// </summary>
    public enum ConnectionState : byte
    {
        NOT_CONNECTED = 0,
        CONNECTED = 1,
    }

    /// <summary>
    /// The enterprise node type of the agent's own node (tblEnterpriseConfig_Node.FKNodeType), by
    /// which the engine picks the agent record that the phone system knows.
    /// </summary>
    public enum EnterpriseNodeType
    {
        Default = 0,
    }
}
