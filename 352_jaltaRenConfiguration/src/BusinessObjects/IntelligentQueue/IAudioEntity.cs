/*
 * Audio item contract made of raw file bytes, a Name and a Language.
 */
using Csla;
using Csla.Serialization;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    public interface IAudioEntity
    {
        byte[] FileData { get; set; }
        string Name { get; set; }
        Languages Language { get; set; }
    }
}
