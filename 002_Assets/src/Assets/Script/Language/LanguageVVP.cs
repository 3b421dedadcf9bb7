/*
 * Has only empty Start and Update callbacks, so attaching it changes nothing.
 */
using UnityEngine;

public class LanguageVVP : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
