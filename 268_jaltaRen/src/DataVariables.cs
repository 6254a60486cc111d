/// <summary>
/// Callback signature for agent shift changes, carrying agent shift event arguments.
/// </summary>
internal delegate void AgentShiftChangedDelegate(object sender, jaltaRen.RTClient.AgentShiftEventArgs e);
