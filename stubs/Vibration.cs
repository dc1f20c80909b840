// Stand-in for the phone's vibration motor (a device): a vibration is logged.
using UnityEngine;

public static class Vibration
{
    public static void Vibrate(long milliseconds)
    {
        Debug.Log($"Vibration: {milliseconds} ms");
    }
}
