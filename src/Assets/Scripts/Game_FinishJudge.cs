/*
 * Runs the round flow as a four-state machine in the static gamef: 0 plays a countdown, 1 is play,
 * 2 waits on the clear buttons and 3 waits on the game-over buttons. StageLoad copies the current
 * stage's row of Game_NinjaBorn's tables into its live statics, resets score, life and jutsu, and
 * redraws the HUD. Update moves between states on score, life and button taps, and other scripts
 * read gamef to decide whether to act. After a button tap, pbc counts down from 105 frames to
 * blink the button, acts at 45 and, when leaving, loads the title scene at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_FinishJudge : MonoBehaviour
{
	//________//
	//終了を判定するスクリプト//
	//________//

	/* 変数 */

	public static int gamem;//設定されているゲームモード
	/// <summary>
	/// 0 countdown, 1 play, 2 round or game clear, 3 game over; Game_GetTap and Game_NinjaBorn act
	/// only when it is 1.
	/// </summary>
	public static int gamef;//ミッション進行状態に関するフラグ

	public static int stage;//ステージ
	public static int score;//スコア

	public static int life;//体力
	public static int jutsun;//忍術番号
	public static int jutsug;//忍術ゲージ

	/// <summary>
	/// Frames left in the pre-round countdown, set to 240 by StageLoad.
	/// </summary>
	public static int cdown;//カウントダウン用

	/// <summary>
	/// -1 until a result button is hit, then 0 for Button_Next or Button_Retry and 1 for Button_OK
	/// or Button_End.
	/// </summary>
	private int pbn;				//押されたボタンの番号
	private int pbc;				//カウンタ

	private Vector2 tp;				//タッチした座標
	private Collider2D col;			//アイテム押判断用コライダ

	/* オブジェクト情報 */

	private GameObject[] btObj =	//ボタン類
		new GameObject[4];
	
	private Text stageTX;			//ステージ表示用
	private Text stagemTX;			//目標ステージ表示用
	private Text scoreTX;			//スコア表示用
	private Text scoremTX;			//目標スコア表示用
	public Sprite[] JutsuI_Chr;		//忍術アイコンスプライトリスト
	public Sprite[] JutsuG_Chr;		//忍術ガイドスプライトリスト

	private SpriteRenderer buttonSR;//押されたボタン表示用
	private SpriteRenderer lifegSR; //体力ゲージ表示用
	private SpriteRenderer jutsuiSR;//忍術アイコン表示用
	private SpriteRenderer jutsugSR;//忍術ガイド表示用
	private SpriteRenderer ankafSR;	//輪廻眼表示用
	
	private SoundManager soundM;	//音管理に使うやつ

	/**** 初期化関数 ****/
	void Start ()
	{
		//オブジェクト情報取得//

		btObj[0] = GameObject.Find ("button_next");
		btObj[1] = GameObject.Find ("button_back");
		btObj[2] = GameObject.Find ("button_retry");
		btObj[3] = GameObject.Find ("button_end");
		stageTX = GameObject.Find ("Stage").GetComponent<Text>();
		stagemTX = GameObject.Find ("StageM").GetComponent<Text>();
		scoreTX = GameObject.Find ("Score").GetComponent<Text>();
		scoremTX = GameObject.Find ("ScoreM").GetComponent<Text>();
		lifegSR = GameObject.Find ("LifeGuage").GetComponent<SpriteRenderer>();
		jutsuiSR = GameObject.Find ("JutsuIcon").GetComponent<SpriteRenderer>();
		jutsugSR = GameObject.Find ("JutsuGuage").GetComponent<SpriteRenderer>();
		ankafSR = GameObject.Find ("AnkaF").GetComponent<SpriteRenderer>();
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();

		//表示初期設定等//

		for(int n = 0; n < 4; n++)
		{
			// All four result buttons start hidden; the clear and game-over branches show only the
			// ones that apply.
			btObj[n].SetActive(false);
		}
		//ゲームモードによって表示するステージ数が違う
		if (gamem == 0) {
			stagemTX.text = "/05";
		} else if (gamem == 1) {
			stagemTX.text = "/08";
		} else {
			stagemTX.text = "/10";
		}
		//ボタン入力状態の初期化
		pbn = -1;
		pbc = 105;
		//初期化
		gamef = 0;
		// stage is reset only here, so retrying after a game over replays the same stage, while a
		// round clear advances it.
		stage = 0;
		StageLoad ();
		FadeChange.isFadeIn = true;
	}

	//ステージの情報を呼び出し
	private void StageLoad()
	{
		// Each mode's stages sit at a fixed offset in the shared tables: mode 1, stage 2 reads
		// index 7, which gives a target score of 100.
		switch (gamem)
		{
		case 0:
			Game_NinjaBorn.mscore = Game_NinjaBorn.b_mscore[stage];
			Game_NinjaBorn.ocntm = Game_NinjaBorn.b_ocntm[stage];
			Game_NinjaBorn.waitm = Game_NinjaBorn.b_waitm[stage];
			Game_NinjaBorn.otimem = Game_NinjaBorn.b_otimem[stage];
			Game_NinjaBorn.outrate = Game_NinjaBorn.b_outrate[stage];
			for (int n = 0; n < 6; n++) {
				Game_NinjaBorn.typerate[n] = Game_NinjaBorn.b_typerate[stage, n];
			}
			break;
		case 1:
			Game_NinjaBorn.mscore = Game_NinjaBorn.b_mscore[stage + 5];
			Game_NinjaBorn.ocntm = Game_NinjaBorn.b_ocntm[stage + 5];
			Game_NinjaBorn.waitm = Game_NinjaBorn.b_waitm[stage + 5];
			Game_NinjaBorn.otimem = Game_NinjaBorn.b_otimem[stage + 5];
			Game_NinjaBorn.outrate = Game_NinjaBorn.b_outrate[stage + 5];
			for (int n = 0; n < 6; n++) {
				Game_NinjaBorn.typerate[n] = Game_NinjaBorn.b_typerate[(stage + 5), n];
			}
			break;
		case 2:
			Game_NinjaBorn.mscore = Game_NinjaBorn.b_mscore[(stage + 13)];
			Game_NinjaBorn.ocntm = Game_NinjaBorn.b_ocntm[(stage + 13)];
			Game_NinjaBorn.waitm = Game_NinjaBorn.b_waitm[(stage + 13)];
			Game_NinjaBorn.otimem = Game_NinjaBorn.b_otimem[(stage + 13)];
			Game_NinjaBorn.outrate = Game_NinjaBorn.b_outrate[(stage + 13)];
			for (int n = 0; n < 6; n++) {
				Game_NinjaBorn.typerate[n] = Game_NinjaBorn.b_typerate[(stage + 13), n];
			}
			break;

		}
		//変数初期化
		score = 0;
		// Life starts at 12, which LifeGDraw shows as a gauge 72 units wide.
		life = 12;
		jutsun = 0;
		jutsug = 0;
		//条件表示系の初期化
		stageTX.text = (stage + 1).ToString("D2");
		ScoreDraw (score);
		scoremTX.text = "/" + Game_NinjaBorn.mscore.ToString("D3");
		LifeGDraw (life);
		JutsuIDraw (jutsun);
		JutsuGDraw (jutsug);
		AnkaFChange (false);
		//忍者情報の初期化
		GameObject.Find ("NinjaParent").GetComponent<Game_NinjaBorn>().ResetNinjas();
		//カウントダウンの初期化・スタート
		cdown = 240;
		GameObject.Find ("CharParent_Stage").transform.position = new Vector3 (-0.64f, 0.56f, 0.0f);

		//ステージが二桁になると位置補正が必要
		if (stage >= 9) {
			GameObject.Find ("CharParent_Stage").GetComponent<CharParent> ().SetText ("+ROUND" + (stage + 1).ToString ("D2") + "+", 1.0f, 0.25f, 0.25f);
		} else {
			GameObject.Find ("CharParent_Stage").GetComponent<CharParent> ().SetText ("+ROUND " + (stage + 1).ToString ("D1") + "+", 1.0f, 0.25f, 0.25f);
		}
		GameObject.Find ("CharParent_Mission").transform.position = new Vector3 (-0.56f, 0.0f, 0.0f);
		GameObject.Find ("CharParent_Mission").GetComponent<CharParent> ().SetText ("+MISSION " + Game_NinjaBorn.mscore.ToString ("D3") + "PT+", 0.75f, 0.75f, 1.0f);
	}

	/***************関数本体***************/

	void Update ()
	{
		//リードタイム中//
		if (gamef == 0)
		{
			cdown--;

			if (cdown == 160) {
				// The text parent is repositioned for each step because the strings differ in
				// length; START! is wider, so it starts further left.
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.16f, -0.64f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("+3+", 0.0f, 0.75f, 0.75f);
				soundM.sePlay (0, 0.75f);
			} else if (cdown == 120) {
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.16f, -0.64f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("+2+", 0.0f, 0.75f, 0.75f);
				soundM.sePlay (0, 0.75f);
			} else if (cdown == 80) {
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.16f, -0.64f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("+1+", 0.0f, 0.75f, 0.75f);
				soundM.sePlay (0, 0.75f);
			} else if (cdown == 40) {
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.56f, -0.64f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("+START!+", 0.0f, 0.75f, 0.75f);
				soundM.sePlay (1, 0.75f);
			} else if (cdown <= 0) {
				GameObject.Find ("CharParent_Stage").GetComponent<CharParent> ().ClrText();
				GameObject.Find ("CharParent_Mission").GetComponent<CharParent> ().ClrText();
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().ClrText();
				soundM.bgmPlay (1, 0.5f);
				// Switching to 1 lets Game_GetTap and Game_NinjaBorn start handling taps and
				// spawning.
				gamef = 1;
			}
		}

		//ゲーム進行中//
		else if (gamef == 1)
		{
			//忍術関連　忍術持ってる時
			if (jutsun != 0)
			{
				// The jutsu gauge drains by one each frame while a jutsu is held; at 0 the icon
				// resets and, for jutsu 4, the AnkaF overlay is hidden.
				jutsug--;
				//ガイドの描画
				JutsuGDraw (jutsug);
				//忍術切れ
				if (jutsug <= 0)
				{
					//輪廻眼解除
					if (jutsun == 4) {
						AnkaFChange (false);
					}
					jutsun = 0;
					JutsuIDraw (jutsun);
				}
			}

			//成功条件：ステージクリア
			if (score >= Game_NinjaBorn.mscore)
			{
				// stage is advanced before the limit check, so in mode 0 clearing stage 4 makes
				// stage 5 and shows GAME CLEAR.
				stage++;
				if ((gamem == 0 && stage >= 5) ||
				    (gamem == 1 && stage >= 8) ||
				    (gamem == 2 && stage >= 10)) {
					GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-1.04f, 0.40f, 0.0f);
					GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("+GAME CLEAR!!+", 0.75f, 0.75f, 0.0f);
					btObj [1].SetActive (true);
					soundM.bgmPlay (4, 0.5f);
				} else {
					GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.96f, 0.40f, 0.0f);
					GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("+ROUND CLEAR+", 0.75f, 0.75f, 0.0f);
					btObj [0].SetActive (true);
					soundM.bgmPlay (2, 0.5f);
				}
				// Ninjas are cleared and the button state is re-armed, so state 2 starts out
				// waiting for a fresh tap.
				GameObject.Find ("NinjaParent").GetComponent<Game_NinjaBorn>().ResetNinjas();
				pbn = -1;
				pbc = 105;
				gamef = 2;
			}

			//失敗条件：体力ゼロ
			if (life <= 0)
			{
				// Game over shows the retry and end buttons; pbn and pbc are re-armed the same way
				// as on a clear.
				GameObject.Find ("CharParent_CountD").transform.position = new Vector3 (-0.80f, 0.40f, 0.0f);
				GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().SetText ("+GAME OVER+", 0.75f, 0.0f, 0.75f);
				btObj [2].SetActive (true);
				btObj [3].SetActive (true);
				GameObject.Find ("NinjaParent").GetComponent<Game_NinjaBorn>().ResetNinjas();
				soundM.bgmPlay (3, 0.5f);
				pbn = -1;
				pbc = 105;
				gamef = 3;
			}
		}
		//ゲーム進行終了：クリア後//
		else if (gamef == 2)
		{
			//ボタン押す前
			if(pbn == -1)
			{
				//左クリックで処理
				if (Input.GetMouseButtonDown (0)) {
					//left mouse button pressed
					tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);//タッチした座標取得
					// OverlapPoint returns the collider under the click, or null when there is
					// none; the button's tag then decides pbn.
					col = Physics2D.OverlapPoint (tp);//その座標のオブジェクトのコライダ取得
					//判定
					if (col != null) {
						if (col.gameObject.tag == "Button_Next") {
							buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
							soundM.sePlay (1, 0.75f);
							pbn = 0;
						}
						if (col.gameObject.tag == "Button_OK") {
							buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
							soundM.sePlay (2, 0.75f);
							pbn = 1;
						}
					}
				}
			}
			//ボタン押した後
			else
			{
				// From pbc 104 down to 46 the button blinks with a 10-frame period: at 104,
				// (104-45)%10 is 9 and it turns grey; at 99 the result is 4 and it turns white.
				pbc--;
				if (pbc > 45)//ボタンの点滅
				{
					if ((pbc - 45) % 10 == 9){
						buttonSR.color = new Color (0.50f, 0.50f, 0.50f, 1.00f);
					}else if ((pbc - 45) % 10 == 4){
						buttonSR.color = new Color (1.00f, 1.00f, 1.00f, 1.00f);
					}
				}else if (pbc == 45)//ボタン押されてから隔差
				{
					// Next hides the clear buttons and reruns the countdown for the stage already
					// incremented on clear.
					if (pbn == 0)
					{					
						btObj [0].SetActive(false);
						btObj [1].SetActive(false);
						GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().ClrText();
						gamef = 0;
						StageLoad ();
					}
					else
					{
						// Leaving starts the fade-out; the scene change waits until pbc reaches 0,
						// 45 frames later.
						FadeChange.isFadeOut = true;
					}
				}else if (pbc <= 0)
				{
					// SoundManager is kept alive across the scene load, and its music is stopped
					// before the title scene loads.
					DontDestroyOnLoad(GameObject.Find ("SoundManager"));
					soundM.bgmStop ();
					Application.LoadLevel ("title");
				}
			}
		}
		//ゲーム進行終了：ゲームオーバー後//
		else if (gamef == 3)
		{
			//ボタン押す前
			if(pbn == -1)
			{
				//左クリックで処理
				if (Input.GetMouseButtonDown (0)) {
					//left mouse button pressed
					tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					col = Physics2D.OverlapPoint (tp);
					//判定
					if (col != null) {
						if (col.gameObject.tag == "Button_Retry") {
							buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
							soundM.sePlay (1, 0.75f);
							pbn = 0;
						}
						if (col.gameObject.tag == "Button_End") {
							buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
							soundM.sePlay (2, 0.75f);
							pbn = 1;
						}
					}
				}
			}
			//ボタン押した後
			else
			{
				pbc--;
				//ボタン点滅
				if (pbc > 45)
				{
					if ((pbc - 45) % 10 == 9){
						buttonSR.color = new Color (0.50f, 0.50f, 0.50f, 1.00f);
					}else if ((pbc - 45) % 10 == 4){
						buttonSR.color = new Color (1.00f, 1.00f, 1.00f, 1.00f);
					}
				}else if (pbc == 45)
				{
					//ボタン押されてから隔差
					if (pbn == 0)
					{
						btObj [2].SetActive(false);
						btObj [3].SetActive(false);
						GameObject.Find ("CharParent_CountD").GetComponent<CharParent> ().ClrText();
						// Retry re-arms pbn and pbc here and reloads the current stage, which was
						// not advanced on game over.
						pbn = -1;
						pbc = 105;
						gamef = 0;
						StageLoad ();
					}
					else
					{
						
						FadeChange.isFadeOut = true;
					}
				}else if (pbc <= 0)
				{
					DontDestroyOnLoad(GameObject.Find ("SoundManager"));
					soundM.bgmStop ();
					Application.LoadLevel ("title");
				}
			}
		}
	}

	//スコア描画
	public void ScoreDraw(int score)
	{
		// D3 pads to three digits, so a score of 7 shows as 007.
		scoreTX.text = score.ToString("D3");
	}

	//体力ゲージ描画
	public void LifeGDraw(int life)
	{
		// Width is 6 units per life point, so 12 life gives 72 and 0 life gives 0; height stays
		// 14.
		lifegSR.size = new Vector2 (life * 6.0f, 14.0f);
	}

	//忍術描画
	public void JutsuIDraw(int jutsun)
	{
		// The icon list is indexed by jutsu number directly, while the guide list starts at jutsu
		// 1, so jutsu 3 uses guide entry 2; with no jutsu, the guide sprite is left as it was.
		jutsuiSR.sprite = JutsuI_Chr [jutsun];
		if(jutsun != 0) {jutsugSR.sprite = JutsuG_Chr [jutsun - 1];}
	}

	//忍術描画
	public void JutsuGDraw(int jutsug)
	{
		// Gauge width is the remaining frames times 0.08, rounded up, so 100 frames give 8 and a
		// single frame still gives 1.
		jutsugSR.size = new Vector2 (Mathf.Ceil (jutsug * 0.08f), 14.0f);
	}

	//輪廻眼オン・オフ
	public void AnkaFChange(bool ena){
		ankafSR.enabled = ena;
	}
}
