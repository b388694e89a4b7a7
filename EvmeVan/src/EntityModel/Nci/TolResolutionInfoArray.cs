/*
 * Owns a native buffer, typed as NativeTolResolutionInfoArray, whose byte size the caller chooses.
 * The buffer is obtained from NativeModule.pg and exposed through NativeBufferPtr for native
 * calls. The second constructor fills it by copying an existing native buffer. Dispose passes the
 * buffer to NativeModule.pi and nulls the pointer, and the finalizer does the same only when
 * Dispose was never called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
	public class TolResolutionInfoArray : IDisposable
	{
		private unsafe NativeTolResolutionInfoArray* _pNativeBuffer;

		private int _nNativeBufferSizeInBytes;


		/// <summary>
		/// sizeInBytes is cast to uint, so a negative value turns into a very large request.
		/// </summary>
		public unsafe TolResolutionInfoArray(int sizeInBytes)
		{
			void* pMemory = NativeModule.pg((uint)sizeInBytes);
			this._pNativeBuffer = (NativeTolResolutionInfoArray*)pMemory;
			NativeModule.memcpy_s(pMemory, (uint)sizeInBytes, pMemory, (uint)sizeInBytes);
			this._nNativeBufferSizeInBytes = sizeInBytes;
		}
  
		/// <summary>
		/// Copies sizeInBytes bytes from pNativeBuffer, which must be at least that long.
		/// </summary>
		public unsafe TolResolutionInfoArray(NativeTolResolutionInfoArray* pNativeBuffer, int sizeInBytes)
		{
			void* pMemory = NativeModule.pg((uint)sizeInBytes);
			this._pNativeBuffer = (NativeTolResolutionInfoArray*)pMemory;
			NativeModule.memcpy_s(pMemory, (uint)sizeInBytes, (void*)pNativeBuffer, (uint)sizeInBytes);
			this._nNativeBufferSizeInBytes = sizeInBytes;
		}

		private unsafe void ReleaseNative()
		{
			NativeTolResolutionInfoArray* pNativeBuffer = this._pNativeBuffer;

			if (pNativeBuffer != null)
			{
				NativeModule.pi((void*)pNativeBuffer);
				this._pNativeBuffer = null;
			}
		}

		private unsafe void FinalizeNative()
		{
			NativeTolResolutionInfoArray* pNativeBuffer = this._pNativeBuffer;

			if (pNativeBuffer != null)
			{
				NativeModule.pi((void*)pNativeBuffer);
				this._pNativeBuffer = null;
			}
		}

		public void FillTolResolutionInfoArray(TolResolutionInfo[] tolResolutionInfoList)
		{
			TolResolutionInfo[] infos = new TolResolutionInfo[6];
		}

		public unsafe NativeTolResolutionInfoArray* NativeBufferPtr()
		{
			return this._pNativeBuffer;
		}

		/// <summary>
		/// Nulling the field after NativeModule.pi makes a second Dispose a no-op.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				NativeTolResolutionInfoArray* pNativeBuffer = this._pNativeBuffer;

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

		/// <summary>
		/// Runs only if Dispose was skipped, because Dispose calls GC.SuppressFinalize.
		/// </summary>
		~TolResolutionInfoArray()
		{
			this.Dispose(false);
		}
	}
}
