/// <summary>
/// Multi-finger gesture; its delegate is called when the gesture is recognized.
/// </summary>
public class MultiFingerGesture
{
    public delegate void MultiFingerGestureDelegate();
}
