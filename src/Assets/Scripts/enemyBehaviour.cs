/*
 * Moves one enemy toward a Transform handed in by targetEvent. DefEvent lowers its defence and
 * damageEvent lowers its life, and the child bars LifePV and DefPV are rescaled to match. When
 * life runs out, the enemy adds its rewards to the shared Point and Score and destroys itself.
 * Touching a collider tagged end instead costs one MainLife.
 */
using System;
using UnityEngine;

[Serializable]
public class enemyBehaviour : MonoBehaviour
{
    public float Life;
    public float LifeMax;
    public float Def;
    public float DefMax;
    public float Speed;
    public int damage;
    public float DefDamage;
    public int Exp;
    public int hitScore;
    public float LifeBar;
    public float DefBar;
    public Transform target;
    public GameObject DamageInt;
    public Transform LifePV;
    public Transform DefPV;
    
    public virtual void Start()
    {
        LifePV = transform.Find("LifePV");
        DefPV = transform.Find("DefPV");
        // The defence bar width is DefMax over 30: DefMax 30 gives full width 1, and DefMax 15
        // gives 0.5.
        DefPV.transform.localScale = new Vector3((DefMax / 30), DefPV.transform.localScale.y, DefPV.transform.localScale.z);
    }
    
    public virtual void Update()
    {
        transform.LookAt(target);
        // LookAt aims the forward axis at the target so that Translate moves toward it. The
        // rotation is then reset to a fixed 180-degree yaw for display.
        transform.Translate((Vector3.forward * Speed * Time.deltaTime * 8));
        transform.rotation = Quaternion.Euler(0, 180, 0);
    }
    
    public virtual void targetEvent(Transform a)
    {
        target = a;
    }
    
    public virtual void OnTriggerEnter(Collider col)
    {
        if ((col.gameObject.tag == "startTarget"))
        {
        }
        else
        {
            if ((col.gameObject.tag == "end"))
            {
                SystemScript.MainLife = checked((SystemScript.MainLife - 1));
                UnityEngine.Object.Destroy(transform.gameObject);
            }
        }
    }
    
    public virtual void DefEvent(float b)
    {
        DefDamage = b;
        // A reduction only happens while Def is at least 1, and Def is floored at 1. After any
        // reduction, damageEvent therefore divides by 1 or more.
        if ((Def >= 1))
        {
            Def = (Def - DefDamage);
            if ((Def <= 1))
            {
                Def = 1;
            }
            DefBar = (Def / 30);
            DefPV.transform.localScale = new Vector3(DefBar, DefPV.transform.localScale.y, DefPV.transform.localScale.z);
        }
    }
    
    public virtual void damageEvent(int a)
    {
        // Incoming damage is divided by Def and truncated: a = 25 with Def 4 deals 6.
        damage = checked(((int)((a / Def))));
        Life = (Life - damage);
        if ((Life <= 0))
        {
            SystemScript.Point = checked((SystemScript.Point + Exp));
            SystemScript.Score = checked((SystemScript.Score + hitScore));
            // Destroy is deferred, so the bar update and the damage label below still run on the
            // killing hit.
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        LifeBar = (Life / LifeMax);
        LifePV.transform.localScale = new Vector3(LifeBar, LifePV.transform.localScale.y, LifePV.transform.localScale.z);
        GameObject damageObj;
        damageObj = ((GameObject)(UnityEngine.Object.Instantiate(DamageInt, transform.position, transform.rotation)));
        damageObj.SendMessage("DamageFlg", damage);
    }
    
    public virtual void Main()
    {
    }
}
