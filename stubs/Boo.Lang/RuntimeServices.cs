// Small working replacement for the Boo runtime (Boo.Lang.dll), which is not here: the late-bound
// operations that compiled UnityScript calls where the types are known only at run time.
using System;
using Boo.Lang.Runtime.DynamicDispatching;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Boo's ==: the same reference or both null is equal; against null the other side decides
		/// (its Equals(null), so a destroyed engine object equals null); numbers compare by value
		/// across their types (1 == 1.0f); otherwise Equals.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null) return rhs.Equals(null);
			if (rhs == null) return lhs.Equals(null);
			if (NumericPromotions.IsNumeric(lhs.GetType()) && NumericPromotions.IsNumeric(rhs.GetType()))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}
	}
}

namespace Boo.Lang.Runtime.DynamicDispatching
{
	/// <summary>The numbers Boo promotes to one another (not bool or char).</summary>
	internal static class NumericPromotions
	{
		public static bool IsNumeric(Type t)
		{
			TypeCode c = Type.GetTypeCode(t);
			return c >= TypeCode.SByte && c <= TypeCode.Decimal;
		}
	}
}
