namespace jaltaRen.Ccmwa.Models;

/// <summary>
/// Specifies additions to the message model required for processing chat consumer and provider messages,
/// such as the queue the message is consumed from.
/// </summary>
public interface IMassagedMessage
{
    /// <summary>
    /// Queue names the queue that the message was consumed from.
    /// </summary>
    string Queue { get; set; }
    string MessageSent { get; set; }
}
