using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class PlayerB_Behaviour : MonoBehaviour
{
	public int Attack;
	public int DefAttack;
	public float Speed;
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
		RuntimeServices.SetProperty((object) ((Component) this).collider, "radius", (object) Fld);

		//自身の子オブジェクトのユニットを探す
		unit = ((Component) this).transform.Find("Player");

		//Unitに初期ステータス送る
		((Component) unit).SendMessage("aEvent", (object) Attack);
		((Component) unit).SendMessage("bEvent", (object) DefAttack);
		((Component) unit).SendMessage("sEvent", (object) Speed);

		//自身の子オブジェクトのWallを探す
		wall = ((Component) this).transform.Find("Wall");

		//Wallに初期ステータス送る
		((Component) wall).SendMessage("aEvent", (object) Attack);
		((Component) wall).SendMessage("bEvent", (object) DefAttack);
		((Component) wall).SendMessage("sEvent", (object) Speed);
		((Component) wall).SendMessage("lEvent", (object) Level);
		((Component) wall).SendMessage("oEvent", (object) ((Component) this).gameObject);
	}

	//毎フレーム実行
	public virtual void Update()
	{
		//もしターゲットありと判断したら
		if (targetOn)
		{
			//ターゲットに向かってユニットが進み、角度を調整
			((Component) unit).transform.LookAt(this.target);
			((Component) unit).transform.Translate(Vector3.forward);
			((Component) unit).transform.rotation = Quaternion.Euler(0, 180, 0);
            int num = 1;
            Vector3 position = ((Component)unit).transform.position;
            Vector3 vector3;
            vector3.x = position.x;
            vector3.y = (float)num;
            vector3.z = position.z;
            Vector3 vector2;
			((Component) unit).transform.position = vector2 = vector3;


			//そうでなかったら
		}
		else
		{
			//初期位置まで戻す
			((Component) unit).transform.position =
				Vector3.Lerp(((Component) unit).transform.position, ((Component) this).transform.position, Time.deltaTime * 4);
		}

		//ターゲットがない場合
		if (target == (Object) null)
		{
			//ターゲットの有無の判断をtargetOnに代入
			targetOn = (bool) false;
		}
	}

	//範囲内に入ったらターゲット認識
	public virtual void OnTriggerStay(Collider col)
	{
		//もし入ったオブジェクトのタグ名がｅｎｅｍｙだったら
		if (((Component) col).gameObject.tag == "enemy")
		{
			//ターゲット(攻撃対象)のトランスフォームを格納
			target = ((Component) col).transform;

			//ターゲットの有無の判断をtrueにする
			targetOn = (bool) true;
		}
	}

	//範囲内を出たらターゲット解除
	public virtual void OnTriggerExit(Collider col)
	{
		//もし入ったオブジェクトのタグ名がｅｎｅｍｙだったら
		if (((Component) col).gameObject.tag == "enemy")
		{
			//ターゲットの有無の判断をfalseにする
			targetOn = (bool) false;
		}
	}

	//攻撃力が上がる食べ物を食べた時の処理
	public virtual void FoodAEvent()
	{
		//攻撃力を上げる
		Attack = (int) (Attack * 2);

		//Unit、Wallに攻撃力を送る
		((Component) unit).SendMessage("aEvent", (object) Attack);
		((Component) wall).SendMessage("aEvent", (object) Attack);
	}

	//Create a runner for Main in case
	//this class is referenced in the editor
	public virtual void Main()
	{
	}
}
