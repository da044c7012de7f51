/*
 * A single map cell. It holds its tile type, image and optional graphic object, the occupying
 * character, an optional map event and living decoration, and two four-entry arrays: visited flags
 * and seen counters. Both constructors start the event and decoration as null and the seen
 * counters at zero.
 */
namespace JaltaTro
{
    public class Tile
    {

        #region Members

        public GAPIimage pic;
        public Charakter charakter;
        public short tileTypeID;
        public GraphicObject graphicObject;
        public bool[] visited;
        public byte[] seen;
        public MapEvent mapEvent;
        public DecoLiving decoLiving;
        #endregion

        public Tile(short tileTypeID, GAPIimage pic, GraphicObject graphicObject)
        {
            this.tileTypeID = tileTypeID;
            this.pic = pic;
            this.graphicObject = graphicObject;
            // The explicit false and 0 assignments only repeat the defaults new gives these
            // arrays.
            visited = new bool[4];
            visited[0] = false;
            visited[1] = false;
            visited[2] = false;
            visited[3] = false;
            seen = new byte[4];
            seen[0] =0;
            seen[1] =0;
            seen[2] =0;
            seen[3] =0;
            mapEvent = null;
            decoLiving = null;
        }

        public Tile(short tileTypeID, GAPIimage pic, GraphicObject graphicObject, bool[] visited)
        {
            this.tileTypeID = tileTypeID;
            this.pic = pic;
            this.graphicObject = graphicObject;
            // Stored by reference, not copied. Tiles built with the same array share one set of
            // visited flags, and the caller must pass an array with at least the four entries the
            // other constructor creates.
            this.visited = visited;
            seen = new byte[4];
            seen[0] =0;
            seen[1] =0;
            seen[2] =0;
            seen[3] =0;
            mapEvent = null;
            decoLiving = null;
        }
    }
}
