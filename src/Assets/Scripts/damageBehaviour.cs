/*
 * Shows a damage number that keeps its world spawn point and re-projects it to viewport space each
 * frame. The number drifts upward and is destroyed 0.5 seconds after DamageFlg sets its value.
 */
using System;
using UnityEngine;

[Serializable]
public class damageBehaviour : MonoBehaviour
{
    public Vector2 pos;
    public Vector3 spos;
    public int MobDamage;
    public int flg;
    public float PosMove;
    
    public virtual void Start()
    {
        pos = Camera.main.WorldToViewportPoint(transform.position);
        spos = transform.position;
        PosMove = Time.deltaTime;
    }
    
    public virtual void Update()
    {
        pos = Camera.main.WorldToViewportPoint(spos);
        // The rise grows per frame, not per second: 100 frames add 0.1 to PosMove and lift the
        // label a further 0.01 viewport units.
        PosMove = (PosMove + 0.001f);
        transform.position = new Vector3(pos.x, pos.y + 0.1f + (0.1f * PosMove), transform.position.z);
        if ((flg == 1))
        {
            transform.gameObject.guiText.text = string.Empty + MobDamage;
        }
    }
    
    public virtual System.Collections.IEnumerator DamageFlg(int a)
    {
        MobDamage = a;
        flg = 1;
        yield return new WaitForSeconds(0.5f);
        UnityEngine.Object.Destroy(transform.gameObject);
    }
    
    public virtual void Main()
    {
    }
}
