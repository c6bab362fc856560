// Stand-in for the plug-in of Android's native device functions (no device here): the connection
// state is what the host sets, and a toast is printed.
using System;

public class AndroidNativeFunctions
{
    /// <summary>
    /// Set by the host; connected unless told otherwise.
    /// </summary>
    public static bool connected = true;

    public static bool isConnectInternet()
    {
        return connected;
    }

    public static void ShowToast(string message)
    {
        Console.WriteLine("[toast] " + message);
    }
}
