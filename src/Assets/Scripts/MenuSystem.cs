using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class MenuSystem : MonoBehaviour
{
	public static GameObject Select; //選択中
	public static int stageSet; //ゲームレベル
	public int te; //ゲームレベルをint型にしたもの
	public MenuSystem()
	{
	}

	//最初に一度だけ実行
	public virtual void Start()
	{
		// GetInt returns 0 when the key is missing, so a first run starts at level 0.
		stageSet = PlayerPrefs.GetInt("StageAll");
		te = stageSet;
	}

	//毎フレーム実行
	public virtual void Update()
	{
		//カメラから画面に向かって光線を放つ
		Ray ray = default(Ray);
		// The ray reaches 100 units. Select is cleared only when nothing is hit, so hitting a
		// non-Ana object keeps the previous Select.
		RaycastHit hit = default(RaycastHit);
		ray = camera.ScreenPointToRay(Input.mousePosition);


		//光線が何か当たらいたときの処理
		if (Physics.Raycast(ray, out hit, 100))
		{
			//何かに当たったときObjのタグ名がAnaだったら
			if (hit.collider.gameObject.tag == "Ana")
			{
				//光線に当たったものをSelect自身に代入
				Select = hit.collider.gameObject;

				//もし左クリックしたら
				if (Input.GetMouseButtonDown(0))
				{
					//当たったAnaScriptスクリプトのanaEventを実行する
					hit.collider.SendMessage("anaEvent");
				}
			}
		}

		else
		{
			//SelectにNoneを返す
			Select = null;
		}
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
