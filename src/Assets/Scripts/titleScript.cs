/*
 * On a left click, a collider tagged Start loads menu and one tagged End quits the application.
 */
using System;
using UnityEngine;

[Serializable]
public class titleScript : MonoBehaviour
{
    public virtual void Update()
    {
        Ray ray = new Ray();
        RaycastHit hit = new RaycastHit();
        ray = transform.gameObject.camera.ScreenPointToRay(Input.mousePosition);
        // The ray reaches only 100 units, and the hit counts only on the frame the button is
        // pressed.
        if ((Physics.Raycast(ray, out hit, 100) && Input.GetMouseButtonDown(0)))
        {
            if ((hit.collider.gameObject.tag == "Start"))
            {
                Application.LoadLevel("menu");
            }
            if ((hit.collider.gameObject.tag == "End"))
            {
                Application.Quit();
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
