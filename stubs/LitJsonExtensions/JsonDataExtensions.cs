// Stand-in for LitJSON's JsonData.GetValue<T>() (the game's copy of LitJSON had it; the LitJson package has not).
using System;
using System.Globalization;

namespace LitJson
{
    /// <summary>
    /// Converts a JsonData node to T through its raw value from Raw: a value already of type T
    /// comes back as it is; strings use ToString, bools use ToBool, and enums parse a name or take
    /// a number. Booleans become 1 or 0 and integral targets drop decimals, so "3.7" read as an int
    /// gives 3 before Convert.ChangeType.
    /// </summary>
    public static class LitJsonGetValueExtensions
    {
        /// <summary>
        /// The node's value as T: numbers, strings and booleans convert into each other as the
        /// callers read them (an id sent as "12" reads as 12). A missing or null node gives default(T).
        /// </summary>
        public static T GetValue<T>(this JsonData data)
        {
            if (data == null)
            {
                return default(T);
            }
            object value = Raw(data);
            if (value == null)
            {
                return default(T);
            }
            if (value is T same)
            {
                return same;
            }
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target == typeof(string))
            {
                return (T)(object)data.ToString();
            }
            if (target == typeof(bool))
            {
                return (T)(object)ToBool(value);
            }
            if (target.IsEnum)
            {
                if (value is string name)
                {
                    return (T)Enum.Parse(target, name, true);
                }
                return (T)Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (value is bool b)
            {
                value = b ? 1 : 0;
            }
            if (value is string s && IsIntegral(target) && s.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0)
            {
                // "3.0" read as an int
                value = double.Parse(s, CultureInfo.InvariantCulture);
            }
            if (value is double d && IsIntegral(target))
            {
                value = Math.Truncate(d);
            }
            return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        static object Raw(JsonData data)
        {
            if (data.IsInt)
            {
                return (int)data;
            }
            if (data.IsLong)
            {
                return (long)data;
            }
            if (data.IsDouble)
            {
                return (double)data;
            }
            if (data.IsBoolean)
            {
                return (bool)data;
            }
            if (data.IsString)
            {
                return (string)data;
            }
            // objects and arrays
            return data;
        }

        static bool ToBool(object value)
        {
            if (value is bool b)
            {
                return b;
            }
            if (value is string s)
            {
                s = s.Trim();
                if (bool.TryParse(s, out bool parsed))
                {
                    return parsed;
                }
                double n;
                return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out n) && n != 0;
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
        }

        static bool IsIntegral(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)
                || t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort) || t == typeof(sbyte);
        }
    }
}
