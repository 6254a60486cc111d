namespace jaltaRen.BAL.MessageDefinition
{

    /// <summary>
    /// Determines what variables are valid for each given type
    /// </summary>
	public enum eVARIABLE_TYPE 
	{
        /// <summary>
        /// Members have no explicit values, so they number from zero in declared order. Inserting
        /// or reordering a member shifts every later code, which breaks any stored or exchanged
        /// value.
        /// </summary>
        eAGENTDATA,                 // Individual Agents in an Environment
        eAGENTSHIFTDATA,            // Individual Agent Shifts in an Environment
        eEMPDATA,                   // Employees in an Environment
        eEXTDATA,                   // Extension-level values in an Environment
        eQUEUEDATA,                 // Individual Queues in an Environment
        eQGRPDATA,                  // Individual Queue Groups in an Environment 
        eQPERIODDATA,               // Individual Queue Reporting Periods in an Environment 
        eENTERPRISESERVERDATA,      // Enterprise Server
        eENTERPRISENODEDATA,        // Enterprise Node

	}
}
