/*
 * Declares the client categories and the interface through which the program talks to a server and
 * handles the data it returns. Methods that take a PrmtCallCtx carry a call context for a server
 * request. The rest work on values already fetched: drive parameters, tolerance rectangles,
 * dataset packages, input text records, event masks and PLC data. Types link the two groups: a
 * DatasetPackageStream from Ds_GetDatasetPackage can feed the DsPkg_Extr methods, and SPSData from
 * Plc_GetSPSMem plus ObserverDef arrays from Obs_GetObsDefs can feed Obs_CalcObsValsEx.
 * Prip_StartNetworkEx returns an int, and Prip_StopNetwork takes an int server handle.
 */
using System;

using EvmeVan.Communication.PripClient.Nci;
using EvmeVan.EntityModel.Nci;

namespace EvmeVan.Communication.PripClient
{
    /// <summary>
    /// Kind of client passed when a connection is started. Every value except eAny is one distinct
    /// bit: 1, 2, 4 up to 256, then 0x8000 (32768, bit 15). Bitwise tests can therefore tell the
    /// categories apart, and eAny, being zero, sets no bit. The enum carries no Flags attribute.
    /// </summary>
    public enum ClientCategory
    {
        eAny = 0,
        ZentanorStudio = 1,
        ZentanorProject = 2,
        Hmi = 4,
        Db = 8,
        Spc = 16,
        OpcSrv = 32,
        UpsService = 64,
        RDOnly = 128,
        FX = 256,
        UniversalReadonly = 0x8000
    }

    /// <summary>
    /// Contract for all server access and result decoding, so callers depend on this interface
    /// rather than on one implementation.
    /// </summary>
    public interface ICommunicationAdapter
    {
        int Prip_GetCltVersion();

        /// <summary>
        /// Reports two results: the int return value and a separate serverResult through the out
        /// parameter. Callers must check both.
        /// </summary>
        int Prip_GetSrvVersion(PrmtCallCtx ctx, out int serverResult);

        int Prip_StartNetworkEx(string server, ClientCategory cltCategory);

        /// <summary>
        /// Same inputs as Prip_StartNetworkEx plus an nFlags integer.
        /// </summary>
        int Prip_StartNetworkExEx(string server, ClientCategory cltCategory, int nFlags);

        void Prip_StopNetwork(int serverHandle);

        ConnStat Sys_GetConnStatus(PrmtCallCtx ctx);

        int Sys_GetZentanorStatus(PrmtCallCtx ctx);

        ValueType Sys_GetZentanorSysTime(PrmtCallCtx ctx);

        EvmeVan.EntityModel.Nci.MapDrv Prj_GetDriveMap(PrmtCallCtx ctx);

        /// <summary>
        /// When called through interop, the U1 attribute carries the bool return as a single byte
        /// rather than the wider default bool form. The same attribute appears on every bool method
        /// below.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool TDrvPara_IsActive(EvmeVan.EntityModel.Nci.DrvPara drvPara);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool TDrvPara_HasPDA(EvmeVan.EntityModel.Nci.DrvPara drvPara);
        
        int TDrvPara_GetModuleType(EvmeVan.EntityModel.Nci.DrvPara drvPara);
        
        EvmeVan.EntityModel.Nci.ProjectSetup Prj_GetProjectSetup(PrmtCallCtx ctx);
        
        EvmeVan.EntityModel.Nci.InputTextTransferData[] Inpar_GetInTextArrayEx(PrmtCallCtx ctx);

        string Inpar_GetChoiceList(PrmtCallCtx ctx, int parameterId);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool InputTextTransferData_IsGlobal(EvmeVan.EntityModel.Nci.InputTextTransferData inputTextTransferData);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool InputTextTransferData_IsAxisRelated(EvmeVan.EntityModel.Nci.InputTextTransferData inputTextTransferData);
        
        int InputTextTransferData_GetAxis(EvmeVan.EntityModel.Nci.InputTextTransferData inputTextTransferData);
        
        EvmeVan.EntityModel.Nci.ObserverDef[] Obs_GetObsDefs(PrmtCallCtx ctx);
        
        EvmeVan.EntityModel.Nci.DatasetPackageStream Ds_GetDatasetPackage(PrmtCallCtx ctx, int datasetNumber);
        
        /// <summary>
        /// The DsPkg_Extr methods take a package stream instead of a call context, so they work on
        /// a package fetched earlier, for example by Ds_GetDatasetPackage.
        /// </summary>
        EvmeVan.EntityModel.Nci.DatasetSetup DsPkg_ExtrLinkInfo(EvmeVan.EntityModel.Nci.DatasetPackageStream datasetPackageStream);
        
        EvmeVan.EntityModel.Nci.ParameterValueStream DsPkg_ExtrPar(EvmeVan.EntityModel.Nci.DatasetPackageStream datasetPackageStream);
        
        EvmeVan.EntityModel.Nci.ParameterValueStream Inpar_GetParFile(PrmtCallCtx ctx, int datasetNumber);
        
        EvmeVan.EntityModel.Nci.ToleranceStream DsPkg_ExtrTol(EvmeVan.EntityModel.Nci.DatasetPackageStream datasetPackageStream, int axisNumber);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool Inpar_SetParamValue(PrmtCallCtx ctx, int datasetNumber, int paramID, double paramValue);

        /// <summary>
        /// The array and its element count are passed separately, so callers must keep tolCount
        /// consistent with tolRectArray; Par_SetInputParamList follows the same pattern.
        /// </summary>
        void Tol_SetTolRectList(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.ToleranceRect[] tolRectArray, int tolCount, int axisNr);

        void Par_SetInputParamList(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.InputPar[] inputParamList, int paramCount);

        int SetTolerancesAndParameters(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.InputPar[] inputParamList, int paramCount);

        /// <summary>
        /// Same as SetTolerancesAndParameters, but also takes tolerance data as a
        /// TolContainerStream.
        /// </summary>
        int SetTolerancesAndParameters_NT(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.InputPar[] inputParamList, int paramCount, EvmeVan.EntityModel.Nci.TolContainerStream tolContainerStream);

        /// <summary>
        /// Takes two arrays, each with its own count (axisCount and tolCount), plus the axis
        /// number.
        /// </summary>
        int SetTolerances(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.TolResolutionInfo[] tolResoltuionInfoList, int axisCount, EvmeVan.EntityModel.Nci.ToleranceRect[] tolRectArray, int tolCount, int axisNr);

        int SetTolerances_1(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.TolContainerStream tolContainerStream);

        int SetParameters_1(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.InputParArray paraStream);

        EntityModel.Nci.ToleranceStream Tol_GetTolFile(PrmtCallCtx ctx, int datasetNumber, int axisNumber);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool TTolRectEx_IsActive(EvmeVan.EntityModel.Nci.ToleranceRect toleranceRect);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool TTolRectEx_IsFTol(EvmeVan.EntityModel.Nci.ToleranceRect toleranceRect);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool TTolRectEx_IsSTol(EvmeVan.EntityModel.Nci.ToleranceRect toleranceRect);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool TTolRectEx_IsValidOnWorkStroke(EvmeVan.EntityModel.Nci.ToleranceRect toleranceRect);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool TTolRectEx_IsValidOnBackStroke(EvmeVan.EntityModel.Nci.ToleranceRect toleranceRect);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool TTolRectEx_IsLogicInverted(EvmeVan.EntityModel.Nci.ToleranceRect toleranceRect);

        /// <summary>
        /// Returns events as an array; each returned ZentanorEvtEx has the type that Evt_AckEvtEx
        /// takes.
        /// </summary>
        EvmeVan.Communication.PripClient.Nci.ZentanorEvtEx[] Evt_ReadEvtBlockEx(PrmtCallCtx ctx, int maxEventCount);
        
        void Evt_AckEvtEx(PrmtCallCtx ctx, EvmeVan.Communication.PripClient.Nci.ZentanorEvtEx zentanorEvent);
        
        EvmeVan.EntityModel.Nci.CurveStream Crv_GetCrvStrmByIndex(PrmtCallCtx ctx, int axisNumber, int idxOffs);
        
        EvmeVan.EntityModel.Nci.ToleranceResultScaledExt Tol_GetToleranceResultScaledExt(PrmtCallCtx ctx, int axisNumber);
        /// <summary>
        /// Like Prip_GetSrvVersion, reports a server result through the out parameter besides the
        /// returned data.
        /// </summary>
        EvmeVan.EntityModel.Nci.SPSData Plc_GetSPSMem(PrmtCallCtx ctx, out int serverResult);
        
        /// <summary>
        /// Needs no call context. It combines PLC data with observer definitions into per-observer
        /// values and returns one summarized quality through the out parameter.
        /// </summary>
        EvmeVan.EntityModel.Nci.ObserverValueEx[] Obs_CalcObsValsEx(EvmeVan.EntityModel.Nci.SPSData plcData, EvmeVan.EntityModel.Nci.ObserverDef[] obsDefs, out EvmeVan.EntityModel.Nci.QualityObserver summarizedQuality);
        
        EvmeVan.EntityModel.Nci.WorkpieceIds Sys_GetWorkPieceIdent(PrmtCallCtx ctx);
        
        /// <summary>
        /// Overload of Sys_GetWorkPieceIdent that also selects an axis.
        /// </summary>
        EvmeVan.EntityModel.Nci.WorkpieceIds Sys_GetWorkPieceIdent(PrmtCallCtx ctx, int axisNumber);
        
        string Sys_GetUserAccessLevel(PrmtCallCtx ctx);
        
        string Sys_GetUserName(PrmtCallCtx ctx);
        
        int Sys_GetDataCollectionDisableMask(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.SPSData plcData);
        
        int Sys_GetDataCollectionDisableMask(PrmtCallCtx ctx, int axisNumber, EvmeVan.EntityModel.Nci.SPSData plcData);
        
        int Sys_GetFxDataCollectionDisableMask(PrmtCallCtx ctx);

        int Sys_GetFxDataCollectionDisableMask(PrmtCallCtx ctx, int axisNumber);

        int Sys_GetFxDataCollectionDisableMask(PrmtCallCtx ctx, EvmeVan.EntityModel.Nci.SPSData plcData);
        
        /// <summary>
        /// Last of four overloads that cover every combination of an optional axis number and
        /// optional PLC data.
        /// </summary>
        int Sys_GetFxDataCollectionDisableMask(PrmtCallCtx ctx, int axisNumber, EvmeVan.EntityModel.Nci.SPSData plcData);

        /// <summary>
        /// These checks take an int mask, such as one returned by the DisableMask methods, and test
        /// it without a server call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool DataCollDisableMask_IsObserverDisabled(int mask);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool DataCollDisableMask_IsOKCurveDisabled(int mask);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool DataCollDisableMask_IsNOKCurveDisabled(int mask);

        int Prip_SetInOperationFlag(PrmtCallCtx ctx, int flag);
    }
}
