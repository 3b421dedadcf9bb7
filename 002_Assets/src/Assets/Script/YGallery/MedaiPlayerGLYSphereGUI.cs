/*
 * Streams GData.GLYSoundURL through the assigned MediaPlayerCtrl at GData.AllVolume; Mvolume
 * pauses at volume 0 and plays otherwise, then applies the volume.
 */
using UnityEngine;

public class MedaiPlayerGLYSphereGUI : MonoBehaviour 
{
    public MediaPlayerCtrl scrMedia;

    void Start () 
    {
        scrMedia.Load(GData.GLYSoundURL);
        scrMedia.SetVolume(GData.AllVolume);
	}

    void Mvolume(float myVolume)
    {
        if (myVolume == 0.0f)
        {
            scrMedia.Pause();
        }
        else
        {
            scrMedia.Play();
        }

        scrMedia.SetVolume(myVolume);
    }
}
