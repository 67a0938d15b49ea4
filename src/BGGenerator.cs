/*
 * Lays background pieces end to end along z for the selected theme. A piece is spawned in Start
 * unless the home screen will show, half a second after gameplay starts, and after each won ball.
 * Each of these spawns only if no piece exists yet or the camera is within 10 units of the last
 * piece. Each spawn moves the next spawn position forward by the new piece's measured length.
 */
using System.Collections;
using UnityEngine;

public class BGGenerator : MonoBehaviour
{
    #region Variables

    [SerializeField]
    private GameObject[] bgs;

    private GameObject thisBG;
    private Vector3 position = Vector3.zero;
    #endregion
    #region Unity Functions

    void OnEnable()
    {
        GameManager.OnPlayerBallWin += GenerateBG;
        GameManager.OnGamePlayStart += YieldBG;
    }
    void OnDisable()
    {
        GameManager.OnPlayerBallWin -= GenerateBG;
        GameManager.OnGamePlayStart -= YieldBG;
    }
    private void Start()
    {
        if (!CannonMemory.willShowHomeScreen)
        {
            GenerateBG();
        }
    }
	#endregion

    #region Private Funcs

    private void YieldBG()
    {
        StartCoroutine(CBG());
    }
    IEnumerator CBG()
    {
        yield return new WaitForSeconds(0.5f);
        GenerateBG();
    }

    private void GenerateBG()
    {
        if (!thisBG || Vector3.Distance(Camera.main.transform.position, thisBG.transform.position) < 10)
        {
            // selectedTheme indexes bgs, so each theme needs a prefab at that index, and that
            // prefab must carry a BgLength.
            thisBG = Instantiate(bgs[ThemeSelector.selectedTheme], position, Quaternion.identity) as GameObject;
            Mesh mesh = thisBG.GetComponent<BgLength>().longestPiece.GetComponentInChildren<MeshFilter>().mesh;
            // Length is the longest piece's mesh y extent doubled, used as depth along z. For
            // example, extents.y of 12 moves the next spawn 24 units forward.
            float length = mesh.bounds.extents.y * 2;
            position.z += length;
        }
    }

	#endregion
}
