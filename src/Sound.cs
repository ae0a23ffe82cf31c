/*
 * Serializable settings for one named clip. AudioManager fills source at startup.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound 
{
    public  string name;
    public AudioClip clip;
   
    [Range(0f,1f)]
    public float volume;
    [Range(0,3f)]
    public float pitch;
    public bool loop;
    [HideInInspector]
    public AudioSource source;
}
