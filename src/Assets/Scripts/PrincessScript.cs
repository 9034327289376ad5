using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Picks the texture from MainLife: 2 or less plays D frames, 5 or less plays C frames, 9 or less
/// shows B.
/// </summary>
[System.Serializable]
public class PrincessScript : MonoBehaviour
{
	public Texture2D A; //最初
	public Texture2D B;

	public Texture2D C1; //ピンチ
	public Texture2D C2;
	public Texture2D C3;
	public Texture2D C4;

	public Texture2D D1; //超ピンチ
	public Texture2D D2;
	public Texture2D D3;
	public Texture2D D4;

	/// <summary>
	/// True while a frame coroutine runs, so Update starts no other. Each run takes about 0.2
	/// seconds and repeats while life stays low.
	/// </summary>
	public bool animFlg; //アニメーションフラグ
	public PrincessScript()
	{
	}

	//一度だけ実行
	public virtual void Start()
	{
		//アニメーションを開始するメソッドを呼び出す
		aEvent();
	}

	//毎フレーム実行
	public virtual void Update()
	{
		//体力が2以下、かつ、アニメが実行中でなければ
		if (SystemScript.MainLife <= 2 && animFlg == false)
		{
			//超ピンチ時アニメーションを開始
			StartCoroutine_Auto(dEvent());
		}

		//体力が5以下、かつ、アニメが実行中でなければ
		else if (SystemScript.MainLife <= 5 && animFlg == false)
		{
			//ピンチ時アニメーションを開始
			StartCoroutine_Auto(cEvent());
		}
		else if (SystemScript.MainLife <= 9 && animFlg == false)
		{
			// B is set directly every frame, without animFlg.
			bEvent();
		}
	}

	//基本画像
	public virtual void aEvent()
	{
		// A is shown only from Start; no branch in Update sets it again.
		renderer.material.mainTexture = A;
	}

	//基本画像
	public virtual void bEvent()
	{
		renderer.material.mainTexture = B;
	}

	//ピンチ時アニメーション
	public virtual IEnumerator cEvent()
	{
		//アニメフラグを真にする
		animFlg = true;

		//少し待つ
		yield return
			new WaitForSeconds(0.05f);

		//C1のテクスチャ表示
		renderer.material.mainTexture = C1;

		//少し待つ
		yield return
			new WaitForSeconds(0.05f);

		//C2のテクスチャ表示
		renderer.material.mainTexture = C2;

		//少し待つ
		yield return
			new WaitForSeconds(0.05f);

		//C3のテクスチャ表示
		renderer.material.mainTexture = C3;

		//少し待つ
		yield return
			new WaitForSeconds(0.05f);

		//C4のテクスチャ表示
		renderer.material.mainTexture = C4;

		//アニメフラグを偽にする
		animFlg = false;
	}

	//超ピンチ時アニメーション
	public virtual IEnumerator dEvent()
	{
		//アニメフラグを真にする
		animFlg = true;

		//少し待つ
		yield return
			new WaitForSeconds(0.05f);

		//D1のテクスチャ表示
		renderer.material.mainTexture = D1;

		//少し待つ
		yield return
			new WaitForSeconds(0.05f);

		//D2のテクスチャ表示
		renderer.material.mainTexture = D2;

		//少し待つ
		yield return
			new WaitForSeconds(0.05f);

		//D3のテクスチャ表示
		renderer.material.mainTexture = D3;

		//少し待つ
		yield return
			new WaitForSeconds(0.05f);

		//D4のテクスチャ表示
		renderer.material.mainTexture = D4;

		//アニメフラグを偽にする
		animFlg = false;
	}

	// Create a runner for Main in case
	// this class is referenced in the editor
	public virtual void Main()
	{
	}
}
