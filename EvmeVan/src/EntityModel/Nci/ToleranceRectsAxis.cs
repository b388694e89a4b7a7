/*
 * Holds an unmanaged TToleranceRects pointer and hands it to callers through NativeTypePtr;
 * Dispose() follows the standard pattern, forwarding to the virtual overload.
 */
using System;

namespace EvmeVan.EntityModel.Nci
{
    public class ToleranceRectsAxis : IDisposable
    {
        private unsafe TToleranceRects* _pNativeType;

        #region Construction & Destruction

        public ToleranceRectsAxis()
        {
        }

        #endregion
        #region NativeType

        /// <summary>
        /// Returns the raw pointer itself, so callers address the same native memory.
        /// </summary>
        public unsafe TToleranceRects* NativeTypePtr()
        {
            return this._pNativeType;
        }

        #endregion
        #region Implements IDisposable

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from running since disposal already happened.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
