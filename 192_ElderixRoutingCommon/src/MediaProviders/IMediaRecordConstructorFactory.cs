/*
 * Declares a factory that hands out a media record constructor.
 */
using Elderix.Routing.Common.MediaProviders;

namespace Elderix.Routing.Common.MediaProviders
{
    public interface IMediaRecordConstructorFactory
    {
        IMediaRecordConstructor CreateMediaRecordConstructor();
    }
}
