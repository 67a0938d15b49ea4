/*
 * Staggers an Animator so copies of the same object don't play in step. After a short random delay
 * it enables the animator at speed zero, waits a random extra time, then ramps the speed back up.
 */
using System.Collections;
using UnityEngine;

public class AnimationOffset : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(OffsetAnim());
    }

    IEnumerator OffsetAnim()
    {
        yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
        Animator anim = GetComponent<Animator>();
        anim.enabled = true;
        float tmpSpeed = anim.speed;
        anim.speed = 0;
        float wait = Random.Range(0f, 0.5f);
        yield return new WaitForSeconds(wait);
        // Speed rises by deltaTime each frame, so getting back to a speed of 1 takes about one
        // second. The assignment after the loop removes any overshoot.
        while (anim.speed < tmpSpeed)
        {
            anim.speed += Time.deltaTime;
            yield return null;
        }
        anim.speed = tmpSpeed;
    }
}
