/*
 * Passes the assigned target Transform through targetEvent to any collider tagged enemy that
 * enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class targetScript : MonoBehaviour
{
    public Transform target;
    
    public virtual void Update()
    {
    }
    
    public virtual void OnTriggerEnter(Collider col)
    {
        if ((col.gameObject.tag == "enemy"))
        {
            col.SendMessage("targetEvent", target);
        }
    }
    
    public virtual void Main()
    {
    }
}
