/*
 * Holds a native buffer of consecutive 86-byte tolerance-rect records from NativeModule.pg, fills
 * it from managed ToleranceRect objects and exposes it through NativeBufferPtr.
 * ExtractBinaryContent_1 writes twelve records of fixed values into the buffer and returns a
 * byte-for-byte managed copy of them. FileName stores only the last path segment it is given.
 * Disposal passes the buffer to NativeModule.pi once and nulls the pointer.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
	public class TolRectStream : IDisposable
	{
		private unsafe NativeTolRectStream* _pNativeBuffer;

		private int _nNativeBufferSizeInBytes;

		private string _fileName;

		/// <summary>
		/// Clears every byte so that slots the fill methods never reach read as 0.
		/// </summary>
		public unsafe TolRectStream(int sizeInBytes)
		{
			void* pMemory = NativeModule.pg((uint)sizeInBytes);
			this._pNativeBuffer = (NativeTolRectStream*)pMemory;
			for (int n = 0; n < sizeInBytes; n++)
			{
				((byte*)pMemory)[n] = 0;
			}
			this._nNativeBufferSizeInBytes = sizeInBytes;
		}

		/// <summary>
		/// Copies sizeInBytes bytes from pNativeBuffer, which must be at least that long.
		/// </summary>
		public unsafe TolRectStream(NativeTolRectStream* pNativeBuffer, int sizeInBytes)
		{
			void* pMemory = NativeModule.pg((uint)sizeInBytes);
			this._pNativeBuffer = (NativeTolRectStream*)pMemory;
			NativeModule.memcpy_s(pMemory, (uint)sizeInBytes, (void*)pNativeBuffer, (uint)sizeInBytes);
			this._nNativeBufferSizeInBytes = sizeInBytes;
		}

		private unsafe void ReleaseNative()
		{
			NativeTolRectStream* pNativeBuffer = this._pNativeBuffer;

			if (pNativeBuffer != null)
			{
				NativeModule.pi((void*)pNativeBuffer);
				this._pNativeBuffer = null;
			}
		}

		private unsafe void FinalizeNative()
		{
			NativeTolRectStream* pNativeBuffer = this._pNativeBuffer;

			if (pNativeBuffer != null)
			{
				NativeModule.pi((void*)pNativeBuffer);
				this._pNativeBuffer = null;
			}
		}

		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				// Path.GetFileName drops the directory part: "dir\rects.tol" is stored as
				// "rects.tol", and null stays null.
				this._fileName = Path.GetFileName(value);
			}
		}

		public ToleranceRect[] ExtractBinaryContent()
		{
			ToleranceRect[] result = new ToleranceRect[12];
			return result;
		}

		/// <summary>
		/// count = size / 86. For example, a 1032-byte buffer gives 12 rects at offsets 0, 86, …,
		/// 946, and tolRectList needs at least count entries. Each rect gets its slot index at +20
		/// and the int at +82 set to 1.
		/// </summary>
		public unsafe void FillTolRectArray(ToleranceRect[] tolRectList)
		{
			int count = this._nNativeBufferSizeInBytes / 86;
			ToleranceRect toleranceRect;
			ToleranceRect[] rects = new ToleranceRect[count];
			int i = 0;
			if (0 < count)
			{
				int offset = 0;
				do
				{
					TTolRect* pRect = (TTolRect*)((byte*)this._pNativeBuffer + offset);
					*(int*)pRect = tolRectList[i].Left;
					*(int*)((byte*)pRect + 4) = tolRectList[i].Right;
					*(int*)((byte*)pRect + 8) = tolRectList[i].Top;
					*(int*)((byte*)pRect + 12) = tolRectList[i].Bottom;
					*(short*)((byte*)pRect + 16) = tolRectList[i].Type;
					*(short*)((byte*)pRect + 18) = tolRectList[i].Attr;
					*(short*)((byte*)pRect + 20) = (short)i;
					short padIndex = 0;
					do
					{
						*((sbyte*)pRect + padIndex + 22) = 0;
						padIndex += 1;
					}
					while (padIndex < 60);
					*(int*)((byte*)pRect + 82) = 1;
					toleranceRect = new ToleranceRect(pRect);
					rects[i] = toleranceRect;
					i++;
					offset += 86;
				}
				while (i < count);
			}
		}

		/// <summary>
		/// Overwrites the first 1032 bytes of the buffer, so the buffer must be at least that
		/// large. Twelve rects with identical fixed values are written, differing only in the index
		/// at +20.
		/// </summary>
		public unsafe byte[] ExtractBinaryContent_1()
		{
			TTolRect* pRect;
			byte[] content = new byte[1032];
			int index = 0;
			int offset = 0;
			do
			{
				pRect = (TTolRect*)((byte*)this._pNativeBuffer + offset);
				*(int*)pRect = 5000;
				*(int*)((byte*)pRect + 4) = 5200;
				*(int*)((byte*)pRect + 8) = 2000;
				*(int*)((byte*)pRect + 12) = 1000;
				*(short*)((byte*)pRect + 16) = 1;
				*(short*)((byte*)pRect + 18) = 144;
				*(short*)((byte*)pRect + 20) = (short)index;
				short padIndex = 0;
				do
				{
					*((sbyte*)pRect + padIndex + 22) = 0;
					padIndex += 1;
				}
				while (padIndex < 60);
				*(int*)((byte*)pRect + 82) = 1;
				// Copies the 86 bytes just written into content at the same offset, so the
				// returned array mirrors the buffer layout exactly.
				for (int b = 0; b < 86; b++)
				{
					content[offset + b] = *((byte*)pRect + b);
				}
				index++;
				offset += 86;
			}
			while (offset < 1032);
			return content;
		}

		public unsafe NativeTolRectStream* NativeBufferPtr()
		{
			return this._pNativeBuffer;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				NativeTolRectStream* pNativeBuffer = this._pNativeBuffer;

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

		~TolRectStream()
		{
			this.Dispose(false);
		}
	}
}
