/// <summary>
/// Four compass directions whose int values, 0 to 3, index RoomSegment.walls.
/// </summary>
public enum Direction
{
	north,
	east,
	south,
	west
}
