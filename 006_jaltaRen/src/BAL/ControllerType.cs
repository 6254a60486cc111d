namespace jaltaRen.BAL
{
    /// <summary>
    /// Defines the type of controller class we have. 
    /// </summary>
    public enum ControllerType
    {
        /// <summary>
        /// Implicit values: AgentGateway is 0, so an unset field reads as AgentGateway.
        /// </summary>
        AgentGateway,
        QueuingGateway,
        Traditional,
    }
}
