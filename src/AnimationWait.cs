/*
 * Turns on the attached Animator five seconds after the object starts.
 */
using System.Collections;
using UnityEngine;

public class AnimationWait : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(5f);
        GetComponent<Animator>().enabled = true;
    }
}
