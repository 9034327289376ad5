/*
 * Enables this renderer once SystemScript.MainLife is zero or less; nothing here disables it
 * again.
 */
using System;
using UnityEngine;

[Serializable]
public class testScript : MonoBehaviour
{
    public virtual void Update()
    {
        if ((SystemScript.MainLife <= 0))
        {
            transform.renderer.enabled = true;
        }
    }
    
    public virtual void Main()
    {
    }
}
