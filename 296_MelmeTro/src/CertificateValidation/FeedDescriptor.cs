/*
 * Pairs a script's ScriptInfo with its list of operations; FeedLoader fills one for each parsed
 * script file.
 */
using MelmeTro;

namespace CertificateValidation
{
    internal sealed class FeedDescriptor
    {
        public ScriptInfo info = new ScriptInfo();
        public ValueList operations = new ValueList();
        
        public FeedDescriptor ()
        {
        }
    }
}
