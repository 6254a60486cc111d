// Stand-in for the g711audio library that CCallContainer's export uses: 16-bit little-endian PCM
// to G.711 mu-law, one byte a sample, handed on to NAudio's codec.
namespace g711audio
{
    public static class MuLawEncoder
    {
        public static byte[] MuLawEncode(byte[] pcm)
        {
            byte[] encoded = new byte[pcm.Length / 2];
            for (int i = 0; i < encoded.Length; i++)
            {
                encoded[i] = NAudio.Codecs.MuLawEncoder.LinearToMuLawSample(System.BitConverter.ToInt16(pcm, i * 2));
            }
            return encoded;
        }
    }
}
