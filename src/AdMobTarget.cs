/*
 * Serializable containers for the targeting data that AdMobPlugin.SetTarget sends to the native
 * side field by field.
 */
using UnityEngine;

[System.Serializable]
public class AdDateTime
{
    public int year;
    public AdMonth month;
    public int day;
}

[System.Serializable]
public class AdLocation
{
    /// <summary>
    /// NaN marks an unset coordinate and is sent unchanged.
    /// </summary>
    public double latitude = double.NaN;
    public double longitude = double.NaN;
    public double altitude = double.NaN;
}

[System.Serializable]
public class AdMobTarget
{
    public AdGender gender;
    public AdDateTime birthday = new AdDateTime();
    public string[] keywords = new string[0];
    public AdLocation location = new AdLocation();
}
