// Engine stand-in: the Unity UI widgets (UnityEngine.UI) the game's scripts set. It is not Unity UI:
// nothing is drawn; each widget only keeps its state.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour { }

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
