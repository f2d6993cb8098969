// Stand-in for the engine's UI components (UnityEngine.UI): they only hold the state the game sets.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public void SetNativeSize() { }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Scrollbar : Selectable
	{
		public float size = 0.2f;
	}
}
