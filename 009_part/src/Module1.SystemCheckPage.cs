/*
 * Backs a system-check property page, and collects the native-style helpers it uses alongside it.
 * The page methods store read-only, advanced and run-mode flags at fixed offsets in the page
 * object and show or enable groups of child controls by ID. The _bstr_t helpers build, assign,
 * compare and release reference-style string blocks. The hex helpers turn text digit pairs into
 * bytes. The result-container helpers allocate child records into CPtrArray-based lists, and
 * another helper reads or writes option records through a CArchive. Further down are interface
 * methods that mostly return a fixed failing HRESULT, and an adapter that tells an acquisition
 * event grid how to reset, type and colour each column.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Hands back whatever runtime-class descriptor ebi returns; nothing on the page object is
    /// consulted.
    /// </summary>
    internal static unsafe CRuntimeClass* ejv()
    {
        return ebi();
    }

    /// <summary>
    /// Runs the shared base-page setup in ebu first, and only then marks the int at offset 300 with
    /// 1, so that flag is never set on a page whose base part was not prepared. The result is 1
    /// whatever ebu did.
    /// </summary>
    internal static unsafe int ekb(CLSSSysChkPage* a)
    {
        ebu((CLSSPageBaseClass*)a);
        *(int*)((byte*)a + 300) = 1;
        return 1;
    }

    internal static unsafe void ekc(CLSSSysChkPage* a)
    {
    }

    internal static unsafe void ekd(CLSSSysChkPage* a)
    {
    }

    /// <summary>
    /// Data exchange is delegated wholly to the base page through ebn, with the page pointer
    /// recast; no page-specific fields are exchanged here.
    /// </summary>
    internal static unsafe void eke(CLSSSysChkPage* a, CDataExchange* pDX)
    {
        ebn((CLSSPageBaseClass*)a, pDX);
    }

    /// <summary>
    /// The message map comes from ekg and does not depend on the instance passed in.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ekf(CLSSSysChkPage* a)
    {
        return ekg();
    }

    /// <summary>
    /// Returns 1 without reading the page, as eki through eko below also do.
    /// </summary>
    internal static unsafe int ekh(CLSSSysChkPage* a)
    {
        return 1;
    }

    internal static unsafe int eki(CLSSSysChkPage* a)
    {
        return 1;
    }

    internal static unsafe int ekj(CLSSSysChkPage* a)
    {
        return 1;
    }

    internal static unsafe int ekk(CLSSSysChkPage* a)
    {
        return 1;
    }

    internal static unsafe int ekl(CLSSSysChkPage* a)
    {
        return 1;
    }

    internal static unsafe int ekm(CLSSSysChkPage* a)
    {
        return 1;
    }

    internal static unsafe int ekn(CLSSSysChkPage* a)
    {
        return 1;
    }

    internal static unsafe int eko(CLSSSysChkPage* a)
    {
        return 1;
    }

    /// <summary>
    /// Ignores both the page and A_0 and returns 0, a pattern repeated by ekq through ekz.
    /// </summary>
    internal static unsafe short ekp(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe short ekq(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe short ekr(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe int eks(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe int ekt(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe int eku(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe int ekv(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe int ekw(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe int ekx(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe int eky(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    internal static unsafe int ekz(CLSSSysChkPage* a, int A_0)
    {
        return 0;
    }

    /// <summary>
    /// Only the option string reaches igq; the page pointer is not used.
    /// </summary>
    internal static unsafe void ela(CLSSSysChkPage* a, ATL.ba* strOptions)
    {
        igq(strOptions);
    }

    /// <summary>
    /// The option string is reinterpreted as ATL.cn before ihs sees it, and the page itself is
    /// untouched.
    /// </summary>
    internal static unsafe void elb(CLSSSysChkPage* a, ATL.ba* strOptions)
    {
        ihs((ATL.cn*)strOptions);
    }

    /// <summary>
    /// Keeps two views of one flag: the raw value at offset 312 and an inverted int at offset 192.
    /// </summary>
    internal static unsafe void elc(CLSSSysChkPage* a, int bIsReadOnly)
    {
        // Only exactly 1 counts as read-only for the inverted field. For example, bIsReadOnly 1
        // stores 0 at offset 192, while 0 or 2 both store 1, and offset 312 always receives the
        // raw argument.
        int num = ((1 != bIsReadOnly) ? 1 : 0);
        *(int*)((byte*)a + 192) = num;
        *(int*)((byte*)a + 312) = bIsReadOnly;
    }

    /// <summary>
    /// Copies the advanced flag unchanged into offset 316, next to the read-only value at 312 and
    /// the run-mode value at 320.
    /// </summary>
    internal static unsafe void eld(CLSSSysChkPage* a, int bIsAdvanced)
    {
        *(int*)((byte*)a + 316) = bIsAdvanced;
    }

    /// <summary>
    /// Copies the run-mode flag unchanged into offset 320; no other field is recomputed from it.
    /// </summary>
    internal static unsafe void ele(CLSSSysChkPage* a, int bIsRunMode)
    {
        *(int*)((byte*)a + 320) = bIsRunMode;
    }

    /// <summary>
    /// Applies one flag to every child control whose ID is listed in pID, where pID must hold at
    /// least nNum ints.
    /// </summary>
    internal static unsafe void elg(CLSSSysChkPage* a, int nNum, int* pID, int flag)
    {
        // Walks the ID array from the last entry back to the first. With nNum 3 the indices
        // visited are 2, 1 and 0, and with nNum 0 or less the loop body never runs.
        int num = nNum - 1;
        if (num >= 0)
        {
            do
            {
                // Each ID is resolved to a child window of the page through ihh, reading a 4-byte
                // entry at num * 4.
                CWnd* cWnd = ihh((CWnd*)a, *(int*)(num * 4 + (byte*)pID));
                // IDs that do not resolve to a window are skipped silently, so one missing control
                // does not stop the rest from being updated.
                if (0 != (nint)cWnd)
                {
                    ihn(cWnd, flag);
                }
            }
            while (--num >= 0);
        }
    }

    /// <summary>
    /// Same reverse walk over the ID list as elg, but each found control is passed to ihg with mode
    /// instead of ihn.
    /// </summary>
    internal static unsafe void elh(CLSSSysChkPage* a, int nNum, int* pID, int mode)
    {
        int num = nNum - 1;
        if (num >= 0)
        {
            do
            {
                CWnd* cWnd = ihh((CWnd*)a, *(int*)(num * 4 + (byte*)pID));
                if (0 != (nint)cWnd)
                {
                    ihg(cWnd, mode);
                }
            }
            while (--num >= 0);
        }
    }

    /// <summary>
    /// Builds a fresh string block for a and stores its pointer in a's first int; returns a so the
    /// call can be chained.
    /// </summary>
    internal static unsafe _bstr_t* eli(_bstr_t* a, ushort* s)
    {
        // The 12-byte block holds three int-sized fields: the wide string at offset 0, a second
        // pointer at offset 4 that starts empty, and a count at offset 8 that starts at 1.
        _bstr_t.Data_t* ptr = (_bstr_t.Data_t*)@new(12u);
        bool flag = false;
        _bstr_t.Data_t* ptr2;
        try
        {
            if (ptr != null)
            {
                *(int*)((byte*)ptr + 4) = 0;
                *(int*)((byte*)ptr + 8) = 1;
                // SysAllocString copies s, so the caller keeps ownership of its buffer.
                ushort* ptr3 = SysAllocString(s);
                *(int*)ptr = (int)ptr3;
                // A null result counts as failure only when s was non-null; a null source
                // legitimately yields a null wide string inside a valid block.
                if (ptr3 == null && s != null)
                {
                    _com_issue_error(-2147024882);
                }
                ptr2 = ptr;
            }
            else
            {
                ptr2 = null;
            }
            // flag becomes true only once the block is fully set up, so the finally below frees
            // the raw 12 bytes only when _com_issue_error or another throw left it half-built.
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, 12u);
            }
        }
        *(int*)a = (int)ptr2;
        // ptr2 is null only when @new itself returned null, and that case is reported through the
        // same _com_issue_error code as a failed string copy.
        if (ptr2 == null)
        {
            _com_issue_error(-2147024882);
        }
        return a;
    }

    /// <summary>
    /// Releases the current block through eln and clears the pointer, so a second call on the same
    /// wrapper finds 0 and does nothing.
    /// </summary>
    internal static unsafe void elj(_bstr_t* a)
    {
        uint num = (uint)(*(int*)a);
        if (num != 0)
        {
            eln(num);
            *(int*)a = 0;
        }
    }

    /// <summary>
    /// Replaces a's contents with s: the old block is released and zeroed first, so a failed
    /// allocation later leaves a empty rather than pointing at freed memory.
    /// </summary>
    internal static unsafe void elk(_bstr_t* a, ushort* s)
    {
        uint num = (uint)(*(int*)a);
        if (num != 0)
        {
            eln(num);
            *(int*)a = 0;
        }
        _bstr_t.Data_t* ptr = (_bstr_t.Data_t*)@new(12u);
        bool flag = false;
        _bstr_t.Data_t* ptr2;
        try
        {
            if (ptr != null)
            {
                // With fCopy false, elm stores s itself rather than a copy, so the wrapper takes
                // over the caller's string.
                ptr2 = elm(ptr, s, fCopy: false);
            }
            else
            {
                ptr2 = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, 12u);
            }
        }
        *(int*)a = (int)ptr2;
        if (ptr2 == null)
        {
            _com_issue_error(-2147024882);
        }
    }

    /// <summary>
    /// Initialises a string block in place: offset 4 is cleared and the count at offset 8 is set to
    /// 1 before the string pointer is chosen.
    /// </summary>
    internal static unsafe _bstr_t.Data_t* elm(_bstr_t.Data_t* a, ushort* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 1;
        if (fCopy && bstr != null)
        {
            // The copy uses the source's byte length, so everything SysStringByteLen reports for
            // the source is carried over, not just the text up to a first zero.
            ushort* ptr = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            *(int*)a = (int)ptr;
            if (ptr == null)
            {
                _com_issue_error(-2147024882);
            }
        }
        else
        {
            *(int*)a = (int)bstr;
        }
        return a;
    }

    /// <summary>
    /// Orders two string blocks by comparing their wide strings code unit by code unit over the
    /// shorter length, then by length.
    /// </summary>
    internal static unsafe int elo(_bstr_t.Data_t* a, _bstr_t.Data_t* str)
    {
        uint num = SysStringLen(*(ushort**)a);
        uint num2 = SysStringLen(*(ushort**)str);
        // num3 is the shorter of the two lengths, so the loop never reads past the end of either
        // string.
        uint num3 = ((num > num2) ? num2 : num);
        ushort* ptr = *(ushort**)a;
        ushort* ptr2 = *(ushort**)str;
        if (num3 > 0)
        {
            while (true)
            {
                num3--;
                // The loop decrements num3 before comparing, and it breaks after the last matching
                // pair, leaving the length test below to decide.
                if ((uint)(*ptr) == (uint)(*ptr2))
                {
                    if (num3 <= 0)
                    {
                        break;
                    }
                    ptr = (ushort*)((byte*)ptr + 2);
                    ptr2 = (ushort*)((byte*)ptr2 + 2);
                    continue;
                }
                // On the first mismatch the result is the numeric difference of the two units. For
                // example, 'a' against 'c' gives -2, not just -1.
                return *ptr - *ptr2;
            }
        }
        // Equal prefixes fall through to the lengths. For example, "ab" against "abc" matches for
        // two units, then 2 < 3 gives -1; equal lengths give 0 and a longer first string gives 1.
        if (num < num2)
        {
            return -1;
        }
        return (num != num2) ? 1 : 0;
    }

    /// <summary>
    /// Frees both strings a block can hold: the wide string through SysFreeString, and the pointer
    /// at offset 4 through igt. Each pointer is zeroed, so a repeated call is harmless.
    /// </summary>
    internal static unsafe void elp(_bstr_t.Data_t* a)
    {
        uint num = (uint)(*(int*)a);
        if (num != 0)
        {
            SysFreeString(num);
            *(int*)a = 0;
        }
        num = (uint)(*(int*)((byte*)a + 4));
        if (num != 0)
        {
            igt(num);
            *(int*)((byte*)a + 4) = 0;
        }
    }

    /// <summary>
    /// Computes the buffer length for nSrcLen source units, doubled plus one. For example, 5 gives
    /// 11.
    /// </summary>
    internal static int elq(int nSrcLen)
    {
        long num = nSrcLen * 2L + 1L;
        // The 64-bit sum is checked against the int range by shifting it up by 2^31: any value
        // below int.MinValue or above int.MaxValue wraps past 4294967295 as unsigned and triggers
        // eij before the cast could truncate.
        if ((ulong)(num + 2147483648L) > 4294967295uL)
        {
            eij(-2147467259);
        }
        return (int)num;
    }

    /// <summary>
    /// Maps one ASCII hex digit to its value 0 to 15, or -1 for anything else.
    /// </summary>
    internal static sbyte els(sbyte ch)
    {
        // Adding 208 in byte arithmetic maps '0'..'9' (48..57) onto 0..9, and any other character
        // lands above 9.
        if ((byte)(ch + 208) <= 9u)
        {
            return unchecked((sbyte)(ch - 48));
        }
        // Uppercase 'A'..'F' (65..70) map onto 0..5 here and return 10..15. For example, 'B' is
        // 66: 66+191 wraps to 1, and 66-55 gives 11.
        if ((byte)(ch + 191) <= 5u)
        {
            return unchecked((sbyte)(ch - 55));
        }
        // Lowercase 'a'..'f' (97..102) are handled the same way with offset 87, so 'b' also gives
        // 11.
        if ((byte)(ch + 159) <= 5u)
        {
            return unchecked((sbyte)(ch - 87));
        }
        return unchecked((sbyte)(-1));
    }

    /// <summary>
    /// Decodes nSrcLen hex characters into bytes in pbDest, two characters per byte. It returns 1
    /// on success and 0 when any pointer is null, the buffer is too small, or a character is not a
    /// hex digit.
    /// </summary>
    internal static unsafe int elt(sbyte* pSrcData, int nSrcLen, byte* pbDest, int* pnDestLen)
    {
        if (null != pSrcData && null != pbDest && null != pnDestLen)
        {
            // *pnDestLen is the capacity on entry and must be at least half the source length. For
            // example, 8 characters need 4 bytes.
            if (*pnDestLen < nSrcLen / 2)
            {
                return 0;
            }
            int num = 0;
            // On success *pnDestLen is overwritten with the number of bytes written. On a bad
            // digit, bytes already written stay in pbDest but the length is left at its input
            // value.
            for (int i = 0; i < nSrcLen; i += 2)
            {
                sbyte b = els(*(sbyte*)((byte*)pSrcData + i));
                sbyte b2 = els(*(sbyte*)((byte*)pSrcData + i + 1));
                // The high digit is shifted by 16. For example, "1F" gives 1 * 16 + 15 = 31.
                if (b != -1 && b2 != -1)
                {
                    *(sbyte*)pbDest = (sbyte)(b * 16 + b2);
                    pbDest = (byte*)pbDest + 1;
                    num++;
                    continue;
                }
                return 0;
            }
            *pnDestLen = num;
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Hands the typed list to ijc as a plain CPtrArray, as emi, emj, emx and eoi do for their own
    /// list types.
    /// </summary>
    internal static unsafe void elz(fe* a)
    {
        ijc((CPtrArray*)a);
    }

    /// <summary>
    /// Allocates a 52-byte result record named by pstrParamID, appends it to the list at offset 12,
    /// and returns the new element count.
    /// </summary>
    internal static unsafe int eme(CLSSExSystemCheckResultGUM* a, sbyte* pstrParamID)
    {
        CLSSExSystemCheckResultGUC* ptr = (CLSSExSystemCheckResultGUC*)@new(52u);
        bool flag = false;
        CLSSExSystemCheckResultGUC* ptr2;
        try
        {
            if (ptr != null)
            {
                // Construction goes through emm on the raw block. The try/finally frees those 52
                // bytes only if emm throws before flag is set.
                ptr2 = emm(ptr, pstrParamID);
            }
            else
            {
                ptr2 = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, 52u);
            }
        }
        // The child list lives at offset 12 inside the GUM object.
        fe* ptr4 = (fe*)((byte*)a + 12);
        // The int at offset 8 of the list is its current size, so inserting at that index appends
        // to the end.
        int index = *(int*)((byte*)ptr4 + 8);
        iix((CPtrArray*)ptr4, index, ptr2);
        // Returns index + 1, which is the list size after the append. For example, an empty list
        // yields 1.
        return index + 1;
    }

    internal static unsafe void emi(ff* a)
    {
        ijc((CPtrArray*)a);
    }

    internal static unsafe void emj(fg* a)
    {
        ijc((CPtrArray*)a);
    }

    /// <summary>
    /// Same allocate-construct-append pattern as eme: a 28-byte sub-unit built by emv goes into the
    /// list at offset 12 of the GUC record, and the new count is returned.
    /// </summary>
    internal static unsafe int emq(CLSSExSystemCheckResultGUC* a, sbyte* pstrName)
    {
        CLSSExSystemCheckResultSubUnit* ptr = (CLSSExSystemCheckResultSubUnit*)@new(28u);
        bool flag = false;
        CLSSExSystemCheckResultSubUnit* ptr2;
        try
        {
            if (ptr != null)
            {
                ptr2 = emv(ptr, pstrName);
            }
            else
            {
                ptr2 = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, 28u);
            }
        }
        ff* ptr4 = (ff*)((byte*)a + 12);
        int index = *(int*)((byte*)ptr4 + 8);
        iix((CPtrArray*)ptr4, index, ptr2);
        return index + 1;
    }

    /// <summary>
    /// Same pattern again, but a 24-byte raw-format record built by enj goes into a second list at
    /// offset 32, kept separate from the sub-unit list at offset 12.
    /// </summary>
    internal static unsafe int ems(CLSSExSystemCheckResultGUC* a, sbyte* pszFormatName)
    {
        CLSSExSystemCheckResultRawFormat* ptr = (CLSSExSystemCheckResultRawFormat*)@new(24u);
        bool flag = false;
        CLSSExSystemCheckResultRawFormat* ptr2;
        try
        {
            if (ptr != null)
            {
                ptr2 = enj(ptr, pszFormatName);
            }
            else
            {
                ptr2 = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, 24u);
            }
        }
        fg* ptr4 = (fg*)((byte*)a + 32);
        int index = *(int*)((byte*)ptr4 + 8);
        iix((CPtrArray*)ptr4, index, ptr2);
        return index + 1;
    }

    internal static unsafe void emx(fh* a)
    {
        ijc((CPtrArray*)a);
    }

    /// <summary>
    /// Appends a 104-byte item built by ene from lItemID to the sub-unit's list at offset 8 and
    /// returns the new count.
    /// </summary>
    internal static unsafe int enc(CLSSExSystemCheckResultSubUnit* a, int lItemID)
    {
        CLSSExSystemCheckResultItem* ptr = (CLSSExSystemCheckResultItem*)@new(104u);
        bool flag = false;
        CLSSExSystemCheckResultItem* ptr2;
        try
        {
            if (ptr != null)
            {
                ptr2 = ene(ptr, lItemID);
            }
            else
            {
                ptr2 = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, 104u);
            }
        }
        fh* ptr4 = (fh*)((byte*)a + 8);
        int index = *(int*)((byte*)ptr4 + 8);
        iix((CPtrArray*)ptr4, index, ptr2);
        return index + 1;
    }

    /// <summary>
    /// Returns the data pointer kept at offset 16 and writes its size from offset 20 into
    /// *pdwDataSize. A null size pointer makes it return null without reading the record.
    /// </summary>
    internal static unsafe void* eno(CLSSExSystemCheckResultRawFormat* a, uint* pdwDataSize)
    {
        if (!(0 != (nint)pdwDataSize))
        {
            return null;
        }
        *(int*)pdwDataSize = *(int*)((byte*)a + 20);
        return (void*)(*(int*)((byte*)a + 16));
    }

    /// <summary>
    /// Releases whatever the variant holds through VariantClear, the standard way to empty a
    /// VARIANT.
    /// </summary>
    internal static unsafe void enp(ATL.CComVariant* a)
    {
        VariantClear((tagVARIANT*)a);
    }

    /// <summary>
    /// Runs MFC's AfxTryCleanup; the link pointer itself is not read.
    /// </summary>
    internal static unsafe void enq(AFX_EXCEPTION_LINK* a)
    {
        AfxTryCleanup();
    }

    /// <summary>
    /// Finds the first tcFind in strString that is not inside double quotes, or returns -1.
    /// </summary>
    internal static unsafe int eob(CSysChkCompoStr* a, ATL.ba* strString, sbyte tcFind)
    {
        int num = 0;
        int num2 = ike((ATL.cn*)strString);
        for (int i = 0; i < num2; i++)
        {
            if (iko((ATL.cn*)strString, i) == '"')
            {
                // Each '"' flips the in-quote state. For example, in a"b,c",d looking for ',', the
                // comma at index 3 is inside quotes and skipped, and 6 is returned.
                num = (0 == num) ? 1 : 0;
            }
            // Because the toggle happens before this test, searching for '"' itself skips an
            // opening quote and returns the index of the first closing one.
            if (iko((ATL.cn*)strString, i) == tcFind && num == 0)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Passes the list to ijc as a CPtrArray, like the other typed-list helpers.
    /// </summary>
    internal static unsafe void eoi(ft* a)
    {
        ijc((CPtrArray*)a);
    }

    /// <summary>
    /// Serializes an array of 8-byte option records. The element count is at offset 8 and the data
    /// pointer at offset 4.
    /// </summary>
    internal static unsafe void eou(fu* a, CArchive* A_0)
    {
        // Bit 0 of the archive word at offset 24 selects direction: clear means storing, so the
        // current count is written first through ihc.
        if ((*(int*)((byte*)A_0 + 24) & 1) == 0)
        {
            ihc(A_0, (uint)(*(int*)((byte*)a + 8)));
        }
        else
        {
            // When loading, the count is read first and the array is resized through eow before
            // any element is read, so the data pointer fetched below is the resized buffer.
            uint num = ihb(A_0);
            eow(a, (int)num, -1);
        }
        // Elements are always moved after the count, in the same order on both paths, which keeps
        // stored and loaded layouts aligned.
        eoy(A_0, *(CSysChkCompoStr.tag_Opt**)((byte*)a + 4), *(int*)((byte*)a + 8));
    }

    /// <summary>
    /// Moves nCount 8-byte records between pElements and the archive, in whichever direction the
    /// archive mode bit gives.
    /// </summary>
    internal static unsafe void eoy(CArchive* ar, CSysChkCompoStr.tag_Opt* pElements, int nCount)
    {
        // Zero records with a null pointer is allowed, but any non-zero count with a null pointer
        // throws.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            CSysChkCompoStr.tag_Opt* ptr = pElements;
            while (num > 0)
            {
                uint num3;
                // Data moves in chunks of at most 268435455 records. Times 8 that is 2147483640
                // bytes, which still fits the byte-count argument. For example, 10 records move as
                // a single 80-byte chunk.
                if (num >= 268435455u)
                {
                    num3 = 268435455u;
                }
                else
                {
                    num3 = num;
                }
                uint cbData = num3 * 8;
                igz(ar, ptr, cbData);
                num -= num3;
                ptr = (CSysChkCompoStr.tag_Opt*)((byte*)ptr + num3 * 8);
            }
            return;
        }
        uint num4 = (uint)nCount;
        CSysChkCompoStr.tag_Opt* ptr2 = pElements;
        while (num4 > 0)
        {
            uint num6;
            if (num4 >= 268435455u)
            {
                num6 = 268435455u;
            }
            else
            {
                num6 = num4;
            }
            uint num7 = num6;
            uint num8 = num7 * 8;
            // When loading, a short read of any chunk throws an archive exception instead of
            // leaving part of the array unfilled without notice.
            if (igy(ar, ptr2, num8) != num8)
            {
                AfxThrowArchiveException(3, 0);
            }
            num4 -= num7;
            ptr2 = (CSysChkCompoStr.tag_Opt*)((byte*)ptr2 + num7 * 8);
        }
    }

    /// <summary>
    /// Returns the runtime-class descriptor from ikx unchanged.
    /// </summary>
    internal static unsafe CRuntimeClass* epa()
    {
        return ikx();
    }

    /// <summary>
    /// Hands the object to ikt as its CCmdTarget base.
    /// </summary>
    internal static unsafe void epk(CGUMUI_InterBase* a)
    {
        ikt((CCmdTarget*)a);
    }

    /// <summary>
    /// Returns the same negative HRESULT without touching any argument, so COM callers see a
    /// failure. Most of the interface methods that follow, through eta, behave the same way.
    /// </summary>
    internal static unsafe int erq(CGUMUI_InterBase* a, IUnknown* pIUnkDataHandling)
    {
        return -2147467263;
    }

    internal static unsafe int err(CGUMUI_InterBase* a, IUnknown* pIUnkCommunication)
    {
        return -2147467263;
    }

    internal static unsafe int ers(CGUMUI_InterBase* a, short nInstrumentID)
    {
        return -2147467263;
    }

    internal static unsafe int ert(CGUMUI_InterBase* a, ushort* bstrParamID, short nMode, int* plCount)
    {
        return -2147467263;
    }

    internal static unsafe int eru(CGUMUI_InterBase* a, ushort* bstrParamID, short nMode, int lIndex, short nEditMode, void** ppvPPage, ushort** pbstrUnit)
    {
        return -2147467263;
    }

    internal static unsafe int erv(CGUMUI_InterBase* a, ushort* bstrParamID, short nMode, int lIndex, int* plOrder)
    {
        return -2147467263;
    }

    internal static unsafe int erw(CGUMUI_InterBase* a, ushort* bstrParamID, short nMode, int lIndex, void* pvPPage)
    {
        return -2147467263;
    }

    internal static unsafe int erx(CGUMUI_InterBase* a, ushort* bstrParamID, short nDispMode)
    {
        return -2147467263;
    }

    internal static unsafe int ery(CGUMUI_InterBase* a, short nDispMode)
    {
        return -2147467263;
    }

    internal static unsafe int erz(CGUMUI_InterBase* a, ushort* bstrParamID, int* plCount)
    {
        return -2147467263;
    }

    internal static unsafe int esa(CGUMUI_InterBase* a, ushort* bstrParamID, int lIndex, short nDispMode, void** ppvPPage, ushort** pbstrUnit)
    {
        return -2147467263;
    }

    internal static unsafe int esb(CGUMUI_InterBase* a, ushort* bstrParamID, int lIndex, void* pvPPage)
    {
        return -2147467263;
    }

    internal static unsafe int esc(CGUMUI_InterBase* a, IGUD_ConfigTree** ppIGUD_ConfigTree)
    {
        return -2147467263;
    }

    internal static unsafe int esd(CGUMUI_InterBase* a, IGUD_ConfigTree** ppIGUD_ConfigTree)
    {
        return -2147467263;
    }

    internal static unsafe int ese(CGUMUI_InterBase* a, IGUD_UnitInfo* pIGUDUnitInfo, int* pbIsPermited)
    {
        return -2147467263;
    }

    internal static unsafe int esf(CGUMUI_InterBase* a, IGUD_UnitInfo* pIGUDUnitInfo, int bInitProperty)
    {
        return -2147467263;
    }

    internal static unsafe int esg(CGUMUI_InterBase* a, int* pbResult)
    {
        return -2147467263;
    }

    internal static unsafe int esh(CGUMUI_InterBase* a, int* plCount)
    {
        return -2147467263;
    }

    internal static unsafe int esi(CGUMUI_InterBase* a, int lIndex, int lDispMode, void** ppvPPage, ushort** pbstrUnit)
    {
        return -2147467263;
    }

    internal static unsafe int esj(CGUMUI_InterBase* a, int lIndex, void* pvPPage)
    {
        return -2147467263;
    }

    internal static unsafe int esk(CGUMUI_InterBase* a, short nIndex, void* pvObject, HWND__* hParentWnd)
    {
        return -2147467263;
    }

    internal static unsafe int esl(CGUMUI_InterBase* a, ushort* bstrParamID, int lIndex, int* plOrder)
    {
        return -2147467263;
    }

    internal static unsafe int esm(CGUMUI_InterBase* a, int* plCount)
    {
        return -2147467263;
    }

    internal static unsafe int esn(CGUMUI_InterBase* a, int lIndex, short nDispMode, void** ppvPPage, ushort** pbstrUnit)
    {
        return -2147467263;
    }

    internal static unsafe int eso(CGUMUI_InterBase* a, int lIndex, int* plOrder)
    {
        return -2147467263;
    }

    internal static unsafe int esp(CGUMUI_InterBase* a, int lIndex, void* pvPPage)
    {
        return -2147467263;
    }

    internal static unsafe int esq(CGUMUI_InterBase* a, int* plCount)
    {
        return -2147467263;
    }

    internal static unsafe int esr(CGUMUI_InterBase* a, int lIndex, short nDispMode, void** ppvPPage, ushort** pbstrUnit)
    {
        return -2147467263;
    }

    internal static unsafe int ess(CGUMUI_InterBase* a, int lIndex, int* plOrder)
    {
        return -2147467263;
    }

    internal static unsafe int est(CGUMUI_InterBase* a, int lIndex, void* pvPPage)
    {
        return -2147467263;
    }

    /// <summary>
    /// Unlike its neighbours, this reports success: it returns 0 and writes zero to *pCount, so
    /// callers counting pages from XML find none.
    /// </summary>
    internal static unsafe int esu(CGUMUI_InterBase* a, ushort* xml, int* pCount)
    {
        *pCount = 0;
        return 0;
    }

    internal static unsafe int esv(CGUMUI_InterBase* a, int index, ushort* xml, void** ppPage)
    {
        return -2147467263;
    }

    internal static unsafe int esw(CGUMUI_InterBase* a, int index, int* pOrder)
    {
        return -2147467263;
    }

    internal static unsafe int esx(CGUMUI_InterBase* a, int index, void* pPage)
    {
        return -2147467263;
    }

    internal static unsafe int esy(CGUMUI_InterBase* a, ushort* bstrParmID, void* pvContext, IGUD_NotifyData* pIGUD_NotifyData)
    {
        return -2147467263;
    }

    internal static unsafe int esz(CGUMUI_InterBase* a, ushort* bstrParamID, ushort* bstrMode, void* pvContext, ushort* bstrBroadcastedInfo)
    {
        return -2147467263;
    }

    internal static unsafe int eta(CGUMUI_InterBase* a, ushort* bstrParmID, void* pvContext, IGUD_ErrorInfo* pIGUD_ErrorInfo)
    {
        return -2147467263;
    }

    /// <summary>
    /// Takes the stop notification and does nothing with it; etc below is likewise empty.
    /// </summary>
    internal static unsafe void etb(CGUMUI_InterBase* a, ushort* bstrParmID, void* pvContext, int bStopped, int lParam)
    {
    }

    internal static unsafe void etc(CGUMUI_InterBase* a, ushort* bstrParmID, void* pvContext, int lParam)
    {
    }

    /// <summary>
    /// Handing off goes entirely to etr with the adapter seen as gm.
    /// </summary>
    internal static unsafe void ete(AcquisitionEventAdapter* a)
    {
        etr((gm*)a);
    }

    /// <summary>
    /// Resets one column of the wrapped acquisition event to default values taken from a freshly
    /// built template event.
    /// </summary>
    internal static unsafe void etj(AcquisitionEventAdapter* a, SQCLEventTableGrid.EventTableColumn colId)
    {
        // The template matches the current event type, scan or SIM, and uses the zero value of
        // Polarity. Only the field for colId is copied from it, so every other column keeps its
        // edited value.
        RalveBex.AcquisitionEvent acquisitionEvent = (etq((gm*)a).IsScan() ? RalveBex.AcquisitionEventFactory.CreateScanEvent(default(RalveBex.Polarity)) : RalveBex.AcquisitionEventFactory.CreateSIMEvent(default(RalveBex.Polarity)));
        bool flag = false;
        switch (colId)
        {
            // Polarity, formula and adduct resets may require a follow-up. flag records whether
            // the event is SIM, checked after the copy.
            case SQCLEventTableGrid.EventTableColumn.Polarity:
                etq((gm*)a).Polarity = acquisitionEvent.Polarity;
                flag = etq((gm*)a).IsSIM();
                break;
            case SQCLEventTableGrid.EventTableColumn.StartMz:
                etq((gm*)a).ScanEvent.StartMz00001Unit = acquisitionEvent.ScanEvent.StartMz00001Unit;
                break;
            case SQCLEventTableGrid.EventTableColumn.EndMz:
                etq((gm*)a).ScanEvent.EndMz00001Unit = acquisitionEvent.ScanEvent.EndMz00001Unit;
                break;
            case SQCLEventTableGrid.EventTableColumn.CompName:
                etq((gm*)a).SimEvent.CompoundName = acquisitionEvent.SimEvent.CompoundName;
                break;
            case SQCLEventTableGrid.EventTableColumn.MolFormula:
                etq((gm*)a).SimEvent.ChemicalFormulaOrMolecularWeight = acquisitionEvent.SimEvent.ChemicalFormulaOrMolecularWeight;
                flag = etq((gm*)a).IsSIM();
                break;
            case SQCLEventTableGrid.EventTableColumn.Adduct:
                etq((gm*)a).SimEvent.Adduct = acquisitionEvent.SimEvent.Adduct;
                flag = etq((gm*)a).IsSIM();
                break;
            case SQCLEventTableGrid.EventTableColumn.MassAccuracyUnit:
                // The m/z list is cleared and refilled in place rather than replaced, so any
                // holder of the existing list object sees the template's entries.
                etq((gm*)a).SimEvent.MzList.Clear();
                etq((gm*)a).SimEvent.MzList.AddRange(acquisitionEvent.SimEvent.MzList);
                break;
            case SQCLEventTableGrid.EventTableColumn.StartTime:
                etq((gm*)a).StartTimeMsec = acquisitionEvent.StartTimeMsec;
                break;
            case SQCLEventTableGrid.EventTableColumn.EndTime:
                etq((gm*)a).EndTimeMsec = acquisitionEvent.EndTimeMsec;
                break;
            case SQCLEventTableGrid.EventTableColumn.ProfileWaveForm:
                etq((gm*)a).ScanEvent.SavesProfile = acquisitionEvent.ScanEvent.SavesProfile;
                break;
            case SQCLEventTableGrid.EventTableColumn.Threshold:
                etq((gm*)a).ScanEvent.Threshold = acquisitionEvent.ScanEvent.Threshold;
                break;
            case SQCLEventTableGrid.EventTableColumn.InterfaceVoltage:
                etq((gm*)a).InterfaceVoltageKV = acquisitionEvent.InterfaceVoltageKV;
                break;
            case SQCLEventTableGrid.EventTableColumn.EventTime:
                etq((gm*)a).EventTimeMsec = acquisitionEvent.EventTimeMsec;
                etq((gm*)a).IsManualInputEventTimeMsec = acquisitionEvent.IsManualInputEventTimeMsec;
                break;
            case SQCLEventTableGrid.EventTableColumn.Q_ArrayV:
                etq((gm*)a).QarrayV = acquisitionEvent.QarrayV;
                etq((gm*)a).IsAutoQarray = acquisitionEvent.IsAutoQarray;
                // The DL voltage and its auto flag are reset along with the Q-array values and
                // take the template's own DL defaults.
                etq((gm*)a).DlV = acquisitionEvent.DlV;
                etq((gm*)a).IsAutoDl = acquisitionEvent.IsAutoDl;
                break;
        }
        // etp runs only after a Polarity, MolFormula or Adduct reset on a SIM event; other columns
        // never trigger it.
        if (flag)
        {
            etp(a);
        }
    }

    /// <summary>
    /// Maps each grid column to the cell type the grid should draw. Columns not listed, including
    /// any added later, fall back to Number.
    /// </summary>
    internal static unsafe SQCLEventTableGrid.EventTableCellType etk(AcquisitionEventAdapter* a, SQCLEventTableGrid.EventTableColumn col)
    {
        return col switch
        {
            SQCLEventTableGrid.EventTableColumn.Sel => SQCLEventTableGrid.EventTableCellType.Number,
            SQCLEventTableGrid.EventTableColumn.Polarity => SQCLEventTableGrid.EventTableCellType.Label,
            SQCLEventTableGrid.EventTableColumn.StartMz => SQCLEventTableGrid.EventTableCellType.Double,
            SQCLEventTableGrid.EventTableColumn.EndMz => SQCLEventTableGrid.EventTableCellType.Double,
            SQCLEventTableGrid.EventTableColumn.CompName => SQCLEventTableGrid.EventTableCellType.EditBox,
            SQCLEventTableGrid.EventTableColumn.MolFormula => SQCLEventTableGrid.EventTableCellType.EditBox,
            SQCLEventTableGrid.EventTableColumn.Adduct => SQCLEventTableGrid.EventTableCellType.ComboBox,
            SQCLEventTableGrid.EventTableColumn.MassAccuracyUnit => SQCLEventTableGrid.EventTableCellType.DisableString,
            SQCLEventTableGrid.EventTableColumn.StartTime => SQCLEventTableGrid.EventTableCellType.Double,
            SQCLEventTableGrid.EventTableColumn.EndTime => SQCLEventTableGrid.EventTableCellType.Double,
            SQCLEventTableGrid.EventTableColumn.ProfileWaveForm => SQCLEventTableGrid.EventTableCellType.CheckBox,
            SQCLEventTableGrid.EventTableColumn.Threshold => SQCLEventTableGrid.EventTableCellType.Double,
            SQCLEventTableGrid.EventTableColumn.InterfaceVoltage => SQCLEventTableGrid.EventTableCellType.Double,
            SQCLEventTableGrid.EventTableColumn.EventTime => SQCLEventTableGrid.EventTableCellType.Double,
            SQCLEventTableGrid.EventTableColumn.Q_ArrayV => SQCLEventTableGrid.EventTableCellType.Double,
            _ => SQCLEventTableGrid.EventTableCellType.Number,
        };
    }

    /// <summary>
    /// Returns true only for MolFormula and Adduct when the byte at offset 4 of the adapter is
    /// non-zero, and for Threshold when the event saves profile data. Every other column, listed or
    /// not, gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool etl(AcquisitionEventAdapter* a, SQCLEventTableGrid.EventTableColumn col)
    {
        return col switch
        {
            SQCLEventTableGrid.EventTableColumn.Sel => false,
            SQCLEventTableGrid.EventTableColumn.Polarity => false,
            SQCLEventTableGrid.EventTableColumn.StartMz => false,
            SQCLEventTableGrid.EventTableColumn.EndMz => false,
            SQCLEventTableGrid.EventTableColumn.CompName => false,
            SQCLEventTableGrid.EventTableColumn.MolFormula => *((byte*)a + 4) != 0,
            SQCLEventTableGrid.EventTableColumn.Adduct => *((byte*)a + 4) != 0,
            SQCLEventTableGrid.EventTableColumn.MassAccuracyUnit => false,
            SQCLEventTableGrid.EventTableColumn.StartTime => false,
            SQCLEventTableGrid.EventTableColumn.EndTime => false,
            SQCLEventTableGrid.EventTableColumn.ProfileWaveForm => false,
            SQCLEventTableGrid.EventTableColumn.Threshold => etq((gm*)a).ScanEvent.SavesProfile,
            SQCLEventTableGrid.EventTableColumn.InterfaceVoltage => false,
            SQCLEventTableGrid.EventTableColumn.EventTime => false,
            SQCLEventTableGrid.EventTableColumn.Q_ArrayV => false,
            _ => false,
        };
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool etm(AcquisitionEventAdapter* a, SQCLEventTableGrid.EventTableColumn column, uint* cellBackColorRGB)
    {
        // Writes a background colour and returns true only when the column needs one. Otherwise
        // *cellBackColorRGB is left as it was and false is returned.
        switch (column)
        {
            case SQCLEventTableGrid.EventTableColumn.Polarity:
                {
                    // Polarity always gets a colour, one of two fixed values picked by whether
                    // Polarity is zero or not.
                    uint num = ((etq((gm*)a).Polarity != 0) ? 15781500u : 7377392u);
                    *(int*)cellBackColorRGB = (int)num;
                    return true;
                }
            case SQCLEventTableGrid.EventTableColumn.MassAccuracyUnit:
                // MassAccuracyUnit is coloured only for a SIM event whose m/z list is empty.
                if (etq((gm*)a).IsSIM() && etq((gm*)a).SimEvent.MzList.Count == 0)
                {
                    *(int*)cellBackColorRGB = 10918654;
                    return true;
                }
                return false;
            case SQCLEventTableGrid.EventTableColumn.EventTime:
                // EventTime is coloured only when its time was entered by hand, the same flag etj
                // resets with the time.
                if (etq((gm*)a).IsManualInputEventTimeMsec)
                {
                    *(int*)cellBackColorRGB = 16763904;
                    return true;
                }
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns true for exactly six columns: Polarity, StartMz, EndMz, StartTime, EndTime and
    /// EventTime. Any other column, including ones not listed, gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool etn(AcquisitionEventAdapter* a, SQCLEventTableGrid.EventTableColumn colId)
    {
        return colId switch
        {
            SQCLEventTableGrid.EventTableColumn.Sel => false,
            SQCLEventTableGrid.EventTableColumn.Polarity => true,
            SQCLEventTableGrid.EventTableColumn.StartMz => true,
            SQCLEventTableGrid.EventTableColumn.EndMz => true,
            SQCLEventTableGrid.EventTableColumn.CompName => false,
            SQCLEventTableGrid.EventTableColumn.MolFormula => false,
            SQCLEventTableGrid.EventTableColumn.Adduct => false,
            SQCLEventTableGrid.EventTableColumn.MassAccuracyUnit => false,
            SQCLEventTableGrid.EventTableColumn.StartTime => true,
            SQCLEventTableGrid.EventTableColumn.EndTime => true,
            SQCLEventTableGrid.EventTableColumn.ProfileWaveForm => false,
            SQCLEventTableGrid.EventTableColumn.Threshold => false,
            SQCLEventTableGrid.EventTableColumn.InterfaceVoltage => false,
            SQCLEventTableGrid.EventTableColumn.EventTime => true,
            SQCLEventTableGrid.EventTableColumn.Q_ArrayV => false,
            _ => false,
        };
    }
}
