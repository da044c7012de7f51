/*
 * Holds a timed modifier that changes a Charakter's HP and SP each round and carries stat,
 * regeneration and team changes for a set number of rounds. A template instance is built through
 * the constructor and can be scaled by level with getLeveledTempEffect. linkTo then makes a
 * separate copy for one victim, scaled by that victim's resistance and bound to it. Calling
 * execute on that copy once per round applies the HP and SP change, counts the round, and asks the
 * character to drop the effect once the duration is used up. The other stat changes are only
 * stored and read through properties, and getCommentedStats turns them into display rows.
 */
using System;
using MenuItem=System.Windows.Forms.MenuItem;
using System.Collections;

namespace JaltaTro
{
    public class TemporaryEffect
    {
        /// <summary>
        /// Starts true and is copied by neither clone, getLeveledTempEffect nor linkTo, so every
        /// new instance is removable again.
        /// </summary>
        protected bool removable = true;
        protected string name;
        protected string description;
        protected ushort duration;
        protected short hpRoundChange;
        protected short spRoundChange;
        protected bool changeTeam;
        protected short armorChange;
        protected short evasionPointsChange;
        protected short maxHPChange;
        protected short maxSPChange;
        protected short maxAPChange;
        protected short speedChange;
        protected short seeRangeChange;
        protected float hpRegChange;
        protected float spRegChange;
        /// <summary>
        /// Stays null until linkTo sets it on the copy it returns; while it is null, execute does
        /// nothing to any character.
        /// </summary>
        protected Charakter linkedTo = null;
        /// <summary>
        /// Counts how many times execute has run on a linked instance and is compared against
        /// duration to decide when the effect ends.
        /// </summary>
        protected short roundsDone;
        /// <summary>
        /// Team the linked character is switched to. linkTo sets it only when changeTeam is true,
        /// otherwise it stays 0.
        /// </summary>
        protected byte nuTeam;
        public string Name
        {
            get
            {
                return name;
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
        }
        public ushort Duration
        {
            get
            {
                return duration;
            }
            set
            {
                duration = value;
            }
        }
        public short HpRoundChange
        {
            get
            {
                return hpRoundChange;
            }
        }
        public short SpRoundChange
        {
            get
            {
                return spRoundChange;
            }
        }
        public bool ChangeTeam
        {
            get
            {
                return changeTeam;
            }
        }
        public short ArmorChange
        {
            get
            {
                return armorChange;
            }
        }
        public short EvasionPointsChange
        {
            get
            {
                return evasionPointsChange;
            }
        }
        public short MaxHpChange
        {
            get
            {
                return maxHPChange;
            }
        }
        public short MaxSpChange
        {
            get
            {
                return maxSPChange;
            }
        }
        public short MaxApChange
        {
            get
            {
                return maxAPChange;
            }
        }
        public short SpeedChange
        {
            get
            {
                return speedChange;
            }
        }
        public short SeeRangeChange
        {
            get
            {
                return seeRangeChange;
            }
        }
        public float HpRegChange
        {
            get
            {
                return hpRegChange;
            }
        }
        public float SpRegChange
        {
            get
            {
                return spRegChange;
            }
        }
        public bool Removable
        {
            get
            {
                return removable;
            }
            set
            {
                removable = value;
            }
        }
        public byte AssimilationTeam
        {
            get
            {
                return nuTeam;
            }
            set
            {
                nuTeam = value;
            }
        }
        public short RoundsDone
        {
            get
            {
                return roundsDone;
            }
            set
            {
                // Any value outside 0 to duration-1 resets the count to 0. With duration 3,
                // setting 3 or -1 gives 0 and setting 2 keeps 2; with duration 0 every value gives
                // 0.
                if ((value < 0) || (value >= duration))
                    roundsDone = 0;
                else
                    roundsDone = value;
            }
        }
        public Charakter LinkedTo
        {
            get
            {
                return linkedTo;
            }
            set
            {
                linkedTo = value;
            }
        }
        public TemporaryEffect(string name, string description, ushort duration, short hpRoundChange, short spRoundChange, bool changesTeam, short armorChange, short epChange, short maxHPChange, short maxSPChange, short maxAPChange, short speedChange, short seeRangeChange, float hpRegChange, float spRegChange)
        {
            this.name = name;
            this.description = description;
            this.duration = duration;
            this.hpRoundChange = hpRoundChange;
            this.spRoundChange = spRoundChange;
            this.changeTeam = changesTeam;
            this.armorChange = armorChange;
            this.evasionPointsChange = epChange;
            this.maxHPChange = maxHPChange;
            this.maxSPChange = maxSPChange;
            this.maxAPChange = maxAPChange;
            this.speedChange = speedChange;
            this.seeRangeChange = seeRangeChange;
            this.hpRegChange = hpRegChange;
            this.spRegChange = spRegChange;
            // A new instance always begins with no rounds done, so copies made through this
            // constructor restart their countdown.
            this.roundsDone = 0;
        }
        public TemporaryEffect clone()
        {
            // Only the constructor values are carried over; linkedTo, roundsDone, removable and
            // the assimilation team fall back to their defaults in the copy.
            TemporaryEffect cloned = new TemporaryEffect(name, description, duration, hpRoundChange, spRoundChange, changeTeam, armorChange, evasionPointsChange, maxHPChange, maxSPChange, maxAPChange, speedChange, seeRangeChange, hpRegChange, spRegChange);
            return cloned;
        }

        /**
        * scales the values of this TemporaryEffect by GENERAL_LEVEL_GAIN to the power of level and
        * returns it as a new instance of TemporaryEffect
        */
        public TemporaryEffect getLeveledTempEffect(short level)
        {
            // Uses the unscaled constructor first, so fields not overwritten below (speed, see
            // range, both regeneration values and the team flag) keep their original values in the
            // result.
            TemporaryEffect leveled = new TemporaryEffect(name, description, duration, hpRoundChange, spRoundChange, changeTeam,
                armorChange, evasionPointsChange, maxHPChange, maxSPChange, maxAPChange, speedChange, seeRangeChange, hpRegChange, spRegChange);
            // A level of 0 gives a factor of 1, and a negative level gives the reciprocal power.
            float factor = (float)Math.Pow(Constants.GENERAL_LEVEL_GAIN, level);

            // The cast to short cuts off the fraction toward zero; with a factor of 1.5, for
            // example, an hpRoundChange of 5 becomes 7 and -5 becomes -7.
            leveled.hpRoundChange = (short)(hpRoundChange * factor);
            leveled.spRoundChange = (short)(spRoundChange * factor);
            leveled.armorChange = (short)(armorChange * factor);
            leveled.evasionPointsChange = (short)(evasionPointsChange * factor);
            leveled.maxHPChange = (short)(maxHPChange * factor);
            leveled.maxSPChange = (short)(maxSPChange * factor);
            leveled.maxAPChange = (short)(maxAPChange * factor);
            return leveled;
        }
        public TemporaryEffectReporter execute(Map map)
        {
            TemporaryEffectReporter reporter = new TemporaryEffectReporter();
            reporter.executedTempEffect = this;
            // An unlinked effect returns a report with only the effect set and does not advance
            // roundsDone.
            if (linkedTo == null)
                return reporter;

            //calc hp-change
            if (hpRoundChange > 0)
                reporter.hpChange = this.linkedTo.takeHpHealing(hpRoundChange);
            else if (hpRoundChange < 0)
                reporter.hpChange =-this.linkedTo.takeDamage(-hpRoundChange);

            //calc sp-change
            if (spRoundChange > 0)
                reporter.spChange = this.linkedTo.takeSpHealing(spRoundChange);
            else if (spRoundChange < 0)
                reporter.spChange =-this.linkedTo.takeSpDamage(-spRoundChange);
            // Counted after the HP and SP change, so an effect with duration 3 applies its change
            // on three calls and is removed on the third.
            roundsDone++;
            if (roundsDone >= duration)
            {
                reporter.removedAfterExecution = true;
                // The character is asked to drop this very instance, so execute must be called on
                // the copy that linkTo returned and the character holds.
                this.linkedTo.removeTemporaryEffect(this,map);
            }
            // After the last round this is 0; with duration 0 the first call already removes the
            // effect and gives -1.
            reporter.restRounds = duration - roundsDone;

            return reporter;
        }
        /**
        * links the TemporaryEffect to an other object, Additionally it returns a new TemporaryEffect
        * with the factor of the target-resistency relativised.
        * e.g.: immune targets resist TemporaryEffect completely, than the value of the returned TemporaryEffect will be 0
        */
        public TemporaryEffect linkTo(enmActionTypes type, byte modifierTeam, Charakter victim)
        {
            // A new instance is returned and this one stays unlinked, so one template can be
            // applied to many victims.
            TemporaryEffect returnTempEffect = null;
            //get the resistency-value of the victim
            Resistency resistency = victim.getResistency(type);

            if (resistency == Resistency.immune)
            {
                //if the victim is immune then create an "empty" TemporaryEffect
                returnTempEffect = new TemporaryEffect(this.name, this.description, this.duration, 0, 0, false, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            }
            else
            {
                // The resistance value is cast to byte and used as an index into the factor table,
                // so every Resistency value other than immune needs an entry there.
                float resistFactor = Constants.RESISTENCY_EFFECT_FACTORS[(byte)resistency]; ;
                // Each short value is multiplied by the factor and cut off toward zero by the
                // cast, so small changes can drop to 0; the two regeneration values stay float and
                // are not rounded.
                returnTempEffect = new TemporaryEffect(this.name, this.description, this.duration, (short)(this.hpRoundChange * resistFactor), (short)(this.spRoundChange * resistFactor),
                    this.changeTeam, (short)(this.armorChange * resistFactor), (short)(this.evasionPointsChange * resistFactor), (short)(this.maxHPChange * resistFactor),
                    (short)(this.maxSPChange * resistFactor), (short)(this.maxAPChange * resistFactor), (short)(this.speedChange * resistFactor), (short)(this.seeRangeChange * resistFactor),
                    (this.hpRegChange * resistFactor), (this.spRegChange * resistFactor));
            }

            returnTempEffect.linkedTo = victim;
            // The team passed in is recorded only for effects that switch teams.
            if (returnTempEffect.changeTeam)
                returnTempEffect.nuTeam = modifierTeam;

            return returnTempEffect;
        }
        public ArrayList getCommentedStats()
        {
            // Each entry is a three-string array of label, signed amount and explanation, in a
            // fixed order: name, turns left, blank row, description, blank row, then only the
            // nonzero changes.
            ArrayList cStats = new ArrayList();

            //name
            cStats.Add(makeStatStrings(this.name, "", "name of the temporary effect"));
            //durations
            cStats.Add(makeStatStrings("duration", this.duration - this.roundsDone, "active turns left"));
            //blank Line
            cStats.Add(makeStatStrings("", "", ""));


            //description
            cStats.Add(makeStatStrings(this.description, "", "short description of this temporary effect"));
            //blank Line
            cStats.Add(makeStatStrings("", "", ""));

            if (this.changeTeam)
                cStats.Add(makeStatStrings("ASSIMILATED", "", "this poor soul is remote-controlled!"));
            if (this.hpRoundChange != 0)
                cStats.Add(makeStatStrings("hp", this.hpRoundChange, "adds/subs this much hp per round"));
            if (this.spRoundChange != 0)
                cStats.Add(makeStatStrings("sp", this.spRoundChange, "adds/subs this much sp per round"));
            if (this.armorChange != 0)
                cStats.Add(makeStatStrings("armor", this.armorChange, "adds/subs this much armor-points"));
            if (this.evasionPointsChange != 0)
                cStats.Add(makeStatStrings("evasion", this.evasionPointsChange, "adds/subs this much evasion-points"));
            if (this.maxHPChange != 0)
                cStats.Add(makeStatStrings("maxHP", this.maxHPChange, "alters the max HPs by this amount"));
            if (this.maxSPChange != 0)
                cStats.Add(makeStatStrings("maxSP", this.maxSPChange, "alters the max SPs by this amount"));
            if (this.maxAPChange != 0)
                cStats.Add(makeStatStrings("maxAP", this.maxAPChange, "alters the max APs by this amount"));
            if (this.speedChange != 0)
                cStats.Add(makeStatStrings("round delay", this.speedChange, "changes the dely between turns by this amount"));
            if (this.seeRangeChange != 0)
                cStats.Add(makeStatStrings("see range", this.seeRangeChange, "changes the see range by this amount"));
            if (this.hpRegChange != 0f)
                cStats.Add(makeStatStrings("hp reg.", this.hpRegChange + " %", "changes hp regeneration by this amount"));
            if (this.spRegChange != 0f)
                cStats.Add(makeStatStrings("sp reg.", this.spRegChange + " %", "changes sp regeneration by this amount"));

            return cStats;
        }
        private string[] makeStatStrings(string statName, object amount, string description)
        {
            String amString = amount.ToString();

            // An empty amount stays empty, so name, description and blank rows get no sign. Any
            // other text not starting with "-" is prefixed with "+", which also turns a 0 into
            // "+0".
            if (amString != null && amString != "" && !amString.StartsWith("-"))
                amString = "+" + amString;
            string[] statLine = { statName, amString, description };
            return statLine;
        }
    }
}
