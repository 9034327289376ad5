/*
 * Each frame, pressing the Space key loads the scene named menu, leaving this screen.
 */
using System;
using UnityEngine;

[Serializable]
public class EndingScript : MonoBehaviour
{
    public virtual void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            Application.LoadLevel("menu");
        }
    }
    
    public virtual void Main()
    {
    }
}
