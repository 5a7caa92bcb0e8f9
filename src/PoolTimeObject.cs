/*
 * Serializable pair of a GameObject and a float time, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class PoolTimeObject
{
    public GameObject instance;
    public float time;
}
