/*
 * Wrapper for a native tolerance-rect container pointer that follows the same dispose pattern as
 * the other Nci wrappers. Its constructor assigns no buffer, so NativeBufferPtr returns null and
 * disposal finds nothing to hand to NativeModule.delete.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
	public class TolRectContainer : IDisposable
	{
		private unsafe TTolRectsContainer* _pNativeBuffer;

		private int _nNativeBufferSizeInBytes;

		public unsafe TolRectContainer()
		{

		}

		private unsafe void ReleaseNative()
		{
			TTolRectsContainer* pNativeBuffer = this._pNativeBuffer;

			if (pNativeBuffer != null)
			{
				NativeModule.delete((void*)pNativeBuffer);
				this._pNativeBuffer = null;
			}
		}

		private unsafe void FinalizeNative()
		{
			TTolRectsContainer* pNativeBuffer = this._pNativeBuffer;

			if (pNativeBuffer != null)
			{
				NativeModule.delete((void*)pNativeBuffer);
				this._pNativeBuffer = null;
			}
		}

		public void FillTolResolutionInfoArrayC(TolResolutionInfo[] tolResolutionInfoList)
		{
			TolResolutionInfo[] infos = new TolResolutionInfo[6];
		}

		public unsafe TTolRectsContainer* NativeBufferPtr()
		{
			return this._pNativeBuffer;
		}

		/// <summary>
		/// true goes through ReleaseNative and false through FinalizeNative. Both pass a non-null
		/// pointer to NativeModule.delete and null the field, so a second call does nothing.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseNative();
				return;
			}
			this.FinalizeNative();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		~TolRectContainer()
		{
			this.Dispose(false);
		}
	}
}
