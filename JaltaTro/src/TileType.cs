using System;
using System.Drawing;
namespace JaltaTro
{
	
	/// <summary>
    /// this class describes an type of map tile with terrain import of that tile
	/// </summary>
	public class TileType
	{
		/// <summary>
        /// a transition of this tile type over another tile type.
		/// </summary>
        public class Transition
        {
            /// <summary>
            /// the type of tile for instance the gradients are computed
            /// </summary>
            private String overlapsOver;
            /// <summary>
            /// gets the overlap gradient over from
            /// </summary>
            public String OverlapsOver {
                get
                {
                    return this.overlapsOver;
                }
            }
            /// <summary>
            /// this contains the gradients of the overlap
            /// </summary>
            private byte[][,] overlapGradients;
            /// <summary>
            /// gets the overlap gradient matrice
            /// </summary>
            public byte[][,] OverlapGradients{
                get
                {
                    return this.overlapGradients;
                }
            }
            /// <summary>
            /// constructs an transition from one tile to another.
            /// </summary>
            /// <param name="overlapsOver">the type of tile that covers underlying</param>
            /// <param name="overlapGradients">the gradients used for that types transisiton</param>
            public Transition(String overlapsOver, byte[][,] overlapGradients)
            {
                this.overlapsOver = overlapsOver;
                this.overlapGradients = overlapGradients;
            }
        }
        /// <summary>
        /// the name of the tile type. for instance "flatland"
        /// </summary>
        public String name;
        /// <summary>
        /// the amount of additional time needed to trespass this ground. can be 0
        /// </summary>
        public short trespassCost;
        /// <summary>
        /// the fraction of effect chance to this ground
        /// </summary>
        public short effectModifier;
        /// <summary>
        /// the fraction of attack chance
        /// </summary>
        public short attackPointModifier;
        /// <summary>
        /// the base color of this ground type
        /// </summary>
        public GAPIcolor color;
        /// <summary>
        /// the possible transitions over this terrain
        /// </summary>
        public Transition[] transitions;
        /// <summary>
        /// constructs a new type of possible land for map creation
        /// </summary>
        /// <param name="name">the name of the tile type</param>
        /// <param name="trespassCost">the additional time needed to trespass this ground</param>
        /// <param name="effectModifier">the change of effect chance</param>
        /// <param name="attackPointModifier">the change of attack chance</param>
        /// <param name="color">a color for drawing maps and for identifications of transition areas</param>
        /// <param name="transitions">possible transitions over that kind of terrain</param>
        public TileType(String name, short trespassCost, short effectModifier, short attackPointModifier,
                        System.Drawing.Color color, Transition[] transitions)
        {
            this.name = name;
            this.trespassCost = trespassCost;
            this.effectModifier = effectModifier;
            this.attackPointModifier = attackPointModifier;
            // The colour is wrapped once at construction.
            this.color = new GAPIcolor(color);
            this.transitions = transitions;
        }
        /// <summary>
        /// used for building up a tooltip for the displayed tile
        /// </summary>
        /// <returns>a string for a tooltip window</returns>
        public string getDescription()
        {
            return this.name + "\ntrespass-cost: " + this.trespassCost + "\nattack-change: " + this.attackPointModifier + "\neffect-change: " + this.effectModifier + "\ncolor: " + this.color.ToString();
        }
        /// <summary>
        /// allows to get the transition over another tile type
        /// </summary>
        /// <param name="over">the tile type that is covered</param>
        /// <returns>the transition or null if there is none</returns>
        public TileType.Transition getTransitionOver(TileType over)
        {
            TileType.Transition ret = null;
            // The first transition whose name matches wins. transitions and over must not be null.
            for (int i = 0; i < transitions.Length; i++)
            {
                if (transitions[i].OverlapsOver == over.name)
                {
                    ret = transitions[i];
                    break;
                }
            }
            return ret;
        }
	}
}
