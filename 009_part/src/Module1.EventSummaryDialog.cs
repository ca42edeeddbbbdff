/*
 * Backs several configuration and summary dialogs by reading and writing their fields at fixed
 * byte offsets from the dialog pointer, and by reaching managed objects through GCHandle slots
 * stored as 32-bit integers inside native structures. System-check values are loaded from the
 * configuration into dialog fields, checked during data exchange, then rounded and written back to
 * a managed data object on OK. The ion-select and m/z-input grids keep 12-byte and 24-byte items
 * in vector buffers, with helpers to compare, grow, allocate, copy and destroy them. Each
 * ion-select item owns a GCHandle: every copy allocates one and every destroy frees it. The event
 * summary dialog keeps a LoopTimeArray handle and two grid pointers, which it refreshes, resizes
 * and filters by loop-time row.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using RalveBex;

internal partial class Module1 {
    /// <summary>
    /// Maps the six consecutive control IDs 37 to 42 onto InputTerminal1 to InputTerminal6 of the
    /// object that fqo returns for the block at dialog offset 224. For example, resourceID 39 gives
    /// case 2, which sets InputTerminal3. Any other ID changes nothing. selectedValue is cast to
    /// FWInputTerminal unchecked, so the caller must pass a valid member.
    /// </summary>
    internal static unsafe void SetDetectorInputTerminal(CSQCLDlgConfigDetector* dialog, int resourceID, int selectedValue) {
        switch (unchecked(resourceID - 37)) {
        case 0:
            fqo(unchecked((pa*)(checked((nint)dialog) + unchecked((nint)224)))).InputTerminal1 = (RalveBex.Device.FWInputTerminal)selectedValue;
            break;
        case 1:
            fqo(unchecked((pa*)(checked((nint)dialog) + unchecked((nint)224)))).InputTerminal2 = (RalveBex.Device.FWInputTerminal)selectedValue;
            break;
        case 2:
            fqo(unchecked((pa*)(checked((nint)dialog) + unchecked((nint)224)))).InputTerminal3 = (RalveBex.Device.FWInputTerminal)selectedValue;
            break;
        case 3:
            fqo(unchecked((pa*)(checked((nint)dialog) + unchecked((nint)224)))).InputTerminal4 = (RalveBex.Device.FWInputTerminal)selectedValue;
            break;
        case 4:
            fqo(unchecked((pa*)(checked((nint)dialog) + unchecked((nint)224)))).InputTerminal5 = (RalveBex.Device.FWInputTerminal)selectedValue;
            break;
        case 5:
            fqo(unchecked((pa*)(checked((nint)dialog) + unchecked((nint)224)))).InputTerminal6 = (RalveBex.Device.FWInputTerminal)selectedValue;
            break;
        }
    }
    /// <summary>
    /// Works like SetDetectorInputTerminal, but only IDs 43 and 44 are handled; they set
    /// OutputTerminal1 and OutputTerminal2. Every other ID is ignored.
    /// </summary>
    internal static unsafe void SetDetectorOutputTerminal(CSQCLDlgConfigDetector* dialog, int resourceID, int selectedValue) {
        switch (resourceID) {
        case 43:
            fqo(unchecked((pa*)(checked((nint)dialog) + unchecked((nint)224)))).OutputTerminal1 = (RalveBex.OutputTerminal)selectedValue;
            break;
        case 44:
            fqo(unchecked((pa*)(checked((nint)dialog) + unchecked((nint)224)))).OutputTerminal2 = (RalveBex.OutputTerminal)selectedValue;
            break;
        }
    }
    /// <summary>
    /// The converter's first 4 bytes hold the active buffer pointer, and its inline buffer starts
    /// at offset 4. Only a heap buffer is freed, so a short string converted into the inline
    /// storage needs no release.
    /// </summary>
    internal static unsafe void ReleaseAnsiBuffer(ATL.sc* converter) {
        sbyte* buffer = (sbyte*)(*((int*)(void*)converter));
        if ((nint)(void*)buffer != checked((nint)converter) + 4) {
            free(unchecked((void*)buffer));
        }
    }
    /// <summary>
    /// A null source leaves a null buffer pointer and no allocation, so a later ReleaseAnsiBuffer
    /// passes null to free.
    /// </summary>
    internal static unsafe void InitAnsiConversion(ATL.sc* converter, ushort* psz, uint nConvertCodePage) {
        if (psz == null) {
            *((int*)(void*)converter) = 0;
            return;
        }
        // Scans 2-byte UTF-16 units up to the terminating zero to find the string length.
        ushort* end = psz;
        if (*((short*)(void*)psz) != 0) {
            do {
                end = (ushort*)(unchecked((nint)end) + (nint)2);
            } while (*((short*)(void*)end) != 0);
        }
        // The length counts the terminator, so the output is zero-terminated too. For "abc", end −
        // psz is 6 bytes, which gives 3 units plus 1, so length 4. bufferLength is 4 bytes per
        // unit, here 16, which fits the 128-byte inline buffer.
        int length = unchecked((int)((((nint)end - (nint)psz) >> 1) + 1));
        int bufferLength = length << 2;
        // Points the converter at either its inline buffer or a zeroed heap block of bufferLength
        // bytes, depending on the size.
        AllocateHeapBuffer((sbyte**)converter, bufferLength, (sbyte*)(unchecked(checked((nint)converter) + 4L)), 128);
        // The first try uses the 4-bytes-per-unit estimate. A zero return means failure, and only
        // error code 122 leads to a second attempt.
        if (0 == WideCharToMultiByte(nConvertCodePage, 0, psz, length, *((int*)(void*)converter), bufferLength, 0, 0)) {
            if (GetLastError() == 122) {
                // Passing a null output buffer with size 0 makes WideCharToMultiByte return the
                // required byte count. The buffer is then resized to that count and the conversion
                // is repeated once.
                bufferLength = WideCharToMultiByte(nConvertCodePage, 0, psz, length, 0, 0, 0, 0);
                AllocateHeapBuffer((sbyte**)converter, bufferLength, (sbyte*)(unchecked(checked((nint)converter) + 4L)), 128);
                if (0 != WideCharToMultiByte(nConvertCodePage, 0, psz, length, *((int*)(void*)converter), bufferLength, 0, 0)) {
                    return;
                }
            }
            // Any other failure, or a failed retry, releases a heap buffer before reporting the
            // last Win32 error, so nothing leaks on that path.
            FreeHeapBuffer(*((sbyte**)(void*)converter), (sbyte*)(unchecked(checked((nint)converter) + 4L)), 128);
            ThrowLastWin32Error();
        }
    }
    /// <summary>
    /// Frees pBuff only if it is not the inline buffer. nFixedBufferLength is not used here.
    /// </summary>
    internal static unsafe void FreeHeapBuffer(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength) {
        if ((nint)(void*)pBuff != checked((nint)pszFixedBuffer)) {
            free(unchecked((void*)pBuff));
        }
    }
    /// <summary>
    /// ppBuff, negative lengths and a null inline buffer are each rejected through eij with the
    /// same code before any pointer is touched.
    /// </summary>
    internal static unsafe void AllocateHeapBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength) {
        if (ppBuff == null) {
            eij(-2147024809);
        }
        if (nLength < 0) {
            eij(-2147024809);
        }
        if (pszFixedBuffer == null) {
            eij(-2147024809);
        }
        // The buffer slot is read as a 32-bit value, so this code assumes 32-bit pointers, as does
        // every other offset in this file.
        uint currentBuffer = unchecked((uint)(*((int*)(void*)ppBuff)));
        // There are four cases: heap to larger heap (realloc), heap to small (free, then switch to
        // inline), inline to large (calloc), and inline to small (stay inline). With the 128-byte
        // limit, asking for 200 bytes from the inline state takes the calloc branch.
        if (unchecked((int)currentBuffer != (nint)pszFixedBuffer)) {
            if (nLength > nFixedBufferLength) {
                // _recalloc keeps the old contents and zeroes any added bytes. A null result goes
                // to eij with the second code.
                sbyte* reallocated = (sbyte*)_recalloc(currentBuffer, (uint)nLength, 1u);
                if (reallocated == null) {
                    eij(-2147024882);
                }
                *((int*)(void*)ppBuff) = (int)reallocated;
            } else {
                // Sizes at or under the limit always fall back to the inline buffer, so a heap
                // block never stays in use for small data.
                free((void*)currentBuffer);
                *((int*)(void*)ppBuff) = (int)pszFixedBuffer;
            }
        } else if (nLength > nFixedBufferLength) {
            *((int*)(void*)ppBuff) = (int)calloc((uint)nLength, 1u);
        } else {
            *((int*)(void*)ppBuff) = (int)pszFixedBuffer;
        }
        // A final null check catches a failed calloc, whose result was stored without being
        // tested.
        if (*((int*)(void*)ppBuff) == 0) {
            eij(-2147024882);
        }
    }
    /// <summary>
    /// Turns GetLastError into an HRESULT-style value and passes it to eij.
    /// </summary>
    internal static void ThrowLastWin32Error() {
        uint error = GetLastError();
        // Positive codes keep their low 16 bits, combined with 0x80070000. For example, error 5
        // becomes 0x80070005. A zero value passes through unchanged, and so does a value whose top
        // bit is set, because its int reading is negative.
        uint hresult = ((unchecked((int)error) <= 0) ? error : unchecked(error & 0xFFFFu | 0x80070000u));
        eij(unchecked((int)hresult));
    }
    /// <summary>
    /// Sort predicate on the int at item offset 0. The byte-then-bool conversion only normalizes
    /// the result for the U1 marshaled return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IonSelectLessByIndex(CSQCLDlgIonSelect.GridItem* left, CSQCLDlgIonSelect.GridItem* right) {
        return (byte)((*((int*)(void*)left) < *((int*)(void*)right)) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Mirror of IonSelectLessByIndex, used to order items from high to low by the same int.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IonSelectGreaterByIndex(CSQCLDlgIonSelect.GridItem* left, CSQCLDlgIonSelect.GridItem* right) {
        return (byte)((*((int*)(void*)left) > *((int*)(void*)right)) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Compares the Mz00001Unit of the SimEventMz objects reached through each item's GCHandle at
    /// offset 8. Both handles must hold a non-null target, or the property access fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IonSelectLessByMz(CSQCLDlgIonSelect.GridItem* left, CSQCLDlgIonSelect.GridItem* right) {
        return (byte)((GetSimEventMz(unchecked((si*)(checked((nint)left) + unchecked((nint)8)))).Mz00001Unit < GetSimEventMz(unchecked((si*)(checked((nint)right) + unchecked((nint)8)))).Mz00001Unit) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Descending counterpart of IonSelectLessByMz, using the same handle lookup.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IonSelectGreaterByMz(CSQCLDlgIonSelect.GridItem* left, CSQCLDlgIonSelect.GridItem* right) {
        return (byte)((GetSimEventMz(unchecked((si*)(checked((nint)left) + unchecked((nint)8)))).Mz00001Unit > GetSimEventMz(unchecked((si*)(checked((nint)right) + unchecked((nint)8)))).Mz00001Unit) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns whatever eag gives. The m/z-input, system-check and event-summary variants return
    /// the same call.
    /// </summary>
    internal static unsafe CRuntimeClass* IonSelectGetRuntimeClass() {
        return eag();
    }
    internal static unsafe AFX_MSGMAP* IonSelectGetMessageMap(CSQCLDlgIonSelect* dialog) {
        return fve();
    }
    /// <summary>
    /// Only the base-class exchange runs, so this dialog binds no controls of its own through DDX.
    /// </summary>
    internal static unsafe void IonSelectDoDataExchange(CSQCLDlgIonSelect* dialog, CDataExchange* pDX) {
        eal((CLSSDialogBaseClass*)(void*)dialog, pDX);
    }
    /// <summary>
    /// The grid object sits at dialog offset 224. When fvt reports nonzero for it, iou runs on the
    /// dialog first and then fvs on the grid. When fvt returns 0, the dialog is left as it is.
    /// </summary>
    internal static unsafe void IonSelectOnOK(CSQCLDlgIonSelect* dialog) {
        CSQCLDlgIonSelect* grid = unchecked((CSQCLDlgIonSelect*)(checked((nint)dialog) + unchecked((nint)224)));
        if (fvt((CSQCLDlgIonSelect.CGrid*)(void*)grid) != 0) {
            iou((CDialog*)(void*)dialog);
            fvs((CSQCLDlgIonSelect.CGrid*)(void*)grid);
        }
    }
    /// <summary>
    /// Sends message 273 with wParam 57670 to the window handle stored at dialog offset 32. The
    /// dialog must already have a window for the handle to be valid.
    /// </summary>
    internal static unsafe void IonSelectOnHelp(CSQCLDlgIonSelect* dialog) {
        SendMessageA(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)32)))), 273u, 57670u, 0);
    }
    /// <summary>
    /// Copy-constructs an item: it copies the int at offset 0 and the byte at offset 4, then
    /// allocates a new GCHandle for the same SimEventMz. Source and target therefore never share a
    /// handle, and each must be freed on its own.
    /// </summary>
    [SpecialName]
    internal static unsafe CSQCLDlgIonSelect.GridItem* CopyIonSelectGridItem(CSQCLDlgIonSelect.GridItem* target, CSQCLDlgIonSelect.GridItem* source) {
        *((int*)(void*)target) = *((int*)(void*)source);
        *((byte*)(void*)(unchecked(checked((nint)target) + unchecked((nint)4)))) = *((byte*)(void*)(unchecked(checked((nint)source) + unchecked((nint)4))));
        CopySimEventMzHandle(unchecked((si*)(checked((nint)target) + unchecked((nint)8))), unchecked((si*)(checked((nint)source) + unchecked((nint)8))));
        return target;
    }
    /// <summary>
    /// Frees the item's GCHandle and zeroes the slot. The int and byte fields need no cleanup.
    /// </summary>
    internal static unsafe void DestroyIonSelectGridItem(CSQCLDlgIonSelect.GridItem* item) {
        FreeSimEventMzHandle(unchecked((si*)(checked((nint)item) + unchecked((nint)8))));
    }
    /// <summary>
    /// The vector keeps its first, last and end pointers at offsets 0, 4 and 8, and items are 12
    /// bytes apart.
    /// </summary>
    internal static unsafe void PushBackIonSelectGridItem(std.sh* vector, CSQCLDlgIonSelect.GridItem* item) {
        CSQCLDlgIonSelect.GridItem* last = unchecked((CSQCLDlgIonSelect.GridItem*)(*((int*)(void*)(checked((nint)vector) + unchecked((nint)4)))));
        // While last differs from end, there is spare capacity. The item is copy-constructed in
        // place, and last moves forward 12 bytes. A full vector is passed to fwf instead.
        if (unchecked(*((int*)(void*)unchecked(checked((nint)vector) + unchecked((nint)8))) != (int)(void*)last)) {
            CopyIonSelectGridItem(last, item);
            *((int*)(void*)(unchecked(checked((nint)vector) + unchecked((nint)4)))) = *((int*)(void*)(unchecked(checked((nint)vector) + unchecked((nint)4)))) + 12;
        } else {
            fwf(vector, last, item);
        }
    }
    internal static unsafe void TidyIonSelectGridItems(std.sh* vector) {
        fwc(vector);
    }
    /// <summary>
    /// The handle slot holds a GCHandle converted to a 32-bit int. The target is cast to
    /// SimEventMz, so a slot holding another type makes the cast throw.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe SimEventMz GetSimEventMz(si* handle) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        return (SimEventMz)gcHandle.Target;
    }
    /// <summary>
    /// Same lookup as GetSimEventMz. It is used where the source item is only read.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe SimEventMz GetSimEventMzConst(si* handle) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        return (SimEventMz)gcHandle.Target;
    }
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe si* SetSimEventMz(si* handle, SimEventMz t) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Target = t;
        return handle;
    }
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeSimEventMzHandle(si* handle) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *((int*)(void*)handle) = 0;
    }
    /// <summary>
    /// Allocates a new handle to the source's target and keeps the source handle, giving the target
    /// slot its own handle.
    /// </summary>
    [SpecialName]
    internal static unsafe si* CopySimEventMzHandle(si* target, si* source) {
        IntPtr value = new IntPtr(*((int*)(void*)source));
        GCHandle gcHandle = (GCHandle)value;
        IntPtr copy = (IntPtr)GCHandle.Alloc(gcHandle.Target);
        *((int*)(void*)target) = (int)copy.ToPointer();
        return target;
    }
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe si* InitSimEventMzHandle(si* handle) {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *((int*)(void*)handle) = (int)value.ToPointer();
        return handle;
    }
    /// <summary>
    /// Forwards to DestroyIonSelectGridItems with the vector pointer as the allocator argument,
    /// which that method does not read.
    /// </summary>
    internal static unsafe void DestroyIonSelectGridRange(std.sh* vector, CSQCLDlgIonSelect.GridItem* _First, CSQCLDlgIonSelect.GridItem* _Last) {
        DestroyIonSelectGridItems(_First, _Last, (std.sj*)(void*)vector);
    }
    /// <summary>
    /// Walks [_First, _Last) in 12-byte steps and frees each item's handle at offset 8. An empty
    /// range does nothing, and _Last must lie a whole number of items after _First.
    /// </summary>
    internal static unsafe void DestroyIonSelectGridItems(CSQCLDlgIonSelect.GridItem* _First, CSQCLDlgIonSelect.GridItem* _Last, std.sj* _Al) {
        CSQCLDlgIonSelect.GridItem* current = _First;
        if ((nint)(void*)_First != (nint)(void*)_Last) {
            do {
                FreeSimEventMzHandle(unchecked((si*)(unchecked((nint)current) + unchecked((nint)8))));
                current = (CSQCLDlgIonSelect.GridItem*)(unchecked((nint)current) + unchecked((nint)12));
            } while ((nint)(void*)current != unchecked((nint)_Last));
        }
    }
    /// <summary>
    /// Capacity is (end − first) / 12. The new size is capacity × 1.5 unless that would pass the
    /// item limit of 357913941 (4294967295 / 12, rounded down), and is never below _Newsize. For
    /// example, capacity 10 gives half 5 and grown 15, so a request for 12 returns 15 and a request
    /// for 20 returns 20.
    /// </summary>
    internal static unsafe uint CalculateIonSelectGrowth(std.sh* vector, uint _Newsize) {
        uint capacity = unchecked((uint)((*((int*)(void*)(unchecked(checked((nint)vector) + unchecked((nint)8)))) - *((int*)(void*)vector)) / 12));
        uint half = unchecked(capacity >> 1);
        // Growing by half would go past the item limit, so exactly the requested size is returned
        // instead.
        if (unchecked(capacity > 357913941u - half)) {
            return _Newsize;
        }
        uint grown = unchecked(half + capacity);
        uint result;
        if (grown >= _Newsize) {
            result = grown;
        } else {
            result = _Newsize;
        }
        return result;
    }
    /// <summary>
    /// Byte size is _Count × 12. A count above 357913941 would wrap the 32-bit product, so it is
    /// forced to uint.MaxValue instead.
    /// </summary>
    internal static unsafe CSQCLDlgIonSelect.GridItem* AllocateIonSelectGridItems(std.sj* allocator, uint _Count) {
        uint size = unchecked(_Count * 12u);
        void* result;
        if (357913941u < _Count) {
            size = uint.MaxValue;
        }
        // Requests of 4096 bytes or more go to eih, smaller non-zero ones to @new, and a zero
        // count yields null with no allocation.
        if (size >= 4096) {
            result = eih(size);
        } else if (0 != size) {
            result = @new(size);
        } else {
            result = null;
        }
        return (CSQCLDlgIonSelect.GridItem*)result;
    }
    /// <summary>
    /// Assigns into an existing item: the int and byte are copied, and the target's existing handle
    /// is retargeted to the source's SimEventMz. Unlike CopyIonSelectGridItem, no handle is
    /// allocated, so the target must already hold a live one.
    /// </summary>
    internal static unsafe CSQCLDlgIonSelect.GridItem* AssignIonSelectGridItem(CSQCLDlgIonSelect.GridItem* target, CSQCLDlgIonSelect.GridItem* source) {
        *((int*)(void*)target) = *((int*)(void*)source);
        *((byte*)(void*)(checked((nint)target) + (nint)4)) = *((byte*)(void*)(checked((nint)source) + (nint)4));
        SimEventMz simEventMz = GetSimEventMzConst(unchecked((si*)(checked((nint)source) + unchecked((nint)8))));
        IntPtr value = new IntPtr(*((int*)(void*)(unchecked(checked((nint)target) + unchecked((nint)8)))));
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Target = simEventMz;
        return target;
    }
    /// <summary>
    /// The buffer keeps its begin, end and allocator at offsets 0, 4 and 8. Every item's handle in
    /// [begin, end) is freed.
    /// </summary>
    internal static unsafe void DestroyIonSelectBuffer(std.sl* buffer) {
        DestroyIonSelectGridItems((CSQCLDlgIonSelect.GridItem*)(*((int*)(void*)buffer)), (CSQCLDlgIonSelect.GridItem*)(*((int*)(void*)(unchecked(checked((nint)buffer) + unchecked((nint)4))))), (std.sj*)(*((int*)(void*)(unchecked(checked((nint)buffer) + unchecked((nint)8))))));
    }
    /// <summary>
    /// Copy-constructs item at the buffer's end slot and moves the end forward 12 bytes. No
    /// capacity check is made, so the caller must have reserved room.
    /// </summary>
    internal static unsafe void AppendIonSelectGridItem(std.sl* buffer, CSQCLDlgIonSelect.GridItem* item) {
        CSQCLDlgIonSelect.GridItem* last = (CSQCLDlgIonSelect.GridItem*)(*((int*)(void*)(unchecked(checked((nint)buffer) + unchecked((nint)4)))));
        *((int*)(void*)last) = *((int*)(void*)item);
        *((byte*)(void*)(checked((nint)last) + (nint)4)) = *((byte*)(void*)(checked((nint)item) + (nint)4));
        CopySimEventMzHandle(unchecked((si*)(checked((nint)last) + unchecked((nint)8))), unchecked((si*)(checked((nint)item) + unchecked((nint)8))));
        *((int*)(void*)(unchecked(checked((nint)buffer) + unchecked((nint)4)))) = *((int*)(void*)(unchecked(checked((nint)buffer) + unchecked((nint)4)))) + 12;
    }
    /// <summary>
    /// Same steps as AppendIonSelectGridItem: a copy with a newly allocated handle, appended
    /// without a capacity check.
    /// </summary>
    internal static unsafe void AppendIonSelectGridItemCopy(std.sl* buffer, CSQCLDlgIonSelect.GridItem* item) {
        CSQCLDlgIonSelect.GridItem* last = (CSQCLDlgIonSelect.GridItem*)(*((int*)(void*)(unchecked(checked((nint)buffer) + unchecked((nint)4)))));
        *((int*)(void*)last) = *((int*)(void*)item);
        *((byte*)(void*)(checked((nint)last) + (nint)4)) = *((byte*)(void*)(checked((nint)item) + (nint)4));
        CopySimEventMzHandle(unchecked((si*)(checked((nint)last) + unchecked((nint)8))), unchecked((si*)(checked((nint)item) + unchecked((nint)8))));
        *((int*)(void*)(unchecked(checked((nint)buffer) + unchecked((nint)4)))) = *((int*)(void*)(unchecked(checked((nint)buffer) + unchecked((nint)4)))) + 12;
    }
    /// <summary>
    /// Compares the int at offset 0 of two 24-byte m/z-input items.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MzInputLessByIndex(CSQCLDlgMzInput.GridItem* l, CSQCLDlgMzInput.GridItem* r) {
        return (byte)((*((int*)(void*)l) < *((int*)(void*)r)) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Descending form of MzInputLessByIndex.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MzInputGreaterByIndex(CSQCLDlgMzInput.GridItem* l, CSQCLDlgMzInput.GridItem* r) {
        return (byte)((*((int*)(void*)l) > *((int*)(void*)r)) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Items are ordered first by the byte at offset 16. When the flags differ, the item whose flag
    /// is 0 sorts first. When both flags are nonzero, the int at offset 0 decides. When both are
    /// zero, the double at offset 8 decides.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MzInputLessByMz(CSQCLDlgMzInput.GridItem* l, CSQCLDlgMzInput.GridItem* r) {
        bool result;
        byte isEmpty = *((byte*)(unchecked((void*)(checked((nint)l) + unchecked((nint)16)))));
        // The result depends only on the left item's flag, so an item with flag 0 counts as less
        // than one whose flag is set.
        if (isEmpty != *((byte*)(checked((nint)r) + (nint)16))) {
            result = isEmpty == 0;
        } else if (isEmpty != 0) {
            result = *((int*)(void*)l) < *((int*)(void*)r);
        } else if (*((double*)(void*)(unchecked(checked((nint)l) + unchecked((nint)8)))) < *((double*)(void*)(unchecked(checked((nint)r) + unchecked((nint)8))))) {
            result = true;
        } else {
            result = false;
        }
        return (byte)(result ? 1 : 0) != 0;
    }
    /// <summary>
    /// Same tiers as MzInputLessByMz with the comparisons reversed. The flag tier is not reversed,
    /// though: a flag-0 item still returns true against a flagged one, so flag-0 items lead in both
    /// sort directions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MzInputGreaterByMz(CSQCLDlgMzInput.GridItem* l, CSQCLDlgMzInput.GridItem* r) {
        bool result;
        byte isEmpty = *((byte*)(unchecked((void*)(checked((nint)l) + unchecked((nint)16)))));
        if (isEmpty != *((byte*)(checked((nint)r) + (nint)16))) {
            result = isEmpty == 0;
        } else if (isEmpty != 0) {
            result = *((int*)(void*)l) > *((int*)(void*)r);
        } else if (*((double*)(void*)(unchecked(checked((nint)l) + unchecked((nint)8)))) > *((double*)(void*)(unchecked(checked((nint)r) + unchecked((nint)8))))) {
            result = true;
        } else {
            result = false;
        }
        return (byte)(result ? 1 : 0) != 0;
    }
    /// <summary>
    /// Same eag call as the other GetRuntimeClass helpers.
    /// </summary>
    internal static unsafe CRuntimeClass* MzInputGetRuntimeClass() {
        return eag();
    }
    internal static unsafe AFX_MSGMAP* MzInputGetMessageMap(CSQCLDlgMzInput* dialog) {
        return fxm();
    }
    /// <summary>
    /// Only the base-class exchange runs, as in IonSelectDoDataExchange.
    /// </summary>
    internal static unsafe void MzInputDoDataExchange(CSQCLDlgMzInput* dialog, CDataExchange* pDX) {
        eal((CLSSDialogBaseClass*)(void*)dialog, pDX);
    }
    /// <summary>
    /// Same order as IonSelectOnOK, with the m/z-input grid at offset 224: fxz is checked, then iou
    /// runs on the dialog, then fxy runs on the grid.
    /// </summary>
    internal static unsafe void MzInputOnOK(CSQCLDlgMzInput* dialog) {
        CSQCLDlgMzInput* grid = unchecked((CSQCLDlgMzInput*)(checked((nint)dialog) + unchecked((nint)224)));
        if (fxz((CSQCLDlgMzInput.CGrid*)(void*)grid) != 0) {
            iou((CDialog*)(void*)dialog);
            fxy((CSQCLDlgMzInput.CGrid*)(void*)grid);
        }
    }
    /// <summary>
    /// Sends the same message and wParam as IonSelectOnHelp, to the window handle at offset 32.
    /// </summary>
    internal static unsafe void MzInputOnHelp(CSQCLDlgMzInput* dialog) {
        SendMessageA(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)32)))), 273u, 57670u, 0);
    }
    internal static unsafe void TidyMzInputGridItems(std.so* vector) {
        fyd(vector);
    }
    /// <summary>
    /// Does nothing. These items are moved with raw memmove elsewhere, so destroying a range frees
    /// nothing.
    /// </summary>
    internal static unsafe void DestroyMzInputGridRange(std.so* vector, CSQCLDlgMzInput.GridItem* _First, CSQCLDlgMzInput.GridItem* _Last) {
    }
    /// <summary>
    /// Same 1.5× growth rule as CalculateIonSelectGrowth, but with 24-byte items. The limit is
    /// 178956970 (4294967295 / 24, rounded down). For example, capacity 4 gives 6, and a request
    /// for 9 returns 9.
    /// </summary>
    internal static unsafe uint CalculateMzInputGrowth(std.so* vector, uint _Newsize) {
        uint capacity = unchecked((uint)((*((int*)(void*)(unchecked(checked((nint)vector) + unchecked((nint)8)))) - *((int*)(void*)vector)) / 24));
        uint half = unchecked(capacity >> 1);
        if (unchecked(capacity > 178956970u - half)) {
            return _Newsize;
        }
        uint grown = unchecked(half + capacity);
        uint result;
        if (grown >= _Newsize) {
            result = grown;
        } else {
            result = _Newsize;
        }
        return result;
    }
    /// <summary>
    /// Forwards with the vector pointer passed as the allocator argument, which
    /// MoveMzInputGridRange does not read.
    /// </summary>
    internal static unsafe void MoveMzInputGridItems(std.so* vector, CSQCLDlgMzInput.GridItem* _First, CSQCLDlgMzInput.GridItem* _Last, CSQCLDlgMzInput.GridItem* _Dest) {
        MoveMzInputGridRange(_First, _Last, _Dest, (std.sp*)(void*)vector);
    }
    /// <summary>
    /// Same size rules as AllocateIonSelectGridItems, with 24-byte items and a count limit of
    /// 178956970.
    /// </summary>
    internal static unsafe CSQCLDlgMzInput.GridItem* AllocateMzInputGridItems(std.sp* allocator, uint _Count) {
        uint size = unchecked(_Count * 24u);
        void* result;
        if (178956970u < _Count) {
            size = uint.MaxValue;
        }
        if (size >= 4096) {
            result = eih(size);
        } else if (0 != size) {
            result = @new(size);
        } else {
            result = null;
        }
        return (CSQCLDlgMzInput.GridItem*)result;
    }
    /// <summary>
    /// Moves the items as raw bytes. memmove handles overlapping source and destination, and the
    /// return value points just past the last moved item. For example, moving 3 items moves 72
    /// bytes and returns _Dest + 72.
    /// </summary>
    internal static unsafe CSQCLDlgMzInput.GridItem* MoveMzInputGridRange(CSQCLDlgMzInput.GridItem* _First, CSQCLDlgMzInput.GridItem* _Last, CSQCLDlgMzInput.GridItem* _Dest, std.sp* _Al) {
        uint byteCount = unchecked((uint)(int)((nint)_Last - (nint)_First));
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (CSQCLDlgMzInput.GridItem*)((int)byteCount + (nint)_Dest);
    }
    /// <summary>
    /// Same byte copy as MoveMzInputGridRange, without the allocator argument.
    /// </summary>
    internal static unsafe CSQCLDlgMzInput.GridItem* CopyMzInputGridRange(CSQCLDlgMzInput.GridItem* _First, CSQCLDlgMzInput.GridItem* _Last, CSQCLDlgMzInput.GridItem* _Dest) {
        uint byteCount = unchecked((uint)(int)((nint)_Last - (nint)_First));
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (CSQCLDlgMzInput.GridItem*)((int)byteCount + (nint)_Dest);
    }
    internal static unsafe CRuntimeClass* SyschkConfigGetRuntimeClass() {
        return eag();
    }
    internal static unsafe AFX_MSGMAP* SyschkConfigGetMessageMap(CSQCLDlgSyschkConfig* dialog) {
        return fyy();
    }
    /// <summary>
    /// Each bound field is a value at a fixed dialog offset. The four hour counters and the
    /// intensity are checked against ParameterRanges limits. The three double fields are checked
    /// against min/max pairs stored in the dialog itself, at offsets 280/288, 296/304 and 312/320.
    /// </summary>
    internal static unsafe void SyschkConfigDoDataExchange(CSQCLDlgSyschkConfig* dialog, CDataExchange* pDX) {
        eal((CLSSDialogBaseClass*)(void*)dialog, pDX);
        // The typed pointers here only mark field addresses and are cast to the DDX target type,
        // so they are not dialog objects.
        CSQCLDlgSyschkConfig* rotaryPumpHours = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)220)));
        DDX_Text(pDX, 307, (uint*)(void*)rotaryPumpHours);
        DDV_MinMaxUInt(pDX, unchecked((uint)(*((int*)(void*)rotaryPumpHours))), RalveBex.Parameter.ParameterRanges.RPOperationTimeHour.MinValue, RalveBex.Parameter.ParameterRanges.RPOperationTimeHour.MaxValue);
        CSQCLDlgSyschkConfig* rotaryPumpOilHours = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)224)));
        DDX_Text(pDX, 308, (uint*)(void*)rotaryPumpOilHours);
        DDV_MinMaxUInt(pDX, unchecked((uint)(*((int*)(void*)rotaryPumpOilHours))), RalveBex.Parameter.ParameterRanges.RPOilOperationTimeHour.MinValue, RalveBex.Parameter.ParameterRanges.RPOilOperationTimeHour.MaxValue);
        CSQCLDlgSyschkConfig* turboPumpHours = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)228)));
        DDX_Text(pDX, 309, (uint*)(void*)turboPumpHours);
        DDV_MinMaxUInt(pDX, unchecked((uint)(*((int*)(void*)turboPumpHours))), RalveBex.Parameter.ParameterRanges.TMPOperationTimeHour.MinValue, RalveBex.Parameter.ParameterRanges.TMPOperationTimeHour.MaxValue);
        CSQCLDlgSyschkConfig* detectorHours = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)232)));
        DDX_Text(pDX, 310, (uint*)(void*)detectorHours);
        DDV_MinMaxUInt(pDX, unchecked((uint)(*((int*)(void*)detectorHours))), RalveBex.Parameter.ParameterRanges.DetectorOperationTimeHour.MinValue, RalveBex.Parameter.ParameterRanges.DetectorOperationTimeHour.MaxValue);
        CSQCLDlgSyschkConfig* msShiftLow = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)240)));
        DDX_Text(pDX, 311, (double*)(void*)msShiftLow);
        // The bounds are read when this runs, so they must be set before any exchange that
        // validates.
        DDV_MinMaxDouble(pDX, (double*)(void*)msShiftLow, *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)280)))), *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)288)))));
        CSQCLDlgSyschkConfig* resolution = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)248)));
        DDX_Text(pDX, 312, (float*)(void*)resolution);
        // The resolution limits are converted to float with checked casts, so a limit outside
        // float range would throw instead of being clipped.
        DDV_MinMaxFloat(pDX, (float*)(void*)resolution, checked((float)RalveBex.Parameter.ParameterRanges.ResolutionCriteria.MinValue), checked((float)RalveBex.Parameter.ParameterRanges.ResolutionCriteria.MaxValue));
        CSQCLDlgSyschkConfig* intensity = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)272)));
        DDX_Text(pDX, 313, (uint*)(void*)intensity);
        DDV_MinMaxUInt(pDX, unchecked((uint)(*((int*)(void*)intensity))), RalveBex.Parameter.ParameterRanges.IntensityCriteria.MinValue, RalveBex.Parameter.ParameterRanges.IntensityCriteria.MaxValue);
        CSQCLDlgSyschkConfig* negativeMzLow = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)256)));
        DDX_Text(pDX, 316, (double*)(void*)negativeMzLow);
        DDV_MinMaxDouble(pDX, (double*)(void*)negativeMzLow, *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)296)))), *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)304)))));
        CSQCLDlgSyschkConfig* negativeMzHigh = unchecked((CSQCLDlgSyschkConfig*)(checked((nint)dialog) + unchecked((nint)264)));
        DDX_Text(pDX, 317, (double*)(void*)negativeMzHigh);
        DDV_MinMaxDouble(pDX, (double*)(void*)negativeMzHigh, *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)312)))), *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)320)))));
    }
    /// <summary>
    /// Write-back runs only when ije(dialog, 1) returns nonzero. Otherwise the SysChkInfoData
    /// object behind the handle at offset 216 is left unchanged and the dialog is not closed.
    /// </summary>
    internal static unsafe void SyschkConfigOnOK(CSQCLDlgSyschkConfig* dialog) {
        if (ije((CWnd*)(void*)dialog, 1) != 0) {
            sr* info = unchecked((sr*)(checked((nint)dialog) + unchecked((nint)216)));
            GetSysChkInfoData(info).RotaryPumpUsedTime = unchecked((uint)(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)220))))));
            GetSysChkInfoData(info).RotaryPumpOilUsedTime = unchecked((uint)(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)224))))));
            GetSysChkInfoData(info).TurboPumpUsedTime = unchecked((uint)(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)228))))));
            GetSysChkInfoData(info).DetectorUsedTime = unchecked((uint)(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)232))))));
            // Rounds the value to two decimals before conversion. For example, 0.456 becomes
            // round(45.6) = 46, then 0.46, which is passed to From1uTo10Mu.
            double msShiftLow = round(*((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)240)))) * 100.0);
            GetSysChkInfoData(info).MsShiftLowCriteria10Mu = RalveBex.MzConverter.From1uTo10Mu(msShiftLow / 100.0);
            // The float resolution is widened to double, rounded to two decimals, then narrowed
            // back. For example, 1.234 becomes 123.4, rounds to 123, and is stored as 1.23.
            double resolution = round(*((float*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)248)))) * 100.0);
            GetSysChkInfoData(info).ResolutionCriteria = (float)(resolution / 100.0);
            GetSysChkInfoData(info).IntensityCriteria = unchecked((uint)(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)272))))));
            double negativeMzLow = round(*((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)256)))) * 100.0);
            GetSysChkInfoData(info).NegativeMzLow10Mu = RalveBex.MzConverter.From1uTo10Mu(negativeMzLow / 100.0);
            double negativeMzHigh = round(*((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)264)))) * 100.0);
            GetSysChkInfoData(info).NegativeMzHigh10Mu = RalveBex.MzConverter.From1uTo10Mu(negativeMzHigh / 100.0);
            // iou runs last, after every field has been written.
            iou((CDialog*)(void*)dialog);
        }
    }
    /// <summary>
    /// Fills the dialog fields from the configuration's SystemCheckInformation, using the same
    /// offsets that SyschkConfigOnOK reads. The m/z values are converted with From10muTo1u, and the
    /// resolution is rounded to two decimals.
    /// </summary>
    internal static unsafe void LoadSyschkConfig(CSQCLDlgSyschkConfig* dialog) {
        SysChkInfoData systemCheckInformation = RalveBex.ConfigInformationFactory.Create().SystemCheckInformation;
        *((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)220)))) = unchecked((int)systemCheckInformation.RotaryPumpUsedTime);
        *((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)224)))) = unchecked((int)systemCheckInformation.RotaryPumpOilUsedTime);
        *((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)228)))) = unchecked((int)systemCheckInformation.TurboPumpUsedTime);
        *((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)232)))) = unchecked((int)systemCheckInformation.DetectorUsedTime);
        *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)240)))) = RalveBex.MzConverter.From10muTo1u(systemCheckInformation.MsShiftLowCriteria10Mu);
        *((float*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)248)))) = (float)(round(systemCheckInformation.ResolutionCriteria * 100.0) / 100.0);
        *((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)272)))) = unchecked((int)systemCheckInformation.IntensityCriteria);
        *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)256)))) = RalveBex.MzConverter.From10muTo1u(systemCheckInformation.NegativeMzLow10Mu);
        *((double*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)264)))) = RalveBex.MzConverter.From10muTo1u(systemCheckInformation.NegativeMzHigh10Mu);
        // ije is then called with 0 on the loaded fields, followed by fzk on the dialog.
        ije((CWnd*)(void*)dialog, 0);
        fzk(dialog);
    }
    /// <summary>
    /// Reads the SysChkInfoData behind a handle slot. SyschkConfigOnOK looks this up again for each
    /// property it sets.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe SysChkInfoData GetSysChkInfoData(sr* handle) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        return (SysChkInfoData)gcHandle.Target;
    }
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeSysChkInfoDataHandle(sr* handle) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Free();
        *((int*)(void*)handle) = 0;
    }
    internal static unsafe CRuntimeClass* EventSummaryGetRuntimeClass() {
        return eag();
    }
    /// <summary>
    /// Has an empty body, so no controls of this dialog take part in data exchange.
    /// </summary>
    internal static unsafe void EventSummaryDoDataExchange(CSQCLEventSummaryDlg* dialog, CDataExchange* pDX) {
    }
    internal static unsafe AFX_MSGMAP* EventSummaryGetMessageMap(CSQCLEventSummaryDlg* dialog) {
        return fzu();
    }
    /// <summary>
    /// Passes the LoopTimeArray from the handle at offset 288 to the loop-time grid (offset 272)
    /// through gbz and to the event-time grid (offset 280) through gbc. It then calls ije with 0
    /// and invalidates the whole window at offset 32 without erasing the background.
    /// </summary>
    internal static unsafe void EventSummaryRefresh(CSQCLEventSummaryDlg* dialog) {
        LoopTimeArray loopTimeArray = GetLoopTimeArrayConst(unchecked((ss*)(checked((nint)dialog) + unchecked((nint)288))));
        gbz(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)272)))), loopTimeArray);
        gbc(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)280)))), loopTimeArray);
        ije((CWnd*)(void*)dialog, 0);
        InvalidateRect(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)32)))), 0, 0);
    }
    /// <summary>
    /// Retargets the existing handle at offset 288, so it must have been allocated first.
    /// </summary>
    internal static unsafe void EventSummarySetLoopTimeArray(CSQCLEventSummaryDlg* dialog, LoopTimeArray loopTimeArray) {
        SetLoopTimeArray(unchecked((ss*)(checked((nint)dialog) + unchecked((nint)288))), loopTimeArray);
    }
    /// <summary>
    /// Passes the event-time grid pointer at offset 280 to gbd.
    /// </summary>
    internal static unsafe void EventSummaryResetEventTimeList(CSQCLEventSummaryDlg* dialog) {
        gbd(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)280)))));
    }
    /// <summary>
    /// Stores the parent window at offset 292 before calling ebc with 215, so the parent is already
    /// recorded by the time creation runs.
    /// </summary>
    internal static unsafe int EventSummaryCreate(CSQCLEventSummaryDlg* dialog, CWnd* pParentWnd) {
        *((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)292)))) = (int)pParentWnd;
        return ebc((CDialog*)(void*)dialog, 215, pParentWnd);
    }
    /// <summary>
    /// Rows below 1 are ignored, and row n reads loop-time entry n − 1.
    /// </summary>
    internal static unsafe void EventSummarySelectLoopTimeRow(CSQCLEventSummaryDlg* dialog, short rowIndex) {
        if (rowIndex >= 1) {
            int firstEventNo = 0;
            int lastEventNo = 0;
            LoopTimeParam loopTimeParam = GetLoopTimeArray(unchecked((ss*)(checked((nint)dialog) + unchecked((nint)288)))).LoopTimeParamList.GetLoopTimeParam(unchecked((short)(rowIndex - 1)));
            // An event matches when its time span fully contains the loop span. firstEventNo keeps
            // the first match and lastEventNo the last. For example, with events 1 (0–5000 ms) and
            // 2 (4000–9000 ms), the loop span 4500–4800 gives 1 and 2.
            foreach (AcquisitionEvent acquisitionEvent in GetLoopTimeArray(unchecked((ss*)(checked((nint)dialog) + unchecked((nint)288)))).EventList.GetEventListRef()) {
                if (acquisitionEvent.StartTimeMsec <= loopTimeParam.StartTimeMsec && loopTimeParam.EndTimeMsec <= acquisitionEvent.EndTimeMsec) {
                    // A first match whose EventNo is 0 leaves firstEventNo at 0, so the next match
                    // takes its place.
                    if (0 == firstEventNo) {
                        firstEventNo = acquisitionEvent.EventNo;
                    }
                    lastEventNo = acquisitionEvent.EventNo;
                }
            }
            // When no event matches, gbe is still called, with both numbers 0.
            gbe(*((int*)(void*)(unchecked(checked((nint)dialog) + unchecked((nint)280)))), firstEventNo, lastEventNo, loopTimeParam);
        }
    }
    /// <summary>
    /// lParam carries the client width in its low word and the height in its high word. For
    /// example, 0x012C0190 gives width 400 and height 300.
    /// </summary>
    internal static unsafe int EventSummaryOnSize(CSQCLEventSummaryDlg* dialog, uint wParam, int lParam) {
        unchecked {
            int width = lParam & 0xFFFF;
            int height = lParam >> 16 & 0xFFFF;
            // The base-class resize runs before either grid is moved.
            ear((CLSSDialogBaseClass*)(void*)dialog, wParam, width, height);
            int eventTimeList = *((int*)(void*)((nint)dialog + (nint)280));
            HWND__* hWnd;
            // Each grid is resized only if its pointer is set and its window handle at offset 32
            // is nonzero, so a resize before the grids exist is skipped.
            if (eventTimeList != 0) {
                CSQCLEventSummaryGrid_EventTimeList* eventTimeGrid = (CSQCLEventSummaryGrid_EventTimeList*)(void*)eventTimeList;
                if (eventTimeGrid != null) {
                    hWnd = (HWND__*)(*((int*)(void*)((nint)eventTimeGrid + (nint)32)));
                    if (0 != (nint)hWnd) {
                        // The event grid width is the client width minus the value at offset 256
                        // and a further 10. Its height is the client height minus the value at
                        // offset 260.
                        iqa(eventTimeList, 0, 0, 0, width - *((int*)(void*)((nint)dialog + (nint)256)) - 10, height - *((int*)(void*)((nint)dialog + (nint)260)), 6u);
                    }
                }
            }
            int loopTimeList = *((int*)(void*)((nint)dialog + (nint)272));
            if (loopTimeList != 0) {
                CSQCLEventSummaryGrid_LoopTimeList* loopTimeGrid = (CSQCLEventSummaryGrid_LoopTimeList*)(void*)loopTimeList;
                if (loopTimeGrid != null) {
                    hWnd = (HWND__*)(*((int*)(void*)((nint)loopTimeGrid + (nint)32)));
                    if (0 != (nint)hWnd) {
                        // The loop grid width comes only from the values at offsets 248 and 240,
                        // so it stays fixed when the window width changes. Its height follows the
                        // client height minus the value at offset 244.
                        iqa(loopTimeList, 0, 0, 0, *((int*)(void*)((nint)dialog + (nint)248)) - *((int*)(void*)((nint)dialog + (nint)240)), height - *((int*)(void*)((nint)dialog + (nint)244)), 6u);
                    }
                }
            }
            return 0;
        }
    }
    /// <summary>
    /// fwSide and pRect are not used, so the dragged rectangle passes through unchanged.
    /// </summary>
    internal static unsafe void EventSummaryOnSizing(CSQCLEventSummaryDlg* dialog, uint fwSide, tagRECT* pRect) {
        ihm((CWnd*)(void*)dialog);
    }
    /// <summary>
    /// Returns 1 for any message and does nothing else.
    /// </summary>
    internal static unsafe int EventSummaryOnMessageHandled(CSQCLEventSummaryDlg* dialog, uint wParam, int lParam) {
        return 1;
    }
    /// <summary>
    /// Writes the MINMAXINFO minimum tracking size, the point at byte offset 24, setting it to 500
    /// by 220. The maximum fields are not changed.
    /// </summary>
    internal static unsafe void EventSummaryOnGetMinMaxInfo(CSQCLEventSummaryDlg* dialog, tagMINMAXINFO* lpMMI) {
        *((int*)(void*)(unchecked((void*)(checked((nint)lpMMI) + unchecked((nint)24))))) = 500;
        *((int*)(void*)(unchecked(checked((nint)lpMMI) + unchecked((nint)28)))) = 220;
    }
    /// <summary>
    /// Reads the LoopTimeArray behind a handle slot. The slot at dialog offset 288 is the one used
    /// throughout this dialog.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe LoopTimeArray GetLoopTimeArray(ss* handle) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        return (LoopTimeArray)gcHandle.Target;
    }
    /// <summary>
    /// Same lookup as GetLoopTimeArray. EventSummaryRefresh uses this one.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe LoopTimeArray GetLoopTimeArrayConst(ss* handle) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        return (LoopTimeArray)gcHandle.Target;
    }
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ss* SetLoopTimeArray(ss* handle, LoopTimeArray t) {
        IntPtr value = new IntPtr(*((int*)(void*)handle));
        GCHandle gcHandle = (GCHandle)value;
        gcHandle.Target = t;
        return handle;
    }
}
