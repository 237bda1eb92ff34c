/// <summary>
/// Gesture recognizer states; Recognized is an alias with the same value as Ended, which is 3.
/// </summary>
public enum UIGestureRecognizerState
{
    Possible = 0,
    Began = 1,
    Changed = 2,
    Ended = 3,
    Cancelled = 4,
    Failed = 5,
    Recognized = Ended,
}
