/*
 * Applies the sorting layer name and order set in the inspector to this object's Renderer once at
 * Start.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour
{
    public string layerName;
    public int layerId;

    // Use this for initialization
    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = layerName;
        GetComponent<Renderer>().sortingOrder = layerId;
    }
}
