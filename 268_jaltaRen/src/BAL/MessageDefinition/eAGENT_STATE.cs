namespace jaltaRen.BAL.MessageDefinition
{
	/// <summary>
	/// An agent's available state as it comes from the contact center, a number that
	/// AvailableStateVariableViewer shows as text. The values are those that 341's viewer of the
	/// same variable switches on (1 unavailable, 2 ACD, 3 outbound, 4 not available, 5 DND).
	/// </summary>
	public enum eAGENT_STATE
	{
		eUnavailable		= 1,
		eACDAvailable		= 2,
		eOutboundAvailable	= 3,
		eNotAvailable		= 4,
		eInternalAvailable	= 5,
	}
}
