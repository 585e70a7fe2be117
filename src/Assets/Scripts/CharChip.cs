/*
 * Shows one text character by swapping this object's sprite for the sprite named "font_" plus a
 * glyph index.
 */
using UnityEngine;

public class CharChip : MonoBehaviour
{
	public void SetChar(int idx)//番号を文字スプライトに変換
	{
		string str = "font_" + idx;
		SpriteRenderer sr = this.GetComponent<SpriteRenderer>();
		var sprites = Resources.LoadAll<Sprite>("Images/");
		// Array.Find returns null when no sprite has that name, so an index of -1 leaves the
		// renderer with no sprite.
		Sprite sp = System.Array.Find(sprites, (sprite) => { return sprite.name.Equals(str); });
		sr.sprite = sp;
	}
}
