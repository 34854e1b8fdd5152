/*
 * Gives a stair's footprint in room cells and marks that footprint as taken in a furniture grid.
 * By default GetCorner returns (1, 0, 1) whatever the rooms are, and both public methods are
 * virtual.
 */
using UnityEngine;

public class Stairs : MonoBehaviour
{
	public WorldPos size = new WorldPos(3, 1, 3);
	public WorldPos holeSize = new WorldPos(3, 1, 3);

	public virtual WorldPos GetCorner (RoomSegment bottomRoom, RoomSegment topRoom)
	{
		return new WorldPos(1, 0, 1);
	}

	public virtual void FillFurnitureSpace (WorldPos corner, FurnitureCreator furnitureCreator)
	{
		FillFurnitureSpace(corner, furnitureCreator, size);
	}

	protected void FillFurnitureSpace (WorldPos corner, FurnitureCreator furnitureCreator, WorldPos size)
	{
		// Only the part inside the room grid is marked: with corner (8, 0, 8) and size 3, x and z
		// run over 8 and 9; a negative corner starts at 0.
		for (int x = Mathf.Max(corner.x, 0); x < Mathf.Min(corner.x + size.x, HouseCreator.roomSize); x++)
		{
			for (int z = Mathf.Max(corner.z, 0); z < Mathf.Min(corner.z + size.z, HouseCreator.roomSize); z++)
			{
				furnitureCreator.taken[x, z] = true;
			}
		}
	}

	protected bool BothWallsOfType (Direction direction, RoomSegment bottomRoom, RoomSegment topRoom, RoomSegment.WallType type)
	{
		// True only when the wall on that side has the given type in both the lower and the upper
		// room.
		return bottomRoom.walls[(int)direction] == type && topRoom.walls[(int)direction] == type;
	}
}
