using System;
using System.Collections;

using JaltaTro.gapiControls;

namespace JaltaTro
{
    /// <summary>
    /// A hero's special ability. Exactly one of farSee, summoning and unleashing is set, and the
    /// constructor that was used decides which one. executeAbility checks them in that order.
    /// </summary>
    public class HeroAbility
    {
        protected string name;
        protected string description;
        protected GAPIimage initiatorEffect;
        protected ushort recoveryTime;
        protected ushort duration;
        protected byte range;
        protected bool farSee;
        protected bool seeThru;
        protected bool summoning;
        protected Charakter summonedChar;
        protected byte summonedNumber;
        protected bool unleashing;
        protected Action toUnleash;
        protected Map map;
        protected short restRecovery;
        /// <summary>
        /// uint.MaxValue means that no far sight is active, so tickUpdate never reaches the
        /// wear-off point.
        /// </summary>
        protected uint wearOffTime = uint.MaxValue;
        protected ArrayList seenCoords;
        /// <summary>
        /// seenCoords and seenTeam remember what the last far sight revealed, so that tickUpdate
        /// can hide exactly those fields again.
        /// </summary>
        protected byte seenTeam;

        public string Name
        { get { return name; } }
        public string Description
        { get { return description; } }
        public GAPIimage InitiatorEffect
        { get { return initiatorEffect; } }
        public ushort RecoveryTime
        { get { return recoveryTime; } }
        public ushort Duration
        { get { return duration; } }
        public byte Range
        { get { return range; } }
        public bool FarSeeing
        { get { return farSee; } }
        public bool SeeThrough
        { get { return seeThru; } }
        public bool Summoning
        { get { return summoning; } }
        public byte SummonedNumber
        { get { return summonedNumber; } }
        public Charakter SummonedCharakter
        { get { return summonedChar; } }
        public bool Unleashing
        { get { return unleashing; } }
        public Action ActionToUnleash
        { get { return toUnleash; } }
        public short RestRecovery
        { get { return restRecovery; } set { restRecovery = value; } }
        public uint WearOffTime
        { get { return wearOffTime; } set { wearOffTime = value; } }

        /// <summary>
        /// Constructor which can be used for far-seeing.
        /// </summary>
        /// <param name="name">The name of this HeroAbility</param>
        /// <param name="description">The description of this HeroAbility</param>
        /// <param name="initiatorEffect">The effect that will be fixed on the position of the hero</param>
        /// <param name="recoveryTime">The number of turns that this HeroAbility cannot be used one the map after one application</param>
        /// <param name="range">The range which is to see</param>
        /// <param name="duration">The number of time-ticks which the area is seen</param>
        /// <param name="seeThrough">Shows if sight is as-way or if it might be branched around obsticles</param>
        public HeroAbility(string name, string description, GAPIimage initiatorEffect, ushort recoveryTime, byte range, ushort duration, bool seeThrough)
        {
            this.farSee = true;
            this.name = name;
            this.description = description;
            this.initiatorEffect = initiatorEffect;
            this.recoveryTime = recoveryTime;
            this.range = range;
            this.duration = duration;
            this.seeThru = seeThrough;
        }

        /// <summary>
        /// Constructor which can be used for summoning other chars.
        /// </summary>
        /// <param name="name">The name of the HeroAbility</param>
        /// <param name="description">The description of the HeroAbility</param>
        /// <param name="initiatorEffect">The effect that will be fixed on the position of the hero</param>
        /// <param name="recoveryTime">The number of turns that this HeroAbility cannot be used one the map after one application</param>
        /// <param name="summoningDuration">Time that the summoned chars will fight</param>
        /// <param name="numberOfSummons">The maximum number of summons</param>
        /// <param name="toSummon">The type of summon</param>
        public HeroAbility(string name, string description, GAPIimage initiatorEffect, ushort recoveryTime, ushort summoningDuration, byte numberOfSummons, Charakter toSummon)
        {
            this.summoning = true;
            this.name = name;
            this.description = description;
            this.initiatorEffect = initiatorEffect;
            this.recoveryTime = recoveryTime;
            this.duration = summoningDuration;
            this.summonedNumber = numberOfSummons;
            this.summonedChar = toSummon;
        }

        /// <summary>
        /// Constructor which can be used for unleashing a normal action in a radius around this hero.
        /// </summary>
        /// <param name="name">The name of the HeroAbility</param>
        /// <param name="description">The description of the HeroAbility</param>
        /// <param name="initiatorEffect">The effect that will be fixed on the position of the hero</param>
        /// <param name="recoveryTime">The number of turns that this HeroAbility cannot be used one the map after one application</param>
        /// <param name="range">The area that the action will affect</param>
        /// <param name="toUnleash">The action that will to unleash</param>
        public HeroAbility(string name, string description, GAPIimage initiatorEffect, ushort recoveryTime, byte range, Action toUnleash)
        {
            this.unleashing = true;
            this.name = name;
            this.description = description;
            this.initiatorEffect = initiatorEffect;
            this.recoveryTime = recoveryTime;
            this.range = range;
            this.toUnleash = toUnleash;
        }

        /// <summary>
        /// Intent to give a leveled HeroAbility. But didn't have time to realise it.
        /// </summary>
        /// <param name="level">The level of the returned HeroAbility</param>
        /// <returns>The same HeroAbility</returns>
        public HeroAbility getLeveledAbility(short level)
        {
            // Returns this same instance. The level is ignored, and the cooldown state is shared
            // with every caller.
            return this;
        }

        /// <summary>
        /// Lowers the cooldown by one turn and clamps it at 0. Because restRecovery is a short, the
        /// clamp keeps it from running further into negative values.
        /// </summary>
        public void turnUpdate(Hero owner, Map map)
        {
            this.restRecovery--;
            if (this.restRecovery < 0)
                this.restRecovery = 0;
        }

        /// <summary>
        /// Used to check if the view of an other player who was placed in the area of this HeroAbility wears off.
        /// If so, this HeroAbility will be unseen on all clients.
        /// </summary>
        /// <param name="worldTime">The current world-time</param>
        public void tickUpdate(uint worldTime)
        {
            // Fires once. Resetting wearOffTime to MaxValue afterwards keeps the fields from being
            // unseen again on later ticks.
            if (worldTime >= this.wearOffTime)
            {
                if (FarSeeing)
                    map.setUnseen(seenCoords, seenTeam);
                this.wearOffTime = uint.MaxValue;
            }
        }

        /// <summary>
        /// Calls this HeroAbility closely to its functios.
        /// </summary>
        /// <param name="game">The Game which will be updated if some are summoned or unleashed</param>
        /// <param name="initiator">The initiator of this HeroAbility</param>
        /// <param name="map">The Map on what this HeroAbility will be executed</param>
        /// <param name="worldTime">The current world-time</param>
        public void executeAbility(Game game, Hero initiator, Map map, uint worldTime)
        {
            // The map is stored so that tickUpdate, which receives no map, can undo the far sight
            // later.
            this.map = map;
            this.restRecovery = (short)this.recoveryTime;
            if (this.FarSeeing)
            {
                // Expiry is measured in world ticks, not turns. For example, at worldTime 100 with
                // duration 30 the sight ends at tick 130. The uint sum wraps if worldTime is near
                // uint.MaxValue.
                this.wearOffTime = worldTime + this.duration;
                // Without see-through, the sight uses getSeenFields with the range. With
                // see-through, it takes every surrounding field within range.
                if (!SeeThrough)
                    this.seenCoords = Constants.reachTree.getSeenFields(map, initiator.getPosition(), this.range);
                else
                    this.seenCoords = Constants.reachTree.getSurroundingFields(map, initiator.getPosition(), this.range, false);
                this.seenTeam = initiator.Team;
                map.setSeen(this.seenCoords, this.seenTeam);
            }
            else if (Summoning)
            {
                // Candidate fields lie within 6 of the hero. The summon's MaxAP is passed as a
                // further limit. Fewer free fields than summonedNumber means fewer summons are
                // placed.
                ArrayList validCoords = Constants.reachTree.getSurroundingFields(map, initiator.getPosition(), (byte)6, (byte)SummonedCharakter.MaxAP);
                for (int i = 0; i < Math.Min(this.summonedNumber, validCoords.Count); i++)
                {
                    // Each summon is its own clone, so lifetime and position stay separate per
                    // copy. It is given the initiator's team and the ability's duration as its
                    // lifetime.
                    Charakter newCharakter = this.summonedChar.clone();
                    newCharakter.RestLiveTime = this.duration;
                    Coordinate newCharPos = (Coordinate)validCoords[i];
                    newCharakter.setOriginalTeam(initiator.Team);
                    // The map cell is filled before place is called, and the game's character list
                    // is refreshed after each summon.
                    map.setCharakter(newCharPos, newCharakter);
                    newCharakter.place(map, newCharPos);
                    game.updateCharakters();
                }
            }
            else if (Unleashing)
            {
                game.executeAction(this, initiator, this.ActionToUnleash);
            }
        }

        public string getName()
        {
            return name;
        }

        public string getDescription()
        {
            return description;
        }
    }
}
