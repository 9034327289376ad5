using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Hitbox on the unit. On touching an enemy it disables itself, then sends DefEvent before
/// damageEvent so the lowered defence counts in the same hit.
/// </summary>
[System.Serializable]
public class PlayerAttack_Behaviour : MonoBehaviour
{
	public int Attack; //攻撃力
	public float DefAttack; //防御力を減らす値
	public float Speed; //攻撃速度
	public GameObject Sound; //攻撃モーション、エフェクト用のObj
	public PlayerAttack_Behaviour()
	{
	}

	//毎フレーム実行
	public virtual void Update()
	{
	}

	//攻撃力を格納する
	public virtual void aEvent(int a)
	{
		// Set by the owner through SendMessage at start and after food events.
		this.Attack = a;
	}

	//防御力を減らす値を格納する
	public virtual void bEvent(float b)
	{
		this.DefAttack = b;
	}

	//攻撃速度を格納する
	public virtual void sEvent(float c)
	{
		this.Speed = c;
	}

	//攻撃範囲内に入ったときの処理
	public virtual void OnTriggerEnter(Collider col)
	{
		//もし入ったオブジェクトのタグ名がｅｎｅｍｙだったら
		if (col.gameObject.tag == "enemy")
		{
			//当たり判定を無くす
			collider.enabled = false;

			//次の攻撃まで待機
			StartCoroutine_Auto(colEvent());

			//自身が攻撃した時のエフェクト出力
			Object.Instantiate(Sound, transform.position, transform.rotation);

			//enemyBehaviourのDefEventに防御力を減らす値を格納
			col.SendMessage("DefEvent", this.DefAttack);

			//enemyBehaviourのdamageEventにダメージ値を格納
			col.SendMessage("damageEvent", this.Attack);
		}
	}

	//Speedだけ攻撃を待ってから攻撃の当たり判定をつける
	public virtual IEnumerator colEvent()
	{
		// Speed is the cooldown in seconds before the hitbox can hit again.
		yield return
			new WaitForSeconds(this.Speed);
		collider.enabled = true;
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
