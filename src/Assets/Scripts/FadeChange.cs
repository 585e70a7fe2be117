/*
 * Fades a full-screen UI Image by stepping its alpha 0.02 per frame while one of two static flags
 * is set, keeping the image's own RGB. Other scripts start a fade by setting isFadeIn or
 * isFadeOut, and each flag clears itself once alpha passes 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeChange : MonoBehaviour
{
	private Image fadeImage;
	/// <summary>
	/// At 0.02 per frame, a full fade from alpha 1 to 0 takes 50 frames.
	/// </summary>
	private float fadeSpeed = 0.02f;
	private float red, green, blue, alfa;
	public static bool isFadeOut = false;
	public static bool isFadeIn = false;

	/***************関数本体***************/

	/**** 初期化関数 ****/
	void Start ()
	{
		fadeImage = GetComponent<Image> ();
		//イメージの色情報を取得
		red = fadeImage.color.r;
		green = fadeImage.color.g;
		blue = fadeImage.color.b;
		alfa = fadeImage.color.a;
	}

	void Update ()
	{
		//フェードイン処理中
		if (isFadeIn)
		{
			StartFadeIn ();
		}
		//フェードアウト処理中
		if (isFadeOut)
		{
			StartFadeOut ();
		}
	}

	//フェードイン処理
	public void StartFadeIn ()
	{
		//徐々に透明にする
		alfa -= fadeSpeed;
		//イメージの色を変更
		SetAlpha ();

		//完全に透明になったら処理を抜ける
		if (alfa <= 0)
		{
			isFadeIn = false;
			// Disabling the image after a fade-in keeps it from covering the scene; StartFadeOut
			// re-enables it before raising alpha.
			fadeImage.enabled = false;
		}
	}

	//フェードアウト処理
	public void StartFadeOut ()
	{
		fadeImage.enabled = true;
		//徐々に不透明にする
		alfa += fadeSpeed;
		//イメージの色を変更
		SetAlpha ();

		//完全に不透明になったら処理を抜ける
		if (alfa >= 1)
		{
			isFadeOut = false;
		}
	}

	//アルファ値を設定
	void SetAlpha ()
	{
		fadeImage.color = new Color (red, green, blue, alfa);
	}
}
