// Stand-in for EasyTouch's EasyButton and Gesture: the button's rect, no touch input.
using UnityEngine;

public class EasyButton : MonoBehaviour {
	public Rect buttonRectSize;
}

public class Gesture {
}
