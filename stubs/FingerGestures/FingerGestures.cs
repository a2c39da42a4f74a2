// Stand-in for FingerGestures: the swipe direction and the swipe gesture.
public class FingerGestures
{
    [System.Flags]
    public enum SwipeDirection
    {
        Right = 1 << 0,
        Left = 1 << 1
    }
}

public class SwipeGesture
{
    public FingerGestures.SwipeDirection Direction { get; set; }
}
