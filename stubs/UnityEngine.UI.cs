// Plain stand-in for the engine's UI module: the members the game scripts call. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite overrideSprite;
	}
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public int resizeTextMaxSize;
		public bool resizeTextForBestFit;
		public HorizontalWrapMode horizontalOverflow;
	}
}
