/*
 * Places spiral stairs in a corner where two adjacent walls, checked on both rooms, are solid, and
 * turns the stairs to match. It also enlarges the area kept clear of furniture around them.
 */
using UnityEngine;

public class SpiralStairs : Stairs
{
    public override WorldPos GetCorner(RoomSegment bottomRoom, RoomSegment topRoom)
    {
        // With no room above, the base placement is used unchanged.
        if(topRoom==null)
            return base.GetCorner(bottomRoom,topRoom);

        RoomSegment.WallType type = RoomSegment.WallType.solid;
        bool westWalls = BothWallsOfType(Direction.west, bottomRoom, topRoom, type );
        bool northWalls = BothWallsOfType(Direction.north, bottomRoom, topRoom, type );
        bool southWalls = BothWallsOfType(Direction.south, bottomRoom, topRoom, type );
        bool eastWalls = BothWallsOfType (Direction.east, bottomRoom, topRoom, type );

        int standardDistance = HouseCreator.roomSize ;


        WorldPos corner = null;
        // The first matching wall pair wins, in the order northwest, northeast, southeast,
        // southwest; every branch but northeast also rotates this transform, so a second call
        // rotates it again.
        if (westWalls && northWalls) {
            // Example: roomSize 10 and hole depth 3 give corner (1,0,7).
            corner = new WorldPos (1, 0, standardDistance - holeSize.z);
            transform.Rotate(Vector3.up * 270);
        } else if (eastWalls && northWalls) {
            corner = new WorldPos( standardDistance - holeSize.x, 0, standardDistance - holeSize.z);
        } else if (eastWalls && southWalls) {
            corner = new WorldPos(standardDistance - holeSize.x, 0,1);
            transform.Rotate(Vector3.up * 90);
        } else if (westWalls && southWalls) {
            corner = new WorldPos(1,0, 1);
            transform.Rotate(Vector3.up * 180);
        } else {
            corner = base.GetCorner (bottomRoom, topRoom);
        }
        Debug.Log ("stairs:" + corner);
        return corner ;
    }
    public override void FillFurnitureSpace(WorldPos corner, FurnitureCreator furnitureCreator)
    {
        int extra = 2;
        // Pads each side by extra, so size (3,h,3) becomes (7,h,7); the corner shifts by (-2,0,-2)
        // so the stairs stay centered in it.
        WorldPos furnitureSize = size + new WorldPos(2* extra,0,2*extra);
        //to close to stairs
        FillFurnitureSpace(corner + new WorldPos(-extra,0,-extra), furnitureCreator,furnitureSize);
    }

}
