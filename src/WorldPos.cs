/// <summary>
/// Integer grid position with component-wise addition and an "(x, y, z)" text form; it is a class,
/// so an assignment shares one instance.
/// </summary>
public class WorldPos
{
	public int x;
	public int y;
	public int z;

	public WorldPos (int x, int y, int z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static WorldPos operator + (WorldPos a, WorldPos b)
	{
		return new WorldPos(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public override string ToString ()
	{
		return "(" + x + ", " + y + ", " + z + ")";
	}
}
