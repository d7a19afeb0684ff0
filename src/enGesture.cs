/// <summary>
/// Kinds of swipe CGesture reports: 1 left, 2 right; the roll button sends the angle kinds.
/// </summary>
public enum enGesture
{
	enGesture_LEFT_LINE = 1,
	enGesture_RIGHT_LINE,
	enGesture_LEFT_ANGLE,
	enGesture_RIGHT_ANGLE,
}

public delegate void DelegateGestureEvent(int iType);
