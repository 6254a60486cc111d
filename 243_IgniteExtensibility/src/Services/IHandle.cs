namespace Ignite.Extensibility.Services
{
    /// <summary>
    /// Marks a subscriber of the event aggregator; IHandle&lt;TMessage&gt; names the messages it takes.
    /// </summary>
    public interface IHandle
    {
    }
}
