//--- Modul für Klasse StringConvA --- Start

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.Utilities.Nci
{
    /// <summary>
    /// Converts strings in two directions. Built from a managed string, it owns an ANSI copy in
    /// unmanaged memory made by Marshal.StringToHGlobalAnsi. Built from a native pointer, it holds
    /// only a managed copy and owns no native memory, so Dispose then does nothing.
    /// </summary>
    class StringConvA : IDisposable
    {
        private unsafe SByte* _pNativeType;
        private string _managedType;

        /// <summary>
        /// ManagedType stays null in this mode, and the native copy lives until Dispose frees it
        /// with Marshal.FreeHGlobal. A null string yields a null pointer, which Dispose skips.
        /// </summary>
        public unsafe StringConvA(string s) 
        {
            IntPtr tmpPtr = Marshal.StringToHGlobalAnsi(s);
            _pNativeType = (SByte*)tmpPtr.ToPointer();
            _managedType = null;
        }

        /// <summary>
        /// Copies the null-terminated bytes into a managed string right away, so the source buffer
        /// may be freed afterwards; NativeTypePtr returns null in this mode.
        /// </summary>
        public unsafe StringConvA(SByte* pNativeType) 
        {
            _pNativeType = null;
            _managedType = new string(pNativeType);
        }

        // Deklaration des Destruktors
        private unsafe void Destructor() 
        {
            SByte* val = _pNativeType;
            if (val != null) {
                IntPtr pNativeType = new IntPtr(val);
                Marshal.FreeHGlobal(pNativeType);
                _pNativeType = null;
            }
        }
        
        private unsafe void Finalize() 
        {
            SByte* val = _pNativeType;
            if (val != null) {
                IntPtr pNativeType = new IntPtr(val);
                Marshal.FreeHGlobal(pNativeType);
                _pNativeType = null;
            }
        }

        /// <summary>
        /// Valid only until Dispose frees the block.
        /// </summary>
        public unsafe SByte* NativeTypePtr() 
        {
            return _pNativeType;
        }
        
        /// <summary>
        /// Returns null for instances built from a managed string.
        /// </summary>
        public string ManagedType() 
        {
            return _managedType;
        }
        
        /// <summary>
        /// Both branches release the HGlobal block once and null the pointer, so a second Dispose
        /// is harmless.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
        {
            if (disposing) {
                SByte* val = _pNativeType;
                if (val != null) {
                    IntPtr pNativeType = new IntPtr(val);
                    Marshal.FreeHGlobal(pNativeType);
                    _pNativeType = null;
                }
            }
            else {
                Finalize();
            }
        }
        
        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

//--- Modul für Klasse StringConvA --- End

//--- Module für Klasse CrvConverterException --- Start

namespace EvmeVan.Utilities.Nci
{

    public class CrvConverterException : Exception
    {
        /// <summary>
        /// Set to 0 by the constructors that take no code.
        /// </summary>
        private int _errorCode;

        public CrvConverterException(int errorCode) 
        {
            _errorCode = errorCode;
        }

        public CrvConverterException(int errorCode, string message) : base(message)
        {
            _errorCode = errorCode;
        }

        public CrvConverterException(string message) : base(message)
        {
            _errorCode = 0;
        }

        public CrvConverterException()
        {
            _errorCode = 0;
        }
        
        public int ErrorCode 
        {
            get
            {
                return _errorCode;
            }
        }
    }
}

//--- Module für Klasse CrvConverterException --- End

//--- Module für Klasse CrvConverter --- Start

namespace EvmeVan.Utilities.Nci
{
    
    public partial class CrvConverter : IDisposable
    {
        /// <summary>
        /// Module handle released with FreeLibrary; null means there is nothing to release, as
        /// right after construction.
        /// </summary>
        private unsafe HINSTANCE__* m_hCrv2Text;
        
        public unsafe CrvConverter()
        {
            m_hCrv2Text = null;
        }
        
        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            if (m_hCrv2Text != null) {
                m_pFunc = null;
                Module1.FreeLibrary(m_hCrv2Text);
                m_hCrv2Text = null;
            }
        }
        
        private unsafe void Finalize()
        {
            if (m_hCrv2Text != null) {
                m_pFunc = null;
                Module1.FreeLibrary(m_hCrv2Text);
                m_hCrv2Text = null;
            }
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // m_pFunc is reset together with the handle release. The handle is nulled after
            // FreeLibrary, so repeated Dispose calls skip the release.
            if (disposing) {
                if (m_hCrv2Text != null) {
                    m_pFunc = null;
                    Module1.FreeLibrary(m_hCrv2Text);
                    m_hCrv2Text = null;
                }
            }
            else {
                Finalize();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

//--- Module für Klasse CrvConverter --- End

//--- Module für Klasse CrvFileViewerException --- Start

namespace EvmeVan.Utilities.Nci
{
    
    public class CrvFileViewerException : Exception
    {
        /// <summary>
        /// Stays 0 unless a constructor receives an error code.
        /// </summary>
        private int _errorCode;
        public CrvFileViewerException(int errorCode)
        {
            _errorCode = errorCode;
        }
        public CrvFileViewerException(int errorCode, string message) : base(message)
        {
            _errorCode = errorCode;
        }
        public CrvFileViewerException(string message) : base(message)
        {
            _errorCode = 0;
        }
        public CrvFileViewerException()
        {
            _errorCode = 0;
        }
        
        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
        }
    }
}

//--- Module für Klasse CrvFileViewerException --- End

//--- Module für Klasse CrvFileViewer --- Start

namespace EvmeVan.Utilities.Nci
{
    
    public partial class CrvFileViewer : IDisposable
    {
        /// <summary>
        /// Same handle rule as in CrvConverter: null until set, then freed and nulled by Dispose.
        /// </summary>
        private unsafe HINSTANCE__* m_hCrv2Text;
        
        public unsafe CrvFileViewer()
        {
            m_hCrv2Text = null;
        }
        
        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            if (m_hCrv2Text != null) {
                m_pFunc = null;
                Module1.FreeLibrary(m_hCrv2Text);
                m_hCrv2Text = null;
            }
        }
        
        private unsafe void Finalize()
        {
            if (m_hCrv2Text != null) {
                m_pFunc = null;
                Module1.FreeLibrary(m_hCrv2Text);
                m_hCrv2Text = null;
            }
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                // Clears m_pFunc alongside the handle release; nulling the handle keeps a second
                // Dispose from calling FreeLibrary again.
                if (m_hCrv2Text != null) {
                    m_pFunc = null;
                    Module1.FreeLibrary(m_hCrv2Text);
                    m_hCrv2Text = null;
                }
            }
            else {
                Finalize();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

//--- Module für Klasse CrvFileViewer --- End
