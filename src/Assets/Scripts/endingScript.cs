/*
 * At start, finds the scene object named Main and sends it endingEvent once; Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class endingScript : MonoBehaviour
{
    public GameObject target;
    
    public virtual void Start()
    {
        target = GameObject.Find("Main");
        endEvent();
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void endEvent()
    {
        target.SendMessage("endingEvent");
    }
    
    public virtual void Main()
    {
    }
}
