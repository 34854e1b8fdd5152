/*
 * Lets callers recolor a window's skirting renderer through one method.
 */
using UnityEngine;

public class Window : MonoBehaviour
{
    public MeshRenderer skirting;
    public void ChangeColor(Color color)
    {
        skirting.material.color = color;
    }

}
