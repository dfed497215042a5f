// Stand-in for the touch controller plugin's TouchController: on-screen sticks that can be
// enabled, disabled, shown and hidden. It is not the plugin; it reads no touches and keeps only
// each stick's state.
using UnityEngine;

public class TouchController : MonoBehaviour
{
	public TouchStick[] sticks = new TouchStick[0];
}

public class TouchStick
{
	public bool enabled = true;
	public bool visible = true;

	public void Enable() { enabled = true; }
	public void Disable() { enabled = false; }
	public void Show() { visible = true; }
	public void Hide() { visible = false; }
}
