/*
 * While gamef is 1, turns each new touch, or a left click on devices without touch support, into a
 * world point and calls NHit on the ninja whose hit box contains it. The 24 ninjas form a grid of
 * 4 columns and 6 rows, indexed y*4+x in Game_NinjaBorn.ninjaGO.
 */
using UnityEngine;

public class Game_GetTap : MonoBehaviour
{
	//________//
	//タッチ情報を取得し、各オブジェクトに判定させる//
	//________//


	/* 変数 */

	private bool itsf;						//タッチスクリーンの存在判定
	private int itc;						//同時にタッチされている数

	private float itx;						//タッチスクリーンされているx座標	
	private float ity;						//y

	private Vector2 tp;						//カメラが認識して返されるタッチ位置

	/* オブジェクト情報 */

	private Game_NinjaBorn npNB;			//処理を行う忍者の群れのスクリプト

	/**** 初期化関数 ****/
	void Start ()
	{
		itsf = Input.touchSupported;
		npNB = GameObject.Find ("NinjaParent").GetComponent<Game_NinjaBorn>();
	}

	/***************関数本体***************/

	//フロー進行
	void Update ()
	{
		if (Game_FinishJudge.gamef == 1)
		{
			//スマートフォン等タッチスクリーン
			if (itsf)
			{
				itc = Input.touchCount;//タッチされている数を取得

				for (int n = 0; n < itc; n++)//各タッチを処理
				{
					// Only touches in their Began phase count, so a held finger hits once; several
					// new touches in one frame are each tested.
					if (Input.GetTouch (n).phase == TouchPhase.Began)//タッチした瞬間判定
					{
						itx = Input.touches [n].position.x;
						ity = Input.touches [n].position.y;
						tp = Camera.main.ScreenToWorldPoint(new Vector3(itx, ity, 0.0f));//タッチした座標を変換
						//それぞれの忍者に判定をさせる
						for(int y = 0; y < 6; y++){
							for(int x = 0; x < 4; x++){
								//当たり判定がら外れていなければ
								if((Mathf.Abs(tp.x - (x * 0.6f - 0.9f)) < 0.25f) &&
								   (Mathf.Abs(tp.y - (y * 0.45f - 1.58f)) < 0.20f)){
									// Box centres are x*0.6-0.9 and y*0.45-1.58, with half-sizes
									// 0.25 and 0.20, smaller than half the spacing, so a point
									// hits at most one slot: (0.35, -0.70) hits x 2, y 2, index
									// 10.
									npNB.ninjaGO [y * 4 + x].GetComponent<Game_NinjaCtrl> ().NHit ();
								}
							}
						}
					}
				}
			} else if (Input.GetMouseButtonDown (0)) {//左クリックで処理
				tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);//タッチした座標を変換

				//それぞれの忍者に判定をさせる
				for(int y = 0; y < 6; y++){
					for(int x = 0; x < 4; x++){
						//当たり判定がら外れていなければ
						if((Mathf.Abs(tp.x - (x * 0.6f - 0.9f)) < 0.25f) &&
						   (Mathf.Abs(tp.y - (y * 0.45f - 1.58f)) < 0.20f)){
							npNB.ninjaGO [y * 4 + x].GetComponent<Game_NinjaCtrl> ().NHit ();
						}
					}
				}
			}
		}
	}
}
