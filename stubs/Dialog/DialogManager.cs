// Stand-in for the native dialog plugin's DialogManager (not rebuilt): it keeps the button labels
// that the next dialog would show. Nothing is shown on screen.
using UnityEngine;

public class DialogManager
{
	public static DialogManager Instance { get; } = new DialogManager();

	/// <summary>The labels of the decide, cancel and close buttons.</summary>
	public string decideLabel = "", cancelLabel = "", closeLabel = "";

	public void SetLabel(string decide, string cancel, string close)
	{
		decideLabel = decide; cancelLabel = cancel; closeLabel = close;
		Debug.Log("DialogManager.SetLabel " + decide + " / " + cancel + " / " + close + " (stand-in)");
	}
}
