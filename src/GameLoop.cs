using UnityEngine;

/// <summary>
/// Counts how many times the levels have been looped; Attackers and Score read it.
/// </summary>
public class GameLoop : MonoBehaviour
{
    public static int loop = 1;
}
