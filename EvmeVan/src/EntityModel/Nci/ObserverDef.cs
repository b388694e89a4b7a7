using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using EvmeVan.Utilities.Nci;

namespace EvmeVan.EntityModel.Nci
{
    public class ObserverDef : IDisposable
    {
        private unsafe PripNative.ObserverDef* _pNativeType;    // Observer properties definition


        /// <summary> Constructor. </summary>
        /// <remarks> Original declaration was <code>ObserverDef(ObserverDef*)</code>. </remarks> 
        public unsafe ObserverDef(PripNative.ObserverDef* pNativeType)
        {
            void* dest = (void*)Module1.@new(616u);
            _pNativeType = (PripNative.ObserverDef*)dest;
            Module1.memcpy_s(dest, 616u, (void*)pNativeType, 616u);
        }

        ~ObserverDef()
        {
            Dispose(false);
        }



        private unsafe void DestroyNativeType()
        {
            PripNative.ObserverDef* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }

        private unsafe void FinalizeNativeType()
        {
            PripNative.ObserverDef* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }


        /// <summary> Returns the identifier of the force observer or stroke observer.</summary>
        public unsafe int Id
        {
            get
            {
                return (int)((int*)(_pNativeType))[0];
            }
        }

        /// <summary> Returns the zero based axis number of the Stroke Observer.</summary>
        public unsafe int ZeroBasedAxisNumber
        {
            get
            {
                return ((int*)(_pNativeType))[135];
            }
        }

        /// <summary> Returns the scale of the stroke observer.</summary>
        public unsafe double Scale
        {
            get
            {
                return ((double*)(_pNativeType))[66];
            }
        }

        /// <summary> Returns the name of the force observer or stroke observer.</summary>
        public unsafe String Name
        {
            get
            {
                StringConvA str = new StringConvA((sbyte*)((byte*)_pNativeType + 4));

                string result;
                try
                {
                    result = str.ManagedType();
                }
                finally
                {
                    ((IDisposable)str).Dispose();
                }

                return result;
            }
        }

        /// <summary> Returns the dimension unit of the force observer or stroke observer.</summary>
        public unsafe String DimensionUnit
        {
            get
            {
                StringConvA str = new StringConvA((sbyte*)((byte*)_pNativeType + 260));

                string result;

                try
                {
                    result = str.ManagedType();
                }
                finally
                {
                    ((IDisposable)str).Dispose();
                }

                return result;
            }
        }

        /// <summary> Returns the Observer Type.</summary>
        public unsafe ObserverType Type
        {
            get
            {
                return (ObserverType)((int*)(_pNativeType))[134];
            }
        }

        /// <summary> Returns the has minimum flag.</summary>
        public unsafe bool HasMinimum
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (int)((int*)((double*)(_pNativeType) + 65))[0] != 0;
            }
        }

        /// <summary> Returns the has maximum flag.</summary>
        public unsafe bool HasMaximum
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return ((int*)((double*)(_pNativeType) + 65))[1] != 0;
            }
        }

        /// <summary> Returns the group identifier of the Observer.</summary>
        public unsafe int GroupId
        {
            get
            {
                return (int)((int*)(_pNativeType))[136];
            }
        }



        /// <summary> Returns the value of native type pointer.</summary>
        /// <remarks>Original Declaration was <code>ObserverDef* NativeTypePtr()</code>.</remarks> 
        public unsafe PripNative.ObserverDef* NativeTypePtr()
        {
            return (PripNative.ObserverDef*)_pNativeType;
        }

    
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                PripNative.ObserverDef* pNative = _pNativeType;
                if (pNative != null)
                {
                    _pNativeType = null;
                    Module1.delete((void*)pNative);
                }
            }
            else
            {
                FinalizeNativeType();
            }
        }

        /// <summary> Destructor.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
