internal unsafe partial class Module1
{
    /// <summary>
    /// Answers whether an event-table column takes extra handling for this adapter. Only
    /// EVENTCOL_SIM1IN and EVENTCOL_SIM1JST give true. Every other listed column, and any value
    /// outside the switch, falls to false. The self pointer is never read, so the answer depends on
    /// the column alone.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool eto(AcquisitionEventAdapter* self, SQCLEventTableGrid.EventTableColumn colId)
    {
        bool result;
        switch (colId)
        {
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_STARTTIME:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_ENDTIME:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_POLARITY:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_MS1CE:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_SIM1IN:
                result = true;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_MS1CONVERSION:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_MS1AN_GAIN:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_SIM1JST:
                result = true;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_POINTNUMBER:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_AUTOTUNEMODE:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_AT_MS1_NARROW:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_AT_MS2_PROPER:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_AT_MS2_NARROW:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_RESULT:
                result = false;
                break;
            case SQCLEventTableGrid.EventTableColumn.EVENTCOL_ANALYSISTIME:
                result = false;
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    /// <summary>
    /// Refreshes the SIM event's m/z list only when the byte at offset 4 of the adapter is zero. A
    /// nonzero byte leaves the list as it is.
    /// </summary>
    internal static void etp(AcquisitionEventAdapter* self)
    {
        if (*(byte*)((nint)self + 4) == 0)
        {
            // The adapter is cast to gm*, so its first 32-bit field must hold the handle etq
            // resolves. The ion list is fetched for the event's current Polarity, so a polarity
            // change must come before this call for the new list to match it.
            etq((gm*)self).SimEvent.SetMzList(etq((gm*)self).SimEvent.GetAllIon(etq((gm*)self).Polarity));
        }
    }

    /// <summary>
    /// Turns the 32-bit value stored at the start of the struct into a GCHandle and returns its
    /// Target as an AcquisitionEvent. The handle must not have been released by etr, which zeroes
    /// that field.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    internal static global::RalveBex.AcquisitionEvent etq(gm* self)
    {
        return (global::RalveBex.AcquisitionEvent)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(int*)self)).Target;
    }

    /// <summary>
    /// Releases the GCHandle whose value sits at offset 0, then writes 0 there. A later etq on the
    /// same struct would then try to resolve a zero handle.
    /// </summary>
    [global::System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static void etr(gm* self)
    {
        global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(int*)self)).Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Passes the bitmap's 32-bit value at offset 4, or null when no bitmap is given, to iky
    /// together with the DC's value at offset 4. Whatever iky returns is handed back as a CBitmap
    /// pointer.
    /// </summary>
    internal static CBitmap* ets(CDC* self, CBitmap* pBitmap)
    {
        void* handle;
        if (pBitmap == null)
        {
            handle = null;
        }
        else
        {
            handle = (void*)(*(int*)((nint)pBitmap + 4));
        }
        return (CBitmap*)iky(*(int*)((nint)self + 4), handle);
    }

    /// <summary>
    /// Counts 8-byte elements as (end - begin) &gt;&gt; 3, with begin at offset 8 and end at offset
    /// 12. For example, begin 0x1000 and end 0x1020 give 0x20 &gt;&gt; 3 = 4.
    /// </summary>
    internal static int eua(CDelimitedString* self)
    {
        return *(int*)((nint)self + 8 + 4) - *(int*)((nint)self + 8) >> 3;
    }

    internal static void eug(std.gp* self)
    {
        euh(self);
    }

    internal static void eui(std.gp* self, std.gq* _First, std.gq* _Last)
    {
    }

    /// <summary>
    /// Picks a new element capacity for a buffer of 8-byte elements. It grows the current capacity
    /// ((offset 8 - offset 0) &gt;&gt; 3) by half. Example: capacity 10 gives 15, so a request of
    /// 12 returns 15 and a request of 20 returns 20.
    /// </summary>
    internal static uint eun(std.gp* self, uint _Newsize)
    {
        uint result = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);
        uint num = result >> 1;
        uint result2;
        // 536870911 is uint.MaxValue / 8. When adding half would pass that limit, the requested
        // size is returned unchanged instead of the grown one.
        if (result > 536870911u - num)
        {
            result2 = _Newsize;
        }
        else
        {
            uint num2 = num + result;
            if (num2 < _Newsize)
            {
                result2 = _Newsize;
            }
            else
            {
                result2 = num2;
            }
        }
        return result2;
    }

    internal static std.gq* euo(std.gs* self, uint _Count)
    {
        uint num = _Count * 8u;
        void* result;
        if (_Count > 536870911u)
        {
            result = eih(uint.MaxValue);
        }
        else if (num >= 4096u)
        {
            result = eih(num);
        }
        else if (num == 0u)
        {
            result = null;
        }
        else
        {
            result = @new(num);
        }
        return (std.gq*)result;
    }

    internal static void eur(std.gt* self)
    {
    }

    /// <summary>
    /// Rebuilds the row list at offset 4 from the method's master event list, keeping only events
    /// that match the mode. The list is cleared first, so rows never pile up across calls. The mode
    /// is saved at offset 8 and evf runs last, after the list is complete.
    /// </summary>
    internal static void euu(EventTablePM* self, Mass_ACQ_MODE acqMode)
    {
        // Event numbers are renumbered before the filtered copy is taken, so the rows see current
        // numbers.
        evn((gw*)self).EventList.UpdateEventNo();
        evk((gv*)((nint)self + 4)).Clear();
        global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent> eventListRef = evn((gw*)self).EventList.GetEventListRef();
        int count = eventListRef.Count;
        if (0 < count)
        {
            int num2 = 0;
            do
            {
                // In ACQ_SCAN mode only IsScan events are kept, and in ACQ_SIM mode only IsSIM
                // events. Any other mode leaves the row list empty.
                if (Mass_ACQ_MODE.ACQ_SCAN == acqMode)
                {
                    if (eventListRef[num2].IsScan())
                    {
                        evk((gv*)((nint)self + 4)).Add(eventListRef[num2]);
                    }
                }
                else if (Mass_ACQ_MODE.ACQ_SIM == acqMode && eventListRef[num2].IsSIM())
                {
                    evk((gv*)((nint)self + 4)).Add(eventListRef[num2]);
                }
                num2++;
            }
            while (num2 < count);
        }
        *(int*)((nint)self + 8) = (int)acqMode;
        evf(self);
    }

    /// <summary>
    /// Adds one event, rebuilds the rows for the mode, and returns the new event's row index. euw's
    /// result is treated as a KeyId, and evg turns it into a row position. The rebuild has to run
    /// before evg, because the new event is not in the row list until then.
    /// </summary>
    internal static int euv(EventTablePM* self, Mass_ACQ_MODE acqMode, int addRowIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool existAnalogout)
    {
        int result = euw(self, acqMode, addRowIndex, existAnalogout);
        euu(self, acqMode);
        return evg(self, result);
    }

    /// <summary>
    /// Creates a positive-polarity scan or SIM event and adds it to the master list. It returns
    /// what AddEvent returns, or -1 when the reference row does not exist.
    /// </summary>
    internal static int euw(EventTablePM* self, Mass_ACQ_MODE acqMode, int addRowIndex, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool existAnalogout)
    {
        global::RalveBex.AcquisitionEvent acquisitionEvent = null;
        if (Mass_ACQ_MODE.ACQ_SCAN == acqMode)
        {
            acquisitionEvent = global::RalveBex.AcquisitionEventFactory.CreateScanEvent(global::RalveBex.Polarity.Positive);
        }
        else if (Mass_ACQ_MODE.ACQ_SIM == acqMode)
        {
            acquisitionEvent = global::RalveBex.AcquisitionEventFactory.CreateSIMEvent(global::RalveBex.Polarity.Positive);
        }
        int result = -1;
        // An addRowIndex of -1 means append. With analog output present and a nonempty master
        // list, the new event copies its start and end times from the first master event.
        if (-1 == addRowIndex)
        {
            if (existAnalogout)
            {
                global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent> eventListRef = evn((gw*)self).EventList.GetEventListRef();
                if (0 < eventListRef.Count)
                {
                    acquisitionEvent.StartTimeMsec = eventListRef[0].StartTimeMsec;
                    acquisitionEvent.EndTimeMsec = eventListRef[0].EndTimeMsec;
                }
            }
            result = evn((gw*)self).EventList.AddEvent(acquisitionEvent);
        }
        else
        {
            // The reference row is looked up in the filtered row list, not the master list. The
            // new event takes that row's time window and is added through the AddEvent overload
            // that takes the reference row's KeyId.
            global::RalveBex.AcquisitionEvent acquisitionEvent2 = eva(self, addRowIndex);
            if ((object)acquisitionEvent2 != null)
            {
                acquisitionEvent.StartTimeMsec = acquisitionEvent2.StartTimeMsec;
                acquisitionEvent.EndTimeMsec = acquisitionEvent2.EndTimeMsec;
                result = evn((gw*)self).EventList.AddEvent(acquisitionEvent2.KeyId, acquisitionEvent);
            }
        }
        return result;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool eux(EventTablePM* self, std.gu* selectedRowIndexes)
    {
        // euy works on the selected rows, and then the rows are rebuilt using the mode saved at
        // offset 8 by the last euu call. The method returns true whatever euy did.
        euy(self, selectedRowIndexes);
        euu(self, (Mass_ACQ_MODE)(*(int*)((nint)self + 8)));
        return true;
    }

    internal static void euz(EventTablePM* self)
    {
        evn((gw*)self).EventList.UpdateEventNo();
    }

    /// <summary>
    /// Returns the event at a row index of the filtered list, or null when the index is negative or
    /// not below Count. evk and evl resolve the same handle at offset 4.
    /// </summary>
    internal static global::RalveBex.AcquisitionEvent eva(EventTablePM* self, int index)
    {
        if (index >= 0)
        {
            gv* events = (gv*)((nint)self + 4);
            if (index < evk(events).Count)
            {
                return evl(events)[index];
            }
        }
        return null;
    }

    /// <summary>
    /// Sets the analysis time on every event, with 0 as the third argument. The ints are cast to
    /// uint, so a negative value wraps: -1 becomes 4294967295.
    /// </summary>
    internal static void evb(EventTablePM* self, int startTime, int endTime)
    {
        evn((gw*)self).EventList.SetAllAnalysisTime((uint)startTime, (uint)endTime, 0u);
    }

    /// <summary>
    /// Maps a row index to its event's KeyId and copies that event's analysis start time to the
    /// others through CopyAllAnalysisStartTime. Out-of-range indexes do nothing.
    /// </summary>
    internal static void evc(EventTablePM* self, int index)
    {
        if (index >= 0)
        {
            gv* events = (gv*)((nint)self + 4);
            if (index < evk(events).Count)
            {
                int keyId = evl(events)[index].KeyId;
                evn((gw*)self).EventList.CopyAllAnalysisStartTime(keyId);
            }
        }
    }

    /// <summary>
    /// Works like evc but for the analysis end time. The row index is first mapped to a KeyId,
    /// because the master list is addressed by key, not by row.
    /// </summary>
    internal static void evd(EventTablePM* self, int index)
    {
        if (index >= 0)
        {
            gv* events = (gv*)((nint)self + 4);
            if (index < evk(events).Count)
            {
                int keyId = evl(events)[index].KeyId;
                evn((gw*)self).EventList.CopyAllAnalysisEndTime(keyId);
            }
        }
    }

    internal static uint eve(EventTablePM* self)
    {
        return (uint)evk((gv*)((nint)self + 4)).Count;
    }

    /// <summary>
    /// Finds the row with the given KeyId by linear search and returns the first match. It returns
    /// -1 for an empty list or no match. Example: keys [7, 9, 12] and keyId 9 return 1, while keyId
    /// 5 returns -1.
    /// </summary>
    internal static int evg(EventTablePM* self, int keyId)
    {
        global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent> allEvents = evl((gv*)((nint)self + 4));
        int count = allEvents.Count;
        int num = 0;
        int result;
        if (0 < count)
        {
            while (allEvents[num].KeyId != keyId)
            {
                num++;
                if (num >= count)
                {
                    result = -1;
                    return result;
                }
            }
            result = num;
        }
        else
        {
            result = -1;
        }
        return result;
    }

    /// <summary>
    /// Removes up to eventCount rows starting at removeStartIndex, then deletes the same events
    /// from the master list by KeyId and renumbers. Each RemoveAt shifts the next row into the same
    /// index, which is why the index never advances.
    /// </summary>
    internal static void evh(EventTablePM* self, uint removeStartIndex, uint eventCount)
    {
        global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent> allEvents = evl((gv*)((nint)self + 4));
        global::System.Collections.Generic.List<int> list = new global::System.Collections.Generic.List<int>();
        uint num = 0u;
        if (0u < eventCount)
        {
            do
            {
                // A short list ends the loop early. Example: 5 rows, start 3 and count 4 remove
                // rows 3 and 4, then stop, with only those two keys sent to RemoveEvent.
                if (removeStartIndex >= (uint)allEvents.Count)
                {
                    break;
                }
                list.Add(allEvents[(int)removeStartIndex].KeyId);
                allEvents.RemoveAt((int)removeStartIndex);
                num += 1u;
            }
            while (num < eventCount);
        }
        evn((gw*)self).EventList.RemoveEvent((global::System.Collections.Generic.IEnumerable<int>)list);
        evn((gw*)self).EventList.UpdateEventNo();
    }

    /// <summary>
    /// Adds the pasted events repeatCount times to the master list and puts the stored instances
    /// into the row list. A repeatCount of 0 adds nothing but still renumbers.
    /// </summary>
    internal static void evi(EventTablePM* self, global::RalveBex.AcquisitionEventList pastedEvents, uint insertStartIndex, uint repeatCount)
    {
        global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent> list = new global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent>();
        uint num = 0u;
        while (num < repeatCount)
        {
            global::System.Collections.Generic.IEnumerator<global::RalveBex.AcquisitionEvent> enumerator = pastedEvents.Events.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    global::RalveBex.AcquisitionEvent current = enumerator.Current;
                    // AddEvent's result is used as a key: FindEvent turns it into a master index,
                    // and the object actually held in Events at that index is the one kept for the
                    // rows.
                    int num2 = evn((gw*)self).EventList.AddEvent(current);
                    int num3 = evn((gw*)self).EventList.FindEvent(num2);
                    global::RalveBex.AcquisitionEvent item = evn((gw*)self).EventList.Events[num3];
                    list.Add(item);
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            num += 1u;
        }
        global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent> allEvents = evl((gv*)((nint)self + 4));
        // For a mid-list insert, the collected events are reversed and each is inserted at the
        // same index, so they end up in their original order. Example: [A, B] at index 0 is
        // inserted as B then A, giving A, B. An index at or past Count appends instead.
        if (insertStartIndex < (uint)allEvents.Count)
        {
            list.Reverse();
            global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent>.Enumerator enumerator2 = list.GetEnumerator();
            if (enumerator2.MoveNext())
            {
                do
                {
                    global::RalveBex.AcquisitionEvent item2 = enumerator2.Current;
                    allEvents.Insert((int)insertStartIndex, item2);
                }
                while (enumerator2.MoveNext());
            }
        }
        else
        {
            global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent>.Enumerator enumerator3 = list.GetEnumerator();
            if (enumerator3.MoveNext())
            {
                do
                {
                    global::RalveBex.AcquisitionEvent item3 = enumerator3.Current;
                    allEvents.Add(item3);
                }
                while (enumerator3.MoveNext());
            }
        }
        evn((gw*)self).EventList.UpdateEventNo();
    }

    /// <summary>
    /// Passes the key and parameter to AdjustStartEndKeyID on the method's event list and returns
    /// its answer unchanged.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool evj(EventTablePM* self, int keyid, global::RalveBex.ParameterID paramId)
    {
        return evn((gw*)self).EventList.AdjustStartEndKeyID(keyid, paramId);
    }

    /// <summary>
    /// Resolves the GCHandle stored at offset 0 of the struct to the List of AcquisitionEvent it
    /// targets. evl below runs the same code.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    internal static global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent> evk(gv* self)
    {
        return (global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent>)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(int*)self)).Target;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent> evl(gv* self)
    {
        return (global::System.Collections.Generic.List<global::RalveBex.AcquisitionEvent>)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(int*)self)).Target;
    }

    /// <summary>
    /// Frees the list's GCHandle and zeroes the stored value. evk and evl must not run on this
    /// struct afterwards.
    /// </summary>
    [global::System.Security.SecurityCritical]
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static void evm(gv* self)
    {
        global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(int*)self)).Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Resolves the handle at offset 0 to the AcquisitionMethod. Because EventTablePM is cast to
    /// gw, its first field must be the method handle. The filtered row list sits at offset 4 and
    /// the saved mode at offset 8.
    /// </summary>
    [global::System.Security.SecuritySafeCritical]
    internal static global::RalveBex.AcquisitionMethod evn(gw* self)
    {
        return (global::RalveBex.AcquisitionMethod)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(int*)self)).Target;
    }

    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Security.SecurityCritical]
    internal static void evo(gw* self)
    {
        global::System.Runtime.InteropServices.GCHandle.FromIntPtr(new global::System.IntPtr(*(int*)self)).Free();
        *(int*)self = 0;
    }

    internal static void evt(std.exception* self)
    {
    }

    /// <summary>
    /// Compares two type identities by calling __std_type_info_compare on the data found 4 bytes
    /// into each type_info. A result of 0 means the types are equal. Each struct's first field is
    /// read as a pointer to its type_info.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool evu(boost.typeindex.stl_type_index* self, boost.typeindex.stl_type_index* rhs)
    {
        type_info* info = (type_info*)(*(int*)rhs);
        return __std_type_info_compare((__std_type_info_data*)(*(int*)self + 4), (__std_type_info_data*)((nint)info + 4)) == 0;
    }

    internal static void ewc(CGridSortMarkHeader* self)
    {
        ilp((CGXControl*)self);
    }

    internal static void ewe(std.he* self)
    {
        ewg(self);
    }

    /// <summary>
    /// Returns the string's start pointer in result. When the value at offset 20 is 16 or more, the
    /// characters live at the pointer stored at offset 0. Otherwise they sit inside the object's
    /// own first bytes.
    /// </summary>
    internal static std.ha* ewi(std.dw* self, std.ha* result)
    {
        sbyte* data = (sbyte*)self;
        if (16u <= (uint)(*(int*)((nint)self + 20)))
        {
            data = (sbyte*)(*(int*)self);
        }
        *(int*)result = (int)data;
        return result;
    }

    /// <summary>
    /// Returns the end pointer: the same data-pointer choice as ewi, plus the length stored at
    /// offset 16. Example: data at 0x2000 with length 5 gives 0x2005.
    /// </summary>
    internal static std.ha* ewl(std.dw* self, std.ha* result)
    {
        sbyte* data = (sbyte*)self;
        if (16u <= (uint)(*(int*)((nint)self + 20)))
        {
            data = (sbyte*)(*(int*)self);
        }
        *(int*)result = (int)(*(int*)((nint)self + 16) + (nint)data);
        return result;
    }

    /// <summary>
    /// Serializes an array of CRect. Bit 0 of the CArchive mode word at offset 24 selects the
    /// direction. When it is clear, the count at offset 8 is written. When it is set, a count is
    /// read and exa resizes the array first.
    /// </summary>
    internal static void ewp(hh* self, CArchive* ar)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            ihc(ar, (uint)(*(int*)((nint)self + 8)));
        }
        else
        {
            uint value = ihb(ar);
            exa(self, (int)value, -1);
        }
        // The element pointer at offset 4 and the count at offset 8 are read only after exa, so a
        // load fills the buffer that the resize just set up.
        exe(ar, (CRect*)(*(int*)((nint)self + 4)), *(int*)((nint)self + 8));
    }

    internal static void ews(boost.algorithm.hj* self)
    {
        ewy((boost.hm*)self);
    }

    internal static void ewt(boost.iterators.hk* self)
    {
        ewy((boost.hm*)self);
    }

    internal static void ewv(boost.algorithm.detail.hl* self)
    {
        ewy((boost.hm*)self);
    }

    /// <summary>
    /// Swaps the three pointer fields at offsets 0, 4 and 8 between two objects. Swapping an object
    /// with itself is skipped.
    /// </summary>
    internal static void ewx(std.he* self, std.he* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            int first = *(int*)self;
            *(int*)self = *(int*)_Right;
            *(int*)_Right = first;
            int last = *(int*)((nint)self + 4);
            *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
            *(int*)((nint)_Right + 4) = last;
            int end = *(int*)((nint)self + 8);
            *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
            *(int*)((nint)_Right + 8) = end;
        }
    }

    /// <summary>
    /// Moves nCount 16-byte CRect values through the archive in chunks. A null array with a nonzero
    /// count throws before any I/O takes place.
    /// </summary>
    internal static void exe(CArchive* ar, CRect* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            CRect* ptr = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    int num2;
                    // Each chunk is at most 134217727 elements, and 134217727 * 16 = 2147483632
                    // bytes, which stays under int.MaxValue. Example: nCount 3 moves in one
                    // 48-byte chunk.
                    if (num >= 134217727u)
                    {
                        num2 = 134217727;
                    }
                    else
                    {
                        num2 = (int)num;
                    }
                    uint num3 = (uint)num2;
                    uint count = num3 * 16u;
                    igz(ar, (void*)ptr, count);
                    num -= num3;
                    ptr = (CRect*)((int)count + (nint)ptr);
                }
                while (num > 0u);
            }
        }
        else
        {
            uint num = (uint)nCount;
            CRect* ptr = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    int num4;
                    if (num >= 134217727u)
                    {
                        num4 = 134217727;
                    }
                    else
                    {
                        num4 = (int)num;
                    }
                    uint num5 = (uint)num4;
                    uint count = num5 * 16u;
                    // On the read side a short byte count throws an archive exception with code 3.
                    // The write side calls igz without checking any result.
                    if (igy(ar, (void*)ptr, count) != count)
                    {
                        AfxThrowArchiveException(3, null);
                        break;
                    }
                    num -= num5;
                    ptr = (CRect*)((int)count + (nint)ptr);
                }
                while (num > 0u);
            }
        }
    }

    /// <summary>
    /// Appends one 24-byte element. When the end pointer at offset 4 has not reached the capacity
    /// pointer at offset 8, eze builds the element in place and the end pointer moves 24 bytes.
    /// Otherwise exv handles the full-buffer case.
    /// </summary>
    internal static void exk(std.he* self, std.dw* value)
    {
        uint last = (uint)(*(int*)((nint)self + 4));
        if (*(int*)((nint)self + 8) != (int)last)
        {
            eze(last, value);
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 24;
        }
        else
        {
            exv(self, last, value);
        }
    }

    /// <summary>
    /// Uses the same half-again growth rule as eun, for 24-byte elements. 178956970 is
    /// uint.MaxValue / 24 rounded down. Example: capacity 8 grows to 12 unless the requested size
    /// is larger.
    /// </summary>
    internal static uint eyb(std.he* self, uint _Newsize)
    {
        uint result = (uint)((*(int*)((nint)self + 8) - *(int*)self) / 24);
        uint num = result >> 1;
        uint result2;
        if (result > 178956970u - num)
        {
            result2 = _Newsize;
        }
        else
        {
            uint num2 = num + result;
            if (num2 < _Newsize)
            {
                result2 = _Newsize;
            }
            else
            {
                result2 = num2;
            }
        }
        return result2;
    }

    internal static std.dw* eyc(std.hg* self, uint _Count)
    {
        uint num = _Count * 24u;
        void* result;
        if (_Count > 178956970u)
        {
            result = eih(uint.MaxValue);
        }
        else if (num >= 4096u)
        {
            result = eih(num);
        }
        else if (num == 0u)
        {
            result = null;
        }
        else
        {
            result = @new(num);
        }
        return (std.dw*)result;
    }

    /// <summary>
    /// Calls the functor stored in the function buffer through exf, with self as the output and the
    /// two string iterators, then returns self.
    /// </summary>
    internal static boost.hn* eyg(boost.hn* self, boost.detail.function.function_buffer* function_obj_ptr, std.ha a0, std.ha a1)
    {
        exf((boost.algorithm.detail.gy*)function_obj_ptr, self, a0, a1);
        return self;
    }

    /// <summary>
    /// Compares two iterators. Each one counts as finished when its pointer at offset 0 is zero or
    /// its flag byte at offset 48 is set. Two finished iterators are equal and a finished one never
    /// equals a live one. Live ones must match at offset 32 (through eym) and in the ints at 40 and
    /// 44.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool eyl(boost.algorithm.hj* self, boost.algorithm.hj* Other)
    {
        bool flag = *(int*)self == 0 || *(byte*)((nint)self + 48) != 0;
        bool flag2 = *(int*)Other == 0 || *(byte*)((nint)Other + 48) != 0;
        bool result;
        if (!flag)
        {
            if (flag2)
            {
                result = false;
            }
            else if (eym((boost.hn*)((nint)self + 32), (boost.hn*)((nint)Other + 32)) && *(int*)((nint)self + 40) == *(int*)((nint)Other + 40) && *(int*)((nint)self + 44) == *(int*)((nint)Other + 44))
            {
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else if (flag == flag2)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Compares [_First1, _Last1) with the bytes at _First2 and returns true only when every byte
    /// matches. An empty range returns true. Bytes compare as unsigned, and a mismatch in either
    /// direction returns false. Example: "ab" against "ac" fails at the second byte.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool eyp(sbyte* _First1, sbyte* _Last1, sbyte* _First2, std.hd _Pred)
    {
        int remaining = (int)((nint)_Last1 - (nint)_First1);
        sbyte* current = _First2;
        if (remaining == 0)
        {
            return true;
        }
        byte left = *(byte*)_First1;
        byte right = *(byte*)_First2;
        if ((uint)left < (uint)right)
        {
            return false;
        }
        // The distance between the two ranges is kept, so one moving pointer reads both sides.
        int offset = (int)((nint)_First1 - (nint)_First2);
        do
        {
            if ((uint)left > (uint)right)
            {
                return false;
            }
            if (remaining == 1)
            {
                return true;
            }
            remaining--;
            current = (sbyte*)((nint)current + 1);
            left = *(byte*)(offset + (nint)current);
            right = *(byte*)current;
        }
        while ((uint)left >= (uint)right);
        return false;
    }

    /// <summary>
    /// Stores the header color value at offset 48, the same field eyw reads back.
    /// </summary>
    internal static void eyv(CGXHeader* self, uint clr)
    {
        *(int*)((nint)self + 48) = (int)clr;
    }

    internal static uint eyw(CGXHeader* self)
    {
        return (uint)(*(int*)((nint)self + 48));
    }

    /// <summary>
    /// Stores the enable flag at offset 52, the same field eyy returns.
    /// </summary>
    internal static void eyx(CGXHeader* self, int bEnable)
    {
        *(int*)((nint)self + 52) = bEnable;
    }

    internal static int eyy(CGXHeader* self)
    {
        return *(int*)((nint)self + 52);
    }

    /// <summary>
    /// Copies the zero-terminated string at _Ptr into a new calloc buffer and includes the
    /// terminator. Example: "abc" takes 4 bytes. The end and cvt arguments are not read.
    /// </summary>
    internal static sbyte* eyz(sbyte* _Ptr, sbyte* end, _Cvtvec* cvt)
    {
        sbyte* ptr = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }
        uint num = (uint)(int)((nint)ptr - (nint)_Ptr + 1);
        sbyte* copy = (sbyte*)calloc(num, 1u);
        // When calloc returns null, ilf is called before the copy is attempted.
        if (copy == null)
        {
            ilf();
        }
        if (0u < num)
        {
            // The copy loop writes through one pointer offset by (copy - _Ptr), so advancing _Ptr
            // advances the target too.
            int offset = (int)((nint)copy - (nint)_Ptr);
            do
            {
                *(sbyte*)(offset + (nint)_Ptr) = *_Ptr;
                num -= 1u;
                _Ptr++;
            }
            while (num > 0u);
        }
        return copy;
    }

    /// <summary>
    /// Returns the character data pointer under the same offset-20 rule as ewi.
    /// </summary>
    internal static sbyte* ezh(std.dw* self)
    {
        sbyte* data = (sbyte*)self;
        if (16u <= (uint)(*(int*)((nint)self + 20)))
        {
            data = (sbyte*)(*(int*)self);
        }
        return data;
    }

    internal static void ezl(CGXStatic* self)
    {
        ilp((CGXControl*)self);
    }

    internal static void ezm(CGXHeader* self)
    {
        ilp((CGXControl*)self);
    }

    internal static void ezu(std.ea._Bxty* self)
    {
    }

    internal static void ezv(std.dz* self)
    {
    }

    /// <summary>
    /// Resets the string to empty: the length at offset 16 becomes 0, the capacity value at offset
    /// 20 becomes 15, which selects the inline buffer under the rule in ewi, and the first byte
    /// becomes the terminator.
    /// </summary>
    internal static void ezw(std.dw* self)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 15;
        *(sbyte*)self = 0;
    }

    /// <summary>
    /// Returns a fixed maximum of 2147483647, whatever the string holds.
    /// </summary>
    internal static uint ezy(std.dw* self)
    {
        return 2147483647u;
    }

    internal static void fad(CGUMUI_RalveBex.CGUMUI_RalveBexFactory* self)
    {
        imc((COleObjectFactory*)self);
    }

    /// <summary>
    /// Allocates 224 bytes and constructs the object in them with fao. When the allocation is null,
    /// null is returned. When fao throws, the flag is still false and the finally block hands the
    /// memory to ___CxxCallUnwindDelDtor with eac.
    /// </summary>
    internal static CObject* faf()
    {
        CGUMUI_RalveBex* instance = (CGUMUI_RalveBex*)@new(224u);
        bool flag = false;
        CGUMUI_RalveBex* result;
        try
        {
            if (instance != null)
            {
                result = fao(instance);
                flag = true;
                return (CObject*)result;
            }
            result = null;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&eac), (void*)instance);
            }
        }
        return (CObject*)result;
    }

    internal static CRuntimeClass* fag()
    {
        return epb();
    }

    internal static void fan(CGUMUI_RalveBex* self)
    {
        epk((CGUMUI_InterBase*)self);
    }

    /// <summary>
    /// Returns a fixed negative status value, whatever mode is passed. fbf, fbg, fbh, fbi and fce
    /// return the same value.
    /// </summary>
    internal static int fbd(CGUMUI_RalveBex* self, short nActMode)
    {
        return -2147467263;
    }

    /// <summary>
    /// Stores the number at offset 64 and reports 0. It is the only one of these interface methods
    /// that keeps its argument.
    /// </summary>
    internal static int fbe(CGUMUI_RalveBex* self, short nGUMNumber)
    {
        *(short*)((nint)self + 64) = nGUMNumber;
        return 0;
    }

    internal static int fbf(CGUMUI_RalveBex* self, short nInstrumentID)
    {
        return -2147467263;
    }

    internal static int fbg(CGUMUI_RalveBex* self, short nType)
    {
        return -2147467263;
    }

    internal static int fbh(CGUMUI_RalveBex* self)
    {
        return -2147467263;
    }

    internal static int fbi(CGUMUI_RalveBex* self, int bUseSystemLanguage, ushort* bstr3LLanguageCode)
    {
        return -2147467263;
    }

    internal static int fce(CGUMUI_RalveBex* self, short nIndex, void* pvObject, HWND__* hParentWnd)
    {
        return -2147467263;
    }

    /// <summary>
    /// Returns 0 without reading its arguments. fdg and fdh do the same, and fdi and fdj do nothing
    /// at all.
    /// </summary>
    internal static int fdf(CGUMUI_RalveBex* self, ushort* bstrParmID, void* pvContext, IGUD_NotifyData* pIGUD_NotifyData)
    {
        return 0;
    }

    internal static int fdg(CGUMUI_RalveBex* self, ushort* bstrParamID, ushort* bstrMode, void* pvContext, ushort* bstrBroadcastedInfo)
    {
        return 0;
    }

    internal static int fdh(CGUMUI_RalveBex* self, ushort* bstrParmID, void* pvContext, IGUD_ErrorInfo* pIGUD_ErrorInfo)
    {
        return 0;
    }

    internal static void fdi(CGUMUI_RalveBex* self, ushort* bstrParmID, void* pvContext, int lParam)
    {
    }

    internal static void fdj(CGUMUI_RalveBex* self, ushort* bstrParmID, void* pvContext, int bStopped, int lParam)
    {
    }

    /// <summary>
    /// Passes the 32-bit value at offset 4 to ffw only when it is nonzero. fdo below does the same.
    /// </summary>
    internal static void fdk(std.jx* self)
    {
        uint num = (uint)(*(int*)((nint)self + 4));
        if (num != 0u)
        {
            ffw(num);
        }
    }

    internal static void fdm(std.kc* self)
    {
        fds(self);
    }

    internal static void fdo(std.kd* self)
    {
        uint num = (uint)(*(int*)((nint)self + 4));
        if (num != 0u)
        {
            ffw(num);
        }
    }

    internal static void fdq(std.ke* self)
    {
        fdt(self);
    }

    internal static std.kh* fdu(std.kf* self)
    {
        return (std.kh*)self;
    }

    /// <summary>
    /// Runs feo over the range, with the container itself reinterpreted as the allocator argument.
    /// </summary>
    internal static void fdv(std.kc* self, std.kd* _First, std.kd* _Last)
    {
        feo(_First, _Last, (std.kh*)self);
    }

    internal static std.kj* fdx(std.kg* self)
    {
        return (std.kj*)self;
    }

    internal static void fdy(std.ke* self, std.ki* _First, std.ki* _Last)
    {
        fep(_First, _Last, (std.kj*)self);
    }

    /// <summary>
    /// Walks the node chain through each node's first field until it reaches null. It then zeroes
    /// the fields at offsets 4, 8, 12 and 16. The value at offset 20 is passed to ilt before it too
    /// is zeroed.
    /// </summary>
    internal static void fed(kl* self)
    {
        kl.CNode* node = (kl.CNode*)(*(int*)((nint)self + 4));
        if (node != null)
        {
            do
            {
                node = (kl.CNode*)(*(int*)node);
            }
            while (node != null);
        }
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 4) = 0;
        ilt(*(int*)((nint)self + 20));
        *(int*)((nint)self + 20) = 0;
    }

    /// <summary>
    /// Serializes in the same pattern as ewp. When archive bit 0 is clear, the count at offset 8 is
    /// written. When it is set, a count is read and feg resizes. ffe then runs on the data pointer
    /// at offset 4 and the count at offset 8.
    /// </summary>
    internal static void fei(km* self, CArchive* ar)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            ihc(ar, (uint)(*(int*)((nint)self + 8)));
        }
        else
        {
            uint value = ihb(ar);
            feg(self, (int)value, -1);
        }
        ffe(ar, *(int*)((nint)self + 4), *(int*)((nint)self + 8));
    }

    /// <summary>
    /// Visits 8-byte elements in [_First, _Last) and passes each one's second 32-bit field to ffw
    /// when it is nonzero. The loop stops when ptr - 4 equals _Last, so the range length must be a
    /// multiple of 8. Example: 0x100 to 0x110 checks 0x104 and 0x10C.
    /// </summary>
    internal static void feo(std.kd* _First, std.kd* _Last, std.kh* _Al)
    {
        if ((nint)_First != (nint)_Last)
        {
            std.kd* ptr = (std.kd*)((nint)_First + 4);
            do
            {
                uint num = (uint)(*(int*)ptr);
                if (num != 0u)
                {
                    ffw(num);
                }
                ptr = (std.kd*)((nint)ptr + 8);
            }
            while ((nint)ptr - 4 != (nint)_Last);
        }
    }

    /// <summary>
    /// Does the same as feo for std.ki ranges: every nonzero second field of each 8-byte element
    /// goes to ffw.
    /// </summary>
    internal static void fep(std.ki* _First, std.ki* _Last, std.kj* _Al)
    {
        if ((nint)_First != (nint)_Last)
        {
            std.ki* ptr = (std.ki*)((nint)_First + 4);
            do
            {
                uint num = (uint)(*(int*)ptr);
                if (num != 0u)
                {
                    ffw(num);
                }
                ptr = (std.ki*)((nint)ptr + 8);
            }
            while ((nint)ptr - 4 != (nint)_Last);
        }
    }

    /// <summary>
    /// Uses the same capacity rule as eun. For example, 6 current elements with a request of 7 give
    /// 9.
    /// </summary>
    internal static uint fey(std.kc* self, uint _Newsize)
    {
        uint result = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);
        uint num = result >> 1;
        uint result2;
        if (result > 536870911u - num)
        {
            result2 = _Newsize;
        }
        else
        {
            uint num2 = num + result;
            if (num2 < _Newsize)
            {
                result2 = _Newsize;
            }
            else
            {
                result2 = num2;
            }
        }
        return result2;
    }

    internal static std.kd* fez(std.kh* self, uint _Count)
    {
        uint num = _Count * 8u;
        void* result;
        if (_Count > 536870911u)
        {
            result = eih(uint.MaxValue);
        }
        else if (num >= 4096u)
        {
            result = eih(num);
        }
        else if (num == 0u)
        {
            result = null;
        }
        else
        {
            result = @new(num);
        }
        return (std.kd*)result;
    }
}
