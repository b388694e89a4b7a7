/*
 * Wraps one 112-byte native resolution record allocated with NativeModule.@new. It exposes
 * ResolutionStroke at offset 0 and ResolutionForce at offset 8 as doubles that are read and
 * written in place. One constructor copies an existing record, and each instance owns its own
 * allocation. Dispose, or the finalizer, returns that allocation to NativeModule.delete once and
 * nulls the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
	public class TolResolutionInfo : IDisposable
	{
		private unsafe TTolResolutionInfo* _pNativeType;

		/// <summary>
		/// Copies all 112 bytes from pNativeType, which must point at a full record. The copy is
		/// independent of the source.
		/// </summary>
		public unsafe TolResolutionInfo(TTolResolutionInfo* pNativeType)
		{
			void* pMemory = NativeModule.@new(112u);
			this._pNativeType = (TTolResolutionInfo*)pMemory;
			NativeModule.memcpy_s(pMemory, 112u, (void*)pNativeType, 112u);
		}

		/// <summary>
		/// The new record's bytes are not given known values here, so assign both properties before
		/// reading them.
		/// </summary>
		public unsafe TolResolutionInfo()
		{
			void* pMemory = NativeModule.@new(112u);
			this._pNativeType = (TTolResolutionInfo*)pMemory;
			NativeModule.memcpy_s(pMemory, 112u, pMemory, 112u);
		}

		private unsafe void ReleaseNative()
		{
			TTolResolutionInfo* pNativeType = this._pNativeType;

			if (pNativeType != null)
			{
				NativeModule.delete((void*)pNativeType);
				this._pNativeType = null;
			}
		}

		private unsafe void FinalizeNative()
		{
			TTolResolutionInfo* pNativeType = this._pNativeType;

			if (pNativeType != null)
			{
				NativeModule.delete((void*)pNativeType);
				this._pNativeType = null;
			}
		}

		public void FillTolResolutionInfo(TolResolutionInfo[] tolResolutionInfoList)
		{
			TolResolutionInfo[] infos = new TolResolutionInfo[6];
		}

		/// <summary>
		/// Both properties dereference _pNativeType without a null check, so they must not be used
		/// after Dispose.
		/// </summary>
		public unsafe double ResolutionStroke
		{
			get
			{
				return *(double*)this._pNativeType;
			}
			set
			{
				*(double*)this._pNativeType = value;
			}
		}

		public unsafe double ResolutionForce
		{
			get
			{
				return *(double*)((byte*)this._pNativeType + 8);
			}
			set
			{
				*(double*)((byte*)this._pNativeType + 8) = value;
			}
		}

		public unsafe TTolResolutionInfo* NativeTypePtr()
		{
			return this._pNativeType;
		}

		/// <summary>
		/// Both branches free the record through NativeModule.delete and null the field, so
		/// repeated calls are harmless.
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

		~TolResolutionInfo()
		{
			this.Dispose(false);
		}
	}
}
