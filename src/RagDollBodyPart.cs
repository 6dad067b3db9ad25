/*
 * A component holding one public reference to an Enemy component.
 */
using UnityEngine;

public class RagDollBodyPart : MonoBehaviour
{
	public Enemy enemyObj;
}
