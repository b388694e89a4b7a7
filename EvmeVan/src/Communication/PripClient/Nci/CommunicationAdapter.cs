/*
 * Wraps native client calls for starting and stopping the network, project and drive setup, input
 * texts, observer definitions, dataset packages, tolerance rectangle flags, event acknowledgement
 * and workpiece identification. Calls returning a code throw CommunicationAdapterException on a
 * negative value. The TDrvPara_, TTolRectEx_, DataCollDisableMask_ and two TInputTextTransferData
 * flag helpers return the native answer unchecked. Variable-length lists are read in two steps: a
 * count query, then a fill into a Module1.pg buffer that is wrapped element by element. Axis-free
 * overloads forward -1 as the axis number.
 */
using EvmeVan.Utilities.Nci;
using PripNative;

namespace EvmeVan.Communication.PripClient.Nci
{
    public partial class CommunicationAdapter : ICommunicationAdapter
    {
        public virtual unsafe int Prip_StartNetworkEx(string server, ClientCategory cltCategory)
        {
            // StringConvA supplies the server name as a native string pointer; the throw sits
            // inside the using block, so it is disposed on the error path too.
            using (StringConvA stringConvA = new StringConvA(server))
            {
                int res = Module1.Prip_StartNetworkEx(stringConvA.NativeTypePtr(), (int)cltCategory);

                if (res >= 0)
                {
                    return res;
                }

                throw new CommunicationAdapterException(res);
            }
        }

        public virtual unsafe int Prip_StartNetworkExEx(string server, ClientCategory cltCategory, int nFlags)
        {
            using (StringConvA stringConvA = new StringConvA(server))
            {
                // Same as Prip_StartNetworkEx, with nFlags passed through unchanged.
                int res = Module1.Prip_StartNetworkExEx(stringConvA.NativeTypePtr(), (int)cltCategory, nFlags);

                if (res >= 0)
                {
                    return res;
                }

                throw new CommunicationAdapterException(res);
            }
        }

        public virtual void Prip_StopNetwork(int serverHandle)
        {
            // Takes a plain handle instead of a call context; a negative result throws.
            int res = Module1.Prip_StopNetwork(serverHandle);
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
        }

        public virtual unsafe EntityModel.Nci.MapDrv Prj_GetDriveMap(PrmtCallCtx ctx)
        {
            int res;
            // Created first and filled in place by the native call through its native pointer; on
            // a negative result it is dropped and the call throws.
            EntityModel.Nci.MapDrv o = new EntityModel.Nci.MapDrv();
            res = Module1.Prj_GetDriveMap(ctx.NativeTypePtr(), o.NativeTypePtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return o;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool TDrvPara_IsActive(EntityModel.Nci.DrvPara drvPara)
        {
            // Returns the native answer directly, with no error check; the TDrvPara_ helpers read
            // only the given structure and need no call context.
            return Module1.TDrvPara_IsActive(drvPara.NativeTypePtr());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool TDrvPara_HasPDA(EntityModel.Nci.DrvPara drvPara)
        {
            return Module1.TDrvPara_HasPDA(drvPara.NativeTypePtr());
        }

        public virtual unsafe int TDrvPara_GetModuleType(EntityModel.Nci.DrvPara drvPara)
        {
            return Module1.TDrvPara_GetModuleType(drvPara.NativeTypePtr());
        }

        public virtual unsafe EntityModel.Nci.ProjectSetup Prj_GetProjectSetup(PrmtCallCtx ctx)
        {
            int res;
            EntityModel.Nci.ProjectSetup o = new EntityModel.Nci.ProjectSetup();
            res = Module1.Prj_GetProjectSetup(ctx.NativeTypePtr(), o.NativeTypePtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return o;
        }

        public virtual unsafe EntityModel.Nci.InputTextTransferData[] Inpar_GetInTextArrayEx(PrmtCallCtx ctx)
        {
            // First step: ask how many input texts exist; a negative count is an error code.
            int count = Module1.Inpar_GetInTextArraySize(ctx.NativeTypePtr());
            if (count < 0)
            {
                throw new CommunicationAdapterException(count);
            }
            EntityModel.Nci.InputTextTransferData[] array2;
            if (count > 0)
            {
                // Byte size at a 5528-byte stride, so 2 texts give 11056 bytes. 776947 is the
                // largest count whose size fits in 32 unsigned bits. The int product turns
                // negative above 388473, but the uint cast restores it; a larger count passes -1,
                // which the cast makes uint.MaxValue.
                int length = (count <= 776947) ? (count * 5528) : -1;
                TInputTextTransferData* array = (TInputTextTransferData*)Module1.pg((uint)length);
                // Second step: the fill call gets the count from the first step, so the buffer
                // size and the count agree.
                int res = Module1.Inpar_GetInTextArrayEx(ctx.NativeTypePtr(), array, count);
                if (res < 0)
                {
                    Module1.pi((void*)array);
                    throw new CommunicationAdapterException(res);
                }
                array2 = new EntityModel.Nci.InputTextTransferData[count];
                int i = 0;
                if (0 < count)
                {
                    TInputTextTransferData* ptr2 = array;
                    do
                    {
                        EntityModel.Nci.InputTextTransferData inputTextTransferData = new EntityModel.Nci.InputTextTransferData(ptr2);
                        array2[i] = inputTextTransferData;
                        i++;
                        // Advances by the same 5528-byte stride used to size the buffer, wrapping
                        // each native entry in order.
                        ptr2 = (TInputTextTransferData*)((byte*)ptr2 + 5528);
                    }
                    while (i < count);
                }
                Module1.pi((void*)array);
            }
            else
            {
                // With zero texts the fill call is skipped and an empty array is returned.
                array2 = new EntityModel.Nci.InputTextTransferData[0];
            }
            return array2;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool InputTextTransferData_IsGlobal(EntityModel.Nci.InputTextTransferData inputTextTransferData)
        {
            return Module1.TInputTextTransferData_IsGlobal(inputTextTransferData.NativeTypePtr());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool InputTextTransferData_IsAxisRelated(EntityModel.Nci.InputTextTransferData inputTextTransferData)
        {
            return Module1.TInputTextTransferData_IsAxisRelated(inputTextTransferData.NativeTypePtr());
        }

        public virtual unsafe int InputTextTransferData_GetAxis(EntityModel.Nci.InputTextTransferData inputTextTransferData)
        {
            int result = Module1.TInputTextTransferData_GetAxis(inputTextTransferData.NativeTypePtr());
            // Unlike the two flag helpers above, the axis query treats a negative result as an
            // error.
            if (result < 0)
            {
                throw new CommunicationAdapterException(result);
            }
            return result;
        }

        public virtual unsafe EntityModel.Nci.ObserverDef[] Obs_GetObsDefs(PrmtCallCtx ctx)
        {
            int countObsDefs = Module1.Obs_GetCountObsDefs(ctx.NativeTypePtr());
            if (countObsDefs < 0)
            {
                throw new CommunicationAdapterException(countObsDefs);
            }
            EntityModel.Nci.ObserverDef[] array2;
            if (countObsDefs > 0)
            {
                // Same sizing as for the input texts, at a 616-byte stride: 6972349 is the largest
                // count whose size fits in 32 unsigned bits, and 3 definitions give 1848 bytes.
                int length = (countObsDefs <= 6972349) ? (countObsDefs * 616) : -1;
                ObserverDef* array = (ObserverDef*)Module1.pg((uint)length);
                int res = Module1.Obs_GetObsDefs(ctx.NativeTypePtr(), array, countObsDefs);
                if (res < 0)
                {
                    Module1.pi((void*)array);
                    throw new CommunicationAdapterException(res);
                }
                array2 = new EntityModel.Nci.ObserverDef[countObsDefs];
                int i = 0;
                if (0 < countObsDefs)
                {
                    ObserverDef* ptr = array;
                    do
                    {
                        EntityModel.Nci.ObserverDef observerDef = new EntityModel.Nci.ObserverDef(ptr);
                        array2[i] = observerDef;
                        i++;
                        // The 616-byte stride matches the packing in Obs_CalcObsValsEx, so these
                        // definitions can be handed back there.
                        ptr = (ObserverDef*)((byte*)ptr + 616);
                    }
                    while (i < countObsDefs);
                }
                Module1.pi((void*)array);
            }
            else
            {
                array2 = new EntityModel.Nci.ObserverDef[0];
            }
            return array2;
        }

        public virtual unsafe EntityModel.Nci.DatasetPackageStream Ds_GetDatasetPackage(PrmtCallCtx ctx, int datasetNumber)
        {
            EntityModel.Nci.DatasetPackageStream datasetPackageStream = new EntityModel.Nci.DatasetPackageStream();
            // Writes into the stream's own native buffer with capacity 102400, the value of
            // MaxStreamSizeInBytes. On success the byte count becomes CurrentSize, which the
            // DsPkg_ extraction methods later pass as the package length.
            int result = Module1.Ds_GetDatasetPackage(ctx.NativeTypePtr(), datasetNumber, (void*)datasetPackageStream.NativeBufferPtr(), 102400);
            if (result >= 0)
            {
                datasetPackageStream.CurrentSize = result;
                return datasetPackageStream;
            }
            throw new CommunicationAdapterException(result);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool TTolRectEx_IsActive(EntityModel.Nci.ToleranceRect toleranceRect)
        {
            // The TTolRectEx_ helpers return the native flags of one rectangle directly, without
            // error check or call context.
            return Module1.TTolRectEx_IsActive(toleranceRect.NativeTypePtr());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool TTolRectEx_IsFTol(EntityModel.Nci.ToleranceRect toleranceRect)
        {
            return Module1.TTolRectEx_IsFTol(toleranceRect.NativeTypePtr());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool TTolRectEx_IsSTol(EntityModel.Nci.ToleranceRect toleranceRect)
        {
            return Module1.TTolRectEx_IsSTol(toleranceRect.NativeTypePtr());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool TTolRectEx_IsValidOnWorkStroke(EntityModel.Nci.ToleranceRect toleranceRect)
        {
            return Module1.TTolRectEx_IsValidOnWorkStroke(toleranceRect.NativeTypePtr());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool TTolRectEx_IsValidOnBackStroke(EntityModel.Nci.ToleranceRect toleranceRect)
        {
            return Module1.TTolRectEx_IsValidOnBackStroke(toleranceRect.NativeTypePtr());
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool TTolRectEx_IsLogicInverted(EntityModel.Nci.ToleranceRect toleranceRect)
        {
            return Module1.TTolRectEx_IsLogicInverted(toleranceRect.NativeTypePtr());
        }

        public virtual unsafe void Evt_AckEvtEx(PrmtCallCtx ctx, ZentanorEvtEx zentanorEvent)
        {
            // Passes ctx.ServerHandle instead of the context's native pointer that the other calls
            // use.
            int result = Module1.Evt_AckEvtEx(ctx.ServerHandle, zentanorEvent.NativeTypePtr());
            if (result < 0)
            {
                throw new CommunicationAdapterException(result);
            }
        }

        public virtual EvmeVan.EntityModel.Nci.WorkpieceIds Sys_GetWorkPieceIdent(PrmtCallCtx ctx)
        {
            return this.Sys_GetWorkPieceIdent(ctx, -1);
        }

        /// <summary>
        /// Fills a new WorkpieceIds in place; the axis-free overload above reaches this with -1.
        /// </summary>
        public virtual unsafe EntityModel.Nci.WorkpieceIds Sys_GetWorkPieceIdent(PrmtCallCtx ctx, int axisNumber)
        {
            int res;
            EntityModel.Nci.WorkpieceIds o = new EntityModel.Nci.WorkpieceIds();
            res = Module1.Sys_GetWorkPieceIdent(ctx.NativeTypePtr(), axisNumber, o.NativeTypePtr());
            if (res < 0)
            {
                throw new CommunicationAdapterException(res);
            }
            return o;
        }

        public virtual int Sys_GetDataCollectionDisableMask(PrmtCallCtx ctx, EntityModel.Nci.SPSData plcData)
        {
            return this.Sys_GetDataCollectionDisableMask(ctx, -1, plcData);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool DataCollDisableMask_IsObserverDisabled(int mask)
        {
            // The mask helpers test an int already returned by Sys_GetDataCollectionDisableMask or
            // its Fx variant, so they take no call context and have no error check.
            return Module1.DataCollDisableMask_IsObserverDisabled(mask);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool DataCollDisableMask_IsOKCurveDisabled(int mask)
        {
            return Module1.DataCollDisableMask_IsOKCurveDisabled(mask);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool DataCollDisableMask_IsNOKCurveDisabled(int mask)
        {
            return Module1.DataCollDisableMask_IsNOKCurveDisabled(mask);
        }

        public virtual unsafe int Prip_SetInOperationFlag(PrmtCallCtx ctx, int flag)
        {
            // A non-negative native result is returned unchanged; a negative one throws.
            int result = Module1.Prip_SetInOperationFlag(ctx.NativeTypePtr(), flag);

            if (result < 0)
            {
                throw new CommunicationAdapterException(result);
            }

            return result;
        }

        public virtual int Sys_GetFxDataCollectionDisableMask(PrmtCallCtx ctx, EntityModel.Nci.SPSData plcData)
        {
            // Uses the three-argument overload in the other part of the class, with -1 as the axis
            // and the caller's PLC data.
            return this.Sys_GetFxDataCollectionDisableMask(ctx, -1, plcData);
        }
    }
}
