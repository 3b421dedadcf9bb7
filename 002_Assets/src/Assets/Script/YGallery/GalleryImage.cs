/*
 * Loads gallery images from GData.GLYURL onto three spheres found by the names Sphere0, Sphere1
 * and Sphere2. FirstLoadImg fills all three. LoadImg fills one sphere, chosen through the public
 * static targetImage and targetSphere fields, which are read when it runs.
 */
using UnityEngine;
using System.Collections;

public class GalleryImage : MonoBehaviour 
{
    public static int targetImage;
    public static int targetSphere;

    int i;
    Texture2D img;
    Renderer rend;
    public static GameObject[] GallerySphere;

	void Start () 
    {
        GallerySphere = new GameObject[3];

        for (i = 0; i < 3; i++)
        {
            GallerySphere[i] = GameObject.Find("Sphere" + i);
        }  
	}

    IEnumerator LoadImg()
    {
        WWW imgLink = new WWW(GData.GLYURL[targetImage]);
        yield return imgLink;

        img = imgLink.texture;

        rend = GallerySphere[targetSphere].GetComponent<Renderer>();
        rend.material.SetTexture(0, img);
        rend.material.mainTexture = img;
    }

    /// <summary>
    /// Downloads run one after another, each yield waiting for its request; with 5 photos, spheres
    /// 1, 2 and 0 get images 0, 1 and 4, and with 1 photo only sphere 1 is filled.
    /// </summary>
    IEnumerator FirstLoadImg()
    {
        WWW imgLink1 = new WWW(GData.GLYURL[0]);
        yield return imgLink1;

        img = imgLink1.texture;

        rend = GallerySphere[1].GetComponent<Renderer>();
        rend.material.SetTexture(0, img);
        rend.material.mainTexture = img;

        if (GData.PhotoCount != 1)
        {
            WWW imgLink2 = new WWW(GData.GLYURL[1]);
            yield return imgLink2;

            img = imgLink2.texture;

            rend = GallerySphere[2].GetComponent<Renderer>();
            rend.material.SetTexture(0, img);
            rend.material.mainTexture = img;

            WWW imgLink0 = new WWW(GData.GLYURL[GData.PhotoCount - 1]);
            yield return imgLink0;

            img = imgLink0.texture;

            rend = GallerySphere[0].GetComponent<Renderer>();
            rend.material.SetTexture(0, img);
            rend.material.mainTexture = img;
        }
    }
}
