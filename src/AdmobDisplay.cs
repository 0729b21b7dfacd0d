/*
 * Waits one second after the object wakes, logs a message, then calls AdMob.displayInterstital.
 */
using System.Collections;
using UnityEngine;

public class AdmobDisplay : MonoBehaviour
{
    void Awake()
    {
        StartCoroutine(DisplayInterstital());
    }

    IEnumerator DisplayInterstital()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("展示插播广告。");
        AdMob.displayInterstital();
    }
}
