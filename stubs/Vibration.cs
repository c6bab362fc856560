// Stand-in for the device's vibration plug-in (no device here): a vibration prints its length.
using System;

public static class Vibration
{
    public static void Vibrate(long milliseconds)
    {
        Console.WriteLine("[vibration] " + milliseconds + " ms");
    }
}
