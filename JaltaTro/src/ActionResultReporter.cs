using System;
using JaltaTro.gui;

namespace JaltaTro
{
    /// <summary>
    /// A class which purpose only is to serve as form of return-type of the Game.ExecuteAction method
    /// to push up the information on the results of an action to the GUI class.
    /// 
    /// It contains some information about the action itself, and an array of hits (which might -be of zero length.. for
    /// coding reasons (ie. if there is at least one hit it is stored inside of the reporter))
    /// </summary>
    public class ActionResultReporter
    {
        /// a link to the action that was executed
        public Action executedAction;
        /// the coordinate which the action was taken at (and which is used for the hitFields-Rule...)
        public Coordinate source;
        /// the point that was targeted
        public Coordinate target;


        /// has to be in Length of numHittenFields..
        public Coordinate[] hitFields;
        /// the area covered by the attack
        public Coordinate[] attackedArea;
        /// has to be of length numHittenFields
        public HitType[] hitType;
        //if hitType == missed we dont need to store these BUT!! are still fully calculated!
        /// number of attack-points the attacker achieved
        public int[] attackPoints;
        /// number of evasion-points the attacked achieved
        public int[] evasionPoints;

        //if hitType == ACTION_MISSED  or < INSTANT_KILL  these are 0 and can be dropped,
        //but left here as this shouldnt happen too often
        /// numberOfWeapons * length(numHittenFields)
        public int[][] damage;
        /// numberOfWeapons * length(numHittenFields)
        public int[][] attack;
        /// numberOfWeapons * length(numHittenFields)
        public int[][] defence;

        /// <summary>
        /// Per hit, indexed like hitFields.
        /// </summary>
        public int[] hpHealing;
        public int[] spHealing;

        //these effects may only be set to something != NONE, if hitType >= ACTION_HIT
        /// temporary effect-reporter as requested by the effect-description
        public TemporaryEffectReporter[] tempEffect;

        /// constructor, just creates the arrays
        public ActionResultReporter(byte numHittenFields)
        {
            // Every per-hit array has the same length, and index i refers to the same hit in all
            // of them. The byte parameter caps this at 255, and zero gives empty arrays.
            // attackedArea is not allocated here.
            this.hitFields = new Coordinate[numHittenFields];
            this.hitType = new HitType[numHittenFields];
            this.attackPoints = new int[numHittenFields];
            this.evasionPoints = new int[numHittenFields];
            // Only the outer jagged arrays are created. Each inner array stays null until it is
            // filled for its hit, one entry per weapon.
            this.damage = new int[numHittenFields][];
            this.attack = new int[numHittenFields][];
            this.defence = new int[numHittenFields][];
            this.hpHealing = new int[numHittenFields];
            this.spHealing = new int[numHittenFields];
            this.tempEffect = new TemporaryEffectReporter[numHittenFields];
        }

        /// printing method for debugging and logging purposes
        public string toString() {
            // executedAction and source must be set before this is called, or a
            // NullReferenceException follows.
            string ret = "" + this.executedAction.getName();
            //if is item..
            ret += "source: " + this.source.ToString() + "\n";

            // A byte counter is enough while hitFields comes from the constructor, which caps its
            // length at 255.
            for (byte i = 0; i < this.hitFields.Length; i++) {
                ret += "++ " + this.hitFields[i].ToString() + ": " + this.hitType[i] + "\n";
                ret += "++ Damage: " + this.damage[i] + " hp\n";
            }

            return ret;
        }
    }
}
