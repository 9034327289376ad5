/*
 * Holds stats for this object, set by the single-value setters aEvent, bEvent, sEvent, lEvent and
 * oEvent. It shows them in a panel at its screen position while iconEvent has armed it and the
 * left button stays down. Food-tagged colliders that enter its trigger are forwarded as messages
 * to the object stored by oEvent.
 */
using System;
using UnityEngine;

[Serializable]
public class wallScript : MonoBehaviour
{
    public int Attack;
    public float DefAttack;
    public float Speed;
    public int Level;
    public GameObject Obj;
    public string AttackStar;
    public string DefAttackStar;
    public string SpeedStar;
    public string LevelStar;
    public Vector3 iPos;
    public Texture2D icon;
    public bool iconFlg;
    public bool iconOn;
    
    public virtual void Start()
    {
        // The screen position is captured once, so the panel stays where it is if this object or
        // the camera moves later.
        iPos = Camera.main.WorldToScreenPoint(transform.position);
    }
    
    public virtual void Update()
    {
        // Any frame without the left button held clears iconOn, so iconEvent must arrive again
        // before the panel can show.
        if (((iconOn == true) && Input.GetMouseButton(0)))
        {
            iconFlg = true;
        }
        else
        {
            iconOn = false;
            iconFlg = false;
        }
    }
    
    public virtual void aEvent(int a)
    {
        Attack = a;
    }
    
    public virtual void bEvent(float b)
    {
        DefAttack = b;
    }
    
    public virtual void sEvent(float c)
    {
        Speed = c;
    }
    
    public virtual void lEvent(int l)
    {
        Level = l;
    }
    
    public virtual void oEvent(GameObject o)
    {
        Obj = o;
    }
    
    public virtual void iconEvent()
    {
        iconOn = true;
    }
    
    public virtual void OnGUI()
    {
        if ((iconFlg == true))
        {
            // GUI y runs down from the top while screen points run up, so the top edge is
            // Screen.height minus iPos.y: 600 and 200 give 400. The labels below stack every 20
            // pixels over the icon.
            GUI.DrawTexture(new Rect(iPos.x, (Screen.height - iPos.y), 128, 128), icon);
            GUI.Label(new Rect(iPos.x, (Screen.height - iPos.y), 128, 20), ("攻撃力 : " + Attack));
            GUI.Label(new Rect(iPos.x, ((Screen.height - iPos.y) + 20), 128, 20), ("防御破壊 : " + DefAttack));
            GUI.Label(new Rect(iPos.x, ((Screen.height - iPos.y) + 40), 128, 20), (("攻撃速度 : " + Speed) + "秒"));
            GUI.Label(new Rect(iPos.x, ((Screen.height - iPos.y) + 60), 128, 20), ("レベル : " + Level));
        }
    }
    
    public virtual void OnTriggerEnter(Collider col)
    {
        if ((col.gameObject.tag == "FoodA"))
        {
            Obj.SendMessage("FoodAEvent");
        }
        if ((col.gameObject.tag == "FoodB"))
        {
            Obj.SendMessage("FoodBEvent");
        }
        if ((col.gameObject.tag == "FoodC"))
        {
            Obj.SendMessage("FoodCEvent");
        }
    }
    
    public virtual void Main()
    {
    }
}
