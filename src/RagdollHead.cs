/*
 * A component holding one public reference to an Enemy component.
 */
using UnityEngine;

public class RagdollHead : MonoBehaviour
{
	public Enemy enemyObj;
}
