/*
 * Runs one background thread that calls update on registered IAnimatable objects, which are
 * grouped into five delay lists; the list at index i is updated on every (i+1)th tick. All state
 * is static and shared. Every change to the lists, and every pass over them, holds the lock on
 * typeof(Animator). startAnimator must be called before any updates happen, and endAnimator stops
 * the loop and empties the lists.
 */
using System;
using System.Collections;
using System.Threading;

namespace JaltaTro
{
	/// <summary>
	/// Summary description for Animator.
	/// </summary>
	public class Animator
	{
		private static ushort DIFFERENT_DELAYS;
		private static Thread animatorThread;
		/// <summary>
		/// One list per delay group, indexed by the delay value passed to animateMe and
		/// stopMyAnimation.
		/// </summary>
		private static ArrayList[] animatables;
		/// <summary>
		/// tix[0] counts every tick, and tix[i] counts how often group i has fired. They are
		/// ushort, so tix[0] wraps from 65535 to 0, and at 0 every group fires.
		/// </summary>
		private static ushort[] tix;
		private static bool running;

		static Animator()	
		{
			DIFFERENT_DELAYS = 5;

			animatables = new ArrayList[DIFFERENT_DELAYS];

			tix = new ushort[DIFFERENT_DELAYS];

			for (int i = 0; i < DIFFERENT_DELAYS; i++)
			{
				animatables[i] = new ArrayList();
			}
		}

		public static void startAnimator()
		{
			if (running)
				return;

			running = true;

			animatorThread = new Thread(new ThreadStart(animationLoop));

			animatorThread.Start();
		}
		public static void endAnimator()
		{
			running = false;

			// Clearing under the lock waits for a running update pass to finish. The loop itself
			// ends after its current sleep, once it sees running set to false.
			lock(typeof(Animator))
			{
				for (int i = 0; i < DIFFERENT_DELAYS; i++)
				{
					animatables[i].Clear();
				}
			}
		}
		/// <summary>
		/// Stops all animations running on this class
		/// </summary>
		public static void stopAllAnimations()
		{
			lock(typeof(Animator))
			{
				for (int i = 0; i < DIFFERENT_DELAYS; i++)
				{
					animatables[i].Clear();
				}
			}
		}

		/// <summary>
		/// Delays inside the table return their own counter. Larger delays are derived from the
		/// base count: tix[0] = 20 and myDelay 7 give 2.
		/// </summary>
		public static ushort getTix(ushort myDelay)
		{
			if (myDelay >= DIFFERENT_DELAYS)
				return (ushort)(tix[0] / myDelay);

			return tix[myDelay];
		}

		/// <summary>
		/// Adds a GraphicsObject to the animator. The animator will tell this object to update
		/// itself every delay-tix. Tix of the animator is Constants.ANIMATOR_SLEEP.
		/// </summary>
		public static void animateMe(IAnimatable toAnimate, byte delay, bool onlyIfNew)
		{
			// delay must be below 5, or the array index fails. With onlyIfNew the Equals scan
			// skips a match; without it the same object can sit in a list twice and be updated
			// twice per firing.
			lock(typeof(Animator))
			{
				if (onlyIfNew)
				{
					for (int i = 0; i < animatables[delay].Count; i++)
					{
						if (toAnimate.Equals(animatables[delay][i]))
							return;
					}
				}
				
				animatables[delay].Add(toAnimate);
			}
		}

		public static void stopMyAnimation(IAnimatable toNotAnimate, byte delay)
		{
			lock(typeof(Animator))
			{
				// ArrayList.Remove drops only the first matching entry, so an object that was
				// added twice stays in the list once.
				animatables[delay].Remove(toNotAnimate);
			}
		}

		/// <summary>
		/// The main animation loop.
		/// </summary>
		protected static void animationLoop()
		{
			while(running)
			{
				tix[0]++;

				for (int i = 1; i < DIFFERENT_DELAYS; i++)
				{
					// Example: at tix[0] = 6, groups 1 (every 2nd tick) and 2 (every 3rd tick)
					// advance, while groups 3 and 4 do not.
					if ((tix[0]%(i+1)) == 0)
						tix[i]++;
				}

				lock(typeof(Animator))
				{
					for (int i = 0; i < animatables[0].Count; i++)
					{
						((IAnimatable)animatables[0][i]).update();
					}

					for (int i = 1; i < DIFFERENT_DELAYS; i++)
					{
						if ((tix[0]%(i+1)) == 0)
						{
							for (int j = 0; j < animatables[i].Count; j++)
							{
								((IAnimatable)animatables[i][j]).update();
							}
						}
					}
				}

				// Sleeping outside the lock lets animateMe and stopMyAnimation get in between
				// ticks.
				Thread.Sleep(Constants.ANIMATOR_SLEEP);
			}
		}
	}
}
