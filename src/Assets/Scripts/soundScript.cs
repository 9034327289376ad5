/*
 * Counts sounds started in the last 0.3 seconds in SystemScript.soundInt. A new sound is muted
 * when Se is false or it raises the count to 30. The object is destroyed 1.8 seconds after
 * starting.
 */
using System;
using UnityEngine;

[Serializable]
public class soundScript : MonoBehaviour
{
    public virtual void Start()
    {
        StartCoroutine_Auto(desEvent());
        SystemScript.soundInt = checked((SystemScript.soundInt + 1));
        if (((SystemScript.Se == false) || (SystemScript.soundInt >= 30)))
        {
            audio.mute = true;
        }
    }
    
    public virtual void Update()
    {
    }
    
    public virtual System.Collections.IEnumerator desEvent()
    {
        yield return new WaitForSeconds(0.3f);
        SystemScript.soundInt = checked((SystemScript.soundInt - 1));
        yield return new WaitForSeconds(1.5f);
        UnityEngine.Object.Destroy(transform.gameObject);
    }
    
    public virtual void Main()
    {
    }
}
