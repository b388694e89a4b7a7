using System;

//--- Module für Klasse CrvLibrary --- Start

namespace EvmeVan.Utilities.Nci
{
    // Lädt eine Kurven-Bibliothek der Steuerung und sucht ihre Funktion
    internal static class CrvLibrary
    {
        // Returns the library handle, or null when the library or its function is missing.
        internal static unsafe HINSTANCE__* Load(string libraryName, string functionName, out void* pFunc)
        {
            HINSTANCE__* hLibrary;
            pFunc = null;
            using (StringConvA library = new StringConvA(libraryName)) {
                hLibrary = Module1.LoadLibraryA(library.NativeTypePtr());
            }
            if (hLibrary == null) {
                return null;
            }
            using (StringConvA function = new StringConvA(functionName)) {
                pFunc = Module1.GetProcAddress(hLibrary, function.NativeTypePtr());
            }
            if (pFunc == null) {
                Module1.FreeLibrary(hLibrary);
                return null;
            }
            return hLibrary;
        }
    }
}

//--- Module für Klasse CrvLibrary --- End

//--- Module für Klasse CrvConverter (Laden und Aufruf der Konverter-Bibliothek) --- Start

namespace EvmeVan.Utilities.Nci
{
    // Wandelt eine Kurvendatei über die Konverter-Bibliothek der Steuerung in Text
    public partial class CrvConverter
    {
        private const string LibraryName = "Crv2Text.dll";

        private unsafe void* m_pFunc;   // int __stdcall Crv2Text(const char* curveFilePath, int decSeparator)

        public unsafe void Initialize()
        {
            if (m_hCrv2Text == null) {
                m_hCrv2Text = CrvLibrary.Load(LibraryName, "Crv2Text", out m_pFunc);
                if (m_hCrv2Text == null) {
                    throw new CrvConverterException(-1, LibraryName + " could not be loaded");
                }
            }
        }

        public unsafe void ShowCurve(string curveFilePath, int decSeparator)
        {
            if (m_pFunc == null) {
                throw new CrvConverterException(-1, LibraryName + " is not loaded");
            }
            int res;
            using (StringConvA path = new StringConvA(curveFilePath)) {
                res = ((delegate* unmanaged[Stdcall]<sbyte*, int, int>)m_pFunc)(path.NativeTypePtr(), decSeparator);
            }
            if (res < 0) {
                throw new CrvConverterException(res);
            }
        }
    }
}

//--- Module für Klasse CrvConverter --- End

//--- Module für Klasse CrvFileViewer (Laden und Aufruf der Viewer-Bibliothek) --- Start

namespace EvmeVan.Utilities.Nci
{
    // Zeigt Kurven- und Toleranzdateien über die Viewer-Bibliothek der Steuerung an
    public partial class CrvFileViewer
    {
        private const string LibraryName = "CrvFileViewer.dll";

        private unsafe void* m_pFunc;   // int __stdcall ShowCurve(const char* commandLine)

        public unsafe void Initialize()
        {
            if (m_hCrv2Text == null) {
                m_hCrv2Text = CrvLibrary.Load(LibraryName, "ShowCurve", out m_pFunc);
                if (m_hCrv2Text == null) {
                    throw new CrvFileViewerException(-1, LibraryName + " could not be loaded");
                }
            }
        }

        public unsafe void ShowCurve(string commandLine)
        {
            if (m_pFunc == null) {
                throw new CrvFileViewerException(-1, LibraryName + " is not loaded");
            }
            int res;
            using (StringConvA arguments = new StringConvA(commandLine)) {
                res = ((delegate* unmanaged[Stdcall]<sbyte*, int>)m_pFunc)(arguments.NativeTypePtr());
            }
            if (res < 0) {
                throw new CrvFileViewerException(res);
            }
        }
    }
}

//--- Module für Klasse CrvFileViewer --- End
