// Small working replacement for the Boo runtime (Boo.Lang.dll), which is not here: the late-bound
// operations that compiled UnityScript calls where the types are known only at run time.
using System;
using System.Reflection;
using Boo.Lang.Runtime.DynamicDispatching;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{

		/// <summary>
		/// Converts a value for a cast to toType: null stays null, a value of that type is kept,
		/// numbers are converted as an explicit C# cast would (float to int truncates), then a
		/// user-defined implicit or explicit conversion operator is used; anything else comes back
		/// unchanged, so the cast that follows fails as it would in Boo.
		/// </summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			Type fromType = value.GetType();
			if (NumericPromotions.IsNumeric(fromType) && NumericPromotions.IsNumeric(toType))
				return NumericPromotions.Convert(value, toType);
			MethodInfo op = FindConversion(toType, fromType, toType) ?? FindConversion(fromType, fromType, toType);
			return op != null ? op.Invoke(null, new[] { value }) : value;
		}

		static MethodInfo FindConversion(Type owner, Type fromType, Type toType)
		{
			foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (m.Name != "op_Implicit" && m.Name != "op_Explicit") continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(fromType) && toType.IsAssignableFrom(m.ReturnType)) return m;
			}
			return null;
		}

		/// <summary>
		/// Boo's ==: the same reference or both null is equal; against null the other side decides
		/// (its Equals(null), so a destroyed engine object equals null); numbers compare by value
		/// across their types (1 == 1L == 1.0f == 1.0); otherwise a user-defined op_Equality if the
		/// left or right type has one, else Equals.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null) return rhs.Equals(null);
			if (rhs == null) return lhs.Equals(null);
			if (NumericPromotions.IsNumeric(lhs.GetType()) && NumericPromotions.IsNumeric(rhs.GetType()))
				return NumericPromotions.AreEqual(lhs, rhs);
			MethodInfo op = FindEquality(lhs.GetType(), lhs, rhs) ?? FindEquality(rhs.GetType(), lhs, rhs);
			if (op != null) return (bool)op.Invoke(null, new[] { lhs, rhs });
			return lhs.Equals(rhs);
		}

		static MethodInfo FindEquality(Type owner, object lhs, object rhs)
		{
			foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				if (m.Name != "op_Equality" || m.ReturnType != typeof(bool)) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 2 && ps[0].ParameterType.IsInstanceOfType(lhs) && ps[1].ParameterType.IsInstanceOfType(rhs)) return m;
			}
			return null;
		}

		/// <summary>string + anything: the text of the right side (none for null) is appended.</summary>
		public static string op_Addition(string lhs, object rhs) => string.Concat(lhs, rhs);
	}
}

namespace Boo.Lang.Runtime.DynamicDispatching
{
	/// <summary>Numbers of any primitive type, compared and converted by value.</summary>
	internal static class NumericPromotions
	{
		/// <summary>The integer and floating point types and decimal, and enums over them (not bool or char).</summary>
		public static bool IsNumeric(Type t)
		{
			TypeCode c = Type.GetTypeCode(t);
			return c >= TypeCode.SByte && c <= TypeCode.Decimal;
		}

		static bool IsFloating(TypeCode c) => c == TypeCode.Single || c == TypeCode.Double;

		public static bool AreEqual(object lhs, object rhs)
		{
			TypeCode l = Type.GetTypeCode(lhs.GetType()), r = Type.GetTypeCode(rhs.GetType());
			IConvertible a = (IConvertible)lhs, b = (IConvertible)rhs;
			if (IsFloating(l) || IsFloating(r)) return a.ToDouble(null) == b.ToDouble(null);
			if (l == TypeCode.Decimal || r == TypeCode.Decimal) return a.ToDecimal(null) == b.ToDecimal(null);
			if (l == TypeCode.UInt64 || r == TypeCode.UInt64)
			{
				// the other side may be negative, and then they differ
				if (IsNegative(a, l) || IsNegative(b, r)) return false;
				return a.ToUInt64(null) == b.ToUInt64(null);
			}
			return a.ToInt64(null) == b.ToInt64(null);
		}

		static bool IsNegative(IConvertible v, TypeCode c) => c != TypeCode.UInt64 && v.ToInt64(null) < 0;

		/// <summary>Converts as an explicit C# cast (unchecked): floating point to integer truncates.</summary>
		public static object Convert(object value, Type toType)
		{
			TypeCode from = Type.GetTypeCode(value.GetType());
			IConvertible v = (IConvertible)value;
			TypeCode to = Type.GetTypeCode(toType);
			object result;
			if (IsFloating(from)) result = FromDouble(v.ToDouble(null), to);
			else if (from == TypeCode.Decimal) result = FromDecimal(v.ToDecimal(null), to);
			else if (from == TypeCode.UInt64) result = FromInt64(unchecked((long)v.ToUInt64(null)), to, true);
			else result = FromInt64(v.ToInt64(null), to, false);
			return toType.IsEnum ? Enum.ToObject(toType, result) : result;
		}

		static object FromInt64(long x, TypeCode to, bool unsigned)
		{
			unchecked
			{
				switch (to)
				{
					case TypeCode.SByte: return (sbyte)x;
					case TypeCode.Byte: return (byte)x;
					case TypeCode.Int16: return (short)x;
					case TypeCode.UInt16: return (ushort)x;
					case TypeCode.Int32: return (int)x;
					case TypeCode.UInt32: return (uint)x;
					case TypeCode.Int64: return x;
					case TypeCode.UInt64: return (ulong)x;
					case TypeCode.Single: return unsigned ? (float)(ulong)x : (float)x;
					case TypeCode.Double: return unsigned ? (double)(ulong)x : (double)x;
					default: return unsigned ? (decimal)(ulong)x : (decimal)x;
				}
			}
		}

		static object FromDouble(double x, TypeCode to)
		{
			unchecked
			{
				switch (to)
				{
					case TypeCode.SByte: return (sbyte)x;
					case TypeCode.Byte: return (byte)x;
					case TypeCode.Int16: return (short)x;
					case TypeCode.UInt16: return (ushort)x;
					case TypeCode.Int32: return (int)x;
					case TypeCode.UInt32: return (uint)x;
					case TypeCode.Int64: return (long)x;
					case TypeCode.UInt64: return (ulong)x;
					case TypeCode.Single: return (float)x;
					case TypeCode.Double: return x;
					default: return (decimal)x;
				}
			}
		}

		static object FromDecimal(decimal x, TypeCode to)
		{
			switch (to)
			{
				case TypeCode.SByte: return (sbyte)x;
				case TypeCode.Byte: return (byte)x;
				case TypeCode.Int16: return (short)x;
				case TypeCode.UInt16: return (ushort)x;
				case TypeCode.Int32: return (int)x;
				case TypeCode.UInt32: return (uint)x;
				case TypeCode.Int64: return (long)x;
				case TypeCode.UInt64: return (ulong)x;
				case TypeCode.Single: return (float)x;
				case TypeCode.Double: return (double)x;
				default: return x;
			}
		}
	}
}
