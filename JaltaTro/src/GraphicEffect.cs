/*
 * Bundles an effect animation with two flags that say whether it is also shown on non-targets and
 * on non-affected ones; all three values are set once in the constructor and only read afterwards.
 */
using JaltaTro;

namespace JaltaTro
{
	/*
	 * class to show graphic effects on actions 
	 */
	public class GraphicEffect
	{
		private GAPIimage effect; 	//the animation to be shown
		private bool onNonTargets;
		private bool onNonAffected;
		
		public GraphicEffect(GAPIimage effectImages, bool showOnNonTargets, bool showOnNonAffected)
		{
			this.effect = effectImages;
			this.onNonTargets = showOnNonTargets;
			this.onNonAffected = showOnNonAffected;
		}
		
		public GAPIimage getEffect() {
			return this.effect;
		}
		
		public bool showOnNonTargets() {
			return this.onNonTargets;
		}
		
		public bool showOnNonAffected() {
			return this.onNonAffected;
		}
	}
}
