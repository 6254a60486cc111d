namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{	
	/// <summary>
	/// Handler delegate for EventMessages.
	/// </summary>
	public delegate void ExternalMessageHandler(object sender, string messageName, object messageData);
}
