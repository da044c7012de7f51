/*
 * An objective that completes once every character whose OriginalTeam equals the stored team
 * number has HP of zero or less. It reports completion once and needs no map setup.
 */
namespace JaltaTro
{
    public class KillTeamObjective : Objective
    {

        #region Members

        byte team;

        #endregion

        public KillTeamObjective(string description, string finishedMessage,
            Reward reward, byte teamNumber, bool sufficient, bool hidden)
        {
            this.description = description;
            this.finishedMessage = finishedMessage;
            this.reward = reward;
            this.team = teamNumber;
            this.sufficient = sufficient;
            this.hidden = hidden;
            accomplished = false;
        }
        /// <summary>
        /// Any living member of the team keeps it open. If no character belongs to the team, it
        /// finishes on the first check. Once accomplished is set, every later call returns false,
        /// so the completion is signalled only once.
        /// </summary>
        public override bool testIfFinished(Map map, Charakter[] allChars, byte activeTeam, uint worldTime)
        {
            if (accomplished)
            {
                return false;
            }
            for (int i= 0; i < allChars.Length; i++)
            {
                if (allChars[i].OriginalTeam == team)
                {
                    if (allChars[i].HP > 0)
                    {
                        return false;
                    }
                }
            }
            accomplished = true;
            return true;
        }

        /// <summary>
        /// Empty: this objective places nothing on the map.
        /// </summary>
        public override void buildUp(Map map)
        {
        }
    }
}
