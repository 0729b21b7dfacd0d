/*
 * Calls AdMob.requestInterstital once on wake, passing the same unit ID string for both arguments.
 */
using UnityEngine;

public class AdmobRequest : MonoBehaviour
{
    void Awake()
    {
        AdMob.requestInterstital("YOUR_ADMOB_UNIT_ID", "YOUR_ADMOB_UNIT_ID");
    }
}
