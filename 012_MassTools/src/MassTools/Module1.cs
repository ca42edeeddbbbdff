/*
 * Static helpers that work on raw memory records through pointer arithmetic at fixed byte offsets.
 * The central routines compare and swap records that hold sixteen base-100000000 uint limbs in
 * their first 64 bytes, followed by an exponent, a sign byte, a class value and one more int.
 * Other central routines multiply limb arrays with carries and split a record into a double
 * mantissa and a decimal exponent. Around them sit thin helpers that read, store, step and compare
 * single stored pointers; copy, fill, reverse or swap uint ranges with memmove and the standard
 * library's vectorized routines; and compare character buffers against C strings or against each
 * other. Several helpers only pass their arguments on to another member, and several have empty
 * bodies.
 */
using System.Runtime.InteropServices;

namespace MassTools
{
    internal partial class Module1
    {
        /// <summary>
        /// Three-way comparison that returns -1, 0 or 1 when self is below, equal to or above v.
        /// The int at offset 72 is a class value, the byte at 68 a sign flag (nonzero means
        /// negative), the int at 64 an exponent and the first int the leading limb. Exponents and
        /// limbs are examined only when both classes are 0; every other pair of classes is settled
        /// by class and sign alone.
        /// </summary>
        internal static unsafe int dib(boost.multiprecision.backends.kt* self, boost.multiprecision.backends.kt* v)
        {
            // Class of self. A value of 0 on both sides leads to the full numeric comparison
            // below.
            int selfClass = *(int*)((byte*)self + 72);
            if (selfClass == 0)
            {
                int otherClass = *(int*)((byte*)v + 72);
                if (otherClass == 0)
                {
                    // A leading limb of 0 is taken to mean the whole value is zero, so no later
                    // limbs are checked.
                    bool selfIsZero = *(int*)self == 0;
                    if (selfIsZero)
                    {
                        bool otherIsZero = *(int*)v == 0;
                        if (otherIsZero)
                        {
                            return 0;
                        }
                        // Self is zero and v is not, so the result is the opposite of v's sign.
                        // For example, v = +5 gives -1 and v = -5 gives 1.
                        int sign = 1;
                        if (*((byte*)v + 68) == 0)
                        {
                            sign = -sign;
                        }
                        return sign;
                    }
                    // Self is nonzero and v is zero, so the result follows self's own sign.
                    if (*(int*)v == 0)
                    {
                        int sign = -1;
                        if (*((byte*)self + 68) == 0)
                        {
                            sign = -sign;
                        }
                        return sign;
                    }
                    byte selfNegative = *((byte*)self + 68);
                    byte otherNegative = *((byte*)v + 68);
                    // Differing signs decide the result at once: the positive operand is the
                    // larger one.
                    if (selfNegative != otherNegative)
                    {
                        int sign = -1;
                        if (selfNegative == 0)
                        {
                            sign = -sign;
                        }
                        return sign;
                    }
                    int selfExponent = *(int*)((byte*)self + 64);
                    int otherExponent = *(int*)((byte*)v + 64);
                    // Same sign but different exponents: the larger exponent means the larger
                    // magnitude. For example, with both positive and exponents 3 and 1, order
                    // becomes -1 and signedOrder becomes 1; with both negative the result flips to
                    // -1.
                    if (selfExponent != otherExponent)
                    {
                        int order = 1;
                        if (selfExponent >= otherExponent)
                        {
                            order = -order;
                        }
                        int signedOrder;
                        if (selfNegative != 0)
                        {
                            signedOrder = order;
                        }
                        else
                        {
                            signedOrder = -order;
                        }
                        return signedOrder;
                    }
                    // Same sign and same exponent: dic compares the limbs. Its result is flipped
                    // for negatives, because a larger magnitude is then the smaller value. v is
                    // cast to the std.lt* pointer type that dic takes.
                    int digitOrder = dic(self, (std.lt*)v);
                    int signedDigitOrder;
                    if (*((byte*)self + 68) == 0)
                    {
                        signedDigitOrder = digitOrder;
                    }
                    else
                    {
                        signedDigitOrder = -digitOrder;
                    }
                    return signedDigitOrder;
                }
            }
            // Reached when at least one class is nonzero. If neither class is 2, the outcome
            // depends only on class 1 membership and the sign bytes.
            if (selfClass != 2)
            {
                int otherClass = *(int*)((byte*)v + 72);
                if (otherClass != 2)
                {
                    // Both are class 1: they are equal when the sign flags match, otherwise the
                    // positive one ranks higher.
                    if (selfClass == 1 && otherClass == 1)
                    {
                        byte selfNegative = *((byte*)self + 68);
                        int order;
                        if (selfNegative == *((byte*)v + 68))
                        {
                            order = 0;
                        }
                        else
                        {
                            int sign = -1;
                            if (selfNegative == 0)
                            {
                                sign = -sign;
                            }
                            order = sign;
                        }
                        return order;
                    }
                    // Only self is class 1, so self's sign alone gives the result.
                    if (selfClass == 1)
                    {
                        int sign = -1;
                        if (*((byte*)self + 68) == 0)
                        {
                            sign = -sign;
                        }
                        return sign;
                    }
                    // Remaining case, with self not class 1 and v not class 2: the result is minus
                    // v's sign, so a positive v gives -1.
                    int otherSign = 1;
                    if (*((byte*)v + 68) == 0)
                    {
                        otherSign = -otherSign;
                    }
                    return otherSign;
                }
            }
            // At least one class is 2: the result is 1 when self is class 2 (including when both
            // are) and -1 otherwise.
            int result = 1;
            if (selfClass != 2)
            {
                result = -result;
            }
            return result;
        }
        /// <summary>
        /// Multiplies the first p limbs of u by the first p limbs of v in base 100000000, writes
        /// the result back into u and returns the final carry. Index 0 is the most significant
        /// limb. Row k receives the sum of u[j]*v[k-j] for j = 0..k, plus the carry from row k+1,
        /// so rows are filled from p-1 down to 0. Partial products that would land past index p-1
        /// are never computed.
        /// </summary>
        internal static unsafe uint did(uint* u, uint* v, int p)
        {
            // The carry moves from each row to the row with the next lower index.
            ulong carry = 0uL;
            int row = p - 1;
            if (row >= 0)
            {
                do
                {
                    // Two accumulators take alternate terms of the row sum and are added together
                    // at the end.
                    ulong evenSum = 0uL;
                    ulong oddSum = 0uL;
                    ulong sum = carry;
                    int column = row;
                    if (row >= 0)
                    {
                        if (row >= 1)
                        {
                            // Walks u upward two limbs at a time while column walks v downward,
                            // pairing u[j] with v[row-j].
                            uint* digit = u;
                            do
                            {
                                evenSum += (ulong)v[column] * digit[0];
                                oddSum += (ulong)v[column - 1] * digit[1];
                                column -= 2;
                                digit = digit + 2;
                            }
                            while (column >= 1);
                        }
                        // When row is even (including 0), one term is left over with column at 0,
                        // which adds u[row]*v[0]; for odd rows column ends at -1 and nothing is
                        // added.
                        if (column >= 0)
                        {
                            sum += (ulong)u[row - column] * v[column];
                        }
                        sum += (oddSum + evenSum);
                    }
                    // Splits the row sum into a limb and a carry. For example, with p = 1, u[0] =
                    // 50000000 and v[0] = 3, the sum 150000000 leaves u[0] = 50000000 and returns
                    // a carry of 1.
                    ulong quotient = sum / 100000000uL;
                    // Overwriting u[row] here is sound in this order, because rows with lower
                    // indexes read only u[0] up to their own index and never this slot.
                    u[row] = (uint)(sum - quotient * 100000000uL);
                    carry = quotient;
                    row--;
                }
                while (row >= 0);
            }
            return (uint)carry;
        }
        /// <summary>
        /// Reads the uint pointer stored at the start of the iterator record.
        /// </summary>
        internal static unsafe uint* dig(std.ga* _It)
        {
            return *(uint**)_It;
        }
        /// <summary>
        /// Number of uint elements between the two stored pointers: the byte distance divided by 4.
        /// </summary>
        internal static unsafe int dij(uint** _First, uint** _Last)
        {
            return (int)(*(byte**)_Last - *(byte**)_First) >> 2;
        }
        /// <summary>
        /// Empty body; calling it changes nothing.
        /// </summary>
        internal static unsafe void diq(std.gc* _First, std.gc* _Last)
        {
        }
        /// <summary>
        /// Sets each uint in [_First, _Last) to *_Val. An empty range writes nothing.
        /// </summary>
        internal static unsafe void dir(uint* _First, uint* _Last, uint* _Val)
        {
            uint* current = _First;
            if (_First != _Last)
            {
                do
                {
                    *current = *_Val;
                    current = current + 1;
                }
                while (current != _Last);
            }
        }
        internal static unsafe void dis(uint** _First, uint** _Last)
        {
        }
        internal static unsafe uint* dit(uint* _Ptr)
        {
            return _Ptr;
        }
        /// <summary>
        /// Reverses the 4-byte elements of [_First, _Last) in place using the standard library's
        /// vectorized routine.
        /// </summary>
        internal static unsafe void diu(uint* _First, uint* _Last) {
            __std_reverse_trivially_swappable_4(_First, _Last);
        }
        internal static unsafe int div(uint** _First, uint** _Last, std.random_access_iterator_tag tag)
        {
            return (int)(*(byte**)_Last - *(byte**)_First) >> 2;
        }
        /// <summary>
        /// Copies the bytes between _First and _Last to _Dest and returns the position just past
        /// the copied data. Because memmove is used, the ranges may overlap.
        /// </summary>
        internal static unsafe uint* diw(uint* _First, uint* _Last, uint* _Dest) {
            uint count = (uint)((byte*)_Last - (byte*)_First);
            memmove((void*)_Dest, (void*)_First, count);
            return (uint*)((byte*)_Dest + count);
        }
        /// <summary>
        /// Stores the pointer held at _UIt into the iterator record.
        /// </summary>
        internal static unsafe void dix(std.gc* _It, uint** _UIt)
        {
            *(uint**)_It = *_UIt;
        }
        internal static unsafe void diz(std.gb* first, std.gb* last, std.cq tag)
        {
        }
        /// <summary>
        /// Returns result unchanged; first and last are not read.
        /// </summary>
        internal static unsafe std._Really_trivial_ptr_iterator_tag* dja(std._Really_trivial_ptr_iterator_tag* result, uint** first, uint** last)
        {
            return result;
        }
        /// <summary>
        /// Same forward copy as diw, again returning the end of the destination; the tag argument
        /// is not used.
        /// </summary>
        internal static unsafe uint* djb(uint* _First, uint* _Last, uint* _Dest, std._Trivially_copyable_ptr_iterator_tag tag)
        {
            uint count = (uint)((byte*)_Last - (byte*)_First);
            memmove((void*)_Dest, (void*)_First, count);
            return (uint*)((byte*)_Dest + count);
        }
        internal static uint djg()
        {
            return 255u;
        }
        /// <summary>
        /// Address of entry i in an array of 56-byte records that starts at self. There is no
        /// bounds check.
        /// </summary>
        internal static unsafe boost.multiprecision.backends.ks* djh(boost.mo* self, uint i)
        {
            return (boost.multiprecision.backends.ks*)((byte*)self + 56 * i);
        }
        internal static unsafe void dji(std.gb* self, uint* _It)
        {
            *(uint**)self = _It;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool djj(std.gg* self, std.gg* _Right)
        {
            // True when both iterator records hold the same pointer.
            return (byte)(((*(uint**)self == *(uint**)_Right) ? true : false) ? 1 : 0) != 0;
        }
        internal static unsafe uint* djk(std.gg* self)
        {
            return *(uint**)self;
        }
        /// <summary>
        /// Writes into result the address 40 bytes past self. That is ten uint slots beyond the
        /// start address returned by ddn and dpa, so the two together bound a ten-element range.
        /// </summary>
        internal static unsafe std.gg* djl(std.lu* self, std.gg* result)
        {
            *(uint**)result = (uint*)((byte*)self + 40);
            return result;
        }
        /// <summary>
        /// Same as the overload above, for the other iterator record type.
        /// </summary>
        internal static unsafe std.ga* djl(std.lu* self, std.ga* result)
        {
            *(uint**)result = (uint*)((byte*)self + 40);
            return result;
        }
        internal static unsafe std.gg* ddn(std.lu* self, std.gg* result)
        {
            *(uint**)result = (uint*)self;
            return result;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool djm(sbyte* c)
        {
            int isNotZero;
            if (*c == 48)
            {
                isNotZero = 0;
            }
            else
            {
                isNotZero = 1;
            }
            return (byte)isNotZero != 0;
        }
        /// <summary>
        /// Exchanges the first 80 bytes of two records field by field: the 64 limb bytes as one
        /// block, then the exponent at 64, the sign byte at 68, the class at 72 and the int at 76,
        /// each through a temporary.
        /// </summary>
        internal static unsafe void djo(boost.multiprecision.backends.kt* self, boost.multiprecision.backends.kt* v)
        {
            // The standard library routine swaps the bytes in [self, self+64) with the same number
            // of bytes at v; the two ranges must not overlap.
            __std_swap_ranges_trivially_swappable_noalias(self, (byte*)self + 64, v);
            int* exponentField = (int*)((byte*)self + 64);
            int exponent = *exponentField;
            *exponentField = *(int*)((byte*)v + 64);
            *(int*)((byte*)v + 64) = exponent;
            bool negative = *((byte*)self + 68) != 0;
            *((byte*)self + 68) = *((byte*)v + 68);
            *(bool*)((byte*)v + 68) = negative;
            boost.multiprecision.backends.kt.enum_fpclass_type enum_fpclass_type = (boost.multiprecision.backends.kt.enum_fpclass_type)(*(int*)((byte*)self + 72));
            *(int*)((byte*)self + 72) = *(int*)((byte*)v + 72);
            *(int*)((byte*)v + 72) = (int)enum_fpclass_type;
            int precision = *(int*)((byte*)self + 76);
            *(int*)((byte*)self + 76) = *(int*)((byte*)v + 76);
            *(int*)((byte*)v + 76) = precision;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool djp(boost.multiprecision.backends.kt* self)
        {
            // True when the class value at offset 72 is 0.
            return (byte)(((*(int*)((byte*)self + 72)) == 0) ? 1 : 0) != 0;
        }
        /// <summary>
        /// Sets self from a signed value: ddv stores the magnitude, and ddo is applied afterwards
        /// only when the input was negative. Returns self so calls can be chained.
        /// </summary>
        internal static unsafe boost.multiprecision.backends.kt* ddg(boost.multiprecision.backends.kt* self, long v)
        {
            if (v < 0)
            {
                ddv(self, (ulong)(-v));
                ddo(self);
            }
            else
            {
                ddv(self, (ulong)v);
            }
            return self;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool djq(sbyte* c)
        {
            // Same test as djm.
            int isNotZero;
            if (*c == 48)
            {
                isNotZero = 0;
            }
            else
            {
                isNotZero = 1;
            }
            return (byte)isNotZero != 0;
        }
        internal static unsafe uint dju(std.hw* self)
        {
            // Reads the 32-bit count kept at offset 16.
            return *(uint*)((byte*)self + 16);
        }
        /// <summary>
        /// Returns a pointer to character _Off. If _Off is at or past the count at offset 16, duu
        /// is called first. Where the characters live depends on the value at offset 20: if it is
        /// 16 or more, they are reached through the pointer at offset 0; otherwise they sit inline
        /// at the start of the record.
        /// </summary>
        internal static unsafe sbyte* djv(std.hw* self, uint _Off)
        {
            if (*(uint*)((byte*)self + 16) <= _Off)
            {
                duu();
            }
            var data = (sbyte*)self;
            int isLarge = 16 <= *(uint*)((byte*)self + 20) ? 1 : 0;
            if ((byte)isLarge != 0)
            {
                data = *(sbyte**)self;
            }
            return data + _Off;
        }
        /// <summary>
        /// Measures the null-terminated string at _Ptr, then passes it and its length to the
        /// four-argument djz. An empty string gives length 0.
        /// </summary>
        internal static unsafe std.hw* djz(std.hw* self, uint _Off, sbyte* _Ptr)
        {
            var end = _Ptr;
            var value = *_Ptr;
            if (value != 0)
            {
                do
                {
                    end = end + 1;
                    value = *end;
                }
                while (value != 0);
            }
            uint len = (uint)(end - _Ptr);
            return djz(self, _Off, _Ptr, len);
        }
        /// <summary>
        /// Measures the string in the same way, then hands the string and its length to dud.
        /// </summary>
        internal static unsafe std.hw* dka(std.hw* self, sbyte* _Ptr) {
            var end = _Ptr;
            var value = *_Ptr;
            if (value != 0)
            {
                do
                {
                    end = end + 1;
                    value = *end;
                }
                while (value != 0);
            }
            uint len = (uint)(end - _Ptr);
            return dud(self, _Ptr, len);
        }
        /// <summary>
        /// Swaps the first 64 bytes of the two records.
        /// </summary>
        internal static unsafe void dkb(std.lt* self, std.lt* _Other)
        {
            __std_swap_ranges_trivially_swappable_noalias(self, (std.lt*)((byte*)self + 64), _Other);
        }
        /// <summary>
        /// Byte distance between the character pointers held by the two records, computed as self
        /// minus _Right.
        /// </summary>
        internal static unsafe int dkd(std.fv* self, std.fv* _Right)
        {
            return (int)((byte*)(*(sbyte**)self) - (byte*)(*(sbyte**)_Right));
        }
        /// <summary>
        /// Only checks _Off against the count at offset 16 and calls duu when _Off is not below it;
        /// nothing is returned.
        /// </summary>
        internal static unsafe void dke(std.jk* self, uint _Off)
        {
            if (*(uint*)((byte*)self + 16) <= _Off)
            {
                duu();
            }
        }
        internal static unsafe std.mp* dkf(std.hw* self, std.mp* result)
        {
            return result;
        }
        /// <summary>
        /// Splits the value into a double mantissa and a decimal exponent so that the value is
        /// about mantissa times ten to the exponent. Only the first three limbs contribute. For
        /// example, limbs 12345, 67000000, 0 with a stored exponent of 0: the leading limb has five
        /// digits, so scale becomes 10000, the exponent becomes 4 and the mantissa is (12345 +
        /// 0.67) / 10000 = 1.234567.
        /// </summary>
        internal static unsafe void dkm(boost.multiprecision.backends.kt* self, double* mantissa, int* exponent)
        {
            *exponent = *(int*)((byte*)self + 64);
            uint firstLimb = *(uint*)self;
            uint scale = 1u;
            // Each extra decimal digit of the leading limb multiplies scale by 10 and raises the
            // exponent by one, leaving one digit before the point. A leading limb below 10,
            // including 0, leaves scale at 1.
            uint remaining = firstLimb / 10u;
            if (remaining != 0u)
            {
                do
                {
                    scale *= 10u;
                    int currentExponent = *exponent;
                    *exponent = currentExponent + 1;
                    remaining /= 10u;
                }
                while (remaining != 0u);
            }
            double firstValue = firstLimb;
            *mantissa = firstValue;
            // The second and third limbs are weighted by 1e-8 and 1e-16, matching the base of
            // 100000000 per limb.
            double secondValue = *(uint*)((byte*)self + 4) * 1E-08 + firstValue;
            *mantissa = secondValue;
            double scaledValue = (*(uint*)((byte*)self + 8) * 1.0E-16 + secondValue) / (double)scale;
            *mantissa = scaledValue;
            // The sign byte at offset 68 is applied last.
            bool negative = *((byte*)self + 68) != 0;
            if (negative)
            {
                *mantissa = -scaledValue;
            }
        }
        /// <summary>
        /// Passes the arguments to dne with a default std.gm tag value and returns the result
        /// pointer it was given.
        /// </summary>
        internal static unsafe std.mq* dkp(std.mq* result, std.gg _First1, std.gg _Last1, std.gg _First2)
        {
            std.gm tag = default(std.gm);
            dne(result, _First1, _Last1, _First2, tag);
            return result;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dkr(std.hw* _Left, sbyte* _Right)
        {
            return dmo(_Left, _Right);
        }
        internal static unsafe sbyte* dkt(std.gh* _It)
        {
            return *(sbyte**)_It;
        }
        internal static unsafe std.mr* dkv(std.mr* self, std.gi* _It)
        {
            *(sbyte**)self = *(sbyte**)_It;
            return self;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dkr(std.hw* _Left, std.hw* _Right)
        {
            return dmo(_Left, _Right);
        }
        internal static unsafe sbyte* dlc(std.fv* _It)
        {
            return *(sbyte**)_It;
        }
        /// <summary>
        /// Same pattern as dkp, passing the arguments to dnu instead.
        /// </summary>
        internal static unsafe std.ms* dld(std.ms* result, std.gb _First1, std.gb _Last1, std.gb _First2)
        {
            std.gm tag = default(std.gm);
            dnu(result, _First1, _Last1, _First2, tag);
            return result;
        }
        internal static unsafe void dle(std.ga* _First, std.ga* _Last)
        {
        }
        internal static unsafe int dlf(uint** _First, uint** _Last, std.random_access_iterator_tag tag)
        {
            return (int)(*(byte**)_Last - *(byte**)_First) >> 2;
        }
        internal static unsafe std._Really_trivial_ptr_iterator_tag* dlg(std._Really_trivial_ptr_iterator_tag* result, uint** first, uint** last)
        {
            return result;
        }
        /// <summary>
        /// Backward copy: places [_First, _Last) so that it ends at _Dest, and returns the new
        /// start, which is _Dest minus the byte count.
        /// </summary>
        internal static unsafe uint* dlh(uint* _First, uint* _Last, uint* _Dest, std._Trivially_copyable_ptr_iterator_tag tag)
        {
            uint count = (uint)((byte*)_Last - (byte*)_First);
            return (uint*)memmove((void*)((byte*)_Dest - count), _First, count);
        }
        internal static unsafe void dlk(std.gc* first, std.gc* last, std.cq tag)
        {
        }
        internal static unsafe void dlm(uint* _First, uint* _Last, uint* _Val, std.cq tag)
        {
            if (_First != _Last)
            {
                do
                {
                    *_First = *_Val;
                    _First = _First + 1;
                }
                while (_First != _Last);
            }
        }
        internal static unsafe void dln(uint** first, uint** last, std.cq tag)
        {
        }
        /// <summary>
        /// Reverses the range as diu does; the tag argument is unused.
        /// </summary>
        internal static unsafe void dlo(uint* _First, uint* _Last, std.gk tag)
        {
            __std_reverse_trivially_swappable_4(_First, _Last);
        }
        internal static unsafe uint* dlp(uint* _First, uint* _Last, uint* _Dest, std._Trivially_copyable_ptr_iterator_tag tag)
        {
            uint count = (uint)((byte*)_Last - (byte*)_First);
            memmove((void*)_Dest, (void*)_First, count);
            return (uint*)((byte*)_Dest + count);
        }
        internal static unsafe void dlq(boost.multiprecision.backends.kt* result, boost.multiprecision.backends.kt* o)
        {
            dey(result, o);
        }
        internal static unsafe void dlr(boost.multiprecision.backends.kt* result, boost.multiprecision.backends.kt* o)
        {
            dmy(result, o);
        }
        internal static unsafe uint* dls(uint* _First, uint* _Last, uint* _Dest) {
            uint count = (uint)((byte*)_Last - (byte*)_First);
            memmove((void*)_Dest, (void*)_First, count);
            return (uint*)((byte*)_Dest + count);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dlt(int* arg, std.hw* result)
        {
            return dmb(arg, result);
        }
        /// <summary>
        /// Returns the pointer to the larger int; on a tie it returns _Left.
        /// </summary>
        internal static unsafe int* dlv(int* _Left, int* _Right)
        {
            int* larger;
            if (*_Left >= *_Right)
            {
                larger = _Left;
            }
            else
            {
                larger = _Right;
            }
            return larger;
        }
        /// <summary>
        /// Swaps two bools by copying their raw bytes.
        /// </summary>
        internal static unsafe void dlw(bool* _Left, bool* _Right)
        {
            bool saved = *(byte*)_Left != 0;
            *(byte*)_Left = *(byte*)_Right;
            *_Right = saved;
        }
        /// <summary>
        /// Swaps two class values through a temporary.
        /// </summary>
        internal static unsafe void dlx(boost.multiprecision.backends.kt.enum_fpclass_type* _Left, boost.multiprecision.backends.kt.enum_fpclass_type* _Right) {
            boost.multiprecision.backends.kt.enum_fpclass_type enum_fpclass_type = *(boost.multiprecision.backends.kt.enum_fpclass_type*)_Left;
            *(boost.multiprecision.backends.kt.enum_fpclass_type*)_Left = *(boost.multiprecision.backends.kt.enum_fpclass_type*)_Right;
            *(boost.multiprecision.backends.kt.enum_fpclass_type*)_Right = enum_fpclass_type;
        }
        internal static unsafe void dly(std.fv* _First, std.fv* _Last)
        {
        }
        /// <summary>
        /// Swaps [_First1, _Last1) with the range at _First2 and returns the end of that second
        /// range. The element count is the byte length divided by 4.
        /// </summary>
        internal static unsafe uint* dlz(uint* _First1, uint* _Last1, uint* _First2) {
            __std_swap_ranges_trivially_swappable_noalias(_First1, _Last1, _First2);
            return (uint*)((byte*)_First2 + (((byte*)_Last1 - (byte*)_First1) >> 2) * 4);
        }
        /// <summary>
        /// Moves the stored character pointer back one byte and returns the same record.
        /// </summary>
        internal static unsafe std.mr* dmc(std.mr* self)
        {
            *(sbyte**)self = *(sbyte**)self + -1;
            return self;
        }
        /// <summary>
        /// Pointer one byte before the stored one; the record itself is left unchanged.
        /// </summary>
        internal static unsafe sbyte* dmd(std.mr* self)
        {
            return *(sbyte**)self - 1;
        }
        /// <summary>
        /// Signed element distance, self minus _Right, in 4-byte units.
        /// </summary>
        internal static unsafe int dfx(std.gb* self, std.gb* _Right)
        {
            return (int)((byte*)(*(uint**)self) - (byte*)(*(uint**)_Right)) >> 2;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dme(uint* d)
        {
            int isNotMax;
            if (*d == 99999999)
            {
                isNotMax = 0;
            }
            else
            {
                isNotMax = 1;
            }
            return (byte)isNotMax != 0;
        }
        /// <summary>
        /// Unsigned setter: ddv does the work and self is returned for chaining.
        /// </summary>
        internal static unsafe boost.multiprecision.backends.kt* ddg(boost.multiprecision.backends.kt* self, ulong v)
        {
            ddv(self, v);
            return self;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dmf(uint* d)
        {
            int isNotMax;
            if (*d == 99999999)
            {
                isNotMax = 0;
            }
            else
            {
                isNotMax = 1;
            }
            return (byte)isNotMax != 0;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dmg(uint* d)
        {
            // False only for a zero limb.
            int isNotZero;
            if (*d == 0)
            {
                isNotZero = 0;
            }
            else
            {
                isNotZero = 1;
            }
            return (byte)isNotZero != 0;
        }
        /// <summary>
        /// Signed setter for the other record kind: dhx receives the magnitude, and dem follows
        /// only when the input was negative, in the same pattern as ddg.
        /// </summary>
        internal static unsafe boost.multiprecision.backends.ks* dhv(boost.multiprecision.backends.ks* self, long v)
        {
            if (v < 0)
            {
                dhx(self, (ulong)(-v));
                dem(self);
            }
            else
            {
                dhx(self, (ulong)v);
            }
            return self;
        }
        internal static unsafe sbyte* dml(std.fv* self)
        {
            return *(sbyte**)self;
        }
        internal static unsafe sbyte* dmm(std.gh* self)
        {
            return *(sbyte**)self;
        }
        internal static unsafe sbyte* dmn(sbyte* _Ptr)
        {
            return _Ptr;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dmo(std.hw* self, sbyte* _Ptr)
        {
            var end = _Ptr;
            sbyte first = *_Ptr;
            if (first != 0)
            {
                do
                {
                    end = end + 1;
                }
                while (*end != 0);
            }
            int length = (int)(end - _Ptr);
            // Characters are inline unless the value at offset 20 is 16 or more, in which case
            // offset 0 holds a pointer to them.
            var data = (sbyte*)self;
            int isLarge = (16 <= (*(uint*)((byte*)self + 20))) ? 1 : 0;
            if ((byte)isLarge != 0)
            {
                data = *(sbyte**)self;
            }
            uint size = *(uint*)((byte*)self + 16);
            if ((int)size != length)
            {
                return false;
            }
            uint remaining = size;
            sbyte* current = _Ptr;
            if (size != 0)
            {
                // The offset lets one moving pointer reach the matching byte in both buffers,
                // since current[offset] is the byte of data at the same index.
                long offset = data - _Ptr;
                byte left = (byte)*data;
                byte right = (byte)first;
                while (left == right)
                {
                    // Returns true once the last byte has matched; the first mismatch leaves the
                    // loop and returns false.
                    if (remaining == 1)
                    {
                        return true;
                    }
                    remaining--;
                    current = current + 1;
                    left = (byte)current[offset];
                    right = (byte)*current;
                }
                return false;
            }
            return true;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dmo(std.hw* self, std.hw* _Right)
        {
            var rightData = (sbyte*)_Right;
            int rightIsLarge = (16 <= (*(uint*)((byte*)_Right + 20))) ? 1 : 0;
            if ((byte)rightIsLarge != 0)
            {
                rightData = *(sbyte**)_Right;
            }
            var data = (sbyte*)self;
            int isLarge = (16 <= (*(uint*)((byte*)self + 20))) ? 1 : 0;
            if ((byte)isLarge != 0)
            {
                data = *(sbyte**)self;
            }
            uint size = *(uint*)((byte*)self + 16);
            if (*(uint*)((byte*)_Right + 16) != size)
            {
                return false;
            }
            uint remaining = size;
            sbyte* current = rightData;
            if (size != 0)
            {
                long offset = data - rightData;
                byte left = (byte)*data;
                byte right = (byte)*rightData;
                while (left == right)
                {
                    if (remaining == 1)
                    {
                        return true;
                    }
                    remaining--;
                    current = current + 1;
                    left = (byte)current[offset];
                    right = (byte)*current;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stores a begin and an end character pointer. The end is placed at offset 4, which
        /// assumes 4-byte pointers.
        /// </summary>
        internal static unsafe boost.detail.mv* dmp(boost.detail.mv* self, sbyte* begin, sbyte* end)
        {
            *(sbyte**)self = begin;
            *(sbyte**)((byte*)self + 4) = end;
            return self;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dmq(boost.detail.mw* self, int n)
        {
            return dof(self, n);
        }
        internal static unsafe sbyte* dmr(boost.detail.mw* self)
        {
            return *(sbyte**)((byte*)self + 28);
        }
        internal static unsafe sbyte* dms(boost.detail.mw* self)
        {
            return *(sbyte**)((byte*)self + 24);
        }
        /// <summary>
        /// Points the fields at offsets 24 and 28 at bytes 2 and 23 of this same record, so they
        /// stay valid only while the record remains at this address.
        /// </summary>
        internal static unsafe boost.detail.mw* dmt(boost.detail.mw* self)
        {
            *(sbyte**)((byte*)self + 24) = (sbyte*)((byte*)self + 2);
            *(sbyte**)((byte*)self + 28) = (sbyte*)((byte*)self + 23);
            return self;
        }
        /// <summary>
        /// Applies dem to self, then dmu with v, then dem again, and returns self.
        /// </summary>
        internal static unsafe boost.multiprecision.backends.ks* dmv(boost.multiprecision.backends.ks* self, boost.multiprecision.backends.ks* v)
        {
            dem(self);
            dmu(self, v);
            dem(self);
            return self;
        }
        /// <summary>
        /// Same mantissa and exponent split as dkm, for the record kind whose exponent is at offset
        /// 40 and sign byte at offset 44.
        /// </summary>
        internal static unsafe void dmx(boost.multiprecision.backends.ks* self, double* mantissa, int* exponent)
        {
            *exponent = *(int*)((byte*)self + 40);
            uint firstLimb = *(uint*)self;
            uint scale = 1u;
            uint remaining = firstLimb / 10u;
            if (remaining != 0u)
            {
                do
                {
                    scale *= 10u;
                    int currentExponent = *exponent;
                    *exponent = currentExponent + 1;
                    remaining /= 10u;
                }
                while (remaining != 0u);
            }
            double firstValue = firstLimb;
            *mantissa = firstValue;
            double secondValue = *(uint*)((byte*)self + 4) * 1E-08 + firstValue;
            *mantissa = secondValue;
            double scaledValue = (*(uint*)((byte*)self + 8) * 1.0E-16 + secondValue) / (double)scale;
            *mantissa = scaledValue;
            bool negative = *((byte*)self + 44) != 0;
            if (negative)
            {
                *mantissa = -scaledValue;
            }
        }
        internal static unsafe uint* dna(std.gg* _It)
        {
            return *(uint**)_It;
        }
        internal static unsafe void dnd(boost.multiprecision.backends.ks* t, boost.multiprecision.backends.ks* u, boost.multiprecision.backends.ks* v)
        {
            dqb(t, u, v);
        }
        internal static unsafe int dnf(uint** _First, uint** _Last)
        {
            return (int)(*(byte**)_Last - *(byte**)_First) >> 2;
        }
        /// <summary>
        /// The int argument is ignored.
        /// </summary>
        internal static unsafe uint* dng(std.gg* _It, int unused)
        {
            return *(uint**)_It;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dnh(sbyte** arg, int* result)
        {
            return dos(arg, result);
        }
        internal static unsafe void dnj(std.gh* _First, std.gh* _Last)
        {
        }
        internal static unsafe void dnk(std.gh* _It, sbyte** _UIt)
        {
            *(sbyte**)_It = *_UIt;
        }
        internal static unsafe void dnl(std.gi* _First, std.gi* _Last)
        {
        }
        internal static unsafe std.mr* dnm(std.gi* self, std.mr* result)
        {
            *(sbyte**)result = *(sbyte**)self;
            return result;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dnn(std.mr* _Left, std.mr* _Right)
        {
            // True when the two stored character pointers differ.
            return (byte)((((*(sbyte**)_Left != *(sbyte**)_Right) ? true : false) != false) ? 1 : 0) != 0;
        }
        internal static unsafe void dno(std.gi* _It, std.mr* _UIt)
        {
            *(sbyte**)_It = *(sbyte**)_UIt;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dns(std.hw* arg, uint* result)
        {
            return dor(arg, result);
        }
        internal static unsafe uint* dnv(std.gb* _It, int unused)
        {
            return *(uint**)_It;
        }
        internal static unsafe void dnw(std.ga* first, std.ga* last, std.cq tag)
        {
        }
        internal static unsafe uint* dnx(uint* _First, uint* _Last, uint* _Dest) {
            uint count = (uint)((byte*)_Last - (byte*)_First);
            return (uint*)memmove((void*)((byte*)_Dest - count), _First, count);
        }
        internal static unsafe uint* dny(uint* _First, uint* _Last, uint* _Dest) {
            uint count = (uint)((byte*)_Last - (byte*)_First);
            memmove((void*)_Dest, (void*)_First, count);
            return (uint*)((byte*)_Dest + count);
        }
        internal static unsafe bool* doa(bool* _Arg)
        {
            return _Arg;
        }
        internal static unsafe boost.multiprecision.backends.kt.enum_fpclass_type* dob(boost.multiprecision.backends.kt.enum_fpclass_type* _Arg)
        {
            return _Arg;
        }
        internal static unsafe void doc(std.fv* first, std.fv* last, std.cq tag)
        {
        }
        /// <summary>
        /// Passes str and the begin and end pointers held in self to dqn, and returns true once dqn
        /// returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dod(boost.detail.mv* self, std.hw* str)
        {
            dqn(str, *(sbyte**)self, *(sbyte**)((byte*)self + 4));
            return true;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool doe(sbyte* _Left, uint _Left_size, sbyte* _Right, uint _Right_size)
        {
            if (_Left_size != _Right_size)
            {
                return false;
            }
            uint remaining = _Left_size;
            var current = _Right;
            if (_Left_size != 0u)
            {
                long offset = _Left - _Right;
                byte left = *(byte*)_Left;
                byte right = *(byte*)_Right;
                while (left == right)
                {
                    if (remaining == 1)
                    {
                        return true;
                    }
                    remaining--;
                    current = current + 1;
                    left = (byte)current[offset];
                    right = (byte)*current;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Initializes the record: the count at offset 0, the end pointer at 4, the character '0'
        /// (48) at 8, and the value 48 in the uint at 12.
        /// </summary>
        internal static unsafe boost.detail.my* dom(boost.detail.my* self, uint n_param, sbyte* finish)
        {
            *(uint*)self = n_param;
            *(sbyte**)((byte*)self + 4) = finish;
            *(sbyte*)((byte*)self + 8) = 48;
            *(uint*)((byte*)self + 12) = 48u;
            return self;
        }
        internal static unsafe std.mr* dot(std.mr* self, sbyte* _Right)
        {
            *(sbyte**)self = _Right;
            return self;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dou(std.gg* self, std.gg* _Right)
        {
            // True when the stored uint pointers differ.
            return (byte)((((*(uint**)self != *(uint**)_Right) ? true : false) != false) ? 1 : 0) != 0;
        }
        /// <summary>
        /// Start address of the ten-element range whose end djl produces.
        /// </summary>
        internal static unsafe uint* dpa(std.lu* self)
        {
            return (uint*)self;
        }
        internal static unsafe uint* gis(std.lu* self)
        {
            return (uint*)self;
        }
        internal static unsafe uint* dpb(std.lu* self)
        {
            return (uint*)self;
        }
        internal static unsafe boost.multiprecision.backends.ks* dhv(boost.multiprecision.backends.ks* self, ulong v)
        {
            dhx(self, v);
            return self;
        }
        internal static unsafe void dpd(std.fv* self, sbyte* _It)
        {
            *(sbyte**)self = _It;
        }
        /// <summary>
        /// Calls dpf repeatedly until it returns false, then returns the pointer field at offset 4
        /// as it stands at that point; dom first sets that field to finish.
        /// </summary>
        internal static unsafe sbyte* dpe(boost.detail.my* self)
        {
            for (; dpf(self); )
            {
            }
            return *(sbyte**)((byte*)self + 4);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dpg(boost.detail.nc* self, sbyte* str)
        {
            *(sbyte**)((byte*)self + 4) = str;
            var value = *str;
            var end = str;
            if (value != 0)
            {
                do
                {
                    end = end + 1;
                    value = *end;
                }
                while (value != 0);
            }
            int length = (int)(end - str);
            *(sbyte**)((byte*)self + 8) = str + length;
            return true;
        }
        internal static unsafe sbyte* dph(boost.detail.nc* self)
        {
            return *(sbyte**)((byte*)self + 8);
        }
        internal static unsafe sbyte* dpi(boost.detail.nc* self)
        {
            return *(sbyte**)((byte*)self + 4);
        }
        /// <summary>
        /// Sets the field at offset 4 to the address of byte 2 of this record and the field at
        /// offset 8 to the address of offset 4. As a result, dpi and dph then return a two-byte
        /// span inside the record itself.
        /// </summary>
        internal static unsafe boost.detail.nc* dpj(boost.detail.nc* self)
        {
            boost.detail.nc* start = (boost.detail.nc*)((byte*)self + 4);
            *(sbyte**)start = (sbyte*)((byte*)self + 2);
            *(boost.detail.nc**)((byte*)self + 8) = start;
            return self;
        }
    }
}
