// Stand-in for the Everyplay SDK (game-play recording and sharing; not rebuilt), with only the
// members the scripts call: a recording service that records nothing. It takes the calls, keeps
// whether it was asked to record or to pause, and logs each call; no video is made or shown.
using UnityEngine;

public static class Everyplay
{
	static bool recording, paused;

	public static bool IsSupported() => true;
	public static bool IsRecordingSupported() => true;
	public static bool IsRecording() => recording;
	public static bool IsPaused() => paused;

	public static void StartRecording() { recording = true; paused = false; Debug.Log("Everyplay.StartRecording: nothing is recorded (stand-in)"); }
	public static void StopRecording() { recording = paused = false; Debug.Log("Everyplay.StopRecording (stand-in)"); }
	public static void PauseRecording() { paused = true; Debug.Log("Everyplay.PauseRecording (stand-in)"); }
	public static void ResumeRecording() { paused = false; Debug.Log("Everyplay.ResumeRecording (stand-in)"); }
	public static void TakeThumbnail() => Debug.Log("Everyplay.TakeThumbnail: no thumbnail (stand-in)");
	public static void SetMetadata(string key, object val) => Debug.Log("Everyplay.SetMetadata " + key + " = " + val + " (stand-in)");
	public static void SetMaxRecordingMinutesLength(int minutes) => Debug.Log("Everyplay.SetMaxRecordingMinutesLength " + minutes + " (stand-in)");
	public static void ShowSharingModal() => Debug.Log("Everyplay.ShowSharingModal: nothing to share (stand-in)");
	public static void Show() => Debug.Log("Everyplay.Show: nothing to show (stand-in)");
}
