/// <summary>
/// Side length of a room in grid cells, 10 by default.
/// </summary>
public class HouseCreator
{
	public static int roomSize = 10;
}
