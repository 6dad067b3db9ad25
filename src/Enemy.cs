/*
 * A component with one alive flag that starts true.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	public bool isAlive = true;
}
