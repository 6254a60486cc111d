/*
 * Wave encodings a stream can use: PCM is 0, MULAW is 1.
 */
namespace jaltaRen.Common.WaveLib
{
    public enum WAVE_TYPE
    {
        PCM,
        MULAW
    }
}
