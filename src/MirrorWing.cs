/*
 * Empty component, listed in the editor menu, with no behaviour.
 */
using UnityEngine;

[AddComponentMenu("UnityFS/Helpers/Mirror Wing")]
[ExecuteInEditMode]
public class MirrorWing : MonoBehaviour {
	
}
