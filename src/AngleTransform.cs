/// <summary>
/// 角度转换
/// </summary>
public class AngleTransform {

    /// <summary>
    /// 弧度转换成角度
    /// </summary>
    /// <param name="radian"></param>
    /// <returns></returns>
    public static float radian2angle(float radian) {
        // Computed in double, then narrowed to float; PI radians gives 180.
        return (float)(radian * 180 / System.Math.PI);
    }

    /// <summary>
    /// 角度转换成弧度
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static float angle2radian(float angle) {
        // 180 degrees gives about 3.1415927.
        return (float)(angle * System.Math.PI / 180);
    }
}
