/*
 * Empty MonoBehaviour with no members; it adds nothing beyond being attached.
 */
using UnityEngine;

public class CopyableFurnitureBehavior : MonoBehaviour
{
}
