/*
 * Makes stars twinkle. Once a second, ten randomly picked stars shrink to 0.7 scale over one
 * second, and iTween then calls ScaleOne on this object to grow each one back to full scale.
 */
using System.Collections;
using UnityEngine;

public class StarTwinkle : MonoBehaviour
{
    #region Inspector Variables

    [SerializeField]
    Transform[] stars;

    #endregion

    IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);

            for (int i = 0; i < 10; i++)
            {
                // The int overload of Random.Range excludes its maximum, so the index stays inside
                // stars, and one star can be picked more than once in a batch.
                var index = Random.Range(0, stars.Length);
                iTween.ScaleTo(stars[index].gameObject,
                    iTween.Hash("scale", new Vector3(0.7f, 0.7f, 0.7f),
                    "time", 1f,
                    "oncomplete", "ScaleOne",
                    "oncompleteparams", stars[index].gameObject,
                    "oncompletetarget", gameObject));
            }
        }
    }

    void ScaleOne(GameObject star)
    {
        iTween.ScaleTo(star,
            iTween.Hash("scale", new Vector3(1, 1, 1), "time", 1f));
    }
}
