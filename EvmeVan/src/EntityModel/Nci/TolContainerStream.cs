/*
 * Builds a native tolerance container inside one buffer obtained from NativeModule.pg. Resolution
 * records start at byte 400 in 112-byte steps per axis, tolerance rects start at byte 1072 in
 * 1032-byte blocks of twelve 86-byte rects per axis, and input parameters start at byte 7264 in
 * 80-byte records. Callers fill rects and resolution per axis with FillTolContainerStream_A1 (or
 * axis 0 with FillTolContainerStream), write parameters with FillTolContainerStream_Params, and
 * then pass NativeBufferPtr to native code. Disposal hands the buffer to NativeModule.pi once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace EvmeVan.EntityModel.Nci
{
    public class TolContainerStream : IDisposable
    {
        private unsafe NativeTolContainerStream* _pNativeBuffer;
        /// <summary>
        /// None of the fill methods check their offsets against this size. With parameters, the
        /// buffer must reach at least 7264 + 80 × nParamsCount bytes.
        /// </summary>
        private int _nNativeBufferSizeInBytes;
        private string _fileName;
        /// <summary>
        /// Zeroing the whole buffer keeps any region that is never filled, and any padding, at 0
        /// when native code reads it.
        /// </summary>
        public unsafe TolContainerStream(int sizeInBytes)
        {
            void* pMemory = NativeModule.pg((uint)sizeInBytes);
            this._pNativeBuffer = (NativeTolContainerStream*)pMemory;
            for (int i = 0; i < sizeInBytes; i++) ((byte*)pMemory)[i] = 0;
            this._nNativeBufferSizeInBytes = sizeInBytes;
            this._fileName = "ToleranceFile.tol";
        }
        /// <summary>
        /// Copies sizeInBytes bytes from pNativeBuffer, which must hold at least that many.
        /// </summary>
        public unsafe TolContainerStream(NativeTolContainerStream* pNativeBuffer, int sizeInBytes)
        {
            void* pMemory = NativeModule.pg((uint)sizeInBytes);
            this._pNativeBuffer = (NativeTolContainerStream*)pMemory;
            NativeModule.memcpy_s(pMemory, (uint)sizeInBytes, (void*)pNativeBuffer, (uint)sizeInBytes);
            this._nNativeBufferSizeInBytes = sizeInBytes;
            this._fileName = "ToleranceFile.tol";
        }
        private unsafe void ReleaseNative()
        {
            NativeTolContainerStream* pNativeBuffer = this._pNativeBuffer;
            if (pNativeBuffer != null)
            {
                NativeModule.pi((void*)pNativeBuffer);
                this._pNativeBuffer = null;
            }
        }
        private unsafe void FinalizeNative()
        {
            NativeTolContainerStream* pNativeBuffer = this._pNativeBuffer;
            if (pNativeBuffer != null)
            {
                NativeModule.pi((void*)pNativeBuffer);
                this._pNativeBuffer = null;
            }
        }
        /// <summary>
        /// Always writes the axis-0 slots, whatever axisId is: rects go to 1072 + 86 × index and
        /// the resolution goes to offset 400. The int at +82 of every rect is set to 1 instead of
        /// being taken from the list.
        /// </summary>
        public unsafe void FillTolContainerStream(int axisId, ToleranceRect[] tolRectList, TolResolutionInfo[] tolResolutionInfoList)
        {
            ToleranceRect toleranceRect;
            ToleranceRect[] rects = new ToleranceRect[12];
            int index = 0;
            int offset = 0;
            // The loop ends at offset 1032, which is 12 × 86, so exactly twelve rects are written
            // and tolRectList needs at least 12 entries.
            do
            {
                // Rect layout: ints Left, Right, Top and Bottom at 0, 4, 8 and 12; shorts Type and
                // Attr at 16 and 18; the slot index as a short at 20; 60 zero bytes from 22 to 81;
                // and an int at 82, for 86 bytes in all.
                TTolRect* pRect = (TTolRect*)((byte*)this._pNativeBuffer + 1072 + offset);
                *(int*)pRect = tolRectList[index].Left;
                *(int*)((byte*)pRect + 4) = tolRectList[index].Right;
                *(int*)((byte*)pRect + 8) = tolRectList[index].Top;
                *(int*)((byte*)pRect + 12) = tolRectList[index].Bottom;
                *(short*)((byte*)pRect + 16) = tolRectList[index].Type;
                *(short*)((byte*)pRect + 18) = tolRectList[index].Attr;
                *(short*)((byte*)pRect + 20) = (short)index;
                short padIndex = 0;
                // Clears bytes 22 to 81 of the rect so that older buffer content never survives
                // into those bytes.
                do
                {
                    *((sbyte*)pRect + padIndex + 22) = 0;
                    padIndex += 1;
                }
                while (padIndex < 60);
                *(int*)((byte*)pRect + 82) = 1;
                toleranceRect = new ToleranceRect(pRect);
                rects[index] = toleranceRect;
                index++;
                offset += 86;
            }
            while (offset < 1032);
            TolResolutionInfo[] resolutionInfos = new TolResolutionInfo[1];
            // Only the first 16 bytes of the 112-byte record are written, as stroke then force,
            // and both come from tolResolutionInfoList[0].
            TTolResolutionInfo* pResolution = (TTolResolutionInfo*)((byte*)this._pNativeBuffer + 400);
            *(double*)pResolution = tolResolutionInfoList[0].ResolutionStroke;
            *(double*)((byte*)pResolution + 8) = tolResolutionInfoList[0].ResolutionForce;
            TolResolutionInfo tolResolutionInfo = new TolResolutionInfo(pResolution);
            resolutionInfos[0] = tolResolutionInfo;
        }
        // Fills the resolution info and the 12 tolerance rects of one axis (zero-based): the container holds
        // 6 resolution infos of 112 bytes from +400 and 6 x 12 tolerance rects of 86 bytes from +1072.
        public unsafe void FillTolContainerStream_A1(int axisId, ToleranceRect[] tolRectList, TolResolutionInfo[] tolResolutionInfoList)
        {
            int index = 0;
            int offset = 0;
            do
            {
                // Example: axisId 2 puts rect 0 at 1072 + 2 × 1032 = 3136 and rect 11 at 3136 +
                // 946 = 4082. axisId is not range-checked.
                TTolRect* pRect = (TTolRect*)((byte*)this._pNativeBuffer + 1072 + axisId * 1032 + offset);
                *(int*)pRect = tolRectList[index].Left;
                *(int*)((byte*)pRect + 4) = tolRectList[index].Right;
                *(int*)((byte*)pRect + 8) = tolRectList[index].Top;
                *(int*)((byte*)pRect + 12) = tolRectList[index].Bottom;
                *(short*)((byte*)pRect + 16) = tolRectList[index].Type;
                *(short*)((byte*)pRect + 18) = tolRectList[index].Attr;
                *(short*)((byte*)pRect + 20) = (short)index;
                short padIndex = 0;
                do
                {
                    *((sbyte*)pRect + padIndex + 22) = 0;
                    padIndex += 1;
                }
                while (padIndex < 60);
                *(int*)((byte*)pRect + 82) = tolRectList[index].FlagsExt_for_HMI;
                index++;
                offset += 86;
            }
            while (offset < 1032);
            // Example: axisId 2 writes the resolution at 400 + 2 × 112 = 624. Only stroke and
            // force are set, from tolResolutionInfoList[0].
            TTolResolutionInfo* pResolution = (TTolResolutionInfo*)((byte*)this._pNativeBuffer + 400 + axisId * 112);
            *(double*)pResolution = tolResolutionInfoList[0].ResolutionStroke;
            *(double*)((byte*)pResolution + 8) = tolResolutionInfoList[0].ResolutionForce;
        }
        /// <summary>
        /// Writes nParamsCount records of 80 bytes each from offset 7264, which is where six axis
        /// blocks of rects end (1072 + 6 × 1032). Example: 3 parameters fill bytes 7264 to 7503. A
        /// count of zero or less writes nothing, and a count larger than the list throws
        /// IndexOutOfRangeException.
        /// </summary>
        public unsafe void FillTolContainerStream_Params(InputPar[] inputParamList, int nParamsCount)
        {
            int index = 0;
            if (0 < nParamsCount)
            {
                int offset = 0;
                do
                {
                    // Uses the same 16-byte layout as InputPar: the double at 0 and the ints at 8
                    // and 12. The remaining bytes of each record are left as they were.
                    TInputPar* pParam = (TInputPar*)((byte*)this._pNativeBuffer + 7264 + offset);
                    *(double*)pParam = inputParamList[index].CurrentValue;
                    *(int*)((byte*)pParam + 8) = inputParamList[index].ParamID;
                    *(int*)((byte*)pParam + 12) = inputParamList[index].ChoiceIndex_Negativ;
                    index++;
                    offset += 80;
                }
                while (index < nParamsCount);
            }
        }
        public unsafe NativeTolContainerStream* NativeBufferPtr()
        {
            return this._pNativeBuffer;
        }
        /// <summary>
        /// A non-null buffer is passed to NativeModule.pi and the field is nulled, so repeated
        /// disposal and the finalizer do nothing further.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                NativeTolContainerStream* pNativeBuffer = this._pNativeBuffer;
                if (pNativeBuffer != null)
                {
                    NativeModule.pi((void*)pNativeBuffer);
                    this._pNativeBuffer = null;
                    return;
                }
            }
            else
            {
                this.FinalizeNative();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~TolContainerStream()
        {
            this.Dispose(false);
        }
    }
}
