using UnityEngine;

/// <summary>
/// Shared microphone recording state, reset by MikControl.
/// </summary>
public class AudioVisualizer : MonoBehaviour
{
    public static float Timer;
    public static bool Record_can;
    public static bool JacinaOk;
    public static bool IsRecording;
}
