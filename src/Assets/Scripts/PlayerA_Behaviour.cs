/*
 * Runs one player unit group. Start sets the trigger radius from Fld, finds the children "Player"
 * and "Wall" and sends them the stats by SendMessage. The Food events then raise Level and one
 * stat and resend them, so they rely on Start having found both children. While an enemy is inside
 * the trigger, Update walks the Player child toward it; otherwise that child eases back to this
 * object's position.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class PlayerA_Behaviour : MonoBehaviour
{
	public int Attack;
	public float DefAttack;
	public float Speed;
	public int SpeedInt;
	public int Level;
	/// <summary>
	/// Becomes the trigger collider's radius in Start, which sets how far away an enemy is picked
	/// up.
	/// </summary>
	public int Fld;

	public bool targetOn; //ターゲット(攻撃対象)の有無を判断する

	public Transform unit; //ユニットのトランスフォーム
	public Vector3 unitStart; //Unitの初期移動位置


	public Transform wall; //ユニットを防ぐ壁
    /// <summary>
    /// Holds the last enemy seen in the trigger. Once that enemy is destroyed, Unity's null check
    /// on it is true, and Update then clears targetOn.
    /// </summary>
    public Transform target; //ターゲットとなるオブジェクトのトランスフォーム

	public PlayerA_Behaviour()
	{
	}

	//一度だけ実行
	public virtual void Start()
	{
		//UnitLevelの初期値は1
		Level = 1;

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
			unit.transform.Translate(Vector3.forward * Time.deltaTime * 30);
			unit.transform.rotation = Quaternion.Euler(0, 180, 0);
			// Y is pinned to 1 because the forward step follows LookAt and would otherwise climb
			// or sink toward a target at another height.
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
		//レベル事態を上げる
		Level = Level + 1;


		//攻撃力を毎回1.5倍かけるように設定
		//Attackが100以下のとき
		if (Attack <= 100)
		{
			//Attackを1.5倍する
			Attack = (int) (Attack * 1.5f);


			//Attackが300以下
		}
		else if (Attack > 100 && Attack <= 300)
		{
			//Attackを1.3倍する
			Attack = (int) (Attack * 1.3f);


			//Attackが500以下
		}
		else if (Attack > 300 && Attack <= 500)
		{
			//Attackを1.2倍する
			Attack = (int) (Attack * 1.2f);


			//Attackが800以下
		}
		else if (Attack > 500 && Attack <= 800)
		{
			//Attackを1.1倍する
			Attack = (int) (Attack * 1.1f);


			//Attackが5000以下
		}
		else if (Attack > 800 && Attack <= 5000)
		{
			//Attackを1.05倍する
			Attack = (int) (Attack * 1.05f);
		}

		//Unitに初期ステータス送る
		unit.SendMessage("aEvent", Attack);

		//Wallに初期ステータス送る
		wall.SendMessage("aEvent", Attack);
		// Level is resent even when Attack is above 5000 and the tiers leave it unchanged. Below
		// that, Attack grows by a factor that shrinks as it rises and is truncated to int, e.g. 10
		// becomes 15, then 22.
		wall.SendMessage("lEvent", Level);
	}

	//攻撃速度が早くなる食べ物を食べた時の処理
	public virtual void FoodBEvent()
	{
		//レベル事態を上げる
		Level = Level + 1;

        
        //もしSpeedが0.2以上の場合
        if (Speed >= 0.2f)
        {
            //僅かながら早くする
            Speed = Speed * 10 - 1f;
            // The subtraction is done in tenths: Speed 0.5 becomes 4, SpeedInt takes the ceiling
            // 4, and Speed ends at 0.4. Once Speed is below 0.2 it no longer changes.
            SpeedInt = (int)Mathf.Ceil(Speed);
            Speed = Speed / 10;
		}

		//Unitに初期ステータス送る
		unit.SendMessage("sEvent", Speed);

		//Wallに初期ステータス送る
		wall.SendMessage("sEvent", Speed);
		wall.SendMessage("lEvent", Level);
	}

	//防御力が上がる食べ物を食べた時の処理
	public virtual void FoodCEvent()
	{
		//レベル事態を上げる
		Level = Level + 1;


		//防御力を上げる
		DefAttack = DefAttack * 1.5f;

		//Unitに初期ステータス送る
		unit.SendMessage("bEvent", DefAttack);

		//Wallに初期ステータス送る
		wall.SendMessage("bEvent", DefAttack);
		wall.SendMessage("lEvent", Level);
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
