/*
 * Shows the Chinese or English stage-select object to match the system language; any other
 * language leaves both objects as they are set in the scene.
 */
using UnityEngine;

public class StageSelectLanguage : MonoBehaviour
{
	public GameObject ch;
	public GameObject en;
	void Start ()
	{
		if (Application.systemLanguage == SystemLanguage.Chinese)
		{
			ch.SetActive(true);
			en.SetActive(false);
		}
		
		if (Application.systemLanguage == SystemLanguage.English)
		{
			ch.SetActive(false);
			en.SetActive(true);
		}
	}
}
