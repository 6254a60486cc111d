using MelmeTro.TwitterOps;

namespace MelmeTro.TwitterOps
{
    /// <summary>
    ///Metadata
    /// </summary>
    /// <remarks>
    ///Provides operation handling for Twitter  Alias for StatusUpdate.
    /// </remarks>
    public class Tweet : StatusUpdate
    {        
    }
}
