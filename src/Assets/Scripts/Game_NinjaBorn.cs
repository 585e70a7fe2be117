/*
 * Spawns ninjas into a fixed set of 24 slots while gamef is 1, and holds the per-stage difficulty
 * tables. Game_FinishJudge.StageLoad copies one table row into the live statics (mscore, ocntm,
 * waitm, otimem, outrate, typerate). Each frame, Update may pick a free slot and a ninja type from
 * them, call NBorn and count the spawn in ocnt. ResetNinjas calls NReset on every slot and zeroes
 * ocnt.
 */
using UnityEngine;

public class Game_NinjaBorn : MonoBehaviour
{
	//________//
	//忍者達の管理・配置//
	//________//

	/* 変数 */

	public static int ocnt;					//現在登場してる忍者の数

	public static int mscore;				//目標スコア
	public static int ocntm;				//同時に登場してられる忍者の制限数
	public static int	waitm;				//出現待機カウンタ限界値
	public static int otimem;				//忍者存在カウンタ限界値
	public static float outrate;			//忍者出現確率

	/* ステージ別ゲーム変数 */
	public static int[] b_mscore =  {25,40,60,85,100, 50,70,100,120,135, 150,150,180,80,120, 150,175,200,200,230, 260,300,400};
	public static int[] b_ocntm =   {1,1,2,2,3, 3,3,4,4,5, 5,5,5,5,5, 5,6,6,6,7,7,7,8};
	public static int[] b_waitm =   {120,120,90,90,75,80,80,70,70,65,60,55,50,60,60,55,55,50,50,50,45,45,40};
	public static int[] b_otimem =  {300,300,255,255,210,270,270,230,230,200,190,180,175,200,200,190,190,180,180,175,175,160,160};
	public static float[] b_outrate={0.05f,0.05f,0.05f,0.05f,0.05f,0.05f,0.05f,0.05f,0.05f,0.1f,0.1f,0.1f,0.1f,0.05f,0.05f,0.05f,0.1f,0.1f,0.1f,0.125f,0.125f,0.125f,0.125f};

	//登場忍者の種類
	//黒茶水光輪廻回
	public static float[,] b_typerate ={
		{0.95f,0.00f,0.00f,0.05f,0.00f,0.00f},
		{0.75f,0.20f,0.00f,0.05f,0.00f,0.00f},
		{0.60f,0.35f,0.00f,0.05f,0.00f,0.00f},
		{0.575f,0.325f,0.00f,0.05f,0.05f,0.00f},
		{0.50f,0.40f,0.00f,0.05f,0.05f,0.00f},
		{0.95f,0.00f,0.00f,0.05f,0.00f,0.00f},
		{0.75f,0.20f,0.00f,0.05f,0.00f,0.00f},
		{0.60f,0.35f,0.00f,0.05f,0.00f,0.00f},
		{0.575f,0.325f,0.00f,0.05f,0.05f,0.00f},
		{0.50f,0.40f,0.00f,0.05f,0.05f,0.00f},
		{0.475f,0.375f,0.00f,0.05f,0.05f,0.00f},
		{0.40f,0.30f,0.10f,0.05f,0.05f,0.00f},
		{0.30f,0.25f,0.20f,0.05f,0.05f,0.00f},
		{0.95f,0.00f,0.00f,0.05f,0.00f,0.00f},
		{0.75f,0.20f,0.00f,0.05f,0.00f,0.00f},
		{0.60f,0.35f,0.00f,0.05f,0.00f,0.00f},
		{0.575f,0.325f,0.00f,0.05f,0.05f,0.00f},
		{0.50f,0.40f,0.00f,0.05f,0.05f,0.00f},
		{0.475f,0.375f,0.00f,0.05f,0.05f,0.00f},
		{0.40f,0.30f,0.10f,0.05f,0.05f,0.00f},
		{0.30f,0.25f,0.20f,0.05f,0.05f,0.00f},
		{0.25f,0.20f,0.15f,0.05f,0.05f,0.10f},
		{0.20f,0.20f,0.20f,0.05f,0.05f,0.20f}
	};

	public static float[] typerate =		//登場忍者の確率
		new float[6];

	//忍者の配置
	public GameObject[] ninjaGO;

	/***************関数本体***************/

	//出現
	void Update () {
		int sht = 0;//配置候補

		// With outrate 0.05 and room under ocntm, a spawn comes on average once every 20 frames.
		if(Game_FinishJudge.gamef == 1){//ゲーム中かの判定
			//条件：登場人数未満で確率ヒット
			if(ocnt < ocntm && Random.value < outrate)
			{
				//登場場所の決定
				do{
					// Random.Range with ints excludes 24, so any slot from 0 to 23 can be drawn;
					// the loop redraws until the slot's nip is 0 or its niw is not above 0.
					sht = Random.Range(0,24);

				}while(ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().nip != 0 &&//予約済み
				       ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().niw > 0);//退場仕切てない

				// One draw of r is compared with running sums of typerate; with row 3 (0.575,
				// 0.325, 0, 0.05, 0.05, 0), r = 0.92 passes 0.9 but not 0.95 and gives type 3.
				float r = Random.value;

				//登場忍者の種類の決定
				if (r < typerate [0]) {//黒忍
					ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().NBorn (0);
				} else if (r < typerate [0] + typerate [1]) {//茶忍
					ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().NBorn (1);
				} else if (r < typerate [0] + typerate [1] + typerate [2]) {//水忍
					ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().NBorn (2);
				} else if (r < typerate [0] + typerate [1] + typerate [2] + typerate [3]) {//光忍
					ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().NBorn (3);
				} else if (r < typerate [0] + typerate [1] + typerate [2] + typerate [3] + typerate [4]) {//輪廻忍
					// Type 4 is spawned only while no jutsu is active; otherwise that share falls
					// back to type 0.
					if (Game_FinishJudge.jutsun == 0) {//忍術状態でなければ
						ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().NBorn (4);
					} else {
						ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().NBorn (0);
					}
				} else if (r < typerate [0] + typerate [1] + typerate [2] + typerate [3] + typerate [4] + typerate [5]) {//回忍
					ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().NBorn (5);
				} else {//金忍 default
					// Random.Range(0,3) gives 0, 1 or 2, so the leftover share is split evenly
					// across types 6, 7 and 8.
					ninjaGO [sht].GetComponent<Game_NinjaCtrl> ().NBorn (Random.Range(0, 3) + 6);
				}
				ocnt++;
			}
		}
	}

	//全員退場
	public void ResetNinjas(){
		for(int n = 0; n < 24;n++){
			ninjaGO [n].GetComponent<Game_NinjaCtrl> ().NReset ();
		}
		// Zeroing ocnt along with the slots reopens room for ocntm new spawns.
		ocnt = 0;
	}
}
