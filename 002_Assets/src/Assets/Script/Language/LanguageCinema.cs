/*
 * Has only empty Start and Update callbacks, so attaching it changes nothing.
 */
using UnityEngine;

public class LanguageCinema : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
