/*
 * Declares the handler signature, a sender plus AgentShiftEventArgs, for notifications that an
 * agent shift changed.
 */
using jaltaRen.RTClient;

internal delegate void AgentShiftChangedDelegate(object sender, AgentShiftEventArgs e);
