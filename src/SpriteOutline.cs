/*
 * Sets outline shader properties on this object's sprite material; the SpriteRenderer cached in
 * OnEnable must exist before any setter runs.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteOutline : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    // Use this for initialization
    void OnEnable()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void OnDisable() { }

    public void SetOutlineOnOff(bool onoff)
    {
        spriteRenderer.material.SetFloat("_Outline", onoff ? 1f : 0);
        // Either toggle resets the size to 0, so set the size after this call.
        SetOutlineSize(0);
    }

    public void SetOutlineColor(Color _color)
    {
        spriteRenderer.material.SetColor("_OutlineColor", _color);
    }

    public void SetOutlineSize(int _size)
    {
        spriteRenderer.material.SetFloat("_OutlineSize", _size);
    }
}
