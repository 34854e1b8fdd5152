public class RoomSegment
{
	public enum WallType
	{
		none,
		solid
	}

	// Indexed by Direction.
	public WallType[] walls = new WallType[4];
}
