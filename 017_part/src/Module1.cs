/*
 * Helpers that work on raw native memory through fixed byte offsets. They cover five areas:
 * creating and tearing down a locked SAFEARRAY held in a one-word wrapper, setting up vector
 * buffers (with a 32-byte-aligned allocator for large sizes), arithmetic on two decimal layouts,
 * character-string access, and numeric punctuation data. In both decimal layouts, base-100000000
 * digit words are followed by an exponent, a sign byte and a class word. The two layouts differ
 * only in their offsets (40/44/48 versus 64/68/72). String helpers choose between inline and
 * pointed-to characters by testing the word at offset 20. CreateSafeArray leaves the array locked,
 * so it must be paired with UnlockAndDestroySafeArray, which unlocks before it destroys.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	internal static void TidyVector(std.cr* vector)
	{
		bue(vector);
	}

	/// <summary>
	/// The HRESULT from UnlockAndDestroySafeArray is dropped, so if the unlock or destroy fails,
	/// nothing is reported and the wrapper keeps its pointer.
	/// </summary>
	internal static void DestroySafeArray(ATL.cq* safeArray)
	{
		UnlockAndDestroySafeArray(safeArray);
	}

	/// <summary>
	/// Treats the vector as three words (begin, current end, capacity end) and zeroes all three
	/// first, so a false return or a call to buk still leaves an empty vector. On success, begin
	/// and current end both point at the new buffer and the third word sits newCapacity bytes
	/// further on. The result is an empty vector with room for newCapacity bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocateVectorBuffer(std.cr* vector, uint newCapacity)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		if (newCapacity == 0u)
		{
			return false;
		}
		if (newCapacity > 2147483647u)
		{
			buk();
		}
		void* buffer;
		// Requests of 4096 bytes or more go through AllocateAlignedBytes and get a 32-byte-aligned
		// start. Smaller requests come straight from @new.
		if (newCapacity >= 4096u)
		{
			buffer = AllocateAlignedBytes(newCapacity);
		}
		else
		{
			buffer = (void*)@new(newCapacity);
		}
		*(int*)vector = (int)buffer;
		*(int*)((nint)vector + 4) = (int)buffer;
		*(int*)((nint)vector + 8) = (int)((nint)buffer + (int)newCapacity);
		return true;
	}

	/// <summary>
	/// Returns 0 without doing anything when the wrapper holds no array. The stored pointer is
	/// cleared only when both unlock and destroy succeed; a failed unlock returns its HRESULT and
	/// the array is not destroyed.
	/// </summary>
	internal static int UnlockAndDestroySafeArray(ATL.cq* safeArray)
	{
		int hr = 0;
		uint array = (uint)(*(int*)safeArray);
		if (array != 0u)
		{
			hr = SafeArrayUnlock((tagSAFEARRAY*)array);
			if (hr >= 0)
			{
				hr = SafeArrayDestroy((tagSAFEARRAY*)(*(int*)safeArray));
				if (hr >= 0)
				{
					*(int*)safeArray = 0;
				}
			}
		}
		return hr;
	}

	/// <summary>
	/// Fails with a fixed negative HRESULT if the wrapper already holds an array. It fails with a
	/// different one if pBound is null or uDims is 0.
	/// </summary>
	internal static int CreateSafeArray(ATL.cq* safeArray, tagSAFEARRAYBOUND* pBound, uint uDims)
	{
		if (*(int*)safeArray != 0)
		{
			return -2147467259;
		}
		if (pBound != null && uDims != 0u)
		{
			// Creates an array of element type 17 and stores the result before testing it. If
			// creation fails, the wrapper is left at 0 and the call returns the code that
			// ThrowHResult turns into a memory exception. Otherwise the result is whatever
			// SafeArrayLock returns.
			tagSAFEARRAY* array = SafeArrayCreate(17, uDims, pBound);
			*(int*)safeArray = (int)array;
			return (array != null) ? SafeArrayLock(array) : (-2147024882);
		}
		return -2147024809;
	}

	/// <summary>
	/// Over-allocates by 35 bytes, returns an address rounded up to a multiple of 32, and writes
	/// the raw block address into the 4 bytes just before it. The rounded address is always at
	/// least 4 bytes past the block start, and the requested bytes always end inside the block.
	/// </summary>
	internal static void* AllocateAlignedBytes(uint bytes)
	{
		uint padded = bytes + 35u;
		// If bytes + 35 wraps past uint.MaxValue, uint.MaxValue is requested instead of a tiny
		// wrapped size.
		uint request = (padded > bytes) ? padded : uint.MaxValue;
		uint block = @new(request);
		if (block != 0u)
		{
			// Example: block 0x1000 gives (0x1023 & ~31) = 0x1020. The word at 0x101C then holds
			// 0x1000.
			void* result = (void*)((block + 35u) & 0xFFFFFFE0u);
			*(int*)((nint)result - 4) = (int)block;
			return result;
		}
		_invalid_parameter_noinfo_noreturn();
		return null;
	}

	/// <summary>
	/// Because AfxThrowMemoryException throws, the OLE exception is raised only for other codes.
	/// </summary>
	internal static void ThrowHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	internal static IUnknown* GetDaldarelDataInterface(CContentDALDARELDataLoadFormat* format)
	{
		// Returns the stored pointer without checking it. Use HasDaldarelDataInterface to test for null
		// first.
		return (IUnknown*)(*(int*)((nint)format + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasDaldarelDataInterface(CContentDALDARELDataLoadFormat* format)
	{
		return *(int*)((nint)format + 4) != 0;
	}

	/// <summary>
	/// Same single-word layout as the DALDAREL pair. The interface pointer is at offset 4, and
	/// HasMassDataInterface tests that word for zero.
	/// </summary>
	internal static IUnknown* GetMassDataInterface(CContentMassDataLoadFormat* format)
	{
		return (IUnknown*)(*(int*)((nint)format + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasMassDataInterface(CContentMassDataLoadFormat* format)
	{
		return *(int*)((nint)format + 4) != 0;
	}

	/// <summary>
	/// Supplies a default-constructed predicate so callers can clamp with three arguments.
	/// </summary>
	internal static boost.multiprecision.gg* ClampLargeDecimal(boost.multiprecision.gg* val, boost.multiprecision.gg* lo, boost.multiprecision.gg* hi)
	{
		std.er predicate = default(std.er);
		return ClampLargeDecimal(val, lo, hi, predicate);
	}

	internal static double GetTwenty()
	{
		return Twenty();
	}

	internal static double GetFivePercent()
	{
		return FivePercent();
	}

	internal static double GetForwardedConstant()
	{
		return bws();
	}

	internal static double GetOtherForwardedConstant()
	{
		return bwu();
	}

	internal static boost.units.one* Identity(boost.units.one* unit)
	{
		return unit;
	}

	internal static double Twenty()
	{
		return 20.0;
	}

	internal static double FivePercent()
	{
		return 0.05;
	}

	/// <summary>
	/// Returns one of the three pointers, never a new value. Each bound check is skipped when
	/// either operand has class 2, so a class-2 val comes back as val itself. Example with lo 1 and
	/// hi 9: 0 gives lo, 12 gives hi, 5 gives val.
	/// </summary>
	internal static boost.multiprecision.gg* ClampLargeDecimal(boost.multiprecision.gg* val, boost.multiprecision.gg* lo, boost.multiprecision.gg* hi, std.er p)
	{
		if (!IsEitherNaN(val, lo) && CompareLargeDecimal((boost.multiprecision.backends.gi*)val, (boost.multiprecision.backends.gi*)lo) < 0)
		{
			return lo;
		}
		if (!IsEitherNaN(hi, val) && CompareLargeDecimal((boost.multiprecision.backends.gi*)hi, (boost.multiprecision.backends.gi*)val) < 0)
		{
			return hi;
		}
		return val;
	}

	/// <summary>
	/// Values above int.MaxValue become int.MaxValue. Example: 3000000000 stores 2147483647, while
	/// 42 stores 42.
	/// </summary>
	internal static void ConvertToInt32Saturated(int* result, boost.multiprecision.backends.gh* backend)
	{
		long value = bxn(backend);
		if (value > 2147483647L)
		{
			*result = int.MaxValue;
		}
		else
		{
			*result = (int)value;
		}
	}

	internal static void NegateLargeDecimal(boost.multiprecision.backends.gi* value)
	{
		// A value counts as zero when its class word is 0 and its first digit word is 0. Zero
		// keeps its sign byte unchanged, so negating zero never produces a negative zero. Any
		// other value has its sign byte toggled between 0 and 1.
		bool isZero = *(int*)((nint)value + 72) == 0 && *(int*)value == 0;
		if (!isZero)
		{
			*(sbyte*)((nint)value + 68) = (sbyte)((*(byte*)((nint)value + 68) == 0) ? 1 : 0);
		}
	}

	/// <summary>
	/// Computes y to the fourth power with two multiplications before taking the reciprocal.
	/// Example: y = 2 gives 1 / 16 = 0.0625; y = 0 gives positive infinity under IEEE division.
	/// </summary>
	internal static double InversePowerFour(double* y)
	{
		double value = *y;
		double square = value * value;
		return 1.0 / (square * square);
	}

	internal static double PowerFour(double* y)
	{
		double value = *y;
		double square = value * value;
		return square * square;
	}

	internal static void ReverseUInt32Range(uint* first, uint* last)
	{
		__std_reverse_trivially_swappable_4((void*)first, (void*)last);
	}

	/// <summary>
	/// memmove handles overlapping ranges. The return value is the destination one past the last
	/// copied element; for 3 elements that is 12 bytes on.
	/// </summary>
	internal static uint* CopyUInt32Range(uint* first, uint* last, uint* destination)
	{
		uint byteCount = (uint)(int)((nint)last - (nint)first);
		memmove((void*)destination, (void*)first, byteCount);
		return (uint*)((nint)destination + (int)byteCount);
	}

	/// <summary>
	/// Returns 1 or 2 for those class words unchanged. For class 0 it returns 0 when the first
	/// digit word is 0; any other case gives -1.
	/// </summary>
	internal static int ClassifyLargeDecimal(boost.multiprecision.backends.gi* value)
	{
		int fpClass = *(int*)((nint)value + 72);
		if (fpClass == 1)
		{
			return 1;
		}
		if (fpClass == 2)
		{
			return 2;
		}
		bool isZero = fpClass == 0 && *(int*)value == 0;
		return isZero ? 0 : -1;
	}

	/// <summary>
	/// True when either operand classifies as 2. ClampLargeDecimal uses it to skip comparisons
	/// involving such values.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEitherNaN(boost.multiprecision.gg* left, boost.multiprecision.gg* right)
	{
		return ClassifyLargeDecimal((boost.multiprecision.backends.gi*)left) == 2 || ClassifyLargeDecimal((boost.multiprecision.backends.gi*)right) == 2;
	}

	/// <summary>
	/// Tests one base-100000000 digit word for zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNonZeroDigit(uint* digit)
	{
		return *(int*)digit != 0;
	}

	internal static void NegateSmallDecimal(boost.multiprecision.backends.gh* value)
	{
		bool isZero = *(int*)((nint)value + 48) == 0 && *(int*)value == 0;
		if (!isZero)
		{
			*(sbyte*)((nint)value + 44) = (sbyte)((*(byte*)((nint)value + 44) == 0) ? 1 : 0);
		}
	}

	/// <summary>
	/// Returns -1, 0 or 1. When both values have class 0, zeros are handled first: zero against a
	/// positive value gives -1. Next, differing sign bytes decide. Then the larger exponent wins
	/// for positives and loses for negatives. Equal exponents fall back to bzq, whose result is
	/// negated when both values are negative.
	/// </summary>
	internal static int CompareSmallDecimal(boost.multiprecision.backends.gh* left, boost.multiprecision.backends.gh* right)
	{
		int leftClass = *(int*)((nint)left + 48);
		if (leftClass == 0)
		{
			int rightClass = *(int*)((nint)right + 48);
			if (rightClass == 0)
			{
				bool leftZero = *(int*)left == 0;
				bool rightZero = *(int*)right == 0;
				byte leftNegative = *(byte*)((nint)left + 44);
				byte rightNegative = *(byte*)((nint)right + 44);
				if (leftZero)
				{
					if (rightZero)
					{
						return 0;
					}
					return (rightNegative == 0) ? -1 : 1;
				}
				if (rightZero)
				{
					return (leftNegative == 0) ? 1 : -1;
				}
				if (leftNegative != rightNegative)
				{
					return (leftNegative == 0) ? 1 : -1;
				}
				int leftExponent = *(int*)((nint)left + 40);
				int rightExponent = *(int*)((nint)right + 40);
				if (leftExponent != rightExponent)
				{
					// Example: exponents 12 and 8 with both values positive give order -1, which
					// is negated to 1, so left is greater.
					int order = (leftExponent >= rightExponent) ? -1 : 1;
					return (leftNegative != 0) ? order : -order;
				}
				int digitOrder = bzq(left, (std.gl*)right);
				return (leftNegative == 0) ? digitOrder : -digitOrder;
			}
		}
		// Reached when at least one class is nonzero. If neither is class 2, class 1 values rank
		// above or below every class-0 value according to their sign byte. Two class-1 values are
		// equal only when their signs match.
		if (leftClass != 2)
		{
			int rightClass = *(int*)((nint)right + 48);
			if (rightClass != 2)
			{
				byte leftNegative = *(byte*)((nint)left + 44);
				byte rightNegative = *(byte*)((nint)right + 44);
				if (leftClass == 1 && rightClass == 1)
				{
					if (leftNegative == rightNegative)
					{
						return 0;
					}
					return (leftNegative == 0) ? 1 : -1;
				}
				if (leftClass == 1)
				{
					return (leftNegative == 0) ? 1 : -1;
				}
				return (rightNegative == 0) ? -1 : 1;
			}
		}
		// When a class 2 operand is involved, left class 2 always gives 1, and otherwise the
		// result is -1.
		return (leftClass == 2) ? 1 : -1;
	}

	/// <summary>
	/// Same decision order as CompareSmallDecimal, using this layout's offsets: exponent at 64,
	/// sign byte at 68, class at 72. Equal exponents are settled by byk.
	/// </summary>
	internal static int CompareLargeDecimal(boost.multiprecision.backends.gi* left, boost.multiprecision.backends.gi* right)
	{
		int leftClass = *(int*)((nint)left + 72);
		if (leftClass == 0)
		{
			int rightClass = *(int*)((nint)right + 72);
			if (rightClass == 0)
			{
				bool leftZero = *(int*)left == 0;
				bool rightZero = *(int*)right == 0;
				byte leftNegative = *(byte*)((nint)left + 68);
				byte rightNegative = *(byte*)((nint)right + 68);
				if (leftZero)
				{
					if (rightZero)
					{
						return 0;
					}
					return (rightNegative == 0) ? -1 : 1;
				}
				if (rightZero)
				{
					return (leftNegative == 0) ? 1 : -1;
				}
				if (leftNegative != rightNegative)
				{
					return (leftNegative == 0) ? 1 : -1;
				}
				int leftExponent = *(int*)((nint)left + 64);
				int rightExponent = *(int*)((nint)right + 64);
				if (leftExponent != rightExponent)
				{
					int order = (leftExponent >= rightExponent) ? -1 : 1;
					return (leftNegative != 0) ? order : -order;
				}
				int digitOrder = byk(left, (std.gk*)right);
				return (leftNegative == 0) ? digitOrder : -digitOrder;
			}
		}
		if (leftClass != 2)
		{
			int rightClass = *(int*)((nint)right + 72);
			if (rightClass != 2)
			{
				byte leftNegative = *(byte*)((nint)left + 68);
				byte rightNegative = *(byte*)((nint)right + 68);
				if (leftClass == 1 && rightClass == 1)
				{
					if (leftNegative == rightNegative)
					{
						return 0;
					}
					return (leftNegative == 0) ? 1 : -1;
				}
				if (leftClass == 1)
				{
					return (leftNegative == 0) ? 1 : -1;
				}
				return (rightNegative == 0) ? -1 : 1;
			}
		}
		return (leftClass == 2) ? 1 : -1;
	}

	/// <summary>
	/// Multiplies the p words of u by v in place, where word 0 is most significant and each word
	/// holds 0..99999999. Word i receives the sum of u[k]*v[i-k] for k = 0..i plus the carry from
	/// word i+1; terms beyond word p-1 are dropped. The carry out of word 0 is returned.
	/// </summary>
	internal static uint MultiplyLargeDecimalDigits(uint* u, uint* v, int p)
	{
		ulong carry = 0uL;
		// Words are filled from the last to the first. Word i reads only u[0..i], none of which
		// have been overwritten yet, and that is what makes the in-place update work.
		for (int position = p - 1; position >= 0; position--)
		{
			ulong evenSum = 0uL;
			ulong oddSum = 0uL;
			ulong total = carry;
			int index = position;
			uint* digit = u;
			while (index >= 1)
			{
				// Two products per step: u[k]*v[i-k] goes into evenSum and u[k+1]*v[i-k-1] into
				// oddSum. This runs until at most one term is left.
				evenSum += (ulong)v[index] * digit[0];
				oddSum += (ulong)v[index - 1] * digit[1];
				index -= 2;
				digit += 2;
			}
			if (index >= 0)
			{
				// When i is even, one term u[i]*v[0] remains. It is added together with the carry,
				// replacing the total that already held the carry.
				total = (ulong)u[position - index] * v[index] + carry;
			}
			total += oddSum + evenSum;
			// Example with p = 2, u = {1, 60000000}, v = {2, 0}: word 1 totals 120000000, so it
			// stores 20000000 and carries 1. Word 0 becomes 1*2 + 1 = 3, and the call returns 0.
			ulong nextCarry = total / 100000000uL;
			u[position] = (uint)(total - nextCarry * 100000000uL);
			carry = nextCarry;
		}
		return (uint)carry;
	}

	internal static uint* MoveUInt32Range(uint* first, uint* last, uint* destination)
	{
		uint byteCount = (uint)(int)((nint)last - (nint)first);
		memmove((void*)destination, (void*)first, byteCount);
		return (uint*)((nint)destination + (int)byteCount);
	}

	/// <summary>
	/// 48 is the ASCII code of the character '0'.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotZeroChar(sbyte* character)
	{
		return *character != 48;
	}

	/// <summary>
	/// Swaps every field one by one: the 64 bytes of digit words, the exponent at 64, the sign byte
	/// at 68, the class word at 72 and the int at 76.
	/// </summary>
	internal static void SwapLargeDecimal(boost.multiprecision.backends.gi* left, boost.multiprecision.backends.gi* right)
	{
		boost.multiprecision.backends.gi* digitsEnd = (boost.multiprecision.backends.gi*)((nint)left + 64);
		__std_swap_ranges_trivially_swappable_noalias((void*)left, (void*)digitsEnd, (void*)right);
		int* exponent = (int*)digitsEnd;
		int savedExponent = *exponent;
		*exponent = *(int*)((nint)right + 64);
		*(int*)((nint)right + 64) = savedExponent;
		bool savedNegative = *(byte*)((nint)left + 68) != 0;
		*(byte*)((nint)left + 68) = *(byte*)((nint)right + 68);
		*(bool*)((nint)right + 68) = savedNegative;
		boost.multiprecision.backends.gi.enum_fpclass_type savedClass = (boost.multiprecision.backends.gi.enum_fpclass_type)(*(int*)((nint)left + 72));
		*(int*)((nint)left + 72) = *(int*)((nint)right + 72);
		*(int*)((nint)right + 72) = (int)savedClass;
		int savedPrecision = *(int*)((nint)left + 76);
		*(int*)((nint)left + 76) = *(int*)((nint)right + 76);
		*(int*)((nint)right + 76) = savedPrecision;
	}

	/// <summary>
	/// The word at 16 is used as the length, so an offset equal to or past it calls cdz. When the
	/// word at 20 is 16 or more, the characters are at the pointer in the first word; otherwise
	/// they are inline from offset 0.
	/// </summary>
	internal static sbyte* CharAt(std.ed* text, uint offset)
	{
		if ((uint)(*(int*)((nint)text + 16)) <= offset)
		{
			cdz();
		}
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		return (sbyte*)((nint)data + (int)offset);
	}

	/// <summary>
	/// Measures source up to its terminating zero byte and passes that length, without the
	/// terminator, to cdu.
	/// </summary>
	internal static std.ed* AssignCString(std.ed* text, sbyte* source)
	{
		sbyte* end = source;
		while (*end != 0)
		{
			end++;
		}
		int length = (int)((nint)end - (nint)source);
		return cdu(text, source, (uint)length);
	}

	/// <summary>
	/// Turns the value into a double and a decimal exponent. The exponent is raised by one for each
	/// extra decimal digit in the first word. The first three words are divided by the matching
	/// power of ten and summed with weights 1, 1e-8 and 1e-16.
	/// </summary>
	internal static void SplitLargeDecimal(boost.multiprecision.backends.gi* value, double* mantissa, int* exponent)
	{
		*exponent = *(int*)((nint)value + 64);
		uint scale = 1u;
		// Example: first word 12345, second 60000000, exponent 8. The loop counts 4 extra digits,
		// giving scale 10000 and exponent 12, and the mantissa becomes 1.23456.
		for (uint rest = (uint)(*(int*)value) / 10u; rest != 0u; rest /= 10u)
		{
			scale *= 10u;
			*exponent = *exponent + 1;
		}
		double whole = (uint)(*(int*)value);
		*mantissa = whole;
		double partial = (uint)(*(int*)((nint)value + 4)) * 1E-08 + whole;
		*mantissa = partial;
		double full = ((uint)(*(int*)((nint)value + 8)) * 1E-16 + partial) / scale;
		*mantissa = full;
		if (*(byte*)((nint)value + 68) != 0)
		{
			*mantissa = -full;
		}
	}

	/// <summary>
	/// 99999999 is the largest value a base-100000000 digit word can hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotMaxDigitBlock(uint* digit)
	{
		return *(int*)digit != 99999999;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotZeroCharacter(sbyte* character)
	{
		return *character != 48;
	}

	/// <summary>
	/// Measures the C string first, then returns false on any length mismatch before comparing
	/// bytes, so a prefix never compares equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool StringEquals(std.ed* text, sbyte* other)
	{
		sbyte* end = other;
		while (*end != 0)
		{
			end++;
		}
		int length = (int)((nint)end - (nint)other);
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		uint size = (uint)(*(int*)((nint)text + 16));
		if ((int)size != length)
		{
			return false;
		}
		for (uint index = 0u; index < size; index++)
		{
			if (*(byte*)(data + index) != *(byte*)(other + index))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Both operands resolve their inline or pointed-to characters separately. Then the lengths at
	/// offset 16 are compared, followed by the bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool StringEquals(std.ed* text, std.ed* other)
	{
		sbyte* otherData = (sbyte*)other;
		if (16u <= (uint)(*(int*)((nint)other + 20)))
		{
			otherData = (sbyte*)(*(int*)other);
		}
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		uint size = (uint)(*(int*)((nint)text + 16));
		if ((int)size != *(int*)((nint)other + 16))
		{
			return false;
		}
		for (uint index = 0u; index < size; index++)
		{
			if (*(byte*)(data + index) != *(byte*)(otherData + index))
			{
				return false;
			}
		}
		return true;
	}

	internal static int ClassifySmallDecimal(boost.multiprecision.backends.gh* value)
	{
		int fpClass = *(int*)((nint)value + 48);
		if (fpClass == 1)
		{
			return 1;
		}
		if (fpClass == 2)
		{
			return 2;
		}
		bool isZero = fpClass == 0 && *(int*)value == 0;
		return isZero ? 0 : -1;
	}

	/// <summary>
	/// Returns 0 for class 0 with a zero first word. Otherwise it returns 1 or -1 from the sign
	/// byte alone, whatever the class.
	/// </summary>
	internal static int SignOfSmallDecimal(boost.multiprecision.backends.gh* value)
	{
		if (*(int*)((nint)value + 48) == 0 && *(int*)value == 0)
		{
			return 0;
		}
		return (*(byte*)((nint)value + 44) == 0) ? 1 : (-1);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotMaxDigitWord(uint* digit)
	{
		return *(int*)digit != 99999999;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNonZeroWord(uint* digit)
	{
		return *(int*)digit != 0;
	}

	/// <summary>
	/// Same conversion as SplitLargeDecimal, reading the exponent at 40 and the sign byte at 44.
	/// </summary>
	internal static void SplitSmallDecimal(boost.multiprecision.backends.gh* value, double* mantissa, int* exponent)
	{
		*exponent = *(int*)((nint)value + 40);
		uint scale = 1u;
		for (uint rest = (uint)(*(int*)value) / 10u; rest != 0u; rest /= 10u)
		{
			scale *= 10u;
			*exponent = *exponent + 1;
		}
		double whole = (uint)(*(int*)value);
		*mantissa = whole;
		double partial = (uint)(*(int*)((nint)value + 4)) * 1E-08 + whole;
		*mantissa = partial;
		double full = ((uint)(*(int*)((nint)value + 8)) * 1E-16 + partial) / scale;
		*mantissa = full;
		if (*(byte*)((nint)value + 44) != 0)
		{
			*mantissa = -full;
		}
	}

	/// <summary>
	/// Writes the character start at offset 4 of range and start plus length at offset 8, and
	/// always returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetRangeFromString(boost.detail.gv* range, std.ed* text)
	{
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		*(int*)((nint)range + 4) = (int)data;
		*(int*)((nint)range + 8) = (int)(*(int*)((nint)text + 16) + (nint)data);
		return true;
	}

	/// <summary>
	/// Same in-place truncated base-100000000 multiply as MultiplyLargeDecimalDigits, working from
	/// the last word to the first.
	/// </summary>
	internal static uint MultiplySmallDecimalDigits(uint* u, uint* v, int p)
	{
		ulong carry = 0uL;
		for (int position = p - 1; position >= 0; position--)
		{
			ulong evenSum = 0uL;
			ulong oddSum = 0uL;
			ulong total = carry;
			int index = position;
			uint* digit = u;
			while (index >= 1)
			{
				evenSum += (ulong)v[index] * digit[0];
				oddSum += (ulong)v[index - 1] * digit[1];
				index -= 2;
				digit += 2;
			}
			if (index >= 0)
			{
				total = (ulong)u[position - index] * v[index] + carry;
			}
			total += oddSum + evenSum;
			ulong nextCarry = total / 100000000uL;
			u[position] = (uint)(total - nextCarry * 100000000uL);
			carry = nextCarry;
		}
		return (uint)carry;
	}

	/// <summary>
	/// Swaps the 40 bytes of digit words and the words at 40, 48 and 52, plus the sign byte at 44.
	/// </summary>
	internal static void SwapSmallDecimal(boost.multiprecision.backends.gh* left, boost.multiprecision.backends.gh* right)
	{
		boost.multiprecision.backends.gh* digitsEnd = (boost.multiprecision.backends.gh*)((nint)left + 40);
		__std_swap_ranges_trivially_swappable_noalias((void*)left, (void*)digitsEnd, (void*)right);
		int* exponent = (int*)digitsEnd;
		int savedExponent = *exponent;
		*exponent = *(int*)((nint)right + 40);
		*(int*)((nint)right + 40) = savedExponent;
		bool savedNegative = *(byte*)((nint)left + 44) != 0;
		*(byte*)((nint)left + 44) = *(byte*)((nint)right + 44);
		*(bool*)((nint)right + 44) = savedNegative;
		boost.multiprecision.backends.gh.enum_fpclass_type savedClass = (boost.multiprecision.backends.gh.enum_fpclass_type)(*(int*)((nint)left + 48));
		*(int*)((nint)left + 48) = *(int*)((nint)right + 48);
		*(int*)((nint)right + 48) = (int)savedClass;
		int savedPrecision = *(int*)((nint)left + 52);
		*(int*)((nint)left + 52) = *(int*)((nint)right + 52);
		*(int*)((nint)right + 52) = savedPrecision;
	}

	/// <summary>
	/// Stores the address of the first character in the iterator's only written word.
	/// </summary>
	internal static std.bz* BeginIterator(std.ed* text, std.bz* iterator)
	{
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		*(int*)iterator = (int)data;
		return iterator;
	}

	/// <summary>
	/// Reads the byte at offset 12; GetThousandsSeparator reads the one at 13.
	/// FreeNumericPunctuation leaves both bytes alone.
	/// </summary>
	internal static sbyte GetDecimalPoint(std.he* punctuation)
	{
		return *(sbyte*)((nint)punctuation + 12);
	}

	internal static sbyte GetThousandsSeparator(std.he* punctuation)
	{
		return *(sbyte*)((nint)punctuation + 13);
	}

	/// <summary>
	/// Copies the string together with its terminating zero byte into a new calloc block owned by
	/// the caller. Example: "ab" gives count 3.
	/// </summary>
	internal static sbyte* DuplicateString(sbyte* _Ptr, sbyte* __unnamed001, _Cvtvec* __unnamed002)
	{
		sbyte* end = _Ptr;
		while (*end != 0)
		{
			end++;
		}
		uint count = (uint)(int)((nint)end - (nint)_Ptr + 1);
		sbyte* copy = (sbyte*)calloc(count, 1u);
		// dor is called when calloc returns null.
		if (copy == null)
		{
			dor();
		}
		sbyte* source = _Ptr;
		sbyte* target = copy;
		while (count > 0u)
		{
			*target = *source;
			target++;
			source++;
			count--;
		}
		return copy;
	}

	/// <summary>
	/// Frees the pointers at offsets 8, 16 and 20; the character bytes at 12 and 13 are not
	/// pointers.
	/// </summary>
	internal static void FreeNumericPunctuation(std.he* punctuation)
	{
		free((void*)(*(int*)((nint)punctuation + 8)));
		free((void*)(*(int*)((nint)punctuation + 16)));
		free((void*)(*(int*)((nint)punctuation + 20)));
	}

	/// <summary>
	/// Passes both characters and lengths to cdh, so the C string is measured first but its
	/// terminator is not counted.
	/// </summary>
	internal static int CompareStrings(std.ed* text, sbyte* other)
	{
		sbyte* end = other;
		while (*end != 0)
		{
			end++;
		}
		int length = (int)((nint)end - (nint)other);
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		return cdh(data, (uint)(*(int*)((nint)text + 16)), other, (uint)length);
	}

	internal static int CompareStrings(std.ed* text, std.ed* other)
	{
		sbyte* otherData = (sbyte*)other;
		if (16u <= (uint)(*(int*)((nint)other + 20)))
		{
			otherData = (sbyte*)(*(int*)other);
		}
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		return cdh(data, (uint)(*(int*)((nint)text + 16)), otherData, (uint)(*(int*)((nint)other + 16)));
	}

	internal static void DestroyException(std.exception* exception)
	{
	}

	internal static std.ey* BeginIterator(std.ed* text, std.ey* iterator)
	{
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		*(int*)iterator = (int)data;
		return iterator;
	}

	/// <summary>
	/// Stores start plus the length at offset 16, that is, one past the last character.
	/// </summary>
	internal static std.ey* EndIterator(std.ed* text, std.ey* iterator)
	{
		sbyte* data = (sbyte*)text;
		if (16u <= (uint)(*(int*)((nint)text + 20)))
		{
			data = (sbyte*)(*(int*)text);
		}
		*(int*)iterator = (int)(*(int*)((nint)text + 16) + (nint)data);
		return iterator;
	}
}
