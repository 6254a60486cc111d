/*
 * Wraps two native C++ libraries through P/Invoke, calling their exports by exact name.
 * CPitchCorrection drives a speed-change object: set the rate with ReplaySpeed, then feed byte
 * buffers through ProcessSamples, which appends to an output buffer. CAudioConverter pushes bytes
 * in with InputData, polls with CheckOutput and pulls 16-bit samples out with ReadOutput. Each
 * constructor creates one native instance and keeps its pointer, and each finalizer deletes it.
 * The native object therefore lives until the garbage collector finalizes the wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace ReplayClasses
{
    class CPitchCorrection
    {
        /// <summary>
        /// Native handle from CPitchDLL_Create; every call below passes it as the first argument.
        /// </summary>
        private IntPtr m_ipPitchDLL;

        /// <summary>
        /// Cdecl and the exact entry-point names must match the DLL's exports, or the first call
        /// throws EntryPointNotFoundException.
        /// </summary>
        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_Create@@YAPAXXZ", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr CPitchDLL_Create();

        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_ReplaySpeed@@YAHPAVCPitchDLL@@M@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private int CPitchDLL_ReplaySpeed(IntPtr pObj, float fRate);

        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_Reinitialize@@YAHPAVCPitchDLL@@@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private int CPitchDLL_Reinitialize(IntPtr pObj);

        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_ProcessSamples@@YAHPAVCPitchDLL@@PAEI1IAAI@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private int CPitchDLL_ProcessSamples(IntPtr pObj, byte[] byInputData, uint uiNumInputSamples, byte[] byOutputData, uint lSamplesAlreadyProcessed, ref uint uiNumOutputSamples);

        [DllImport("PitchDLL.dll", EntryPoint = "?CPitchDLL_Delete@@YAXPAVCPitchDLL@@@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private void CPitchDLL_Delete(IntPtr pObj);

        public CPitchCorrection()
        {
            m_ipPitchDLL = CPitchDLL_Create();
        }

        ~CPitchCorrection()
        {
            // Runs on the finalizer thread after collection, not at a known point in the caller's
            // code.
            CPitchDLL_Delete(m_ipPitchDLL);
        }

        public int ReplaySpeed(float fRate)
        {
            //Convert percentage rate to float
            float fPercentage = fRate - 100;	// RecordingSpeedPercentageOffset
            return CPitchDLL_ReplaySpeed(m_ipPitchDLL, fPercentage);
        }

        public int Reinitialize()
        {
            return CPitchDLL_Reinitialize(m_ipPitchDLL);
        }

        public uint ProcessSamples(byte[] byInputData, ref byte[] byOutputData, uint lSamplesAlreadyPresent)
        {
            // Bytes divided by four: 4096 bytes give 1024 samples, and trailing bytes that do not
            // fill a sample are dropped by integer division.
            uint iInputSamples = (uint)byInputData.Length / 2 / 2; // 2 channels to 1 -> 2 bytes per sample
            // Free space left in the output: an 8192-byte buffer holds 2048 samples, so with 500
            // already present this starts at 1548.
            uint iSamplesToProcess = (uint)byOutputData.Length / 2 / 2 - lSamplesAlreadyPresent;

            // The native return value is discarded; the method's result is the count written back
            // through the ref argument. The byte arrays are blittable, so they are pinned rather
            // than copied, and native writes land in the caller's output buffer.
            CPitchDLL_ProcessSamples(
                m_ipPitchDLL,
                byInputData, //Input Buffer - will be cleared by DLL
                iInputSamples, //Number of samples in the Input Buffer
                byOutputData, //Output Buffer - must not be cleared
                lSamplesAlreadyPresent, //Number of samples already present in Output Buffer
                ref iSamplesToProcess); //OUT: Number of samples process by this call

            return iSamplesToProcess;
        }

        public uint ProcessSamples(
            byte[] byInputData, long iInputOffset, long iInputLen,
            ref byte[] byOutputData,
            uint uiSamplesProcessed)
        {
            // Copies just the requested slice so the native side gets a buffer starting at zero,
            // leaving the caller's array untouched. Array.Copy throws if offset plus length runs
            // past the input.
            byte[] byData = new byte[iInputLen];

            Array.Copy(byInputData, iInputOffset, byData, 0, iInputLen);

            // Same four-bytes-per-sample count as the first overload, taken from the slice length
            // rather than the whole array.
            uint iInputSamples = (uint)(iInputLen / 2 / 2); // 2 channels to 1 -> 2 bytes per sample
            // Here the already-present count is named uiSamplesProcessed, but it plays the same
            // role as lSamplesAlreadyPresent above.
            uint iSamplesToProcess = (uint)byOutputData.Length / 2 / 2 - uiSamplesProcessed;

            CPitchDLL_ProcessSamples(
                m_ipPitchDLL,
                byData, //Input Buffer - will be cleared by DLL
                iInputSamples, //Number of samples in the Input Buffer
                byOutputData, //Output Buffer - must not be cleared
                uiSamplesProcessed, //Number of samples already present in Output Buffer
                ref iSamplesToProcess); //OUT: Number of samples process by this call

            return iSamplesToProcess;
        }
    }

    class CAudioConverter
    {
        private IntPtr m_ipDLL_Instance;

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_Create@@YAPAXE@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private IntPtr CAudioConverter_Create(byte byType);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_InputData@@YAKPAVCConvert@@PAXK@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private uint CAudioConverter_InputData(IntPtr pObj, byte[] byData, uint ulLength);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_CheckOutput@@YAKPAVCConvert@@@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private uint CAudioConverter_CheckOutput(IntPtr pObj);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_ReadOutput@@YAKPAVCConvert@@PAXK@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private uint CAudioConverter_ReadOutput(IntPtr pObj, short[] sData, uint ulLength);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_GetType@@YAEPAVCConvert@@@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private byte CAudioConverter_GetType(IntPtr pObj);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_GetErrorCode@@YAGPAVCConvert@@@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private ushort CAudioConverter_GetErrorCode(IntPtr pObj);

        [DllImport("AudioConverter.dll", EntryPoint = "?CAudioConverter_Delete@@YAXPAVCConvert@@@Z", CallingConvention = CallingConvention.Cdecl)]
        static extern private void CAudioConverter_Delete(IntPtr pObj);

        public CAudioConverter(uint uiType)
        {
            // The cast keeps only the low 8 bits, so 257 would reach the DLL as 1.
            m_ipDLL_Instance = CAudioConverter_Create((byte)uiType);
        }

        ~CAudioConverter()
        {
            CAudioConverter_Delete(m_ipDLL_Instance);
        }

        public uint InputData(byte[] byData, uint ulLength)
        {
            // The length is passed separately, so a caller can hand over fewer bytes than the
            // array holds.
            return CAudioConverter_InputData(m_ipDLL_Instance, byData, ulLength);
        }

        public uint CheckOutput()
        {
            return CAudioConverter_CheckOutput(m_ipDLL_Instance);
        }

        public uint ReadOutput(ref short[] sData, uint ulLength)
        {
            // The short array is pinned for the call, and the native side fills the caller's array
            // in place.
            return CAudioConverter_ReadOutput(m_ipDLL_Instance, sData, ulLength);
        }

        public uint GetAudioType()
        {
            // The native export returns a byte, which is widened to uint here.
            return CAudioConverter_GetType(m_ipDLL_Instance);
        }

        public ushort GetErrorCode()
        {
            return CAudioConverter_GetErrorCode(m_ipDLL_Instance);
        }
    }
}
