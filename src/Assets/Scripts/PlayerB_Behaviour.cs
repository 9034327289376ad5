/*
 * Works like PlayerA_Behaviour in a simpler form. Start sizes the trigger from Fld and sends the
 * stats to the "Player" and "Wall" children. Update chases an enemy inside the trigger or eases
 * back to this object's position. Its one food event doubles Attack and does not touch Level.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class PlayerB_Behaviour : MonoBehaviour
{
	public int Attack;
	public int DefAttack;
	public float Speed;
	/// <summary>
	/// Level is sent to the wall as it is stored; Start does not set it, and no method here changes
	/// it.
	/// </summary>
	public int Level;
	public int Fld;

	public bool targetOn; //ターゲット(攻撃対象)の有無を判断する

	public Transform unit; //ユニットのトランスフォーム
	public Vector3 unitStart; //Unitの初期移動位置


	public Transform wall; //ユニットを防ぐ壁
    public Transform target; //ターゲットとなるオブジェクトのトランスフォーム

    public PlayerB_Behaviour()
	{
	}

	//一度だけ実行
	public virtual void Start()
	{
		//ユニットの攻撃範囲をFldで指定
		RuntimeServices.SetProperty(collider, "radius", Fld);

		//自身の子オブジェクトのユニットを探す
		unit = transform.Find("Player");

		//Unitに初期ステータス送る
		unit.SendMessage("aEvent", Attack);
		unit.SendMessage("bEvent", DefAttack);
		unit.SendMessage("sEvent", Speed);

		//自身の子オブジェクトのWallを探す
		wall = transform.Find("Wall");

		//Wallに初期ステータス送る
		wall.SendMessage("aEvent", Attack);
		wall.SendMessage("bEvent", DefAttack);
		wall.SendMessage("sEvent", Speed);
		wall.SendMessage("lEvent", Level);
		wall.SendMessage("oEvent", gameObject);
	}

	//毎フレーム実行
	public virtual void Update()
	{
		//もしターゲットありと判断したら
		if (targetOn)
		{
			//ターゲットに向かってユニットが進み、角度を調整
			unit.transform.LookAt(this.target);
			// The step is one unit per frame with no Time.deltaTime, so the approach speed follows
			// the frame rate.
			unit.transform.Translate(Vector3.forward);
			unit.transform.rotation = Quaternion.Euler(0, 180, 0);
			// Y is pinned to 1 after the step, as in PlayerA_Behaviour.
			unit.transform.position = new Vector3(unit.transform.position.x, 1, unit.transform.position.z);


			//そうでなかったら
		}
		else
		{
			//初期位置まで戻す
			unit.transform.position =
				Vector3.Lerp(unit.transform.position, transform.position, Time.deltaTime * 4);
		}

		//ターゲットがない場合
		if (target == null)
		{
			//ターゲットの有無の判断をtargetOnに代入
			targetOn = false;
		}
	}

	//範囲内に入ったらターゲット認識
	public virtual void OnTriggerStay(Collider col)
	{
		//もし入ったオブジェクトのタグ名がｅｎｅｍｙだったら
		if (col.gameObject.tag == "enemy")
		{
			//ターゲット(攻撃対象)のトランスフォームを格納
			target = col.transform;

			//ターゲットの有無の判断をtrueにする
			targetOn = true;
		}
	}

	//範囲内を出たらターゲット解除
	public virtual void OnTriggerExit(Collider col)
	{
		//もし入ったオブジェクトのタグ名がｅｎｅｍｙだったら
		if (col.gameObject.tag == "enemy")
		{
			//ターゲットの有無の判断をfalseにする
			targetOn = false;
		}
	}

	//攻撃力が上がる食べ物を食べた時の処理
	public virtual void FoodAEvent()
	{
		//攻撃力を上げる
		Attack = Attack * 2;

		//Unit、Wallに攻撃力を送る
		unit.SendMessage("aEvent", Attack);
		// Attack doubles with no cap, e.g. 10 becomes 20 and then 40, and the new value is resent
		// to both children.
		wall.SendMessage("aEvent", Attack);
	}

	//Create a runner for Main in case
	//this class is referenced in the editor
	public virtual void Main()
	{
	}
}
