// Stand-in for the native press-control communication library (PRIP client API) and the few Win32 calls
// that its C++/CLI wrapper (part 004) makes. No press control and no native library exist here:
// every call that would reach a press control answers with the library's failure (a negative PRIP error
// code, false or zero), so a PRIP connection reports that no press answers. Nothing is loaded from disk.
// The memory and string helpers (inherited from NativeModule) work for real.
using PripNative;

public class Module1 : NativeModule
{
    // PRIP error codes the stand-in answers with (see PRIP_ERR in 004).
    private const int PRIP_E_NOT_CONNECTED = -4;
    private const int PRIP_E_NOT_ONLINE = -11;
    private const int PRIP_E_NODATA = -15;

    #region Network

    public static int Prip_GetCltVersion()
    {
        return 0;
    }

    public static unsafe int Prip_GetSrvVersion(PRMTCALL_CTX* ctx, int* serverResult)
    {
        *serverResult = PRIP_E_NOT_CONNECTED;
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Prip_StartNetworkEx(sbyte* server, int cltCategory)
    {
        return PRIP_E_NOT_ONLINE;
    }

    public static unsafe int Prip_StartNetworkExEx(sbyte* server, int cltCategory, int flags)
    {
        return PRIP_E_NOT_ONLINE;
    }

    public static int Prip_StopNetwork(int serverHandle)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Prip_SetInOperationFlag(PRMTCALL_CTX* ctx, int flag)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    #endregion

    #region System

    public static unsafe int Sys_GetConnStatus(PRMTCALL_CTX* ctx)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Sys_GetZentanorStatus(PRMTCALL_CTX* ctx)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Sys_GetZentanorSysTime(PRMTCALL_CTX* ctx, _SYSTEMTIME* sysTime)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Sys_GetUserAccessLevel(PRMTCALL_CTX* ctx, sbyte* buffer, int bufferSize)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Sys_GetUserName(PRMTCALL_CTX* ctx, sbyte* buffer, int bufferSize)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Sys_GetWorkPieceIdent(PRMTCALL_CTX* ctx, int axisNumber, TWorkpieceIds* workpieceIds)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Sys_GetDataCollectionDisableMask(PRMTCALL_CTX* ctx, int axisNumber, tSPSData* plcData)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Sys_GetFxDataCollectionDisableMask(PRMTCALL_CTX* ctx, int axisNumber, tSPSData* plcData)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static bool DataCollDisableMask_IsObserverDisabled(int mask)
    {
        return false;
    }

    public static bool DataCollDisableMask_IsOKCurveDisabled(int mask)
    {
        return false;
    }

    public static bool DataCollDisableMask_IsNOKCurveDisabled(int mask)
    {
        return false;
    }

    #endregion

    #region Project, drives, data sets

    public static unsafe int Prj_GetDriveMap(PRMTCALL_CTX* ctx, TMapDrv* mapDrv)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Prj_GetProjectSetup(PRMTCALL_CTX* ctx, TProjectSetup* projectSetup)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe bool TDrvPara_IsActive(TDrvPara* drvPara)
    {
        return false;
    }

    public static unsafe bool TDrvPara_HasPDA(TDrvPara* drvPara)
    {
        return false;
    }

    public static unsafe int TDrvPara_GetModuleType(TDrvPara* drvPara)
    {
        return 0;
    }

    public static unsafe int Ds_GetDatasetPackage(PRMTCALL_CTX* ctx, int datasetNumber, void* buffer, int bufferSize)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int DsPkg_ExtrLinkInfo(void* package, int packageSize, TDatasetSetup* datasetSetup)
    {
        return PRIP_E_NODATA;
    }

    public static unsafe int DsPkg_ExtrPar(void* package, int packageSize, void* buffer, int bufferSize)
    {
        return PRIP_E_NODATA;
    }

    public static unsafe int DsPkg_ExtrTol(void* package, int packageSize, int axisNumber, NativeToleranceStream* buffer, int bufferSize)
    {
        return PRIP_E_NODATA;
    }

    #endregion

    #region Input parameters

    public static unsafe int Inpar_GetInTextArraySize(PRMTCALL_CTX* ctx)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Inpar_GetInTextArrayEx(PRMTCALL_CTX* ctx, TInputTextTransferData* array, int count)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe bool TInputTextTransferData_IsGlobal(TInputTextTransferData* data)
    {
        return false;
    }

    public static unsafe bool TInputTextTransferData_IsAxisRelated(TInputTextTransferData* data)
    {
        return false;
    }

    public static unsafe int TInputTextTransferData_GetAxis(TInputTextTransferData* data)
    {
        return PRIP_E_NODATA;
    }

    public static unsafe int Inpar_GetChoiceList(PRMTCALL_CTX* ctx, int parameterId, sbyte* buffer, int bufferSize)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Inpar_GetParFile(PRMTCALL_CTX* ctx, int datasetNumber, void* buffer, int bufferSize)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Inpar_SetParamValue(PRMTCALL_CTX* ctx, int datasetNumber, int paramId, double paramValue)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Par_SetInputParamList(PRMTCALL_CTX* ctx, TInputPar* inputParamList, int paramCount)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int SetParameters_1(PRMTCALL_CTX* ctx, NativeInputParArray* paraStream)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    #endregion

    #region Tolerances

    public static unsafe int Tol_SetTolRectList(PRMTCALL_CTX* ctx, TTolRect* tolRectArray, int tolCount, int axisNr)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Tol_GetTolFile(PRMTCALL_CTX* ctx, int datasetNumber, int axisNumber, NativeToleranceStream* buffer, int bufferSize)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Tol_GetToleranceResultScaledExt(PRMTCALL_CTX* ctx, int axisNumber, TToleranceResultScaledExt* result)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int SetTolerances(PRMTCALL_CTX* ctx, TTolResolutionInfo* tolResolutionInfoList, int axisCount, TTolRect* tolRectArray, int tolCount, int axisNr)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int SetTolerances_1(PRMTCALL_CTX* ctx, NativeTolContainerStream* tolContainerStream)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int SetTolerancesAndParameters(PRMTCALL_CTX* ctx, TInputPar* inputParamList, int paramCount)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int SetTolerancesAndParameters_NT(PRMTCALL_CTX* ctx, TInputPar* inputParamList, int paramCount, NativeTolContainerStream* tolContainerStream)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe bool TTolRectEx_IsActive(TTolRect* tolRect)
    {
        return false;
    }

    public static unsafe bool TTolRectEx_IsFTol(TTolRect* tolRect)
    {
        return false;
    }

    public static unsafe bool TTolRectEx_IsSTol(TTolRect* tolRect)
    {
        return false;
    }

    public static unsafe bool TTolRectEx_IsValidOnWorkStroke(TTolRect* tolRect)
    {
        return false;
    }

    public static unsafe bool TTolRectEx_IsValidOnBackStroke(TTolRect* tolRect)
    {
        return false;
    }

    public static unsafe bool TTolRectEx_IsLogicInverted(TTolRect* tolRect)
    {
        return false;
    }

    #endregion

    #region Observers, PLC, curves, events

    public static unsafe int Obs_GetCountObsDefs(PRMTCALL_CTX* ctx)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Obs_GetObsDefs(PRMTCALL_CTX* ctx, ObserverDef* obsDefs, int count)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Obs_CalcObsValsEx(tSPSData* plcData, ObserverDef* obsDefs, int count, ObserverValueEx* obsValues, int* summarizedQuality)
    {
        return PRIP_E_NODATA;
    }

    public static unsafe int Plc_GetSPSMem(PRMTCALL_CTX* ctx, tSPSData* plcData, int* serverResult)
    {
        *serverResult = PRIP_E_NOT_CONNECTED;
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Crv_GetCrvStrmByIndex(PRMTCALL_CTX* ctx, int axisNumber, int idxOffs, byte* buffer, int bufferSize)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Evt_ReadEvtBlockEx(PRMTCALL_CTX* ctx, PRCEVT_EX* events, int maxEventCount)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    public static unsafe int Evt_AckEvtEx(int serverHandle, PRCEVT_EX* zentanorEvent)
    {
        return PRIP_E_NOT_CONNECTED;
    }

    #endregion

    #region Win32

    /// <summary>The curve converter and viewer libraries belong to the press-control library: none can be loaded.</summary>
    public static unsafe HINSTANCE__* LoadLibraryA(sbyte* fileName)
    {
        return null;
    }

    /// <summary>
    /// Gives null for any module and name; Win32 GetProcAddress returns the address of an export
    /// the module has, and null only when the lookup fails.
    /// </summary>
    public static unsafe void* GetProcAddress(HINSTANCE__* module, sbyte* procName)
    {
        return null;
    }

    /// <summary>
    /// Gives 0 for any handle; Win32 FreeLibrary returns nonzero when it frees the module and 0
    /// only on failure, so every call here reads as failed.
    /// </summary>
    public static unsafe int FreeLibrary(HINSTANCE__* module)
    {
        return 0;
    }

    #endregion
}
