/*
 * Unsafe helpers over native objects laid out at fixed byte offsets: text accessors, flag readers,
 * buffer releases for spectrum records, tree and vector node handling, and a raw-data object whose
 * methods pass either to native base routines or to managed repository objects. Every pointer
 * field is read as a 32-bit int, so all offsets assume 4-byte pointers. Managed objects are
 * reached from native memory through GCHandles stored as ints in a slot. For each such slot, an
 * init helper allocates a handle to null, a setter changes its Target, getters cast the Target
 * back, and a free helper releases it and zeros the slot. So init must run before any set or get,
 * and free runs once at the end.
 */
using ATL;
using RalveBex;
using RalveBex.Device;
using RalveBex.Protos;
using RalveBex.RawDataRepository;
using std;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

internal partial class Module1
{
    /// <summary>
    /// Finds where _Right keeps its characters and passes that pointer, with _Right's length (the
    /// word at offset 16), to the three-argument cdu overload on self.
    /// </summary>
    internal unsafe static std.ed* cdu(std.ed* self, std.ed* _Right)
    {
        sbyte* data = (sbyte*)_Right;
        int isLarge;
        // A value of 16 or more in the word at offset 20 means the characters sit in a separate
        // block whose address is the object's first word; below 16 they sit inline at the object's
        // start. Example: with 15 the inline bytes are used, with 31 the stored pointer is
        // followed.
        if (16u > (uint)(*(int*)((nint)_Right + 20)))
        {
            isLarge = 0;
        }
        else
        {
            isLarge = 1;
        }
        if ((byte)((uint)isLarge) != 0)
        {
            data = (sbyte*)(*(int*)_Right);
        }
        return cdu(self, data, (uint)(*(int*)((nint)_Right + 16)));
    }

    /// <summary>
    /// Returns the length word at offset 16, the same count cdu passes along.
    /// </summary>
    internal unsafe static uint ceb(std.ed* self)
    {
        return (uint)(*(int*)((nint)self + 16));
    }

    /// <summary>
    /// Makes the same inline-or-pointer choice as cdu and returns the character pointer itself, so
    /// callers read the text in place without copying it.
    /// </summary>
    internal unsafe static sbyte* ceg(std.ed* self)
    {
        sbyte* data = (sbyte*)self;
        int isLarge;
        if (16u > (uint)(*(int*)((nint)self + 20)))
        {
            isLarge = 0;
        }
        else
        {
            isLarge = 1;
        }
        if ((byte)((uint)isLarge) != 0)
        {
            data = (sbyte*)(*(int*)self);
        }
        return data;
    }

    internal unsafe static void cep(std.eh._Bxty* self)
    {
        /* NOP */
    }

    internal unsafe static void ceq(std.eg* self)
    {
        /* NOP */
    }

    /// <summary>
    /// Puts the object into the empty inline state: length 0, 15 at offset 20 so ceg and cdu read
    /// the inline bytes, and a terminating zero in the first byte. A separate block that was
    /// referenced before is not released here.
    /// </summary>
    internal unsafe static void cer(std.ed* self)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 15;
        *(sbyte*)self = 0;
    }

    /// <summary>
    /// Returns the fixed bound 2147483647 whatever self holds.
    /// </summary>
    internal unsafe static uint cet(std.ed* self)
    {
        return 2147483647u;
    }

    /// <summary>
    /// Forwards to dpl with self viewed as its CWinApp part.
    /// </summary>
    internal unsafe static void cfa(global::CSQCLRawDataApp* self)
    {
        dpl((global::CWinApp*)self);
    }

    internal unsafe static uint cfe(global::CWinApp* self)
    {
        return 5000u;
    }

    internal unsafe static void* cff(global::CWinApp* self)
    {
        return null;
    }

    internal unsafe static uint cfg(global::CWinApp* self)
    {
        return 0u;
    }

    /// <summary>
    /// The six helpers from cfh through cfm each test one bit of the flag word at offset 172 and
    /// return the masked bit, not 0 or 1. With flags 0x24, this one returns 32, cfk returns 4 and
    /// cfm returns 0, so callers must test for nonzero rather than compare with 1.
    /// </summary>
    internal unsafe static int cfh(global::CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 32;
    }

    internal unsafe static int cfi(global::CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 16;
    }

    internal unsafe static int cfj(global::CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 8;
    }

    internal unsafe static int cfk(global::CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 4;
    }

    internal unsafe static int cfl(global::CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 2;
    }

    internal unsafe static int cfm(global::CWinApp* self)
    {
        return *(int*)((nint)self + 172) & 1;
    }

    /// <summary>
    /// Returns 0 and does no other work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Deleter handed to the unwind helper in chy, so the memory of a half-built object is released
    /// if its constructor throws.
    /// </summary>
    internal unsafe static void cfn(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// Releases the buffers at offsets 52, 60 and 88 with CoTaskMemFree and zeros each slot, so a
    /// repeat call frees nothing twice. The count at offset 20 is then reset to 0, so readers see
    /// no entries.
    /// </summary>
    internal unsafe static void cfo(global::S_MASS_SPECTRUM* self)
    {
        global::S_MASS_HIGHPRECISION_MZ** mzPtr;
        byte** bytePtr;
        global::S_MASS_CENTROID** centroidPtr = (S_MASS_CENTROID**)((nint)self + 52);

        if (centroidPtr != null)
        {
            // CoTaskMemFree accepts a zero pointer, so a slot that was already released and zeroed
            // is harmless here.
            CoTaskMemFree((void*)(*(int*)centroidPtr));
            *(int*)centroidPtr = 0;
        }

        bytePtr = (byte**)((nint)self + 60);

        if (bytePtr != null)
        {
            CoTaskMemFree((void*)(*(int*)bytePtr));
            *(int*)bytePtr = 0;
        }

        mzPtr = (S_MASS_HIGHPRECISION_MZ**)((nint)self + 88);

        if (mzPtr != null)
        {
            CoTaskMemFree((void*)(*(int*)mzPtr));
            *(int*)mzPtr = 0;
        }

        *(int*)((nint)self + 20) = 0;
    }

    /// <summary>
    /// Same release pattern for the second group of buffers, at offsets 56, 68 and 92. The slots
    /// are freed and zeroed before the count at offset 24 is cleared.
    /// </summary>
    internal unsafe static void cfp(global::S_MASS_SPECTRUM* self)
    {
        global::S_MASS_HIGHPRECISION_MZ** mzPtr;
        byte** bytePtr;
        global::S_MASS_PROFILE** profilePtr = (S_MASS_PROFILE**)((nint)self + 56);

        if (profilePtr != null)
        {
            CoTaskMemFree((void*)(*(int*)profilePtr));
            *(int*)profilePtr = 0;
        }

        bytePtr = (byte**)((nint)self + 68);

        if (bytePtr != null)
        {
            CoTaskMemFree((void*)(*(int*)bytePtr));
            *(int*)bytePtr = 0;
        }

        mzPtr = (S_MASS_HIGHPRECISION_MZ**)((nint)self + 92);

        if (mzPtr != null)
        {
            CoTaskMemFree((void*)(*(int*)mzPtr));
            *(int*)mzPtr = 0;
        }

        *(int*)((nint)self + 24) = 0;
    }

    /// <summary>
    /// Third group: the two buffers at offsets 76 and 80 are freed and zeroed, then the count at
    /// offset 72 is cleared.
    /// </summary>
    internal unsafe static void cfq(global::S_MASS_SPECTRUM* self)
    {
        byte** bytePtr;
        global::S_MASS_CENTROID** centroidPtr = (S_MASS_CENTROID**)((nint)self + 76);

        if (centroidPtr != null)
        {
            CoTaskMemFree((void*)(*(int*)centroidPtr));
            *(int*)centroidPtr = 0;
        }

        bytePtr = (byte**)((nint)self + 80);

        if (bytePtr != null)
        {
            CoTaskMemFree((void*)(*(int*)bytePtr));
            *(int*)bytePtr = 0;
        }

        *(int*)((nint)self + 72) = 0;
    }

    /// <summary>
    /// When a buffer is held at offset 232, cfw receives it together with the 16-bit count at
    /// offset 230 before the block is freed, because the buffer must still be valid while cfw uses
    /// it. The count is reset even when no buffer was held.
    /// </summary>
    internal unsafe static void cga(global::S_MASS_SPEC* self)
    {
        uint buffer = (uint)(*(int*)((nint)self + 232));

        if (buffer != 0u)
        {
            cfw(buffer, (ushort)(*(short*)((nint)self + 230)));
            CoTaskMemFree((void*)(*(int*)((nint)self + 232)));
            *(int*)((nint)self + 232) = 0;
        }

        *(short*)((nint)self + 230) = 0;
    }

    /// <summary>
    /// Deletes the node whose address is the first word of self, through the same 24-byte release
    /// that chb uses.
    /// </summary>
    internal unsafe static void cgl(std.jm* self)
    {
        chb((std.jo*)self, (std.jk*)(*(int*)self));
    }

    /// <summary>
    /// Stores _Pnode as the single word of self; _Plist is not used.
    /// </summary>
    internal unsafe static std.jn* cgn(std.jn* self, std.jk* _Pnode, std.jl* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }

    /// <summary>
    /// Erases a subtree without rebalancing. Each node's right child (offset 8) is erased
    /// recursively, the walk moves to the left child (offset 0), and the visited node is then
    /// deleted. A nonzero byte at offset 13 marks the sentinel that ends every branch, so the walk
    /// stops there and never deletes the sentinel. Recursion follows right children only; left
    /// children are handled by the loop.
    /// </summary>
    internal unsafe static void cgr(std.ji* self, std.jk* _Rootnode)
    {
        std.jk* node = _Rootnode;

        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                cgr(self, (std.jk*)(*(int*)((nint)node + 8)));
                node = (std.jk*)(*(int*)node);
                chb((std.jo*)self, _Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 13) == 0);
        }
    }

    /// <summary>
    /// Allocates room for _Count nodes of 24 bytes each.
    /// </summary>
    internal unsafe static std.jk* cgv(std.jo* self, uint _Count)
    {
        uint size = _Count * 24;

        // 178956970 is the largest count whose 24-byte total fits in 32 bits (178956970 × 24 =
        // 4294967280). A larger count would wrap, so the size becomes uint.MaxValue and the
        // allocation fails rather than returning a short block.
        if (178956970u < _Count)
        {
            size = uint.MaxValue;
        }

        void* memory;
        // Requests of 4096 bytes or more go through bum and smaller ones through new. A zero count
        // returns null without allocating.
        if (size >= 4096u)
        {
            memory = bum(size);
        }
        else if (size != 0u)
        {
            memory = @new(size);
        }
        else
        {
            memory = null;
        }

        return (std.jk*)memory;
    }

    /// <summary>
    /// Returns the first node whose key (the int at offset 16) is not less than *_Keyval, or the
    /// head node (the first word of self) when every key is smaller. The root is the head's
    /// offset-4 word. Example: with keys 3, 5, 8 and key 6, the search steps right past 5, records
    /// 8 and returns it; key 9 returns the head.
    /// </summary>
    internal unsafe static std.jk* cha(std.ji* self, int* _Keyval)
    {
        std.jk* node;
        std.jk* result = (std.jk*)(*(int*)self);
        node = (std.jk*)(*(int*)((nint)result + 4));

        if (*(sbyte*)((nint)node + 13) == 0)
        {
            int key = *_Keyval;

            do
            {
                // A smaller key sends the search right. Otherwise this node becomes the candidate
                // and the search goes left to look for an earlier match.
                if (*(int*)((nint)node + 16) < key)
                {
                    node = (std.jk*)(*(int*)((nint)node + 8));
                }
                else
                {
                    result = node;
                    node = (std.jk*)(*(int*)node);
                }
            }
            while (*(sbyte*)((nint)node + 13) == 0);
        }

        return result;
    }

    /// <summary>
    /// Releases one 24-byte node; _Al is not used.
    /// </summary>
    internal unsafe static void chb(std.jo* _Al, std.jk* _Ptr)
    {
        delete((void*)_Ptr, 24u);
    }

    internal unsafe static void chf(std.jm* self, std.jk* _Pnode)
    {
        chb((std.jo*)self, _Pnode);
    }

    internal unsafe static void chh(std.ji* self, std.jk* _Newnode)
    {
        chb((std.jo*)self, _Newnode);
    }

    /// <summary>
    /// Registers chn, so dss runs when the module's exit callbacks fire.
    /// </summary>
    internal unsafe static void chm()
    {
        _atexit_m((delegate*<void>)(&chn));
    }

    internal static void chn()
    {
        dss();
    }

    /// <summary>
    /// Replaces, in place, every occurrence of the zero-terminated text what in result with the
    /// text with. bzb finds what from a start position and returns uint.MaxValue when no match is
    /// left. bwa swaps the whatLength characters at position for the with text.
    /// </summary>
    internal unsafe static void chr(std.ed* result, sbyte* what, sbyte* with)
    {
        uint position;
        sbyte* scan, withEnd;
        sbyte* whatEnd = what;
        if (*what != 0)
        {
            do
            {
                whatEnd = whatEnd + 1;
            }
            while (*whatEnd != 0);
        }

        int length;
        uint withLength;
        uint whatLength = (uint)(whatEnd - what);
        withEnd = with;
        if (*with != 0)
        {
            do
            {
                withEnd = withEnd + 1;
            }
            while (*withEnd != 0);
        }

        withLength = (uint)(withEnd - with);
        position = bzb(result, what, 0u);
        if (position != uint.MaxValue)
        {
            do
            {
                scan = with;
                if (*with != 0)
                {
                    do
                    {
                        scan = scan + 1;
                    }
                    while (*scan != 0);
                }

                length = (int)(scan - with);
                bwa(result, position, whatLength, with, (uint)length);
                // The next search starts just past the inserted text, so text inside a replacement
                // is never matched again. Example: in "aXbX" with X replaced by YY, the match at 1
                // gives "aYYbX", the search from 3 finds 4 and gives "aYYbYY", and the search from
                // 6 finds nothing.
                position = bzb(result, what, withLength + position);
            }
            while (position != uint.MaxValue);
        }
    }

    /// <summary>
    /// Clears the flag byte when it is set and releases nothing else; cla does the same for its own
    /// type.
    /// </summary>
    internal unsafe static void cht(boost.mr* self)
    {
        if (*(byte*)self != 0)
        {
            *(sbyte*)self = 0;
        }
    }

    /// <summary>
    /// Allocates 244 bytes and builds the raw-data object in place with dpn, returning it as a
    /// CObject.
    /// </summary>
    internal unsafe static global::CObject* chy()
    {
        global::CSQCLRawDataObj* memory = (CSQCLRawDataObj*)(@new(244u));

        bool constructed = false;
        global::CSQCLRawDataObj* obj;
        // If dpn throws, constructed stays false, and the finally block passes the memory to the
        // unwind helper with cfn as deleter, so the block is not leaked. On success the block is
        // kept.
        try
        {
            if (memory != null)
            {
                obj = dpn(memory);
            }
            else
            {
                // A failed allocation yields null, and the constructor is not called.
                obj = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&cfn), (void*)memory);
            }
        }

        return (global::CObject*)obj;
    }

    internal unsafe static global::CRuntimeClass* chz()
    {
        return dsp();
    }

    /// <summary>
    /// Assembly resolve handler: takes the simple name from the requested full name and looks for
    /// name.dll beside the executing assembly. Example: a request for "Foo, Culture=neutral" probes
    /// &lt;dir&gt;/Foo.dll. Returning null when the file is absent lets the runtime report its
    /// normal load failure.
    /// </summary>
    internal static System.Reflection.Assembly cih(object sender, System.ResolveEventArgs args)
    {
        var asmName = new System.Reflection.AssemblyName(args.Name).Name;

        var basePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        var dllPath = Path.Combine(basePath, asmName + ".dll");

        if (!File.Exists(dllPath))
            return null;

        return Assembly.LoadFrom(dllPath);
    }

    /// <summary>
    /// Resets the managed members with cje first and only then runs the base cleanup dsh.
    /// </summary>
    internal unsafe static void ciy(global::CSQCLRawDataObj* self)
    {
        cje((CSQCLRawDataObj*)self);
        dsh((CLSSStgObject*)self);
    }

    /// <summary>
    /// Returns the address of the member embedded at offset 216, not its contents.
    /// </summary>
    internal unsafe static void* ciz(global::CSQCLRawDataObj* self)
    {
        return (void*)((nint)self + 216);
    }

    /// <summary>
    /// Always reports interface type 5 and returns 0.
    /// </summary>
    internal unsafe static int cjb(global::CSQCLRawDataObj* self, short* interfaceType)
    {
        *interfaceType = 5;
        return 0;
    }

    /// <summary>
    /// Replaces the managed state rather than freeing it. The handle at 132 gets a new empty
    /// StreamSet, the one at 96 gets a fresh acquisition method, and cqi runs on the member at 116.
    /// The handles stay allocated, so they must have been set up before this call.
    /// </summary>
    internal unsafe static void cje(global::CSQCLRawDataObj* self)
    {
        var streamSet = new RalveBex.RawDataRepository.StreamSet();
        cpa((oa*)((nint)self + 132), streamSet);
        cqf((oi*)((nint)self + 96), RalveBex.AcquisitionMethodFactory.Create());
        cqi((std.nb*)((nint)self + 116));
    }

    /// <summary>
    /// Runs the base step dse only when cjs returns false. When cjs returns true the call is
    /// skipped and 0 is returned.
    /// </summary>
    internal unsafe static int cjh(global::CSQCLRawDataObj* self)
    {
        int canLoad;
        if (cjs((CSQCLRawDataObj*)self))
        {
            canLoad = 0;
        }
        else
        {
            canLoad = 1;
        }

        int hr;
        if ((byte)((uint)canLoad) != 0)
        {
            hr = dse((CLSSStgObject*)self);
        }
        else
        {
            hr = 0;
        }

        return hr;
    }

    /// <summary>
    /// Calls dpm with 0 on the member at offset 184, then passes the storage to the base dsd.
    /// </summary>
    internal unsafe static int cji(global::CSQCLRawDataObj* self, global::IStorage* pStg)
    {
        dpm((byte*)((nint)self + 184), 0);
        return dsd((CLSSStgObject*)self, (IStorage*)pStg);
    }

    internal unsafe static int cjj(global::CSQCLRawDataObj* self, global::IStorage* pStg)
    {
        return dsc((CLSSStgObject*)self, (IStorage*)pStg);
    }

    /// <summary>
    /// Passes the storage to the base dsa and returns its code unchanged when that code is nonzero.
    /// After success, cjt runs only when a storage was supplied; a null pStgNew still returns 0.
    /// </summary>
    internal unsafe static int cjl(global::CSQCLRawDataObj* self, global::IStorage* pStgNew)
    {
        int hr = dsa((CLSSStgObject*)self, pStgNew);
        if (hr != 0)
        {
            return hr;
        }

        int hasStorage;
        if ((nint)pStgNew == 0)
        {
            hasStorage = 0;
        }
        else
        {
            hasStorage = 1;
        }

        if ((byte)((uint)hasStorage) != 0)
        {
            cjt((CSQCLRawDataObj*)self);
        }

        return 0;
    }

    internal unsafe static int cjn(global::CSQCLRawDataObj* self, int mode)
    {
        return dry((CLSSStgObject*)self, mode);
    }

    internal unsafe static int cjo(global::CSQCLRawDataObj* self, void** ppContents, uint* pLen)
    {
        return drx((CLSSStgObject*)self, ppContents, pLen);
    }

    internal unsafe static int cjp(global::CSQCLRawDataObj* self, global::_GUID* iid, void** ppvObject)
    {
        return drw((CLSSUICreatableObject*)self, iid, ppvObject);
    }

    internal unsafe static int cjq(global::CSQCLRawDataObj* self, global::IStorage* pStgSave)
    {
        return drv((CLSSStgObject*)self, (IStorage*)pStgSave);
    }

    internal unsafe static int cjr(global::CSQCLRawDataObj* self, global::IStorage* pStgSave)
    {
        return dru((CLSSStgObject*)self, (IStorage*)pStgSave);
    }

    /// <summary>
    /// Clears the event log through the managed object held by the handle at offset 76.
    /// </summary>
    internal unsafe static void cjz(global::CSQCLRawDataObj* self)
    {
        cpt((og*)((nint)self + 76)).ClearAllEventLog();
    }

    internal unsafe static void cla(boost.nc* self)
    {
        if (*(byte*)self != 0)
        {
            *(sbyte*)self = 0;
        }
    }

    /// <summary>
    /// Appends one 16-byte IonSetting by comparing the end pointer at offset 4 with the capacity
    /// end at offset 8. While they differ, ctc builds the copy in place and the end moves up by 16.
    /// Otherwise csl takes the growth path and inserts at the old end.
    /// </summary>
    internal unsafe static void clh(std.ne* self, ag.__l3.IonSetting* value)
    {
        uint last = (uint)(*(int*)((nint)self + 4));

        int hasRoom;
        if (*(int*)((nint)self + 8) == (int)(last))
        {
            hasRoom = 0;
        }
        else
        {
            hasRoom = 1;
        }

        if ((byte)((uint)hasRoom) != 0)
        {
            ctc(last, value);
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 16;
        }
        else
        {
            csl(self, last, value);
        }
    }

    /// <summary>
    /// Frees the GCHandle stored at offset 12 of the setting.
    /// </summary>
    internal unsafe static void clj(ag.__l3.IonSetting* self)
    {
        coc((np*)((nint)self + 12));
    }

    /// <summary>
    /// Writes 0 to segmentNo first, then, when the count in Item2 is positive, the first segment
    /// returned for retTime. The method returns 0 either way, so callers can only spot a miss
    /// through the 0 left in segmentNo.
    /// </summary>
    internal unsafe static int clo(global::CSQCLRawDataObj* self, short* segmentNo, int retTime)
    {
        *segmentNo = 0;

        var segments = cqd((oi*)((nint)self + 96)).ConvertSegmentFromRTime((long)(retTime));

        if (segments.Item2 > 0)
        {
            *segmentNo = segments.Item1[0];
        }

        return 0;
    }

    /// <summary>
    /// Forwards the lock state to the repository reader only when cjc(self, false) returns a
    /// non-negative code; otherwise nothing happens.
    /// </summary>
    internal unsafe static void clw(global::CSQCLRawDataObj* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool locks)
    {
        if (cjc((CSQCLRawDataObj*)self, false) >= 0)
        {
            cpo((of*)((nint)self + 80)).Lock(locks);
        }
    }

    /// <summary>
    /// Returns the int at offset 192 as stored.
    /// </summary>
    internal unsafe static int clx(global::CSQCLRawDataObj* self)
    {
        return *(int*)((nint)self + 192);
    }

    /// <summary>
    /// Each cmj and cmk overload passes the int at offset 108 as the first argument to buz or buy,
    /// together with the caller's pointers, and returns that routine's result.
    /// </summary>
    internal unsafe static int cmj(global::CSQCLRawDataObj* self, global::S_MASS_CHROM* chromData)
    {
        return buz(*(int*)((nint)self + 108), chromData);
    }

    internal unsafe static int cmj(global::CSQCLRawDataObj* self, int* timeValue)
    {
        return buz(*(int*)((nint)self + 108), timeValue);
    }

    internal unsafe static int cmj(global::CSQCLRawDataObj* self, int* startTime, int* endTime)
    {
        return buz(*(int*)((nint)self + 108), startTime, endTime);
    }

    internal unsafe static int cmk(global::CSQCLRawDataObj* self, int* startTime, int* endTime)
    {
        return buy(*(int*)((nint)self + 108), startTime, endTime);
    }

    internal unsafe static int cmk(global::CSQCLRawDataObj* self, int* timeValue)
    {
        return buy(*(int*)((nint)self + 108), timeValue);
    }

    internal unsafe static int cmk(global::CSQCLRawDataObj* self, global::S_MASS_SPC_LIST* massSpecList)
    {
        return buy(*(int*)((nint)self + 108), massSpecList);
    }

    /// <summary>
    /// When the flag is set, destroys the locale at offset 4 and then clears the flag, so the
    /// locale is destroyed at most once.
    /// </summary>
    internal unsafe static void cmn(boost.ni* self)
    {
        if (*(byte*)self != 0)
        {
            cdw((std.locale*)((nint)self + 4));

            *(sbyte*)self = 0;
        }
    }

    /// <summary>
    /// Fills list through cln for the time range and event, then wraps it in a profile
    /// BackgroundBlock. Returns 1 when no scans were found and 0 otherwise; block is assigned in
    /// both cases.
    /// </summary>
    internal unsafe static int cmo(global::CSQCLRawDataObj* self, short eventNo, int startRT, int endRT, ref global::RalveBex.BackgroundBlock block)
    {
        List<uint> list = null;
        cln((CSQCLRawDataObj*)self, ref list, startRT, endRT, eventNo);
        block = new RalveBex.BackgroundBlock((IEnumerable<uint>)list, RalveBex.SpectrumType.Profile);
        int isEmpty;
        if ((bool)!Enumerable.Any<uint>((IEnumerable<uint>)list))
        {
            isEmpty = 1;
        }
        else
        {
            isEmpty = 0;
        }

        return (int)isEmpty;
    }

    /// <summary>
    /// Collects up to points scan numbers: first the scan for rt in the event, then neighbours
    /// found by stepping in dir within the same event. A scan number of 0 means none, so a first
    /// scan of 0 leaves the list empty and a 0 step ends the walk early. Example: with points 3 and
    /// first scan 120, the steps give 121 and 122, so three scans are kept; if the step after 121
    /// returned 0, only two would be kept.
    /// </summary>
    internal unsafe static int cmp(global::CSQCLRawDataObj* self, short eventNo, int rt, short points, double weight, global::RalveBex.RawDataRepository.Direction dir, global::RalveBex.SpectrumType type, ref global::RalveBex.BackgroundBlock block)
    {
        uint scanNo;
        global::System.Collections.Generic.List<uint> list = new global::System.Collections.Generic.List<uint>();

        uint firstScanNo = cpo((of*)((nint)self + 80)).RetentionTimeMsecToScanNo((uint)rt, (uint)eventNo);

        int remaining, count;
        if (firstScanNo > 0)
        {
            list.Add(firstScanNo);

            // With points of 1 or less, only the first scan is kept.
            if (points > 1)
            {
                scanNo = firstScanNo;

                count = 0;

                remaining = points - 1;
                if (0 < remaining)
                {
                    do
                    {
                        scanNo = cpo((of*)((nint)self + 80)).GetPreNextScanNoInSameEvent(scanNo, dir);

                        if (scanNo == 0)
                        {
                            break;
                        }

                        list.Add(scanNo);

                        count = count + 1;
                    }
                    while (count < remaining);
                }
            }
        }

        // The block carries weight and type along with the scans. The return is 1 for an empty
        // list and 0 otherwise.
        block = new BackgroundBlock(list, weight, type);
        int isEmpty;
        if ((bool)!Enumerable.Any<uint>((IEnumerable<uint>)list))
        {
            isEmpty = 1;
        }
        else
        {
            isEmpty = 0;
        }

        return (int)(isEmpty);
    }

    /// <summary>
    /// Single-scan form: the list holds at most the scan matching rt, with the same return of 1
    /// when it is empty.
    /// </summary>
    internal unsafe static int cmq(global::CSQCLRawDataObj* self, short eventNo, int rt, global::RalveBex.SpectrumType type, ref global::RalveBex.BackgroundBlock block)
    {
        global::System.Collections.Generic.List<uint> list = new global::System.Collections.Generic.List<uint>();

        var reader = cpo((of*)((nint)self + 80));

        var scanNo = reader.RetentionTimeMsecToScanNo((uint)rt, (uint)eventNo);

        if (scanNo > 0)
        {
            list.Add(scanNo);
        }

        block = new BackgroundBlock(list, type);
        int isEmpty;
        if ((bool)!Enumerable.Any<uint>((IEnumerable<uint>)list))
        {
            isEmpty = 1;
        }
        else
        {
            isEmpty = 0;
        }

        return (int)isEmpty;
    }

    /// <summary>
    /// Returns the same fixed failure code for any self.
    /// </summary>
    internal unsafe static int cnn(global::CSQCLRawDataObj* self)
    {
        return -2147467263;
    }

    /// <summary>
    /// A null plMaxLog gets a fixed failure code and nothing is written. Otherwise the count of the
    /// reader's error log list is stored and 0 is returned.
    /// </summary>
    internal unsafe static int cnp(global::CSQCLRawDataObj* self, int* plMaxLog)
    {
        int isValid;
        if ((nint)plMaxLog == 0)
        {
            isValid = 0;
        }
        else
        {
            isValid = 1;
        }

        if ((byte)((uint)isValid) == 0)
        {
            return -2147024809;
        }

        *plMaxLog = cpo((of*)((nint)self + 80)).GetErrorLogList().Count;
        return 0;
    }

    internal unsafe static void cnt(std.nj* self)
    {
        cqn(self);
    }

    /// <summary>
    /// Reserve for 8-byte elements. The current capacity is (capacity end - begin) &gt;&gt; 3, and
    /// growth happens only when _Newcapacity exceeds it. Counts above 536870911 would need more
    /// than 32 bits of bytes, so cqp is called first; cqr then reallocates.
    /// </summary>
    internal unsafe static void cnv(std.nl* self, uint _Newcapacity)
    {
        if (_Newcapacity > (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3))
        {
            if (_Newcapacity > 536870911u)
            {
                cqp();
            }

            cqr(self, _Newcapacity);
        }
    }

    internal unsafe static void cnx(std.nl* self)
    {
        cqq(self);
    }

    internal unsafe static std.nn* cny(std.nm* self)
    {
        return (std.nn*)self;
    }

    /// <summary>
    /// Same reserve rule for 16-byte elements. Here the limit is 268435455 (268435455 × 16 =
    /// 4294967280), and cqs is the over-limit call.
    /// </summary>
    internal unsafe static void cnz(std.ne* self, uint _Newcapacity)
    {
        if (_Newcapacity > (uint)(*(int*)((nint)self + 8) - *(int*)self >> 4))
        {
            if (_Newcapacity > 268435455u)
            {
                cqs();
            }

            cqu(self, _Newcapacity);
        }
    }

    internal unsafe static void coa(std.ne* self)
    {
        cqt(self);
    }

    /// <summary>
    /// The slot holds a GCHandle as a 32-bit int. This rebuilds the handle and casts its Target,
    /// which throws an invalid cast if another type was stored.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::RalveBex.IMassSpectrumSQCL cob(global::np* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (IMassSpectrumSQCL)(handle.Target);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void coc(global::np* self)
    {
        // Frees the handle and zeros the slot, so the slot no longer refers to a released handle.
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)(self) = 0;
    }

    /// <summary>
    /// Allocates a new handle to t and stores it in the slot, overwriting whatever the slot held.
    /// </summary>
    internal unsafe static global::np* cod(global::np* self, global::RalveBex.IMassSpectrumSQCL t)
    {
        System.IntPtr ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)t);
        *(int*)(self) = (int)ptr.ToPointer();
        return self;
    }

    internal unsafe static void cof(std.nr* self)
    {
        cqv(self);
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static global::System.ResolveEventHandler cog(global::ns* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (System.ResolveEventHandler)(handle.Target);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void coh(global::ns* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)(self) = 0;
    }

    /// <summary>
    /// Passes the stored int to don.
    /// </summary>
    internal unsafe static void coi(global::msclr.interop.details.nt* self)
    {
        don(*(int*)(self));
    }

    /// <summary>
    /// Destroys each 4-byte element from begin (the first word) to end (offset 4) with drt, then
    /// sets end back to begin. The storage and its capacity are kept.
    /// </summary>
    internal unsafe static void coj(std.mt* self)
    {
        ATL.ir* current;
        ATL.ir* end = (ATL.ir*)(*(int*)((nint)self + 4));

        current = (ATL.ir*)(*(int*)(self));
        if ((nint)current != (nint)end)
        {
            do
            {
                drt(current);
                current = (ATL.ir*)((nint)current + 4);
            }
            while ((nint)current != (nint)end);
        }

        *(int*)((nint)self + 4) = *(int*)(self);
    }

    /// <summary>
    /// Appends one 4-byte element. When end differs from the capacity end at offset 8, dqv builds
    /// it in place; otherwise csv takes the growth path.
    /// </summary>
    internal unsafe static void cok(std.mt* self, ATL.ir* value)
    {
        uint last = (uint)(*(int*)((nint)self + 4));

        int hasRoom;
        if (*(int*)((nint)self + 8) == (int)(last))
        {
            hasRoom = 0;
        }
        else
        {
            hasRoom = 1;
        }

        if ((byte)((uint)hasRoom) != 0)
        {
            dqv(last, value);
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 4;
        }
        else
        {
            csv(self, last, value);
        }
    }

    /// <summary>
    /// col and com are identical getters; both cast the handle's Target.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static List<EventHeader> col(global::nv* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (List<EventHeader>)(handle.Target);
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static List<EventHeader> com(global::nv* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (List<EventHeader>)(handle.Target);
    }

    /// <summary>
    /// Changes the target of the existing handle instead of allocating a new one, so cop must have
    /// filled the slot first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static global::nv* con(global::nv* self, List<EventHeader> t)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Target = (object)t;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void coo(global::nv* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)(self) = 0;
    }

    /// <summary>
    /// Sets up the slot with a handle to null, ready for con to set a target later.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::nv* cop(global::nv* self)
    {
        System.IntPtr ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)(self) = (int)ptr.ToPointer();
        return self;
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static List<CentroidSpectrum> coq(global::nw* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (List<CentroidSpectrum>)(handle.Target);
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static List<CentroidSpectrum> cor(global::nw* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (List<CentroidSpectrum>)(handle.Target);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static global::nw* cos(global::nw* self, List<CentroidSpectrum> t)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Target = (object)t;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void cot(global::nw* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)(self) = 0;
    }

    /// <summary>
    /// Same null-target start as cop, for the nw slot that cos later changes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::nw* cou(global::nw* self)
    {
        System.IntPtr ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)(self) = (int)ptr.ToPointer();
        return self;
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static global::RalveBex.RawDataRepository.StreamSet coy(global::oa* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (StreamSet)(handle.Target);
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static global::RalveBex.RawDataRepository.StreamSet coz(global::oa* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (StreamSet)(handle.Target);
    }

    /// <summary>
    /// Used by cje to put a new StreamSet into the slot while keeping the same handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static global::oa* cpa(global::oa* self, global::RalveBex.RawDataRepository.StreamSet t)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Target = (object)t;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void cpb(global::oa* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)(self) = 0;
    }

    /// <summary>
    /// Must run before cpa, coy or coz touch the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::oa* cpc(global::oa* self)
    {
        System.IntPtr ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)(self) = (int)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Zeros the single word of self and returns self.
    /// </summary>
    internal unsafe static ATL.mu* cpd(ATL.mu* self)
    {
        *(int*)(self) = 0;
        return self;
    }

    /// <summary>
    /// Calls dci on the word at offset 4 only when it is nonzero; cpf does the same for its own
    /// type.
    /// </summary>
    internal unsafe static void cpe(std.mz* self)
    {
        uint pointer = (uint)(*((int*)((nint)self + 4)));

        if (pointer != 0)
        {
            dci(pointer);
        }
    }

    internal unsafe static void cpf(std.mx* self)
    {
        uint pointer = (uint)(*((int*)((nint)self + 4)));

        if (pointer != 0)
        {
            dci(pointer);
        }
    }

    /// <summary>
    /// Getter for the client buffer handle. od slots follow the order cpj to set up, cph to change
    /// the target, cpi to free.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::RalveBex.RealTimeRawDataClientBuffer cpg(global::od* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (RealTimeRawDataClientBuffer)(handle.Target);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static global::od* cph(global::od* self, global::RalveBex.RealTimeRawDataClientBuffer t)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Target = (object)t;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void cpi(global::od* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)(self) = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::od* cpj(global::od* self)
    {
        System.IntPtr ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)(self) = (int)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// The server buffer accessors mirror the client ones: cpn sets up, cpl changes the target, cpm
    /// frees.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::RalveBex.RealTimeRawDataServerBuffer cpk(global::oe* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (RealTimeRawDataServerBuffer)(handle.Target);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static global::oe* cpl(global::oe* self, global::RalveBex.RealTimeRawDataServerBuffer t)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Target = (object)t;
        return self;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void cpm(global::oe* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        handle.Free();
        *(int*)(self) = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::oe* cpn(global::oe* self)
    {
        System.IntPtr ptr = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)(self) = (int)ptr.ToPointer();
        return self;
    }

    /// <summary>
    /// Returns the repository reader held by the handle at offset 80 of the raw-data object, which
    /// most raw-data methods here use; cpp is an identical second getter.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static global::RalveBex.RawDataRepository.IRawDataRepositoryReader cpo(global::of* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (IRawDataRepositoryReader)(handle.Target);
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static global::RalveBex.RawDataRepository.IRawDataRepositoryReader cpp(global::of* self)
    {
        System.IntPtr ptr = new global::System.IntPtr(*(int*)(self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)ptr;
        return (IRawDataRepositoryReader)(handle.Target);
    }
}
