/*
 * Lays out a string as a row of CharChip children, one child per character, each tinted with the
 * given colour. SetText reuses existing children by position and instantiates only the missing
 * ones; ClrText destroys them all.
 */
using UnityEngine;

public class CharParent : MonoBehaviour
{
	/// <summary>
	/// A character's position in this table is the glyph index passed to CharChip; a character not
	/// in the table gets -1.
	/// </summary>
	static string _decode = " !\"#$%&\'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_\x60｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";
	//文字列のチャンク配置
	public void SetText(string text, float tr, float tg, float tb)
	{
		int i = 0;
		foreach (char c in text)
		{
			GameObject ce = null;
			if (i < transform.childCount)//既存のチャンクがある場合
			{
				ce = transform.GetChild(i).gameObject;
			}
			else//新しいチャンクを用意
			{
				Object o = Resources.Load("Prefabs/CharChip");
				// New chips sit 0.08 units apart along local x, so character 5 lands at x 0.4.
				Vector3 v = new Vector3 (i * 0.01f * 8, 0.0f, 0.0f);
				ce = GameObject.Instantiate (o) as GameObject;
				ce.transform.parent = transform;
				ce.transform.localPosition = v;
				ce.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
			}
			int k = _decode.IndexOf (c);//文字列情報を番号に変換
			CharChip cc = ce.GetComponent<CharChip> ();
			cc.SetChar (k);
			ce.GetComponent<SpriteRenderer> ().color = new Color (tr, tg, tb, 1);
			i++;
		}
	}
	public void ClrText()//文字列の削除
	{
		foreach(Transform child in gameObject.transform)
		{
			Destroy(child.gameObject);
		}
	}
}
