/*
 * Copies the Inspector-set targetFrameRate into Application.targetFrameRate on Start.
 */
using UnityEngine;

public class SetTargetFrameRate : MonoBehaviour
{
    public int targetFrameRate;

    void Start()
    {
        Application.targetFrameRate = targetFrameRate;
    }
}
