using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

//防御時の出力物挙動
[System.Serializable]
public class DoubleBehaviour : MonoBehaviour
{
	public DoubleBehaviour()
	{
	}

	//一度だけ実行される
	public virtual void Start()
	{
		// The effect object lives only 0.1 seconds, then desEvent destroys it.
		StartCoroutine_Auto(desEvent());
	}

	//毎フレーム実行される
	public virtual void Update()
	{
	}

	/// <summary>
	/// 0,1秒後にEffect物が死ぬメソッド
	/// </summary>
	public virtual IEnumerator desEvent()
	{
		//0.1秒待機
		yield return
			new WaitForSeconds(0.1f);

        //0.1秒待機後、Effect物消滅
        Object.Destroy(gameObject);
	}

	//防御時の出力物が相手とぶつかった時の処理
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "enemy")
		{
		}
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
