/*
 * A static replay-recording interface whose members do nothing. isAvailable and IsRecording always
 * return false, and every other method has an empty body.
 */
using UnityEngine;

public class MGReplaySystem
{
    static bool _isSetRecording = false;
    public static bool restartRecordingAutomaticallyAfterShare = true;

    public static bool isAvailable
    {
        get
        {
            return false;

        }
    }

    #region public methods

    public static void Initialize()
    {
    }

    public static void StartRecording()
    {
    }

    public static void StopRecording()
    {
    }

    public static void DiscardRecording() 
    {
    }

    public static void ShareRecording()
    {
    }

    public static bool IsRecording()
    {
        return false;
    }

    #endregion
}
