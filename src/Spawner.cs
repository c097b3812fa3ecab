/*
 * Empty marker component; shooters find their lane by matching its y position.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

}
