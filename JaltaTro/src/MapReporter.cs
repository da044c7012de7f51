using System.Collections;

namespace JaltaTro
{
    /// <summary>
    /// Container for data that needs to get passed  back to the main menu after a game was played
    /// so that on the map chart can be shown.
    /// 
    /// @version v0.2(wasnt made then...)
    /// 
    /// @version v0.2.3 - !!NO_VERSION!!  "Hero Works"
    /// introduced the quickSafesLeft property
    ///     the FullFilledObjectives and FailedObjectives
    /// </summary>
    public class MapReporter
    {
        /// the number of moves executed by the Charakters of team i
        public int[] executedMoves;
        /// the number of actions executed by the Characters of team i
        public int[] executedActions;
        /// the number of abilities used by the Charakters of team i
        public int[] executedAbilities;
        /// the damage caused by the characters of team i
        public int[] causedDamage;
        /// the hitpoints healed by the Characters of team i
        public int[] healedHPs;
        /// the time (seconds) needed to play the map
        public int playedTime;
        /// array of percentage of map revealed for each team
        public float[] revealedMap;
        /// number of quickSavesLeft
        public int quickSafesLeft;
        /// the winning team
        public byte winnerTeam = 99;
        /// <summary>
        /// One list per team, indexed 0 to 3 like the counters.
        /// </summary>
        public ArrayList[] fullFilledObjectives;
        public ArrayList[] failedObjectives;

        /// the constructor, to set the values to zero
        public MapReporter()
        {
            //objectives
            this.fullFilledObjectives = new ArrayList[4];
            this.failedObjectives = new ArrayList[4];

            //for all four teams set the values to zero
            executedMoves = new int[4];
            executedActions = new int[4];
            executedAbilities = new int[4];
            causedDamage = new int[4];
            healedHPs = new int[4];
            revealedMap = new float[4];

            // New arrays already hold zeros. The needed work here is creating the objective lists,
            // which otherwise stay null. A team index above 3 throws IndexOutOfRangeException.
            for (int i = 0; i < 4; i++)
            {
                executedMoves[i] = 0;
                executedActions[i] = 0;
                executedAbilities[i] = 0;
                causedDamage[i] = 0;
                healedHPs[i] = 0;
                revealedMap[i] = 0.0f;
                this.fullFilledObjectives[i] = new ArrayList();
                this.failedObjectives[i] = new ArrayList();
            }
        }
    }
}
