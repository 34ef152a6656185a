// Part of the Unity engine stand-in: UnityEngine.UI's Text, Image and Button, with nothing drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1);
	}

	/// <summary>A tap on a button that is not interactable does nothing; the host checks it.</summary>
	public class Button : Component
	{
		public bool interactable = true;
	}
}
