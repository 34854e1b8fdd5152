using UnityEngine;
 
/// <summary>
/// Resetting in LateUpdate runs after parent movement each frame, keeping the map upright whatever
/// its parent's rotation.
/// </summary>
public class MiniMap : MonoBehaviour
{
    //refers to the transform of the gameobject, and sets its rotation to the identity quaternion, meaning it's not rotating.
    void LateUpdate()
    {
        transform.rotation = Quaternion.identity;
    }
}
