/*
 * Drives one stage button on the menu. Start loads its saved score and perfect values from
 * PlayerPrefs. Update opens it according to MenuSystem.stageSet and picks its texture, and
 * anaEvent, sent by MenuSystem on a click, loads the stage's scene if the button is open. Stage
 * numbers 1–5, 11–15 and 21–25 map by their tens digit to key letters A, B and C and to scene
 * names of one, two or three letters.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class anaScript : MonoBehaviour
{
	public Texture2D a; //通常
	public Texture2D b; //マウスオーバー時
	public Texture2D c; //封印
	/// <summary>
	/// Any number outside those fifteen loads no saved values, and a click on it does nothing.
	/// </summary>
	public int stage; //ステージ番号
	public bool flg; //封印フラグ
	/// <summary>
	/// PlayerPrefs.GetInt gives 0 for a missing key, so an unplayed stage reads 0 here and in
	/// perfect.
	/// </summary>
	public int score;
	public int perfect;
	public anaScript()
	{
	}

	//一度だけ実行
	public virtual void Start()
	{
		//自身のステージ番号格納
		int num = stage;

		//自身のステージ番号によってステージ情報取得
		if (num == 1) 
		{
			// Each key pairs the letter with the units digit, e.g. stage 12 reads scoreB2 and
			// perfectB2.
			score = PlayerPrefs.GetInt("scoreA1");
			perfect = PlayerPrefs.GetInt("perfectA1");
		}
		else if (num == 2) 
		{
			score = PlayerPrefs.GetInt("scoreA2");
			perfect = PlayerPrefs.GetInt("perfectA2");
		}
		else if (num == 3) 
		{
			score = PlayerPrefs.GetInt("scoreA3");
			perfect = PlayerPrefs.GetInt("perfectA3");
		}
		else if (num == 4) 
		{
			score = PlayerPrefs.GetInt("scoreA4");
			perfect = PlayerPrefs.GetInt("perfectA4");
		}
		else if (num == 5) 
		{
			score = PlayerPrefs.GetInt("scoreA5");
			perfect = PlayerPrefs.GetInt("perfectA5");
		}
		else if (num == 11) 
		{
			score = PlayerPrefs.GetInt("scoreB1");
			perfect = PlayerPrefs.GetInt("perfectB1");
		}
		else if (num == 12) 
		{
			score = PlayerPrefs.GetInt("scoreB2");
			perfect = PlayerPrefs.GetInt("perfectB2");
		}
		else if (num == 13) 
		{
			score = PlayerPrefs.GetInt("scoreB3");
			perfect = PlayerPrefs.GetInt("perfectB3");
		}
		else if (num == 14) 
		{
			score = PlayerPrefs.GetInt("scoreB4");
			perfect = PlayerPrefs.GetInt("perfectB4");
		}
		else if (num == 15) 
		{
			score = PlayerPrefs.GetInt("scoreB5");
			perfect = PlayerPrefs.GetInt("perfectB5");
		}
		else if (num == 21) 
		{
			score = PlayerPrefs.GetInt("scoreC1");
			perfect = PlayerPrefs.GetInt("perfectC1");
		}
		else if (num == 22) 
		{
			score = PlayerPrefs.GetInt("scoreC2");
			perfect = PlayerPrefs.GetInt("perfectC2");
		}
		else if (num == 23) 
		{
			score = PlayerPrefs.GetInt("scoreC3");
			perfect = PlayerPrefs.GetInt("perfectC3");
		}
		else if (num == 24) 
		{
			score = PlayerPrefs.GetInt("scoreC4");
			perfect = PlayerPrefs.GetInt("perfectC4");
		}
		else if (num == 25) 
		{
			score = PlayerPrefs.GetInt("scoreC5");
			perfect = PlayerPrefs.GetInt("perfectC5");
		}
	}

	/// <summary>
	/// flgEvent runs first so the texture reflects this frame's stageSet: hovered and open shows b,
	/// closed shows c, and open but not hovered shows a.
	/// </summary>
	public virtual void Update()
	{
		//封印するか判断する
		flgEvent();

		//画像切り替え
		//もしマウスがselectの場合
		if (MenuSystem.Select == gameObject && flg)
		{
			//bのテキスチャを表示
			renderer.material.mainTexture = b;

			//封印フラグがfalseの場合
		}
		else if (flg == false)
		{
			//cのテキスチャを表示
			renderer.material.mainTexture = c;

			//通常の場合
		}
		else
		{
			//aのテキスチャを表示
			renderer.material.mainTexture = a;
		}
	}

	//ステージを読み込む
	public virtual void anaEvent()
	{
		//封印フラグが真の場合
		if (flg == true)
		{
			int num = stage;

			//自身が格納するステージ番号毎に分岐
			if (num == 1)
			{
				Application.LoadLevel("a");
			}
			else if (num == 2)
			{
				Application.LoadLevel("b");
			}
			else if (num == 3)
			{
				Application.LoadLevel("c");
			}
			else if (num == 4)
			{
				Application.LoadLevel("d");
			}
			else if (num == 5)
			{
				Application.LoadLevel("e");
			}
			else if (num == 11)
			{
				Application.LoadLevel("aa");
			}
			else if (num == 12)
			{
				Application.LoadLevel("bb");
			}
			else if (num == 13)
			{
				Application.LoadLevel("cc");
			}
			else if (num == 14)
			{
				Application.LoadLevel("dd");
			}
			else if (num == 15)
			{
				Application.LoadLevel("ee");
			}
			else if (num == 21)
			{
				Application.LoadLevel("aaa");
			}
			else if (num == 22)
			{
				Application.LoadLevel("bbb");
			}
			else if (num == 23)
			{
				Application.LoadLevel("ccc");
			}
			else if (num == 24)
			{
				Application.LoadLevel("ddd");
			}
			else if (num == 25)
			{
				Application.LoadLevel("eee");
			}
		}
	}

	//ゲームレベルによってフレームアウトの判断をする
	//レベル１は１～１０
	//レベル２は１～２０
	//レベル３は１～３０
	public virtual void flgEvent()
	{
		// stageSet 0 opens stages up to 10 (1–5), 1 opens up to 20 (adding 11–15), and 2 opens up
		// to 30 (all of them); any other value opens nothing. Nothing here sets flg back to false,
		// so an opened button stays open.
		int num = MenuSystem.stageSet;
		if (num == 0)
		{
			if (this.stage <= 10)
			{
				flg = true;
			}
		}
		else if (num == 1)
		{
			if (this.stage <= 20)
			{
				flg = true;
			}
		}
		else if (num == 2 && this.stage <= 30)
		{
			flg = true;
		}
	}

	public virtual void other()
	{
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
