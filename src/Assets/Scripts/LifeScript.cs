using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class LifeScript : MonoBehaviour
{
	//ロードした体力の格納
	public float life;

	public LifeScript()
	{
	}

	//毎フレーム実行
	public virtual void Update()
	{
		//ゲームロードした体力
		this.life = SystemScript.MainLife;

		//体力バーを表示
		float displayBar = life / 10;
		// Width is MainLife/10, reread every frame; e.g. life 5 gives x scale 0.5 and life 10
		// gives 1.
		transform.localScale = new Vector3(displayBar, transform.localScale.y, transform.localScale.z);
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
