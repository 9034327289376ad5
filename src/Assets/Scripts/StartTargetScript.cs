using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class StartTargetScript : MonoBehaviour
{
	/// <summary>
	/// Player units react only to the enemy tag. The retag lets each enemy be activated and given
	/// this target once.
	/// </summary>
	public Transform target; //ターゲットとなるオブジェクトのトランスフォーム

	public StartTargetScript()
	{
	}

	//毎フレーム実行
	public virtual void Update()
	{
	}

	//入った時
	public virtual void OnTriggerEnter(Collider col)
	{
		//もしタグ名がenemynullだったら
		if (col.gameObject.tag == "enemynull")
		{
			//タグ名をenemyに変更
			col.gameObject.tag = "enemy";

			//enemyBehaviourのtargetEventにターゲットのトランスフォームを格納
			col.SendMessage("targetEvent", this.target);
		}
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
