/*
 * Wraps native client calls and turns each native result code into a return value, or into a
 * thrown CommunicationAdapterException when it is negative. Blocks of native output are read in
 * one of two ways. Fixed buffers from Module1.pg are wrapped into stream objects and then passed
 * to Module1.pi. Structures from Module1.@new are wrapped and then passed to Module1.delete.
 * Managed input arrays go the other way: CopyToNativeArray packs them end to end, the native call
 * reads them, and the array goes to Module1.pi before the result is checked.
 */
using System;
using EvmeVan.Utilities.Nci;
using PripNative;

namespace EvmeVan.Communication.PripClient.Nci
{
    // Versions, status and user, and the process data (parameters, tolerances, events, curves, PLC memory, observer
    // values) of the adapter: each member calls the native function of its name.
    public partial class CommunicationAdapter
    {
        /// <summary>
        /// Capacity in bytes that each stream call is told its buffer has; Ds_GetDatasetPackage in
        /// the other part of the class passes the same value, 102400, as a literal.
        /// </summary>
        private const int MaxStreamSizeInBytes = 102400;    // buffer for streams read from the server
        /// <summary>
        /// Size of each stackalloc text buffer, also passed to the native call as its capacity; the
        /// buffer exists on the stack only for the duration of the call.
        /// </summary>
        private const int MaxTextLength = 4096;             // buffer for texts read from the server

        public virtual int Prip_GetCltVersion()
        {
            // Needs no call context; a non-negative result is the version value itself, and a
            // negative one is an error code.
            int res = Module1.Prip_GetCltVersion();
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe int Prip_GetSrvVersion(PrmtCallCtx ctx, out int serverResult)
        {
            int srvResult;
            int res = Module1.Prip_GetSrvVersion(ctx.NativeTypePtr(), &srvResult);
            // serverResult is copied from the local before the error check, so it is set even when
            // the method then throws.
            serverResult = srvResult;
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe ConnStat Sys_GetConnStatus(PrmtCallCtx ctx)
        {
            int res = Module1.Sys_GetConnStatus(ctx.NativeTypePtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            // The non-negative code is cast straight to ConnStat; a value with no named member
            // still passes through unchanged.
            return (ConnStat)res;
        }

        public virtual unsafe int Sys_GetZentanorStatus(PrmtCallCtx ctx)
        {
            int res = Module1.Sys_GetZentanorStatus(ctx.NativeTypePtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe ValueType Sys_GetZentanorSysTime(PrmtCallCtx ctx)
        {
            _SYSTEMTIME sysTime;
            int res = Module1.Sys_GetZentanorSysTime(ctx.NativeTypePtr(), &sysTime);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            // The _SYSTEMTIME fields are read as consecutive ushorts in the Win32 order: year,
            // month, day of week, day, hour, minute, second, millisecond. Index 2, the day of
            // week, is skipped because DateTime derives it. The DateTime is returned boxed as
            // ValueType.
            ushort* st = (ushort*)&sysTime;
            return new DateTime(st[0], st[1], st[3], st[4], st[5], st[6], st[7]);
        }

        public virtual unsafe string Sys_GetUserAccessLevel(PrmtCallCtx ctx)
        {
            // The native call writes a text of at most MaxTextLength bytes into this stack buffer;
            // StringConvA turns it into a managed string and is disposed on leaving the using
            // block.
            sbyte* buffer = stackalloc sbyte[MaxTextLength];
            int res = Module1.Sys_GetUserAccessLevel(ctx.NativeTypePtr(), buffer, MaxTextLength);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            using (StringConvA stringConvA = new StringConvA(buffer))
            {
                return stringConvA.ManagedType();
            }
        }

        public virtual unsafe string Sys_GetUserName(PrmtCallCtx ctx)
        {
            sbyte* buffer = stackalloc sbyte[MaxTextLength];
            int res = Module1.Sys_GetUserName(ctx.NativeTypePtr(), buffer, MaxTextLength);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            using (StringConvA stringConvA = new StringConvA(buffer))
            {
                return stringConvA.ManagedType();
            }
        }

        public virtual unsafe int Sys_GetDataCollectionDisableMask(PrmtCallCtx ctx, int axisNumber, EntityModel.Nci.SPSData plcData)
        {
            // The mask itself comes back as the non-negative result; plcData is passed through its
            // native pointer, and the DataCollDisableMask_ helpers in the other part of the class
            // test the mask.
            int res = Module1.Sys_GetDataCollectionDisableMask(ctx.NativeTypePtr(), axisNumber, plcData.NativeTypePtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe int Sys_GetFxDataCollectionDisableMask(PrmtCallCtx ctx, int axisNumber, EntityModel.Nci.SPSData plcData)
        {
            int res = Module1.Sys_GetFxDataCollectionDisableMask(ctx.NativeTypePtr(), axisNumber, plcData.NativeTypePtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual int Sys_GetFxDataCollectionDisableMask(PrmtCallCtx ctx)
        {
            return this.Sys_GetFxDataCollectionDisableMask(ctx, -1);
        }

        /// <summary>
        /// Supplies a fresh SPSData that lives only for this call and is disposed afterwards, for
        /// callers without PLC data of their own; the ctx-only overload reaches this with axis -1.
        /// </summary>
        public virtual int Sys_GetFxDataCollectionDisableMask(PrmtCallCtx ctx, int axisNumber)
        {
            using (EntityModel.Nci.SPSData plcData = new EntityModel.Nci.SPSData())
            {
                return this.Sys_GetFxDataCollectionDisableMask(ctx, axisNumber, plcData);
            }
        }

        public virtual unsafe string Inpar_GetChoiceList(PrmtCallCtx ctx, int parameterId)
        {
            sbyte* buffer = stackalloc sbyte[MaxTextLength];
            int res = Module1.Inpar_GetChoiceList(ctx.NativeTypePtr(), parameterId, buffer, MaxTextLength);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            using (StringConvA stringConvA = new StringConvA(buffer))
            {
                return stringConvA.ManagedType();
            }
        }

        public virtual unsafe EntityModel.Nci.ParameterValueStream Inpar_GetParFile(PrmtCallCtx ctx, int datasetNumber)
        {
            // The native result, whether a size or an error code, goes straight into
            // ToParameterValueStream, which handles both cases and the buffer.
            void* buffer = Module1.pg((uint)MaxStreamSizeInBytes);
            return ToParameterValueStream(buffer, Module1.Inpar_GetParFile(ctx.NativeTypePtr(), datasetNumber, buffer, MaxStreamSizeInBytes));
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool Inpar_SetParamValue(PrmtCallCtx ctx, int datasetNumber, int paramID, double paramValue)
        {
            int res = Module1.Inpar_SetParamValue(ctx.NativeTypePtr(), datasetNumber, paramID, paramValue);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            // Never returns false: success gives true and any negative result throws; the U1
            // attribute marshals the bool as a single byte.
            return true;
        }

        public virtual unsafe void Par_SetInputParamList(PrmtCallCtx ctx, EntityModel.Nci.InputPar[] inputParamList, int paramCount)
        {
            // Only the first paramCount elements are copied, so paramCount must not exceed the
            // array length. The array goes to Module1.pi before the result check, so it is
            // released on the throw path too.
            TInputPar* array = CopyToNativeArray(inputParamList, paramCount);
            int res = Module1.Par_SetInputParamList(ctx.NativeTypePtr(), array, paramCount);
            Module1.pi((void*)array);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
        }

        public virtual unsafe int SetParameters_1(PrmtCallCtx ctx, EntityModel.Nci.InputParArray paraStream)
        {
            // The parameters travel as the InputParArray's own native buffer instead of a packed
            // copy.
            int res = Module1.SetParameters_1(ctx.NativeTypePtr(), paraStream.NativeBufferPtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe EntityModel.Nci.DatasetSetup DsPkg_ExtrLinkInfo(EntityModel.Nci.DatasetPackageStream datasetPackageStream)
        {
            // Structure of fixed size 900 from Module1.@new. It goes to Module1.delete on the
            // error path, and otherwise after the managed DatasetSetup has been built from it.
            TDatasetSetup* datasetSetup = (TDatasetSetup*)Module1.@new(900u);
            // Needs no call context; only the first CurrentSize bytes of the package buffer, as
            // set by Ds_GetDatasetPackage, are handed to the native side.
            int res = Module1.DsPkg_ExtrLinkInfo((void*)datasetPackageStream.NativeBufferPtr(), datasetPackageStream.CurrentSize, datasetSetup);
            if (res < 0)
            {
                Module1.delete((void*)datasetSetup);
                throw new CommunicationAdapterException(res);
            }
            EntityModel.Nci.DatasetSetup o = new EntityModel.Nci.DatasetSetup(datasetSetup);
            Module1.delete((void*)datasetSetup);
            return o;
        }

        public virtual unsafe EntityModel.Nci.ParameterValueStream DsPkg_ExtrPar(EntityModel.Nci.DatasetPackageStream datasetPackageStream)
        {
            void* buffer = Module1.pg((uint)MaxStreamSizeInBytes);
            return ToParameterValueStream(buffer, Module1.DsPkg_ExtrPar((void*)datasetPackageStream.NativeBufferPtr(), datasetPackageStream.CurrentSize, buffer, MaxStreamSizeInBytes));
        }

        public virtual unsafe EntityModel.Nci.ToleranceStream DsPkg_ExtrTol(EntityModel.Nci.DatasetPackageStream datasetPackageStream, int axisNumber)
        {
            // Same stream pattern as the parameter extraction, but the per-axis tolerance stream
            // is wrapped by ToToleranceStream.
            NativeToleranceStream* buffer = (NativeToleranceStream*)Module1.pg((uint)MaxStreamSizeInBytes);
            return ToToleranceStream(buffer, Module1.DsPkg_ExtrTol((void*)datasetPackageStream.NativeBufferPtr(), datasetPackageStream.CurrentSize, axisNumber, buffer, MaxStreamSizeInBytes));
        }

        public virtual unsafe void Tol_SetTolRectList(PrmtCallCtx ctx, EntityModel.Nci.ToleranceRect[] tolRectArray, int tolCount, int axisNr)
        {
            TTolRect* array = CopyToNativeArray(tolRectArray, tolCount);
            int res = Module1.Tol_SetTolRectList(ctx.NativeTypePtr(), array, tolCount, axisNr);
            Module1.pi((void*)array);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
        }

        public virtual unsafe EntityModel.Nci.ToleranceStream Tol_GetTolFile(PrmtCallCtx ctx, int datasetNumber, int axisNumber)
        {
            NativeToleranceStream* buffer = (NativeToleranceStream*)Module1.pg((uint)MaxStreamSizeInBytes);
            return ToToleranceStream(buffer, Module1.Tol_GetTolFile(ctx.NativeTypePtr(), datasetNumber, axisNumber, buffer, MaxStreamSizeInBytes));
        }

        public virtual unsafe EntityModel.Nci.ToleranceResultScaledExt Tol_GetToleranceResultScaledExt(PrmtCallCtx ctx, int axisNumber)
        {
            // Same @new/delete pattern as DsPkg_ExtrLinkInfo, here with a structure of size 352.
            TToleranceResultScaledExt* result = (TToleranceResultScaledExt*)Module1.@new(352u);
            int res = Module1.Tol_GetToleranceResultScaledExt(ctx.NativeTypePtr(), axisNumber, result);
            if (res < 0)
            {
                Module1.delete((void*)result);
                throw new CommunicationAdapterException(res);
            }
            EntityModel.Nci.ToleranceResultScaledExt o = new EntityModel.Nci.ToleranceResultScaledExt(result);
            Module1.delete((void*)result);
            return o;
        }

        public virtual unsafe int SetTolerances(PrmtCallCtx ctx, EntityModel.Nci.TolResolutionInfo[] tolResoltuionInfoList, int axisCount, EntityModel.Nci.ToleranceRect[] tolRectArray, int tolCount, int axisNr)
        {
            // One 112-byte slot per axis, and entry i is copied to offset i * 112; for example,
            // axis index 2 lands at byte 224. axisCount must not exceed the list length.
            TTolResolutionInfo* infos = (TTolResolutionInfo*)Module1.pg((uint)(axisCount * 112));
            for (int i = 0; i < axisCount; i++)
            {
                Module1.memcpy_s((byte*)infos + i * 112, 112u, (void*)tolResoltuionInfoList[i].NativeTypePtr(), 112u);
            }
            TTolRect* rects = CopyToNativeArray(tolRectArray, tolCount);
            int res = Module1.SetTolerances(ctx.NativeTypePtr(), infos, axisCount, rects, tolCount, axisNr);
            // Both native arrays go to Module1.pi before the result check, so neither is left
            // behind when the method throws.
            Module1.pi((void*)rects);
            Module1.pi((void*)infos);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe int SetTolerances_1(PrmtCallCtx ctx, EntityModel.Nci.TolContainerStream tolContainerStream)
        {
            int res = Module1.SetTolerances_1(ctx.NativeTypePtr(), tolContainerStream.NativeBufferPtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe int SetTolerancesAndParameters(PrmtCallCtx ctx, EntityModel.Nci.InputPar[] inputParamList, int paramCount)
        {
            TInputPar* array = CopyToNativeArray(inputParamList, paramCount);
            int res = Module1.SetTolerancesAndParameters(ctx.NativeTypePtr(), array, paramCount);
            Module1.pi((void*)array);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe int SetTolerancesAndParameters_NT(PrmtCallCtx ctx, EntityModel.Nci.InputPar[] inputParamList, int paramCount, EntityModel.Nci.TolContainerStream tolContainerStream)
        {
            TInputPar* array = CopyToNativeArray(inputParamList, paramCount);
            // The parameter list is packed into a native array, while the tolerances travel as the
            // container's own native buffer.
            int res = Module1.SetTolerancesAndParameters_NT(ctx.NativeTypePtr(), array, paramCount, tolContainerStream.NativeBufferPtr());
            Module1.pi((void*)array);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return res;
        }

        public virtual unsafe ZentanorEvtEx[] Evt_ReadEvtBlockEx(PrmtCallCtx ctx, int maxEventCount)
        {
            // Room for maxEventCount events of ZentanorEvtEx.NativeSize bytes each; the native
            // call returns how many it actually wrote.
            PRCEVT_EX* array = (PRCEVT_EX*)Module1.pg((uint)(maxEventCount * ZentanorEvtEx.NativeSize));
            int count = Module1.Evt_ReadEvtBlockEx(ctx.NativeTypePtr(), array, maxEventCount);
            if (count < 0)
            {
                Module1.pi((void*)array);
                throw new CommunicationAdapterException(count);
            }
            // Only the written events are wrapped. With maxEventCount 10 and a return of 3, the
            // result has 3 elements read at offsets 0, NativeSize and 2 * NativeSize; a return of
            // 0 gives an empty array.
            ZentanorEvtEx[] events = new ZentanorEvtEx[count];
            for (int i = 0; i < count; i++)
            {
                events[i] = new ZentanorEvtEx((PRCEVT_EX*)((byte*)array + i * ZentanorEvtEx.NativeSize));
            }
            Module1.pi((void*)array);
            return events;
        }

        public virtual unsafe EntityModel.Nci.CurveStream Crv_GetCrvStrmByIndex(PrmtCallCtx ctx, int axisNumber, int idxOffs)
        {
            byte* buffer = (byte*)Module1.pg((uint)MaxStreamSizeInBytes);
            // On success res is the number of bytes written into the buffer, not a status.
            int res = Module1.Crv_GetCrvStrmByIndex(ctx.NativeTypePtr(), axisNumber, idxOffs, buffer, MaxStreamSizeInBytes);
            if (res < 0)
            {
                Module1.pi((void*)buffer);
                throw new CommunicationAdapterException(res);
            }
            // The CurveStream is sized to exactly res bytes, and exactly that many bytes are
            // copied into its native buffer before the temporary buffer goes to Module1.pi.
            EntityModel.Nci.CurveStream o = new EntityModel.Nci.CurveStream(res);
            Module1.memcpy_s((void*)o.NativeBufferPtr(), (uint)res, (void*)buffer, (uint)res);
            Module1.pi((void*)buffer);
            // Stamps the local clock time at which the curve was fetched; no time comes from the
            // server here.
            o.CreationTime = DateTime.Now;
            return o;
        }

        public virtual unsafe EntityModel.Nci.SPSData Plc_GetSPSMem(PrmtCallCtx ctx, out int serverResult)
        {
            int srvResult;
            // Created first so the native call can fill it in place through its native pointer;
            // serverResult is set even if the call then throws.
            EntityModel.Nci.SPSData o = new EntityModel.Nci.SPSData();
            int res = Module1.Plc_GetSPSMem(ctx.NativeTypePtr(), o.NativeTypePtr(), &srvResult);
            serverResult = srvResult;
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return o;
        }

        public virtual unsafe EntityModel.Nci.ObserverValueEx[] Obs_CalcObsValsEx(EntityModel.Nci.SPSData plcData, EntityModel.Nci.ObserverDef[] obsDefs, out EntityModel.Nci.QualityObserver summarizedQuality)
        {
            // The number of definitions fixes both native array sizes and the result length; an
            // empty obsDefs gives an empty result.
            int count = obsDefs.Length;
            // Definitions are packed at a 616-byte stride, the same stride Obs_GetObsDefs uses
            // when reading them.
            ObserverDef* defs = (ObserverDef*)Module1.pg((uint)(count * 616));
            for (int i = 0; i < count; i++)
            {
                Module1.memcpy_s((byte*)defs + i * 616, 616u, (void*)obsDefs[i].NativeTypePtr(), 616u);
            }
            // One 104-byte output slot per definition; slot i is read back as the value for
            // obsDefs[i].
            ObserverValueEx* values = (ObserverValueEx*)Module1.pg((uint)(count * 104));
            int quality;
            int res = Module1.Obs_CalcObsValsEx(plcData.NativeTypePtr(), defs, count, values, &quality);
            // The definitions go to Module1.pi right after the call, whatever the result; the
            // value array follows on the error path or after wrapping.
            Module1.pi((void*)defs);
            if (res < 0)
            {
                Module1.pi((void*)values);
                throw new CommunicationAdapterException(res);
            }
            EntityModel.Nci.ObserverValueEx[] result = new EntityModel.Nci.ObserverValueEx[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = new EntityModel.Nci.ObserverValueEx((ObserverValueEx*)((byte*)values + i * 104));
            }
            Module1.pi((void*)values);
            // summarizedQuality is only assigned on success, as a single native quality code cast
            // to QualityObserver.
            summarizedQuality = (EntityModel.Nci.QualityObserver)quality;
            return result;
        }

        // Wraps the stream that a native call has written into the buffer (res = its size) and frees the buffer.
        private static unsafe EntityModel.Nci.ParameterValueStream ToParameterValueStream(void* buffer, int res)
        {
            if (res < 0)
            {
                Module1.pi(buffer);
                throw new CommunicationAdapterException(res);
            }
            // On success res is the stream size in bytes. The stream object is built from the
            // buffer before the buffer reaches Module1.pi, and that order must be kept.
            EntityModel.Nci.ParameterValueStream o = new EntityModel.Nci.ParameterValueStream((EntityModel.Nci.NativeParameterValueStream*)buffer, res);
            Module1.pi(buffer);
            return o;
        }

        /// <summary>
        /// Tolerance counterpart of ToParameterValueStream. A negative res sends the buffer to
        /// Module1.pi and throws; otherwise res is the size wrapped into a ToleranceStream before
        /// the buffer goes to Module1.pi.
        /// </summary>
        private static unsafe EntityModel.Nci.ToleranceStream ToToleranceStream(NativeToleranceStream* buffer, int res)
        {
            if (res < 0)
            {
                Module1.pi((void*)buffer);
                throw new CommunicationAdapterException(res);
            }
            EntityModel.Nci.ToleranceStream o = new EntityModel.Nci.ToleranceStream(buffer, res);
            Module1.pi((void*)buffer);
            return o;
        }

        /// <summary>
        /// Packs the native structures of the first paramCount inputs at an 80-byte stride, so
        /// element 3 lands at byte 240. The caller owns the returned array and must pass it to
        /// Module1.pi after the native call.
        /// </summary>
        private static unsafe TInputPar* CopyToNativeArray(EntityModel.Nci.InputPar[] inputParamList, int paramCount)
        {
            TInputPar* array = (TInputPar*)Module1.pg((uint)(paramCount * 80));
            for (int i = 0; i < paramCount; i++)
            {
                Module1.memcpy_s((byte*)array + i * 80, 80u, (void*)inputParamList[i].NativeTypePtr(), 80u);
            }
            return array;
        }

        /// <summary>
        /// Same packing for tolerance rectangles at an 86-byte stride, so element 2 lands at byte
        /// 172; with a count of zero nothing is copied.
        /// </summary>
        private static unsafe TTolRect* CopyToNativeArray(EntityModel.Nci.ToleranceRect[] tolRectArray, int tolCount)
        {
            TTolRect* array = (TTolRect*)Module1.pg((uint)(tolCount * 86));
            for (int i = 0; i < tolCount; i++)
            {
                Module1.memcpy_s((byte*)array + i * 86, 86u, (void*)tolRectArray[i].NativeTypePtr(), 86u);
            }
            return array;
        }
    }
}
