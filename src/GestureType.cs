/// <summary>
/// Each gesture is its own bit, so values can be combined and tested with bitwise operators; for
/// example, Tap | Hold gives 2 | 8 = 10.
/// </summary>
public enum GestureType {
    None            = 0,
    Begin           = 1 << 0,
    Tap             = 1 << 1,
    DoubleTap       = 1 << 2,
    Hold            = 1 << 3,
    HorizontalDrag  = 1 << 4,
    VerticalDrag    = 1 << 5,
    FreeDrag        = 1 << 6,
    Pinch           = 1 << 7,
    Flick           = 1 << 8,
    DragComplete    = 1 << 9,
    PinchComplete   = 1 << 10,
    MouseWheel      = 1 << 11
};
