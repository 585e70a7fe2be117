/*
 * Drives one ninja sprite in a 4-column grid through a per-frame phase cycle held in nip: 0 idle,
 * 1 rising, 2 waiting at the top, 3 sinking unhit, 4 sinking after a hit. NBorn starts a cycle and
 * sets the type and required hits, and NReset returns it to idle. NHit applies clicks while nip is
 * 1 to 3. The cycle reads and writes static game state in Game_FinishJudge (score, life, jutsu)
 * and Game_NinjaBorn (ocnt, otimem) and redraws through the backg_0 judge. Update only advances
 * while gamef is 1.
 */
using UnityEngine;

public class Game_NinjaCtrl : MonoBehaviour {

	public int niid, nin, nip, nit, niw, nil, nij;
	public float niy;
	public Sprite[] ninjaChr;
	public Sprite[] makiChr;

	private Transform niTR;
	private SpriteRenderer niSR;
	private Game_NinjaBorn npNB;
	private Game_FinishJudge bgFJ;
	private SoundManager soundM;

	void Start () {
		niTR = GetComponent<Transform>();
		niSR = GetComponent<SpriteRenderer>();
		npNB = GameObject.Find("NinjaParent").GetComponent<Game_NinjaBorn>();
		bgFJ = GameObject.Find("backg_0").GetComponent<Game_FinishJudge>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	void Update () {
		if((Game_FinishJudge.gamef == 1)){
			// Type 4 loops an animation counter over 15 frames on mode 0 and 20 otherwise, so
			// nij/4 picks makiChr 0..3 or 0..4. The same index later decides which jutsu a hit
			// grants.
			if((nin == 4) && (1 <= nip) && (nip < 4)){
				if(Game_FinishJudge.gamem == 0){
					nij = (nij+1)%(5*3);
				}else{
					nij = (nij+1)%(5*4);
				}
				niSR.sprite = makiChr[Mathf.FloorToInt(nij/4)];
			}
			// Jutsu 3 halves every step, so rising takes 48 frames instead of 24 and the wait
			// below lasts twice as long.
			if(nip == 1){
				if(Game_FinishJudge.jutsun == 3 ){
					niy += 0.5f;
				}else{
					niy += 1f;
				}
				// Column is niid%4 and row is niid/4 by integer division. For example niid 5 gives
				// x = 0.6-0.9 = -0.3 and y = 0.45-1.94 plus niy/100, which tops out at 0.24 above
				// the base.
				transform.position = new Vector3(( niid%4 )*0.6f-0.9f, Mathf.Floor(niid/4)*0.45f+niy*0.01f-1.94f, 0);
				if(niy >= 24){
					nip = 2;
					// nit counts down by 2 per frame normally, so the wait lasts otimem frames.
					nit = Game_NinjaBorn.otimem*2;
				}
			}
			else if(nip == 2){
				if(Game_FinishJudge.jutsun == 3 ){
					nit -= 1;
				}else{
					nit -= 2;
				}
				if(nit <= 0){
					nip = 3;
				}
			}
			else if((nip == 3)||(nip == 4)){
				if(Game_FinishJudge.jutsun == 3 ){
					niy -= 0.5f;
				}else{
					niy -= 1f;
				}
				transform.position = new Vector3(( niid%4 )*0.6f-0.9f, Mathf.Floor(niid/4)*0.45f+niy*0.01f-1.94f, 0);
				// Only an unhit type 0, 1, 2 or 5 that sinks back costs a life. Types 3 and 4
				// escape freely, and phase 4 means already scored.
				if(niy <= 0){
					if(nip == 3){
						if((nin < 3) || (nin == 5)){
							Game_FinishJudge.life--;
							bgFJ.LifeGDraw(Game_FinishJudge.life);
						}
					}
					nip = 0;
					// Freeing the slot lowers the live count kept by the spawner.
					Game_NinjaBorn.ocnt--;
				}
			}
		}
	}

	public void NBorn(int num){
		nin = num;
		nip = 1;
		nit = 0;
		niy = 0.0f;
		niw = Game_NinjaBorn.waitm;
		// nil is the hit count needed to defeat: type 1 needs 2, type 2 needs 3, type 5 needs 4,
		// and all others need 1.
		if(num == 1){
			nil = 2;
		}else if(num == 2){
			nil = 3;
		}else if(num == 5){
			nil = 4;
		}else{
			nil = 1;
		}
		nij = 0;
		if(num == 4){
			niSR.sprite = makiChr[Mathf.FloorToInt(nij/4)];
		}else{
			// ninjaChr holds two sprites per type, the normal one at num*2 and the defeated one at
			// num*2+1.
			niSR.sprite = ninjaChr[num*2];
		}
		// Under jutsu 5, types 0, 1, 2 and 5 use the sprites at 18 to 21 instead.
		if(Game_FinishJudge.jutsun == 5){
			if(num == 0){
				niSR.sprite = ninjaChr[18];
			}else if(num == 1){
				niSR.sprite = ninjaChr[19];
			}else if(num == 2){
				niSR.sprite = ninjaChr[20];
			}else if(num == 5){
				niSR.sprite = ninjaChr[21];
			}
		}
		transform.position = new Vector3(( niid%4 )*0.6f-0.9f, Mathf.Floor(niid/4)*0.45f+niy*0.01f-1.94f, 0);
	}
	public void NReset(){
		nip = 0;
		nit = 0;
		niy = 0.0f;
		niw = 0;
		transform.position = new Vector3(( niid%4 )*0.6f-0.9f, Mathf.Floor(niid/4)*0.45f+niy*0.01f-1.94f, 0);
	}
	public void NHit(){
		// Hits count only while rising, waiting or sinking unhit, so one ninja cannot be scored
		// twice.
		if((1 <= nip)&&(nip < 4)){
			switch(nin){
				case 5:
				case 4:
				case 3:
				case 2:
				case 1:
				case 0:
					// Jutsu 2 makes any single hit defeating.
					if(Game_FinishJudge.jutsun == 2){
						nil = 0;
					}else{
						nil--;
					}
					if(nil <= 0){
						// 「倒した」
						if(nin == 3){
							soundM.sePlay(5, 0.75f);
						}else if(nin == 4){
							soundM.sePlay(6, 0.75f);
						}else{
							soundM.sePlay(4, 0.75f);
						}
						if(nin == 4){
							niSR.sprite = makiChr[Mathf.FloorToInt(nij/4)];
						}else{
							niSR.sprite = ninjaChr[nin*2+1];
						}
						// Jutsu 1 doubles every score gain below.
						if(nin == 1){
							if(Game_FinishJudge.jutsun == 1){
								Game_FinishJudge.score += 4;
							}else{
								Game_FinishJudge.score += 2;
							}
							bgFJ.ScoreDraw(Game_FinishJudge.score);
						}else if(nin == 2){
							if(Game_FinishJudge.jutsun == 1){
								Game_FinishJudge.score += 6;
							}else{
								Game_FinishJudge.score += 3;
							}
							bgFJ.ScoreDraw(Game_FinishJudge.score);
						}else if(nin == 4){
							if(Game_FinishJudge.jutsun == 1){
								Game_FinishJudge.score += 2;
							}else{
								Game_FinishJudge.score += 1;
							}
							bgFJ.ScoreDraw(Game_FinishJudge.score);
							// A type 4 grants jutsu nij/4+1 as shown at the moment of the hit and
							// lasts 900 frames.
							Game_FinishJudge.jutsun = Mathf.FloorToInt(nij/4)+1;
							bgFJ.JutsuIDraw(Game_FinishJudge.jutsun);
							Game_FinishJudge.jutsug = 15*60;
							bgFJ.JutsuGDraw(Game_FinishJudge.jutsug);
							if(Game_FinishJudge.jutsun == 4){
								bgFJ.AnkaFChange(true);
							}else{
								bgFJ.AnkaFChange(false);
							}
						}else if(nin == 5){
							if(Game_FinishJudge.jutsun == 1){
								Game_FinishJudge.score += 8;
							}else{
								Game_FinishJudge.score += 4;
							}
							bgFJ.ScoreDraw(Game_FinishJudge.score);
						}else{
							if(Game_FinishJudge.jutsun == 1){
								Game_FinishJudge.score += 2;
							}else{
								Game_FinishJudge.score += 1;
							}
							bgFJ.ScoreDraw(Game_FinishJudge.score);
							if(nin == 3){
								// A type 3 restores one life, capped at 12.
								Game_FinishJudge.life = Mathf.Min(Game_FinishJudge.life+1, 12);
								bgFJ.LifeGDraw(Game_FinishJudge.life);
							}
						}
						nip = 4;
					}else{
						// 「かすめた」
						soundM.sePlay(3, 0.75f);
					}
					break;
				// Types 6 to 8 cost a life when hit and are never defeated by hits.
				case 8:
				case 7:
				case 6:
					// 「巻き込まれた」
					soundM.sePlay(7, 0.75f);
					niSR.sprite = ninjaChr[nin*2+1];
					Game_FinishJudge.life--;
					bgFJ.LifeGDraw(Game_FinishJudge.life);
					nip = 4;
					break;
			}
		}
	}

}
