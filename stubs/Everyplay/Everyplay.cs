// Stand-in for the Everyplay SDK (game-play recording and sharing; not rebuilt), with only the
// members the scripts call: a recording service that records nothing. It says recording is not
// supported and that nothing is being recorded or paused; every call is logged.
using UnityEngine;

public static class Everyplay
{
	public static bool IsSupported() => false;
	public static bool IsRecordingSupported() => false;
	public static bool IsRecording() => false;
	public static bool IsPaused() => false;

	public static void StartRecording() => Debug.Log("Everyplay.StartRecording: not recorded (stand-in)");
	public static void StopRecording() => Debug.Log("Everyplay.StopRecording (stand-in)");
	public static void PauseRecording() => Debug.Log("Everyplay.PauseRecording (stand-in)");
	public static void ResumeRecording() => Debug.Log("Everyplay.ResumeRecording (stand-in)");
	public static void TakeThumbnail() => Debug.Log("Everyplay.TakeThumbnail: no thumbnail (stand-in)");
	public static void SetMetadata(string key, object val) => Debug.Log("Everyplay.SetMetadata " + key + " = " + val + " (stand-in)");
	public static void SetMaxRecordingMinutesLength(int minutes) => Debug.Log("Everyplay.SetMaxRecordingMinutesLength " + minutes + " (stand-in)");
	public static void ShowSharingModal() => Debug.Log("Everyplay.ShowSharingModal: nothing shown (stand-in)");
	public static void Show() => Debug.Log("Everyplay.Show: nothing shown (stand-in)");
}
