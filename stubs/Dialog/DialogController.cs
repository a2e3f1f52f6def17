// Stand-in for the game's DialogController (not in the scripts; it opened native dialogs through
// DialogManager; not rebuilt): it logs the dialog it was asked to show, with the labels set on
// DialogManager. Nothing is shown on screen.
using UnityEngine;

public static class DialogController
{
	public static void ShowMovieFailed() => Show("ShowMovieFailed (JPN)");
	public static void ShowMovieFailedENG() => Show("ShowMovieFailedENG");

	static void Show(string dialog)
	{
		DialogManager m = DialogManager.Instance;
		Debug.Log("DialogController." + dialog + " buttons " + m.decideLabel + " / " + m.cancelLabel + " / " + m.closeLabel + " (stand-in, not shown)");
	}
}
