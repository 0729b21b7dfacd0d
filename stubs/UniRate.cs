// Stand-in for the UniRate plug-in (an app-rating prompt, not rebuilt): it logs the prompt.
using UnityEngine;

public class UniRate
{
	public static readonly UniRate Instance = new UniRate();
	public void PromptIfNetworkAvailable() { Debug.Log("UniRate: rating prompt"); }
}
