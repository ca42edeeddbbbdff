/*
 * Gathers small unmanaged helpers for Module1. Range-copy routines memmove a span of pointers and
 * return the end of the written block. Iterator and handle accessors read or write the 32-bit word
 * at the start of a struct, and string-object helpers choose an inline or heap buffer from a
 * capacity field. It also holds mass-number arithmetic on integers in 1/10000 units (1e-9 for the
 * LL variants), with rounding to 500- or 100-unit steps chosen by an EnumMzDisplayAccuracy value,
 * and conversion of doubles to a three-word 48-bit integer. Release helpers zero the fields they
 * free, and move helpers zero their source, so later release calls on those objects find nothing
 * to free.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads the two 32-bit words stored at _Last and _First, subtracts them and shifts right by 3,
	/// so a difference of 40 gives 5; the iterator tag argument is not used.
	/// </summary>
	internal static unsafe int eug(S_MASS_PROFILE** _First, S_MASS_PROFILE** _Last, std.random_access_iterator_tag __unnamed002)
	{
		return *(int*)_Last - *(int*)_First >> 3;
	}

	/// <summary>
	/// Copies the bytes between _First and _Last to _Dest with memmove, which tolerates overlapping
	/// ranges, and returns _Dest advanced by the byte count, the first position past the copied
	/// block; an empty range copies nothing and returns _Dest. euo, eux, eva, evd, evg, evj and evk
	/// to evp work the same way for their element types.
	/// </summary>
	internal static unsafe S_MASS_PROFILE* euh(S_MASS_PROFILE* _First, S_MASS_PROFILE* _Last, S_MASS_PROFILE* _Dest)
	{
		// The byte span is taken from the pointer difference and cut to 32 bits before memmove
		// uses it.
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (S_MASS_PROFILE*)((int)num + (nint)_Dest);
	}

	/// <summary>
	/// Copies the 32-bit word stored at _UIt into the first word of _It.
	/// </summary>
	internal static unsafe void eui(stdext.fn* _It, S_MASS_PROFILE** _UIt)
	{
		*(int*)_It = *(int*)_UIt;
	}

	internal static unsafe void euj(int* first, int* last, std.tw* allocator, std.cb tag)
	{
	}

	internal static unsafe int* euk(int* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Same as eug with a shift of 2: a 32-bit difference of 40 gives 10.
	/// </summary>
	internal static unsafe int eul(int** _First, int** _Last, std.random_access_iterator_tag __unnamed002)
	{
		return *(int*)_Last - *(int*)_First >> 2;
	}

	internal static unsafe int* eum(int* _Src, int __unnamed001)
	{
		return _Src;
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* eun(std._Really_trivial_ptr_iterator_tag* self, int** first, int** last)
	{
		return self;
	}

	internal static unsafe int* euo(int* _First, int* _Last, int* _Dest, std.tw* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.cb __unnamed005)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (int*)((int)num + (nint)_Dest);
	}

	/// <summary>
	/// Stores the pointer as a 32-bit value in the first word of _It; euq to euu below do the same
	/// for their iterator types.
	/// </summary>
	internal static unsafe void eup(int** _It, int* _UIt)
	{
		*(int*)_It = (int)(nint)_UIt;
	}

	internal static unsafe void euq(stdext.fn* self, S_MASS_PROFILE* _It)
	{
		*(int*)self = (int)(nint)_It;
	}

	internal static unsafe void eur(stdext.fm* self, S_MASS_HIGHPRECISION_MZ* _It)
	{
		*(int*)self = (int)(nint)_It;
	}

	internal static unsafe void eus(stdext.fl* self, byte* _It)
	{
		*(int*)self = (int)(nint)_It;
	}

	internal static unsafe void eut(stdext.fk* self, S_MASS_CENTROID* _It)
	{
		*(int*)self = (int)(nint)_It;
	}

	internal static unsafe void euu(stdext.fj* self, uint* _It)
	{
		*(int*)self = (int)(nint)_It;
	}

	internal static unsafe void euv(uint** first, uint** last, std.cq tag)
	{
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* euw(std._Really_trivial_ptr_iterator_tag* self, uint** first, uint** last)
	{
		return self;
	}

	internal static unsafe uint* eux(uint* _First, uint* _Last, uint* _Dest, std._Trivially_copyable_ptr_iterator_tag __unnamed003)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (uint*)((int)num + (nint)_Dest);
	}

	internal static unsafe void euy(S_MASS_CENTROID** first, S_MASS_CENTROID** last, std.cq tag)
	{
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* euz(std._Really_trivial_ptr_iterator_tag* self, S_MASS_CENTROID** first, S_MASS_CENTROID** last)
	{
		return self;
	}

	internal static unsafe S_MASS_CENTROID* eva(S_MASS_CENTROID* _First, S_MASS_CENTROID* _Last, S_MASS_CENTROID* _Dest, std._Trivially_copyable_ptr_iterator_tag __unnamed003)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (S_MASS_CENTROID*)((int)num + (nint)_Dest);
	}

	internal static unsafe void evb(byte** first, byte** last, std.cq tag)
	{
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* evc(std._Really_trivial_ptr_iterator_tag* self, byte** first, byte** last)
	{
		return self;
	}

	internal static unsafe byte* evd(byte* _First, byte* _Last, byte* _Dest, std._Trivially_copyable_ptr_iterator_tag __unnamed003)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (byte*)((int)num + (nint)_Dest);
	}

	internal static unsafe void eve(S_MASS_HIGHPRECISION_MZ** first, S_MASS_HIGHPRECISION_MZ** last, std.cq tag)
	{
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* evf(std._Really_trivial_ptr_iterator_tag* self, S_MASS_HIGHPRECISION_MZ** first, S_MASS_HIGHPRECISION_MZ** last)
	{
		return self;
	}

	internal static unsafe S_MASS_HIGHPRECISION_MZ* evg(S_MASS_HIGHPRECISION_MZ* _First, S_MASS_HIGHPRECISION_MZ* _Last, S_MASS_HIGHPRECISION_MZ* _Dest, std._Trivially_copyable_ptr_iterator_tag __unnamed003)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (S_MASS_HIGHPRECISION_MZ*)((int)num + (nint)_Dest);
	}

	internal static unsafe void evh(S_MASS_PROFILE** first, S_MASS_PROFILE** last, std.cq tag)
	{
	}

	internal static unsafe std._Really_trivial_ptr_iterator_tag* evi(std._Really_trivial_ptr_iterator_tag* self, S_MASS_PROFILE** first, S_MASS_PROFILE** last)
	{
		return self;
	}

	internal static unsafe S_MASS_PROFILE* evj(S_MASS_PROFILE* _First, S_MASS_PROFILE* _Last, S_MASS_PROFILE* _Dest, std._Trivially_copyable_ptr_iterator_tag __unnamed003)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (S_MASS_PROFILE*)((int)num + (nint)_Dest);
	}

	internal static unsafe int* evk(int* _First, int* _Last, int* _Dest)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (int*)((int)num + (nint)_Dest);
	}

	internal static unsafe uint* evl(uint* _First, uint* _Last, uint* _Dest)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (uint*)((int)num + (nint)_Dest);
	}

	internal static unsafe S_MASS_CENTROID* evm(S_MASS_CENTROID* _First, S_MASS_CENTROID* _Last, S_MASS_CENTROID* _Dest)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (S_MASS_CENTROID*)((int)num + (nint)_Dest);
	}

	internal static unsafe byte* evn(byte* _First, byte* _Last, byte* _Dest)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (byte*)((int)num + (nint)_Dest);
	}

	internal static unsafe S_MASS_HIGHPRECISION_MZ* evo(S_MASS_HIGHPRECISION_MZ* _First, S_MASS_HIGHPRECISION_MZ* _Last, S_MASS_HIGHPRECISION_MZ* _Dest)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (S_MASS_HIGHPRECISION_MZ*)((int)num + (nint)_Dest);
	}

	internal static unsafe S_MASS_PROFILE* evp(S_MASS_PROFILE* _First, S_MASS_PROFILE* _Last, S_MASS_PROFILE* _Dest)
	{
		uint num = (uint)(int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, num);
		return (S_MASS_PROFILE*)((int)num + (nint)_Dest);
	}

	/// <summary>
	/// Returns the count times 4, saturating. 1073741823 is the largest count whose product
	/// (4294967292) still fits in a uint, so 10 gives 40 while 1073741824 gives uint.MaxValue
	/// instead of a wrapped value.
	/// </summary>
	internal static uint evq(uint _Count)
	{
		uint num = _Count << 2;
		uint result;
		if (1073741823u >= _Count)
		{
			result = num;
		}
		else
		{
			result = uint.MaxValue;
		}
		return result;
	}

	internal static double abs(double _Xx)
	{
		return Math.Abs(_Xx);
	}

	/// <summary>
	/// Math.Abs throws OverflowException for int.MinValue, which has no positive int counterpart.
	/// </summary>
	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	internal static unsafe AFX_MSGMAP* evs(CMassToolsApp* self)
	{
		return evt();
	}

	internal static unsafe void evw(CMassToolsApp* self)
	{
		gei((CWinApp*)self);
	}

	/// <summary>
	/// Calls geh on the base object and reports 1 whatever geh does.
	/// </summary>
	internal static unsafe int evz(CMassToolsApp* self)
	{
		geh((CWinApp*)self);
		return 1;
	}

	internal static unsafe int ewa(CMassToolsApp* self)
	{
		return geg((CWinApp*)self);
	}

	/// <summary>
	/// ewb, ewc and ewd ignore the object and return fixed values: 5000, null and 0.
	/// </summary>
	internal static unsafe uint ewb(CWinApp* self)
	{
		return 5000u;
	}

	internal static unsafe void* ewc(CWinApp* self)
	{
		return null;
	}

	internal static unsafe uint ewd(CWinApp* self)
	{
		return 0u;
	}

	/// <summary>
	/// Each of ewe to ewj tests one bit of the 32-bit flag word at byte offset 172: 32, 16, 8, 4, 2
	/// and 1 in turn. The result is the masked bit itself, not 1, so callers must test it for
	/// nonzero; ewe returns 32 when its bit is set.
	/// </summary>
	internal static unsafe int ewe(CWinApp* self)
	{
		return *(int*)((byte*)self + 172) & 32;
	}

	internal static unsafe int ewf(CWinApp* self)
	{
		return *(int*)((byte*)self + 172) & 16;
	}

	internal static unsafe int ewg(CWinApp* self)
	{
		return *(int*)((byte*)self + 172) & 8;
	}

	internal static unsafe int ewh(CWinApp* self)
	{
		return *(int*)((byte*)self + 172) & 4;
	}

	internal static unsafe int ewi(CWinApp* self)
	{
		return *(int*)((byte*)self + 172) & 2;
	}

	internal static unsafe int ewj(CWinApp* self)
	{
		return *(int*)((byte*)self + 172) & 1;
	}

	/// <summary>
	/// Builds a 12-byte data block for the _bstr_t: word 4 is cleared, word 8 is set to 1 and word
	/// 0 gets the result of ggb(s), then the block pointer is stored in self. ewn does the same
	/// field setup on a block the caller already owns.
	/// </summary>
	internal static unsafe _bstr_t* ebn(_bstr_t* self, sbyte* s)
	{
		_bstr_t.Data_t* ptr = (_bstr_t.Data_t*)@new(12u);
		// flag stays false only if ggb throws, so the finally block frees the 12 bytes on that
		// path and lets the exception continue.
		bool flag = false;
		_bstr_t.Data_t* ptr2;
		try
		{
			if (ptr != null)
			{
				*(int*)((byte*)ptr + 4) = 0;
				*(int*)((byte*)ptr + 8) = 1;
				*(int*)ptr = (int)ggb(s);
				ptr2 = ptr;
				flag = true;
			}
			else
			{
				ptr2 = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, 12u);
			}
		}
		_bstr_t.Data_t* ptr3 = ptr2;
		*(int*)self = (int)(nint)ptr3;
		// A null allocation leaves self holding zero and is reported through _com_issue_error with
		// a fixed error code.
		if (ptr3 == null)
		{
			_com_issue_error(-2147024882);
		}
		return self;
	}

	/// <summary>
	/// Releases the data block through ewo and clears the word, so a second call does nothing; ewm
	/// has the same body.
	/// </summary>
	internal static unsafe void ewk(_bstr_t* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0u)
		{
			ewo(num);
			*(int*)self = 0;
		}
	}

	internal static unsafe void ewm(_bstr_t* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0u)
		{
			ewo(num);
			*(int*)self = 0;
		}
	}

	internal static unsafe _bstr_t.Data_t* ewn(_bstr_t.Data_t* self, sbyte* s)
	{
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 1;
		*(int*)self = (int)ggb(s);
		return self;
	}

	/// <summary>
	/// Frees the block's contents through ewt and, only when bit 0 of flags is set, the 12-byte
	/// block itself. The returned pointer is self either way, so after a flags value of 1 it points
	/// to freed memory and must not be read.
	/// </summary>
	internal static unsafe void* ewp(_bstr_t.Data_t* self, uint flags)
	{
		ewt(self);
		if ((flags & 1u) != 0u)
		{
			delete(self, 12u);
		}
		return self;
	}

	internal static unsafe ushort** ewq(_bstr_t.Data_t* self)
	{
		return (ushort**)self;
	}

	internal static unsafe void* ewr(uint sz)
	{
		return @new(sz);
	}

	internal static unsafe void ews(_bstr_t.Data_t* self)
	{
		ewt(self);
	}

	/// <summary>
	/// Word 0 holds a string released with SysFreeString and word 4 a value released with gcd; each
	/// is zeroed after release, so repeated calls skip them.
	/// </summary>
	internal static unsafe void ewt(_bstr_t.Data_t* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0u)
		{
			SysFreeString(num);
			*(int*)self = 0;
		}
		uint num2 = (uint)(*(int*)((byte*)self + 4));
		if (num2 != 0u)
		{
			gcd(num2);
			*(int*)((byte*)self + 4) = 0;
		}
	}

	/// <summary>
	/// Maps display accuracy values 1 and 2 to 2 decimal places and every other value, including 0,
	/// to 4.
	/// </summary>
	internal static short ConvertToDecimalPlaces(EnumMzDisplayAccuracy mzDispAccuracy)
	{
		int num = (short)mzDispAccuracy;
		if (num != 0)
		{
			// Subtracting 1 and comparing as uint folds the range test into one step: 1 and 2
			// become 0 and 1, while negative values wrap to large numbers and fall to 4.
			return ((uint)(num - 1) > 1u) ? (short)4 : (short)2;
		}
		return 4;
	}

	/// <summary>
	/// Registers eww to run at process exit through _atexit_m; eww, ewv and faq each just call gga.
	/// </summary>
	internal static unsafe void ewu()
	{
		_atexit_m(&eww);
	}

	internal static unsafe void ewv(google.protobuf.GlobalCleaner* self)
	{
		gga();
	}

	internal static void eww()
	{
		gga();
	}

	/// <summary>
	/// Rounds a mass in 1/10000 units to the nearest multiple of 500, with halves going away from
	/// zero; it rounds the absolute value and then restores the sign. Example: 12749 / 250 = 50,
	/// which is even, so 25 * 500 = 12500; 12750 / 250 = 51, which is odd, becomes 52 and gives
	/// 13000; -12750 gives -13000. Math.Abs throws for int.MinValue.
	/// </summary>
	internal static int Tool_RoundFromUnRound_MassNumber(int mass_10000_Presicion)
	{
		if (0 == mass_10000_Presicion)
		{
			return 0;
		}
		int num = mass_10000_Presicion;
		if (0 > mass_10000_Presicion)
		{
			num = Math.Abs(mass_10000_Presicion);
		}
		// The quotient counts 250-unit steps; an odd count means the value lies in the upper half
		// of a 500 step, so adding 1 before halving rounds it up.
		num /= 250;
		if ((num & 1) != 0)
		{
			num++;
		}
		num = num / 2 * 500;
		if (0 > mass_10000_Presicion)
		{
			num = -num;
		}
		return num;
	}

	/// <summary>
	/// Rounds to the nearest multiple of 100 with halves away from zero, mirroring negative input:
	/// 12349 gives 12300, 12350 gives 12400, -12350 gives -12400.
	/// </summary>
	internal static int Tool_RoundMassNumberFrom10000uTo100u(int mass_10000_Presicion)
	{
		if (0 == mass_10000_Presicion)
		{
			return 0;
		}
		int num = mass_10000_Presicion;
		if (0 > mass_10000_Presicion)
		{
			num = Math.Abs(mass_10000_Presicion);
		}
		num = (num + 50) / 100 * 100;
		if (0 > mass_10000_Presicion)
		{
			num = -num;
		}
		return num;
	}

	/// <summary>
	/// nMSDevID is ignored; the result comes only from Tool_InstalledAPPIOptionQP.
	/// </summary>
	internal static int Tool_InstalledAPPIOption(short nMSDevID)
	{
		return Tool_InstalledAPPIOptionQP();
	}

	/// <summary>
	/// Negates in place a 48-bit two's-complement value held as three 16-bit words, least
	/// significant at offset 0. Words 1 and 2 are inverted, word 0 is inverted plus 1, and a carry
	/// moves up only when a lower word wraps to 0. Example: 1 stored as (1, 0, 0) becomes (0xFFFF,
	/// 0xFFFF, 0xFFFF); 0 carries through all three words and stays 0.
	/// </summary>
	internal static unsafe void ewx(ushort* ti)
	{
		ushort* ptr = (ushort*)((byte*)ti + 2);
		ushort num = (ushort)(~(int)(*(ushort*)ptr));
		*(ushort*)ptr = num;
		ushort* ptr2 = (ushort*)((byte*)ti + 4);
		ushort num2 = (ushort)(~(int)(*(ushort*)ptr2));
		*(ushort*)ptr2 = num2;
		ushort num3 = (ushort)(~(int)(*ti) + 1);
		*ti = num3;
		if (num3 == 0)
		{
			ushort num4 = (ushort)(num + 1);
			*(ushort*)ptr = num4;
			if (num4 == 0)
			{
				*(short*)ptr2 = (short)(num2 + 1);
			}
		}
	}

	/// <summary>
	/// Splits the magnitude of dfVal into three 16-bit words: the high word at offset 4 from val /
	/// 2^32, the middle word at offset 2 from the remainder / 65536, and the low word from what is
	/// left; the fraction is dropped. Example: 70000 gives words (4464, 1, 0). Negative input is
	/// then negated with ewx.
	/// </summary>
	internal static unsafe void Tool_double_to_ti(double dfVal, ushort* tiSrc)
	{
		double val;
		if (dfVal < 0.0)
		{
			val = -dfVal;
		}
		else
		{
			val = dfVal;
		}
		// The mask keeps the high word to 16 bits, so magnitudes at or above 2^48 lose their top
		// part.
		ushort num = (ushort)((uint)(val / 4294967296.0) & 65535u);
		*(ushort*)((byte*)tiSrc + 4) = num;
		// The product (uint)num * 65536 fits in a uint because num is at most 65535; the extra
		// 65536 factor is applied in double.
		val -= (double)((uint)num * 65536) * 65536.0;
		ushort num2 = (ushort)((uint)(val / 65536.0) & 65535u);
		*(ushort*)((byte*)tiSrc + 2) = num2;
		*(short*)tiSrc = (short)((uint)(val - (double)((uint)num2 * 65536)) & 65535);
		if (dfVal < 0.0)
		{
			ewx(tiSrc);
		}
	}

	/// <summary>
	/// Mass numbers carry four implied decimals: 1234500 becomes 123.45.
	/// </summary>
	internal static double Tool_CalcMassNumberToDouble(int lMass)
	{
		return (double)lMass * 0.0001;
	}

	/// <summary>
	/// The LL variant uses nine implied decimals.
	/// </summary>
	internal static double Tool_CalcMassNumberToDoubleLL(long inputMass)
	{
		return (double)inputMass * 1E-09;
	}

	/// <summary>
	/// lround rounds half away from zero: 123.45678 scales to 1234567.8 and gives 1234568; the LL
	/// variant below does the same with llround at nine decimals.
	/// </summary>
	internal static int Tool_CalcDoubleToMassNumber(double dMass)
	{
		return lround(dMass * 10000.0);
	}

	internal static long Tool_CalcDoubleToMassNumberLL(double inputMass)
	{
		return (long)llround(inputMass * 1E+09);
	}

	/// <summary>
	/// Acquisition modes 14 and 31 share one resource string, while 16 and 18 each have their own.
	/// Any other mode passes the string to gec and loads nothing, and isUsingSystemLanguage is only
	/// passed on to RES_LoadString.
	/// </summary>
	internal static unsafe void Tool_Get_strAcqModeMz(ATL.qx* mzString, short acqMode, int isUsingSystemLanguage)
	{
		uint nId;
		if (14 == acqMode || 31 == acqMode)
		{
			nId = 33743u;
		}
		else if (16 == acqMode)
		{
			nId = 33744u;
		}
		else if (18 == acqMode)
		{
			nId = 33745u;
		}
		else
		{
			gec((ATL.qy*)mzString);
			return;
		}
		RES_LoadString(nId, mzString, isUsingSystemLanguage);
	}

	/// <summary>
	/// Converts integer masses in 1/10000 units to doubles scaled by ratio: 1234500 with ratio 2
	/// gives 246.9. Null output pointers and a zero ratio return distinct negative codes and leave
	/// the outputs unwritten; success returns 0.
	/// </summary>
	internal static unsafe int Tool_CalcExtendedViewStartEnd(double* magnifyStart, double* magnifyEnd, double ratio, int lowPrecisionStratMass, int lowPrecisionEndMass)
	{
		int result;
		if (0 == (nint)magnifyStart)
		{
			result = -2147024809;
		}
		else if (0 == (nint)magnifyEnd)
		{
			result = -2147024809;
		}
		else if (0.0 == ratio)
		{
			result = -2147467259;
		}
		else
		{
			*magnifyStart = (double)lowPrecisionStratMass * 0.0001 * ratio;
			*magnifyEnd = (double)lowPrecisionEndMass * 0.0001 * ratio;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// ppmType 0 copies the range unchanged, 1 builds a window around startMassBefore, and any
	/// other value keeps the start and sets the end to 0.
	/// </summary>
	internal static unsafe void Tool_AdjustMzRangeAtPPM(int startMassBefore, int endMassBefore, short ppmType, short ppm, int* adjustStartMass, int* adjustEndMass)
	{
		switch ((int)ppmType)
		{
		case 0:
			*adjustStartMass = startMassBefore;
			*adjustEndMass = endMassBefore;
			break;
		case 1:
			// Type 1 copies nonpositive start masses unchanged.
			if (startMassBefore <= 0)
			{
				*adjustStartMass = startMassBefore;
				*adjustEndMass = endMassBefore;
			}
			else
			{
				// The half-width is ppm * 1e-7 * start rounded up, and both bounds come from
				// startMassBefore, so endMassBefore does not affect them. Example: ppm 10 and
				// start 5000000 give 5, so the range becomes 4999995 to 5000005.
				int num = (int)Math.Ceiling((double)ppm * 1E-07 * (double)startMassBefore);
				*adjustStartMass = startMassBefore - num;
				*adjustEndMass = num + startMassBefore;
			}
			break;
		default:
			*adjustStartMass = startMassBefore;
			*adjustEndMass = 0;
			break;
		}
	}

	/// <summary>
	/// Returns 0 without reading any argument or writing pnEvent.
	/// </summary>
	internal static unsafe int Tool_GetConnectChromInfoByCMSParameters(CObject* pobjMSParameters, short nMaxGroup, short nGroup, short nEvent, short nStartGroup, short nEndGroup, short* pnEvent)
	{
		return 0;
	}

	/// <summary>
	/// Picks the rounding step from the target accuracy: 1 rounds to 500 units, 2 to 100 units, and
	/// any other value returns mass unchanged.
	/// </summary>
	internal static int Tool_RoundMassNumberByMzDisplayAccuracy(int mass, EnumMzDisplayAccuracy dstMzDispAccuracy)
	{
		if ((EnumMzDisplayAccuracy)1 == dstMzDispAccuracy)
		{
			return Tool_RoundFromUnRound_MassNumber(mass);
		}
		if ((EnumMzDisplayAccuracy)2 == dstMzDispAccuracy)
		{
			return Tool_RoundMassNumberFrom10000uTo100u(mass);
		}
		return mass;
	}

	/// <summary>
	/// Returns 1 exactly for accuracy values 1 and 2, the values
	/// Tool_RoundMassNumberByMzDisplayAccuracy rounds; it uses the same unsigned range test as
	/// ConvertToDecimalPlaces.
	/// </summary>
	internal static int Tool_IsNeededToRoundMassNumber(EnumMzDisplayAccuracy mzDispAccuracy)
	{
		int num = 0;
		int result = (((uint)((short)mzDispAccuracy - 1) <= 1u) ? 1 : num);
		return result;
	}

	internal static unsafe ATL.wg* ewz(ATL.wf* self)
	{
		return (ATL.wg*)(*(int*)self);
	}

	internal static unsafe IGUMM_Config** exa(ATL.wf* self)
	{
		return (IGUMM_Config**)self;
	}

	internal static unsafe IGUMM_Config* exb(ATL.wf* self)
	{
		return (IGUMM_Config*)(*(int*)self);
	}

	internal static unsafe ATL.we* exd(ATL.we* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Passes the word at offset 4 to ezv when it is nonzero. The word is not cleared, but after
	/// exf has moved it out the source holds 0, so this call does nothing for it.
	/// </summary>
	internal static unsafe void exe(std.wn* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		if (num != 0u)
		{
			ezv(num);
		}
	}

	/// <summary>
	/// Moves both words from _Right into self and zeroes _Right, transferring whatever offset 4
	/// refers to; exy does the same for std.wo.
	/// </summary>
	internal static unsafe std.wn* exf(std.wn* self, std.wn* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
		return self;
	}

	internal static unsafe sbyte* exh(std.gh* self)
	{
		return (sbyte*)(*(int*)self);
	}

	/// <summary>
	/// The string keeps its characters inline when the capacity word at offset 20 is below 8, and
	/// behind the pointer at offset 0 otherwise. exi returns the end as the data pointer plus the
	/// length at offset 16 times 2 bytes, and exj returns the start. Example: an inline length of 5
	/// gives self + 10.
	/// </summary>
	internal static unsafe std.jf* exi(std.hu* self, std.jf* result)
	{
		ushort* ptr = (ushort*)self;
		int num;
		if (8u <= (uint)(*(int*)((byte*)self + 20)))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool flag = (byte)num != 0;
		if (flag)
		{
			ptr = (ushort*)(*(int*)self);
		}
		*(int*)result = (int)((uint)(*(int*)((byte*)self + 16) * 2) + (nint)ptr);
		return result;
	}

	internal static unsafe std.jf* exj(std.hu* self, std.jf* result)
	{
		ushort* ptr = (ushort*)self;
		int num;
		if (8u <= (uint)(*(int*)((byte*)self + 20)))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool flag = (byte)num != 0;
		if (flag)
		{
			ptr = (ushort*)(*(int*)self);
		}
		*(int*)result = (int)ptr;
		return result;
	}

	/// <summary>
	/// Both exk overloads decide by the sign of gck, which always takes the string object first.
	/// This one is true unless gck(str2, psz1) is negative; the next is true unless gck(str1, psz2)
	/// is positive.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool exk(sbyte* psz1, ATL.qx* str2)
	{
		int result;
		if (gck(str2, psz1) < 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool exk(ATL.qx* str1, sbyte* psz2)
	{
		int result;
		if (gck(str1, psz2) > 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// True only when gck reports 0; the later efi overload is the same with its operands in the
	/// other order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool efi(sbyte* psz1, ATL.qx* str2)
	{
		bool result;
		if (gck(str2, psz1) == 0)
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
	/// Clears both words, the state that exn and exy treat as holding nothing.
	/// </summary>
	internal static unsafe std.wo* exl(std.wo* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	internal static unsafe ATL.wf* exm(ATL.wf* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe void exn(std.wo* self)
	{
		uint num = (uint)(*(int*)((byte*)self + 4));
		if (num != 0u)
		{
			ezv(num);
		}
	}

	internal static unsafe std.jf* exo(std.jf* self, ushort* _Parg, std._Container_base0* _Pstring)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal static unsafe sbyte* exp(std.fv* self)
	{
		return (sbyte*)(*(int*)self);
	}

	/// <summary>
	/// Advances the stored pointer by one byte; exr does the same for std.fv.
	/// </summary>
	internal static unsafe std.gh* exg(std.gh* self)
	{
		*(int*)self = *(int*)self + 1;
		return self;
	}

	/// <summary>
	/// Stores _Parg as the iterator position; _Pstring is ignored here and in exo.
	/// </summary>
	internal static unsafe std.fu* exq(std.fu* self, ushort* _Parg, std._Container_base0* _Pstring)
	{
		*(int*)self = (int)_Parg;
		return self;
	}

	internal static unsafe std.fv* exr(std.fv* self)
	{
		*(int*)self = *(int*)self + 1;
		return self;
	}

	/// <summary>
	/// Copies the 32-bit value from lhs; eyt and ezi do the same.
	/// </summary>
	internal static unsafe boost.units.xt* exs(boost.units.xt* self, uint* lhs, boost.units.xu* __unnamed001)
	{
		*(int*)self = *(int*)lhs;
		return self;
	}

	/// <summary>
	/// Writes all 8 bytes of the target, zero-extending the 32-bit source, so a stored bit pattern
	/// of 0xFFFFFFFF becomes 4294967295 rather than -1; ezj works the same way.
	/// </summary>
	internal static unsafe QTFL.xv* ext(QTFL.xv* self, boost.units.xt* source, void* __unnamed001)
	{
		*(ulong*)self = (uint)(*(int*)source);
		return self;
	}

	internal static unsafe IMassCollisionEnergy* exu(std.wn* self)
	{
		return (IMassCollisionEnergy*)(*(int*)self);
	}

	internal static unsafe ushort* exw(std.jf* _It)
	{
		return (ushort*)(*(int*)_It);
	}

	internal static unsafe std.wn* exx(std.wn* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void exy(std.wo* self, std.wo* _Right)
	{
		*(int*)self = *(int*)_Right;
		*(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
		*(int*)_Right = 0;
		*(int*)((byte*)_Right + 4) = 0;
	}

	internal static unsafe ushort* exz(ushort* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe IMassCollisionEnergy* eya(std.wo* self)
	{
		return (IMassCollisionEnergy*)(*(int*)self);
	}

	internal static unsafe boost.units.yc* eyb(boost.units.yc* self)
	{
		return self;
	}

	internal static unsafe boost.units.yd* eyc(boost.units.yd* self)
	{
		return self;
	}

	internal static unsafe boost.units.ye* eyd(boost.units.ye* self)
	{
		return self;
	}

	internal static unsafe boost.units.yf* eye(boost.units.yf* self)
	{
		return self;
	}

	internal static unsafe boost.units.yg* eyf(boost.units.yg* self)
	{
		return self;
	}

	internal static unsafe boost.units.yh* eyg(boost.units.yh* self)
	{
		return self;
	}

	internal static unsafe boost.units.yi* eyh(boost.units.yi* self)
	{
		return self;
	}

	internal static unsafe boost.units.yj* eyi(boost.units.yj* self)
	{
		return self;
	}

	internal static unsafe boost.units.yk* eyj(boost.units.yk* self)
	{
		return self;
	}

	internal static unsafe boost.units.yl* eyk(boost.units.yl* self)
	{
		return self;
	}

	internal static unsafe boost.units.ym* eyl(boost.units.ym* self)
	{
		return self;
	}

	internal static unsafe boost.units.yn* eym(boost.units.yn* self)
	{
		return self;
	}

	internal static unsafe boost.units.yo* eyn(boost.units.yo* self)
	{
		return self;
	}

	internal static unsafe boost.units.yp* eyo(boost.units.yp* self)
	{
		return self;
	}

	internal static unsafe boost.units.yq* eyp(boost.units.yq* self)
	{
		return self;
	}

	internal static unsafe boost.units.yr* eyq(boost.units.yr* self)
	{
		return self;
	}

	internal static unsafe boost.units.ys* eyr(boost.units.ys* self)
	{
		return self;
	}

	internal static unsafe boost.units.yt* eys(boost.units.yt* self)
	{
		return self;
	}

	internal static unsafe boost.units.xt* eyt(boost.units.xt* self, uint* val)
	{
		*(int*)self = *(int*)val;
		return self;
	}

	internal static unsafe boost.units.yu* eyu(boost.units.yu* self)
	{
		return self;
	}

	internal static unsafe boost.units.yv* eyv(boost.units.yv* self)
	{
		return self;
	}

	internal static unsafe boost.units.xu* eyw(boost.units.xu* self)
	{
		return self;
	}

	internal static unsafe boost.units.yw* eyx(boost.units.yw* self)
	{
		return self;
	}

	internal static unsafe boost.units.yx* eyy(boost.units.yx* self)
	{
		return self;
	}

	internal static unsafe boost.units.yy* eyz(boost.units.yy* self)
	{
		return self;
	}

	internal static unsafe boost.units.yz* eza(boost.units.yz* self)
	{
		return self;
	}

	internal static unsafe boost.units.za* ezb(boost.units.za* self)
	{
		return self;
	}

	internal static unsafe boost.units.zb* ezc(boost.units.zb* self)
	{
		return self;
	}

	internal static unsafe boost.units.zc* ezd(boost.units.zc* self)
	{
		return self;
	}

	internal static unsafe boost.units.zd* eze(boost.units.zd* self)
	{
		return self;
	}

	internal static unsafe boost.units.ze* ezf(boost.units.ze* self)
	{
		return self;
	}

	internal static unsafe ushort* ezg(std.jf* self)
	{
		return (ushort*)(*(int*)self);
	}

	internal static unsafe ushort* ezh(ushort* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe boost.units.xt* ezi(boost.units.xt* self, uint* val, int __unnamed001)
	{
		*(int*)self = *(int*)val;
		return self;
	}

	internal static unsafe boost.units.zf* ezj(boost.units.zf* self, boost.units.xt* source, void* __unnamed001)
	{
		*(ulong*)self = (uint)(*(int*)source);
		return self;
	}

	internal static unsafe void ezk(std.jf* _First, std.jf* _Last)
	{
	}

	/// <summary>
	/// First reserves room through ezn using the element count (the byte difference halved), then
	/// hands the range to the ezl overload that takes an input-iterator tag to append the elements.
	/// </summary>
	internal static unsafe void ezl(std.hw* self, ushort* _First, ushort* _Last, std.forward_iterator_tag __unnamed002)
	{
		ezn(self, (uint)(int)((nint)_Last - (nint)_First >> 1));
		std.input_iterator_tag iit = default(std.input_iterator_tag);
		ezl(self, _First, _Last, iit);
	}

	internal static unsafe uint* ezm(boost.units.xt* self)
	{
		return (uint*)self;
	}

	internal static unsafe void ezp(std.jf* first, std.jf* last, std.cq tag)
	{
	}

	/// <summary>
	/// Gives the element count between two ushort pointers: 20 bytes apart gives 10; ezs is the
	/// same.
	/// </summary>
	internal static unsafe int ezq(ushort* _First, ushort* _Last)
	{
		return (int)((nint)_Last - (nint)_First >> 1);
	}

	internal static unsafe int ezs(ushort* _First, ushort* _Last, std.random_access_iterator_tag __unnamed002)
	{
		return (int)((nint)_Last - (nint)_First >> 1);
	}

	internal static unsafe std.ph* ezz(std.ph* _Val)
	{
		return _Val;
	}

	internal static unsafe ushort* faa(ATL.CComBSTR* self)
	{
		return (ushort*)(*(int*)self);
	}

	internal static unsafe std.jj* fab(std.jj* self)
	{
		return self;
	}

	/// <summary>
	/// Resets to the empty inline state: length 0, capacity 7 (below the threshold of 8 used by
	/// exi, exj and giw) and a terminating zero in the first character.
	/// </summary>
	internal static unsafe void fae(std.hu* self)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 7;
		*(short*)self = 0;
	}

	/// <summary>
	/// Returns the character data: the inline buffer at self when the capacity at offset 20 is
	/// below 8, otherwise the pointer at offset 0.
	/// </summary>
	internal static unsafe ushort* giw(std.ph* self)
	{
		ushort* ptr = (ushort*)self;
		int num;
		if (8u <= (uint)(*(int*)((byte*)self + 20)))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool flag = (byte)num != 0;
		if (flag)
		{
			ptr = (ushort*)(*(int*)self);
		}
		return ptr;
	}

	/// <summary>
	/// Fills _N ushort elements with _C and returns the start; a zero count writes nothing. dww
	/// does the same with its arguments reordered.
	/// </summary>
	internal static unsafe ushort* wmemset(ushort* _S, ushort _C, uint _N)
	{
		ushort* ptr = _S;
		if (0u < _N)
		{
			do
			{
				*ptr = _C;
				ptr++;
				_N--;
			}
			while (_N > 0u);
		}
		return _S;
	}

	internal static unsafe ushort* dww(ushort* _First, uint _Count, ushort _Ch)
	{
		uint num = _Count;
		ushort* ptr = _First;
		if (0u < _Count)
		{
			do
			{
				*ptr = _Ch;
				ptr++;
				num--;
			}
			while (num > 0u);
		}
		return _First;
	}

	/// <summary>
	/// Fills _Count characters, then writes a zero terminator at index _Count, so the buffer needs
	/// _Count + 1 elements; a zero count still writes the terminator at _New_ptr[0].
	/// </summary>
	internal static unsafe void fah(std.av.__l2.cm* self, ushort* _New_ptr, uint _Count, ushort _Ch)
	{
		uint num = _Count;
		ushort* ptr = _New_ptr;
		if (0u < _Count)
		{
			do
			{
				*ptr = _Ch;
				ptr++;
				num--;
			}
			while (num > 0u);
		}
		*(short*)((int)(_Count * 2u) + (nint)_New_ptr) = 0;
	}

	internal static unsafe std.hw* dka(std.hw* self, std.hw* _Right)
	{
		return dud(self, _Right);
	}

	/// <summary>
	/// Works through the multibyte _mbsncpy, so _Count counts characters; _tcsclen likewise returns
	/// a character count from _mbslen rather than a byte count.
	/// </summary>
	internal static unsafe sbyte* _tcsnccpy(sbyte* _Dst, sbyte* _Source, uint _Count)
	{
		return (sbyte*)_mbsncpy((byte*)_Dst, (byte*)_Source, _Count);
	}

	internal static unsafe uint _tcsclen(sbyte* _String)
	{
		return _mbslen((byte*)_String);
	}

	internal static unsafe tagVARIANT* fak(COleVariant* self)
	{
		return (tagVARIANT*)self;
	}

	/// <summary>
	/// fal and fam both clear the variant with VariantClear; fan initializes it with AfxVariantInit
	/// before first use.
	/// </summary>
	internal static unsafe void fal(COleVariant* self)
	{
		VariantClear((tagVARIANT*)self);
	}

	internal static unsafe void fam(COleVariant* self)
	{
		VariantClear((tagVARIANT*)self);
	}

	internal static unsafe COleVariant* fan(COleVariant* self)
	{
		AfxVariantInit((tagVARIANT*)self);
		return self;
	}

	internal static unsafe void* fao(uint nSize)
	{
		return @new(nSize);
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool efi(ATL.qx* str1, sbyte* psz2)
	{
		bool result;
		if (gck(str1, psz2) == 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal static unsafe void fap()
	{
		_atexit_m(&faq);
	}

	internal static void faq()
	{
		gga();
	}

	/// <summary>
	/// Rounds n up to a multiple of 8 by adding 7 and clearing the low three bits: 13 gives 16 and
	/// 16 stays 16. Values above 4294967288 wrap past the uint range and give 0.
	/// </summary>
	internal static uint far(uint n)
	{
		return (n + 7u) & 4294967288u;
	}
}
