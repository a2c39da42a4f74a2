/*
 * Caches the school logo, school short name, teacher name and avatar from a JSON object in static
 * properties that any code can read.
 */
using UnityEngine;
using LitJson;
using GameFramework.GameStructure;


public static class TC_TeacherAndSchoolInfo{

    public static string SchoolIcon { get; private set; }
    public static string SchoolName { get; private set; }
    public static string TeacherName { get; private set; }
    public static string TeacherAvatar { get; private set; }


    public static void InitInfo(JsonData jd)
    {
        // Each value is written only while it is still null or empty, so the first non-empty value
        // sticks and later calls cannot overwrite it, while an empty one is read again on the next
        // call.
        if (string.IsNullOrEmpty(SchoolIcon))
        {
            SchoolIcon =Http.GetJsonDataToString(jd["school_logo"],string.Empty);
        }
        if (string.IsNullOrEmpty(SchoolName))
        {
            SchoolName = Http.GetJsonDataToString(jd["school_short_name"],string.Empty);
        }
        if (string.IsNullOrEmpty(TeacherName))
        {
            TeacherName = Http.GetJsonDataToString(jd["name"],string.Empty);

        }
        if (string.IsNullOrEmpty(TeacherAvatar))
        {
            TeacherAvatar = Http.GetJsonDataToString(jd["avatar"],string.Empty);
        }
    }
}
