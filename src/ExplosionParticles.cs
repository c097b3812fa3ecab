using UnityEngine;

/// <summary>
/// Marker component on explosion effects; TowerSelector.HideInfo removes them.
/// </summary>
public class ExplosionParticles : MonoBehaviour
{
}
