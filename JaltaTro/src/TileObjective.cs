/*
 * Marks an objective as met once a character of a given team stands on a map waypoint. buildUp
 * turns the waypoint number into a coordinate from the map, and testIfFinished then inspects the
 * character there, so buildUp has to run before the first test.
 */
namespace JaltaTro
{
    public class TileObjective : Objective
    {
        private byte targetWayPoint;
        private Coordinate targetCoordinate;
        private byte team;

        public TileObjective(string description, string finishedMessage,
             Reward reward, byte targetWayPoint, byte team, bool sufficient, bool hidden)
        {
            this.description = description;
            this.finishedMessage = finishedMessage;
            this.reward = reward;
            this.targetWayPoint = targetWayPoint;
            this.team = team;
            this.sufficient = sufficient;
            this.hidden = hidden;
            this.accomplished = false;
        }

        public override bool testIfFinished(Map map, Charakter[] allChars, byte activeTeam, uint worldTime)
        {
            // Returns true only on the call that first sees a matching character; later calls
            // return false because accomplished stays set, even if the character leaves.
            if (!accomplished && map.getCharakterAt(targetCoordinate) != null && map.getCharakterAt(targetCoordinate).Team == team)
            {
                accomplished = true;
                return true;
            }
            else
                return false;
        }

        public override void buildUp(Map map)
        {
            this.targetCoordinate = map.getWayPoint(targetWayPoint);
        }
    }
}
