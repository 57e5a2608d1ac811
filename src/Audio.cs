/*
 * Serializable record that pairs a named clip and its volume with a runtime AudioSource slot.
 */
using UnityEngine;

[System.Serializable]
public class Audio
{
    public string name;
    public AudioClip clip;
    public float volume;

    [HideInInspector]
    public AudioSource source;
}
