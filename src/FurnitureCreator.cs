/// <summary>
/// Marks which cells of a roomSize by roomSize grid are occupied, indexed [x, z]; the size is read
/// once, when the object is made.
/// </summary>
public class FurnitureCreator
{
	public bool[,] taken = new bool[HouseCreator.roomSize, HouseCreator.roomSize];
}
