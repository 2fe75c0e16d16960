/*
 * Persistent helper that switches objects on or off after a delay; it runs the wait itself, so
 * the target may be inactive or switch itself off.
 */
using System.Collections;
using UnityEngine;

public class UtilityRS : MonoBehaviour
{
    public static UtilityRS myScript;

    void Awake()
    {
        myScript = this;
    }

    public void SetActiveWithDelay(GameObject target, bool active, float delay)
    {
        StartCoroutine(SetActiveAfter(target, active, delay));
    }

    IEnumerator SetActiveAfter(GameObject target, bool active, float delay)
    {
        yield return new WaitForSeconds(delay);
        // The target may have gone with its scene in the meantime.
        if (target != null)
        {
            target.SetActive(active);
        }
    }
}
