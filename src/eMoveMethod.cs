/// <summary>
/// Linear moves come first, then circular ones in clockwise and counter-clockwise pairs for each
/// plane.
/// </summary>
public enum eMoveMethod
{
    LeftRight = 0,
    UpDown = 1,
    CircularXY_Clockwise = 2,
    CircularXY_CounterClockwise = 3,
    CircularXZ_Clockwise = 4,
    CircularXZ_CounterClockwise = 5,
    CircularYZ_Clockwise = 6,
    CircularYZ_CounterClockwise = 7,
}
