/*
 * Sets its renderer's sorting order to layer, 4 by default, once at start.
 */
using UnityEngine;

public class Text : MonoBehaviour
{
    public int layer = 4;

    void Start()
    {
        renderer.sortingOrder = layer;
    }

    void Update()
    {
    }
}
