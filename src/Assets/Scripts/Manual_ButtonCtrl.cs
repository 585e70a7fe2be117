/*
 * Shows the manual title and keeps the title BGM going. The first click plays a sound, fades out
 * and returns to the title screen.
 */
using UnityEngine;

public class Manual_ButtonCtrl : MonoBehaviour
{

	private int pbn, pbc;

	private SoundManager soundM;

	void Start()
	{
		GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText("+SIMPLE MANUAL+",1,1,1);
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		if(!soundM.bgmCheck()){
			soundM.bgmPlay(0, 0.5f);
		}
		pbn = -1;
		// Set to 46 so the frame after the click reaches 45 and triggers the fade, then 45 more
		// frames pass before the load.
		pbc = 15*3+1;
		FadeChange.isFadeIn = true;
	}

	void Update()
	{
		if(pbn == -1){
			if (Input.GetMouseButtonDown(0)){
				soundM.sePlay(2, 0.75f);
				pbn = 0;
			}
		}else{
			pbc--;
			if(pbc == 15*3){
				FadeChange.isFadeOut = true;
			}else if(pbc <= 0){
				// The SoundManager survives the scene load so the BGM keeps playing.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Application.LoadLevel("title");
			}
		}
	}

}
