/*
 * Shared tuning values held as mutable static fields: fuel and progression curve inputs, powerup
 * spawn interval bounds and the car count.
 */
using UnityEngine;


public static class Constants
{
    public static float InitialProgressionValue  = 100;
    public static float ProgressionConstant      = 0.46051702f;
    public static float FuelConstant             = 0.029957322f;
    public static float FuelInitialValue         = 1000f;
    public static float FuelAdvantageFactor      = 0.2f;
    public static int   PowerupMinSpawnInterval  = 18;
    public static int   PowerupMaxSpawnInterval  = 25;
    public static int   TotalCars                = 11;
}
