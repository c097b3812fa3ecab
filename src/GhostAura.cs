using UnityEngine;

/// <summary>
/// Damage factor that Attackers applies while inside this trigger.
/// </summary>
public class GhostAura : MonoBehaviour
{
    public float aura;
}
