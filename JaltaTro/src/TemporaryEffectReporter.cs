namespace JaltaTro {
	/// <summary>
	/// this class is used as return value by the tempMgr.executeEffect() method in
	/// order to give the user more detailed information on the temporaryEffect triggered
	/// </summary>
	public class TemporaryEffectReporter
	{
		public TemporaryEffect executedTempEffect;
		public int hpChange;
		public int spChange;
		
		/// <summary>
		/// Rounds of the effect left after this execution.
		/// </summary>
		public int restRounds;
		public bool removedAfterExecution;
	}
}
