/*
 * Has only empty Start and Update callbacks, so attaching it changes nothing.
 */
using UnityEngine;

public class LanguageCL : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
