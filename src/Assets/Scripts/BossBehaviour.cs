/*
 * Moves a boss toward its target each frame and applies hits: DefEvent lowers its defence, and
 * damageEvent divides the incoming attack by the remaining defence before taking it from Life.
 * Both events rescale the LifePV and DefPV children that Start finds, so Start must run first.
 * Touching an "end" collider sets SystemScript.MainLife to 0, and dying adds Exp and hitScore to
 * SystemScript totals and spawns the ending object.
 */
using Boo.Lang.Runtime;
using UnityEngine;

//ボスの挙動
[System.Serializable]
public class BossBehaviour : MonoBehaviour
{
	//体力
	public float Life;
	public float LifeMax;

	//防御力
	public float Def;
	public float DefMax;

	//速度
	public float Speed;

	//攻撃力
	public int damage;
	public float DefDamage;

	//経験値
	public int Exp;
	public int hitScore;

	//体力ゲージ表示値算出用
	public float LifeBar;
	public float DefBar;

	public Transform target; //ターゲットとなるオブジェクトのトランスフォーム

	public GameObject DamageInt; //被ダメージ時に出力する数字
	public Transform LifePV;
	public Transform DefPV;

	public GameObject ending; //死亡時に出力するオブジェクト

	public BossBehaviour()
	{
	}

	//一回だけ実行
	public virtual void Start()
	{
		LifePV = transform.Find("LifePV");
		DefPV = transform.Find("DefPV");
		// The bar's x scale is Def/30*2, so a DefMax of 15 gives a width of 1; DefEvent redraws it
		// the same way from the current Def.
		DefPV.transform.localScale = new Vector3(DefMax / 30 * 2, DefPV.transform.localScale.y, DefPV.transform.localScale.z);
	}

	public virtual void Update()
	{
		transform.LookAt(this.target);
		// After stepping along the LookAt direction, rotation is reset to 180 degrees on y so the
		// model keeps a fixed facing.
		transform.Translate(Vector3.forward * this.Speed * Time.deltaTime * 8);
		transform.rotation = Quaternion.Euler(0, 180, 0);
	}

	//ターゲットの設定
	public virtual void targetEvent(Transform a)
	{
		this.target = a;
	}

	//立ち位置に入った時
	public virtual void OnTriggerEnter(Collider col)
	{
		//もし、スタート地点に入ったときの処理
		if (col.gameObject.tag == "startTarget")
		{
		}

		//もし、立ち位置に到達した場合
		if (col.gameObject.tag == "end")
		{
			SystemScript.MainLife = 0;
			Object.Destroy(gameObject);
		}
	}

	//防御力を減らす処理
	public virtual void DefEvent(float b)
	{
		//被ダメージ量を決める
		DefDamage = b;

		//0より大きいとき
		if (Def >= 1)
		{
			//防御力を減らす
			Def -= DefDamage;

			//0より小さいとき
			if (Def <= 1)
			{
                // After a hit Def stops at 1, so Def 3 hit by 5 becomes 1 rather than -2, and
                // damageEvent's divisor stays at 1.
                Def = 1;
			}

			//体力バー表示のために計算
			DefBar = Def / 30;

			//体力バー表示
			DefPV.transform.localScale = new Vector3(DefBar * 2, DefPV.transform.localScale.y, DefPV.transform.localScale.z);
		}
	}

	//HPを減らす処理
	public virtual void damageEvent(int a)
	{
		//与ダメージ量を防御力で割ってダメージを算出
		damage = (int) (a / Def);

		//体力を減少
		Life -= damage;

		//0以下のとき
		if (Life <= 0)
		{
			//経験値とスコアを加算
			SystemScript.Point = SystemScript.Point + Exp;
			SystemScript.Score = SystemScript.Score + hitScore;
			Object.Instantiate(ending, transform.position, transform.rotation);
			Object.Destroy(gameObject);
		}

		//体力バー表示のために計算
		LifeBar = Life / LifeMax;

		//ダメージ表示用のオブジェクト
		GameObject damageObj;


		//体力バー表示
		LifePV.transform.localScale = new Vector3(LifeBar * 2, LifePV.transform.localScale.y, LifePV.transform.localScale.z);

		//ダメージ表示用のオブジェクト生成
		damageObj =
			(GameObject) Object.Instantiate(DamageInt, transform.position, transform.rotation);

		//設定したdamageBehaviourのDamageFlgイベントを実行
		damageObj.SendMessage("DamageFlg", this.damage);
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
