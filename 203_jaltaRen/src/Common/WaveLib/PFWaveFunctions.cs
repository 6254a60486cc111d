/*
 * Wraps winmm.dll wave-audio calls. The two count calls bound the valid device IDs (0 to count
 * minus one), and each caps call fills a caller's struct for one of those IDs.
 */
using System.Runtime.InteropServices;

namespace jaltaRen.Common.WaveLib
{
    public static class PFWaveFunctions
    {
        #region general wave functions

        #region wave out

        [DllImport("winmm.dll", SetLastError = true)]
        public static extern int waveOutGetNumDevs();

        #endregion

        #region wave in

        [DllImport("winmm.dll", SetLastError = true)]
        public static extern int waveInGetNumDevs();

        #endregion

        #endregion

        #region wave out members  

        /// <summary>
        /// Pass the struct's byte size, e.g. Marshal.SizeOf(typeof(WAVEOUTCAPS)); a nonzero return
        /// is an error code.
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true)]
        public static extern int waveOutGetDevCaps(int uDeviceID, ref WAVEOUTCAPS lpCaps, int size);

        #endregion

        #region wave in members 

        [DllImport("winmm.dll", SetLastError = true)]
        public static extern int waveInGetDevCaps(int uDeviceID, ref WAVEINCAPS lpCaps, int size);

        #endregion     
    }
}
