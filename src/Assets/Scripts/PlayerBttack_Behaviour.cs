using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

//範囲攻撃の挙動
[System.Serializable]
public class PlayerBttack_Behaviour : MonoBehaviour
{
	/// <summary>
	/// Area attack. On contact the radius widens to 1.8 for 0.1 seconds, then the collider is off
	/// for Speed seconds.
	/// </summary>
	public int Attack; //攻撃力
	public float DefAttack; //防御力を減らす値
	public float Speed; //攻撃速度

	//複数接触していても1回のみダメージを与えるための変数
	public bool flg;
	public GameObject Sound; //攻撃モーション、エフェクト用のObj

	/// <summary>
	/// flg starts true so the first contact plays the effect.
	/// </summary>
	public PlayerBttack_Behaviour()
	{
		//一度だけ攻撃できるようにその判定変数を真にしている
		flg = true;
	}

	// 毎フレーム実行
	public virtual void Update()
	{
	}

	//攻撃力を格納する
	public virtual void aEvent(int a)
	{
		Attack = a;
	}

	//防御力を減らす値を格納する
	public virtual void bEvent(float b)
	{
		//数値が大きすぎるので、少しでも減らせるように100で割っている
		this.DefAttack = b / 100;
	}

	//攻撃速度を格納する
	public virtual void sEvent(float c)
	{
		Speed = c;
	}

	//攻撃範囲内に入ったときの処理
	public virtual void OnTriggerEnter(Collider col)
	{
		//もし入ったオブジェクトのタグ名がｅｎｅｍｙだったら
		if (col.gameObject.tag == "enemy")
		{
            //攻撃範囲を広げる
            RuntimeServices.SetProperty(collider, "radius", 1.8f);

			//0.1秒経過で当たり判定をなくす
			StartCoroutine_Auto(colEvent());

			//もし接触している場合は下記の演出を一回だけ出力
			if (flg)
			{
				//自身が攻撃した時のエフェクト出力
				Object.Instantiate(Sound, transform.position, transform.rotation);
			}

			//True、Falseの切り替えを行うメソッドの呼び出し
			StartCoroutine_Auto(flgEvent());

			//enemyBehaviourのDefEventに防御力を減らす値を格納
			col.SendMessage("DefEvent", DefAttack);

			//enemyBehaviourのdamageEventにダメージ値を格納
			col.SendMessage("damageEvent", Attack);
		}
	}

	//攻撃を遅らせるメソッド
	public virtual IEnumerator colEvent()
	{
		// Timeline: with Speed 1, the collider turns back on 1.1 seconds after contact, with
		// radius 0.5.
		yield return
			new WaitForSeconds(0.1f);

        //元の攻撃範囲に戻す
        RuntimeServices.SetProperty(collider, "radius", 0.5f);

        //当たり判定をなくす
        collider.enabled = false;

		//Speed秒間隔で攻撃
		yield return
			new WaitForSeconds(this.Speed);

		//当たり判定をONに戻す
		collider.enabled = true;
	}

	//一度だけ攻撃できるように何秒たったか管理するメソッド
	public virtual IEnumerator flgEvent()
	{
		//一度だけ攻撃できるようにその判定変数を偽にしている
		this.flg = false;
		// The effect is suppressed for 0.5 seconds after any contact. Damage is still sent on
		// every contact.
		yield return
			new WaitForSeconds(0.5f);

		//一度だけ攻撃できるようにその判定変数を真にしている
		this.flg = true;
	}

	//Create a runner for Main in case
	//this class is referenced in the editor
	public virtual void Main()
	{
	}
}
