/*
 * Angle and unit-conversion helpers on Unity's Mathf; the angle method converts its arctangent
 * results to degrees through Rad_2_Deg.
 */
using UnityEngine;

public class Func_MathHelper
{
    public static float GetAngelByTwoVector3(Vector3 vec3_target)
    {
        float angel = 0.0f;
        // Only x and y are read. The result is the counterclockwise angle from the positive x axis
        // in [0, 360). Axis directions get fixed values, and (0, 0) matches no branch, so it
        // returns 0. Each quadrant adjusts atan(|y|/|x|): (1, 1) gives 45, (-1, 1) gives 180 - 45
        // = 135, and (1, -1) gives 360 - 45 = 315.
        if (vec3_target.x == 0 && vec3_target.y > 0)
        {
            angel = 90;
        }
        else if (vec3_target.x == 0 && vec3_target.y < 0)
        {
            angel = 270;
        }
        else if (vec3_target.y == 0 && vec3_target.x > 0)
        {
            angel = 0;
        }
        else if (vec3_target.y == 0 && vec3_target.x < 0)
        {
            angel = 180;
        }
        else if (vec3_target.x > 0 && vec3_target.y > 0)
        {
            angel = Rad_2_Deg(Mathf.Atan(Mathf.Abs(vec3_target.y) / Mathf.Abs(vec3_target.x)));
        }
        else if (vec3_target.x < 0 && vec3_target.y > 0)
        {
            angel = 180f - Rad_2_Deg(Mathf.Atan(Mathf.Abs(vec3_target.y) / Mathf.Abs(vec3_target.x)));
        }
        else if (vec3_target.x < 0 && vec3_target.y < 0)
        {
            angel = 180f + Rad_2_Deg(Mathf.Atan(Mathf.Abs(vec3_target.y) / Mathf.Abs(vec3_target.x)));
        }
        else if (vec3_target.x > 0 && vec3_target.y < 0)
        {
            angel = 360f - Rad_2_Deg(Mathf.Atan(Mathf.Abs(vec3_target.y) / Mathf.Abs(vec3_target.x)));
        }
        return angel;
    }

    /// <summary>
    /// 弧度转角度
    /// </summary>
    /// <param name="RadNum"></param>
    /// <returns></returns>
    public static float Rad_2_Deg(float RadNum)
    {
        return RadNum * Mathf.Rad2Deg;
    }

    /// <summary>
    /// 角度转弧度
    /// </summary>
    /// <param name="DegNum"></param>
    /// <returns></returns>
    public static float Deg_2_Rad(float DegNum)
    {
        float k = Mathf.Deg2Rad;
        return DegNum * k;
    }
}
