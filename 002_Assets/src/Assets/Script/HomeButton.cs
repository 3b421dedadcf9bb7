/*
 * Counts how long the Cursor-tagged collider stays in this trigger and, after 0.8 s, logs a
 * message and resets, giving one log per hover; leaving early cancels the count.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour 
{
    int counter;

    float timelimit;
    float looktime;
    bool islookbutton;

	void Start () 
    {
        counter = 0;

        timelimit = 0.8f;

        looktime = 0.0f;
        islookbutton = false;
	}
	

	void Update ()
    {
        if (islookbutton == true)
        {
            looktime += Time.deltaTime;

            // counter appears only in the log lines, numbering each completed dwell.
            if (looktime >= timelimit)
            {
                Debug.Log("H_B__Go " + counter);
                counter = counter + 1;
                looktime = 0.0f;
                islookbutton = false;
            }
        }
	}

    void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.tag == "Cursor")
        {
            Debug.Log("H_B__Enter " + counter);
            islookbutton = true;
        }
    }

    void OnTriggerExit(Collider other) 
    {
        if(other.gameObject.tag == "Cursor")
        {
            Debug.Log("H_B__Exit " + counter);
            looktime = 0.0f;
            islookbutton = false;
        }
    }
}
