using UnityEngine;

/// <summary>
/// The wave being played; Attackers reads it to scale health.
/// </summary>
public class GameTimer : MonoBehaviour
{
    public static int currentWave;
}
