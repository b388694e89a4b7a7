// Stand-in for the native structs of the press-control communication library (PRIP) that part 004 wraps.
// The wrapper reads and writes these structs only at raw byte offsets, so each one here is an opaque block
// of the byte size that 004 allocates for it (Module1.@new / pg) and no field of its own.
// Global namespace, as the C++ types are; names as 004 refers to them.
using System.Runtime.InteropServices;

/// <summary>Call context: +0 server handle, +4 timeout.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
public struct PRMTCALL_CTX { }

/// <summary>Event: +0 category (bit 31 = needs confirmation), +4 wParam, +8 lParam.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
public struct PRCEVT_EX { }

/// <summary>Win32 SYSTEMTIME: year, month, day of week, day, hour, minute, second, milliseconds (8 x ushort).</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct _SYSTEMTIME { }

[StructLayout(LayoutKind.Sequential, Size = 2372)]
public struct TMapDrv { }

[StructLayout(LayoutKind.Sequential, Size = 328)]
public struct TDrvPara { }

[StructLayout(LayoutKind.Sequential, Size = 5216)]
public struct TProjectSetup { }

[StructLayout(LayoutKind.Sequential, Size = 900)]
public struct TDatasetSetup { }

[StructLayout(LayoutKind.Sequential, Size = 5528)]
public struct TInputTextTransferData { }


[StructLayout(LayoutKind.Sequential, Size = 352)]
public struct TToleranceResultScaledExt { }

[StructLayout(LayoutKind.Sequential, Size = 86)]
public struct TTolRect { }

[StructLayout(LayoutKind.Sequential, Size = 112)]
public struct TTolResolutionInfo { }

[StructLayout(LayoutKind.Sequential, Size = 1024)]
public struct TWorkpieceIds { }

[StructLayout(LayoutKind.Sequential, Size = 13680)]
public struct tSPSData { }

[StructLayout(LayoutKind.Sequential, Size = 28)]
public struct TInputParamRaw { }

[StructLayout(LayoutKind.Sequential, Size = 80)]
public struct TInputPar { }

// Never allocated by 004 (only held as pointers) or of variable length (allocated with the size 004 is given):
// no size of their own.
public struct TToleranceRects { }

public struct TTolRectsContainer { }

public struct NativeToleranceStream { }

public struct NativeTolRectStream { }

public struct NativeTolContainerStream { }

public struct NativeTolResolutionInfoArray { }

public struct NativeInputParArray { }

/// <summary>Win32 module handle.</summary>
public struct HINSTANCE__ { }

// The native observer structs have the simple names of their wrapper classes in EvmeVan.EntityModel.Nci;
// in the global namespace they would shadow those classes for every user of the wrappers, so they stand here.
namespace PripNative
{
    /// <summary>Native observer definition (wrapped by EvmeVan.EntityModel.Nci.ObserverDef).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 616)]
    public struct ObserverDef { }

    /// <summary>Native observer value (wrapped by EvmeVan.EntityModel.Nci.ObserverValueEx).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    public struct ObserverValueEx { }
}
