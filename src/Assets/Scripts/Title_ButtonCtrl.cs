using UnityEngine;
using System;
using UnityEngine.UI;

public class Title_ButtonCtrl : MonoBehaviour
{

	private SoundManager soundM;

	private int pbn, pbc;

	private Vector2 tp;
	private Collider2D col;
	private SpriteRenderer buttonSR;

	void Start()
	{
		GameObject.Find("Copyright").GetComponent<Text>().text = "(C) BRINOBEX 2018-" + DateTime.Now.Year.ToString();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		if(soundM.bgmCheck() == false){
			soundM.bgmPlay(0, 0.5f);
		}
		pbn = -1;
		// Same timing as the sound test: 59 blinking frames, then the fade starting at 45.
		pbc = 15*7;
		FadeChange.isFadeIn = true;
	}

	void Update()
	{
		if(pbn == -1){
			if (Input.GetMouseButtonDown(0)){
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				if (col != null){
					if (col.gameObject.tag == "Button_Easy")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn = 0;
					}else if (col.gameObject.tag == "Button_Normal")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn = 1;
					}else if (col.gameObject.tag == "Button_Hard")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn = 2;
					}else if (col.gameObject.tag == "Button_Manual")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn = 3;
					}else if (col.gameObject.tag == "Button_STest")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f);
						pbn = 4;
					}
				}
			}
		}else{
			pbc--;
			if(pbc > 15*3){
				if((pbc-15*3)%10 == 9){
					buttonSR.color = new Color(0.5f,0.5f,0.5f,1);
				}else if((pbc-15*3)%10 == 4){
					buttonSR.color = new Color(1,1,1,1);
				}
			}else if(pbc == 15*3){
				FadeChange.isFadeOut = true;
			}else if(pbc <= 0){
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				switch(pbn){
					case 0:
						soundM.bgmStop();
						// gamem is static, so the chosen mode survives into the game scene.
						Game_FinishJudge.gamem = 0;
						Application.LoadLevel("game");
						break;
					case 1:
						soundM.bgmStop();
						Game_FinishJudge.gamem = 1;
						Application.LoadLevel("game");
						break;
					case 2:
						soundM.bgmStop();
						Game_FinishJudge.gamem = 2;
						Application.LoadLevel("game");
						break;
					case 3:
						// The BGM is left playing so the manual can continue it.
						Application.LoadLevel("manual");
						break;
					case 4:
						soundM.bgmStop();
						Application.LoadLevel("stest");
						break;
				}
			}
		}
	}

}
