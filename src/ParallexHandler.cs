/*
 * A MonoBehaviour with no members; attaching it adds only its type.
 */
using UnityEngine;

public class ParallexHandler : MonoBehaviour
{
}
