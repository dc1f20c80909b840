/*
 * Holds static flags read by other classes; for example, isSound gates the selection-screen audio.
 */
using UnityEngine;

public class GlobalValue : MonoBehaviour
{
    public static bool isSound = true;
    public static bool isVibrate = true;
    public static bool canPlay = false;
    public static Color currentColor = Color.white;
}
