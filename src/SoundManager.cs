/*
 * Pauses all audio in Awake; picking up Oidos unpauses it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    void Awake(){
        AudioListener.pause = true;
    }

}
