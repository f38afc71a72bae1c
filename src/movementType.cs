/// <summary>
/// How an Enemy moves while calm: standing idle, or running between its spawn point and PointToGo.
/// </summary>
public enum movementType
{
    Standing,
    MovingBetweenPoints
}
