// Stand-in for the Boo language runtime that UnityScript code runs on: only the two conversions
// that AnimaSamples.PlugVector3 calls.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // False for null, false and a boxed numeric zero; true for anything else.
        public static bool ToBool(object value)
        {
            if (value is bool flag)
                return flag;
            if (value is IConvertible number && number.GetTypeCode() >= TypeCode.SByte && number.GetTypeCode() <= TypeCode.Decimal)
                return number.ToDouble(null) != 0;
            return value != null;
        }

        public static float UnboxSingle(object value)
        {
            return Convert.ToSingle(value);
        }
    }
}
