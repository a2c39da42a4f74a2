using UnityEngine;

/// <summary>
/// 数据类型转换工具
/// </summary>
public class Func_DataTypeTranser {

    /// <summary>
    /// 字符串转换成int
    /// </summary>
    public static int str_2_int(string str, bool isForce = false) {
        // With isForce false, null throws. With isForce true, null returns 0. Both throw on
        // non-numeric text.
        if (isForce == false)
        {// 不允许为null
            return int.Parse(str);
        }
        else
        {// 允许为Null
            return System.Convert.ToInt32(str);
        }
    }

    /// <summary>
    /// 字符串转换成float
    /// </summary>
    public static float str_2_float(string str, bool isForce = false) {
        if (isForce == false)
        {// 不允许为null
            // Parsing follows the current culture, so "1.5" may fail where a comma is the decimal
            // mark.
            return float.Parse(str);
        }
        else
        {// 允许为Null
            return System.Convert.ToSingle(str);
        }
    }

    /// <summary>
    /// 字符串转double
    /// </summary>
    /// <param name="str"></param>
    /// <param name="isForce"></param>
    /// <returns></returns>
    public static double str_2_double(string str, bool isForce = false)
    {
        if (isForce == false)
        {// 不允许为null
            return double.Parse(str);
        }
        else
        {// 允许为Null
            return System.Convert.ToDouble(str);
        }
    }
}
