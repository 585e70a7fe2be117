// Stand-in for the Unity engine: the UI's Text and Image. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}
}
