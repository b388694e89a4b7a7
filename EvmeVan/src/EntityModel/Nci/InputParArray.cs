/*
 * Holds a native buffer of consecutive 80-byte parameter records, taken from NativeModule.pg at a
 * byte size the caller chooses, and fills it from managed InputPar objects. The number of record
 * slots is always size / 80. Each fill method copies CurrentValue, ParamID and ChoiceIndex_Negativ
 * of every list entry into the matching slot, using the same offsets InputPar uses.
 * NativeBufferPtr hands the filled buffer to native code, and disposal passes it to
 * NativeModule.pi once and nulls the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
	public class InputParArray : IDisposable
	{
		private unsafe NativeInputParArray* _pNativeBuffer;

		/// <summary>
		/// This byte size alone decides how many 80-byte slots the fill methods write; the length
		/// of the list passed in plays no part.
		/// </summary>
		private int _nNativeBufferSizeInBytes;

		/// <summary>
		/// sizeInBytes is cast to uint, so a negative value becomes a very large size.
		/// </summary>
		public unsafe InputParArray(int sizeInBytes)
		{
			void* pMemory = NativeModule.pg((uint)sizeInBytes);
			this._pNativeBuffer = (NativeInputParArray*)pMemory;
			NativeModule.memcpy_s(pMemory, (uint)sizeInBytes, pMemory, (uint)sizeInBytes);
			this._nNativeBufferSizeInBytes = sizeInBytes;
		}

		/// <summary>
		/// Copies sizeInBytes bytes from pNativeBuffer, which must therefore be at least that long.
		/// </summary>
		public unsafe InputParArray(NativeInputParArray* pNativeBuffer, int sizeInBytes)
		{
			void* pMemory = NativeModule.pg((uint)sizeInBytes);
			this._pNativeBuffer = (NativeInputParArray*)pMemory;
			NativeModule.memcpy_s(pMemory, (uint)sizeInBytes, (void*)pNativeBuffer, (uint)sizeInBytes);
			this._nNativeBufferSizeInBytes = sizeInBytes;
		}

		private unsafe void ReleaseNative()
		{
			NativeInputParArray* pNativeBuffer = this._pNativeBuffer;

			if (pNativeBuffer != null)
			{
				NativeModule.pi((void*)pNativeBuffer);
				this._pNativeBuffer = null;
			}
		}

		private unsafe void FinalizeNative()
		{
			NativeInputParArray* pNativeBuffer = this._pNativeBuffer;

			if (pNativeBuffer != null)
			{
				NativeModule.pi((void*)pNativeBuffer);
				this._pNativeBuffer = null;
			}
		}

		/// <summary>
		/// Example: a 240-byte buffer gives count 3, so inputParamList[0], [1] and [2] land at
		/// offsets 0, 80 and 160. A list shorter than count throws IndexOutOfRangeException partway
		/// through, and entries beyond count are ignored. A size below 80 gives count 0, and then
		/// nothing is written.
		/// </summary>
		public unsafe void FillInputParArray(InputPar[] inputParamList)
		{
			int count = this._nNativeBufferSizeInBytes / 80;
			InputPar inputPar;
			InputPar[] inputPars = new InputPar[count];
			int i = 0;
			if (0 < count)
			{
				int offset = 0;
				do
				{
					// Only the first 16 bytes of each slot are written: the double at 0 and the
					// ints at 8 and 12. Bytes 16 to 79 keep whatever the buffer already held.
					TInputPar* pParam = (TInputPar*)((byte*)this._pNativeBuffer + offset);
					*(double*)pParam = inputParamList[i].CurrentValue;
					*(int*)((byte*)pParam + 8) = inputParamList[i].ParamID;
					*(int*)((byte*)pParam + 12) = inputParamList[i].ChoiceIndex_Negativ;
					inputPar = new InputPar(pParam);
					inputPars[i] = inputPar;
					i++;
					offset += 80;
				}
				while (i < count);
			}
		}

		/// <summary>
		/// Writes exactly the same slots and offsets as FillInputParArray, with the same count rule
		/// and the same list-length requirement.
		/// </summary>
		public unsafe void FillInputParStream(InputPar[] inputParamList)
		{
			int count = this._nNativeBufferSizeInBytes / 80;
			InputPar inputPar;
			InputPar[] inputPars = new InputPar[count];
			int i = 0;
			if (0 < count)
			{
				int offset = 0;
				do
				{
					TInputPar* pParam = (TInputPar*)((byte*)this._pNativeBuffer + offset);
					*(double*)pParam = inputParamList[i].CurrentValue;
					*(int*)((byte*)pParam + 8) = inputParamList[i].ParamID;
					*(int*)((byte*)pParam + 12) = inputParamList[i].ChoiceIndex_Negativ;
					inputPar = new InputPar(pParam);
					inputPars[i] = inputPar;
					i++;
					offset += 80;
				}
				while (i < count);
			}
		}

		public unsafe NativeInputParArray* NativeBufferPtr()
		{
			return this._pNativeBuffer;
		}

		/// <summary>
		/// A non-null buffer is passed to NativeModule.pi and the field is nulled, so a later
		/// Dispose or the finalizer skips it.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				NativeInputParArray* pNativeBuffer = this._pNativeBuffer;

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

		~InputParArray()
		{
			this.Dispose(false);
		}
	}
}
