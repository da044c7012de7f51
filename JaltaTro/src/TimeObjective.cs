/*
 * Objective that counts as accomplished once the world time reaches surviveTime. Each
 * testIfFinished call also stores the remaining time, which getRestTime returns. Example:
 * surviveTime 100 at worldTime 40 stores 60 and returns false; at worldTime 100 or later it
 * returns true once and false on every later call.
 */
namespace JaltaTro
{
	/*
	 * objective to survive for a specific time
	 */
	public class TimeObjective : Objective
	{
		private int surviveTime;
		private int restTime;
		
		public TimeObjective(string description, string finishedMessage, Reward reward,
		                     int surviveTime, bool sufficient, bool hidden):base()
		{
			this.description = description;
			this.finishedMessage = finishedMessage;
			this.reward = reward;
			this.surviveTime = surviveTime;
			this.sufficient = sufficient;
			this.hidden = hidden;
			this.accomplished = false;
		}
		
		public override bool testIfFinished (Map map, Charakter[] allChars, byte activeTeam, uint worldTime)
		{
			// The subtraction runs in long so the uint time is not cast to int first; after
			// surviveTime the value turns negative.
			this.restTime = (int)((long)this.surviveTime - (long)worldTime);
			if((this.accomplished != true) && ((long)worldTime >= this.surviveTime)) {
				this.accomplished = true;
				return true;
			}
			else
				return false;
		}
		
		/// <summary>
		/// Needs no setup on the map.
		/// </summary>
		public override void buildUp(Map map) {}
		
		/// <summary>
		/// 0 until testIfFinished has run once.
		/// </summary>
		public int getRestTime() {
			return this.restTime;
		}
	}
}
