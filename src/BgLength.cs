/*
 * Marks which child BGGenerator measures to find this background piece's length.
 */
using UnityEngine;

public class BgLength : MonoBehaviour
{
    public GameObject longestPiece;
}
