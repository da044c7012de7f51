/*
 * Builds a player hero on top of Charakter by copying a base character's stats and adding a
 * description, an ability array, an item array and four talents, each with a current level and a
 * cap. getLeveledCharakter clones the hero, sets the copy's relative level from the sum of all
 * talent levels, scales stats per talent by powers of the gain constants, and then applies every
 * item to the copy. clone rebuilds a hero through the constructor, so talent caps are copied
 * afterwards but talent levels start at zero again. The overrides of world ticks, round starts and
 * level adjustment update every ability or item first and then defer to Charakter.
 */
#region using

using System;
using System.Collections;

#endregion

namespace JaltaTro {
    public class Hero : Charakter {
        /// <summary>
        /// The numeric order matters: each member's value, 0 to 3, is the index into talentLevels
        /// and maxTalentLevels, which both have four slots.
        /// </summary>
        public enum HeroTalent {
            robustness,
            dexterity,
            concentrate,
            power
        }

        protected string description;
        protected sbyte maxAbilityNumber;
        protected HeroAbility[] abilities;
        protected HeroItem[] items;
        /// <summary>
        /// Indexed by HeroTalent. Starts at zero, and clone does not copy it, so a clone has no
        /// talent levels.
        /// </summary>
        private sbyte[] talentLevels;
        private sbyte[] maxTalentLevels; //wie stark kann welcher talent werden

        public string Description {
            get { return description; }
        }

        public HeroAbility[] Abilities {
            get { return abilities; }
            set { abilities = value; }
        }

        public HeroItem[] Items {
            get { return items; }
            set { items = value; }
        }

        public sbyte MaxAbilityNumber {
            get { return maxAbilityNumber; }
            // A negative value is stored as 0. For example, -3 becomes 0, and larger values are
            // kept as they are.
            set {
                maxAbilityNumber = value;
                if (maxAbilityNumber < 0) {
                    maxAbilityNumber = 0;
                }
            }
        }

        public Hero(Charakter baseCharakter, string name, string description, GAPIimage detailPic,
            HeroAbility[] heroAbilities, sbyte maxAbilityNumber, HeroItem[] heroItems) {
            seeRange = baseCharakter.OriginalSeeRange;
            seeThrough = baseCharakter.SeesThrough;
            // Only slots 0 and 1 exist, and the leveling loops in getLeveledCharakter rely on
            // exactly these two.
            actions = new Action[2];
            evasionPoints = baseCharakter.OriginalEvasionPoints;
            basicArmor = baseCharakter.OriginalBasicArmor;
            resistencies = baseCharakter.getAllResistencies();
            maxHP = baseCharakter.OriginalMaxHP;
            hp = maxHP;
            // The hero never expires through restLiveTime; int.MaxValue is used as the no-limit
            // value.
            restLiveTime = int.MaxValue;
            turnDelay = baseCharakter.OriginalTurnDelay;
            maxAP = baseCharakter.OriginalMaxAP;
            maxSP = baseCharakter.OriginalMaxSP;
            specialPoints = maxSP;
            hpRegRate = baseCharakter.OriginalHpRegRate;
            spRegRate = baseCharakter.OriginalSpRegRate;
            actions[0] = baseCharakter.getAction(0);
            actions[1] = baseCharakter.getAction(1);
            lookingTo = Direction.up;
            standPix = baseCharakter.getMapStandPix();
            movePix = baseCharakter.getMovePix();
            gotHurtPix = baseCharakter.getGotHurtPix();
            this.name = name;
            this.description = description;
            this.maxAbilityNumber = maxAbilityNumber;
            this.detailPic = detailPic;
            // The ability and item arrays are kept as the given references, not copied, so the
            // caller and this hero share them.
            abilities = heroAbilities;
            items = heroItems;

            restPromotions = -1;
            temporaryEffects = new ArrayList();
            ganglyon = baseCharakter.Ganglyon;
            // Every talent is capped at 5 and starts at level 0, until setMaxTalentLevels or
            // setTalentLevels change them.
            maxTalentLevels = new sbyte[4];
            for (int i = 0; i < 4; ++i) {
                maxTalentLevels[i] = 5;
            }

            talentLevels = new sbyte[4];
            for (int i = 0; i < 4; ++i) {
                talentLevels[i] = 0;
            }

            legalTargets = new ArrayList();
            restAps = new ArrayList();
            previousTile = new ArrayList();

            // Called only after every field above has been assigned.
            computeCurrentValues();
        }

        /// <summary>
        /// Macht den Hero entsprechend seines Talentlevels stärker. 
        /// Rechnet den Hero auf dessen Levelzustand hoch und danach wird der Bonus addiert
        /// </summary>
        public Hero getLeveledCharakter() {
            // The clone has all talents at zero, so the bonuses below read this hero's
            // talentLevels, not the copy's.
            Hero leveledCharakter = (Hero) clone();
            //wenn verschieden ist es einfacher da die gesamt levelanstige gleich sein müssen
            int totalHeroLevel = (talentLevels[0] + talentLevels[1] + talentLevels[2] + talentLevels[3])
                                 * Constants.HERO_TALENT_GENERAL_LEVELS;
            // With talents 1, 0, 2 and 0 the sum is 3, and the relative level is 3 times
            // HERO_TALENT_GENERAL_LEVELS.
            leveledCharakter.relativeLevel = (short) totalHeroLevel;
            leveledCharakter.adjustToRelativeLevel();

            //Robustheit
            if (talentLevels[(int) HeroTalent.robustness] > 0) {
                // Each talent block runs only when its level is above zero. The exponent is the
                // talent level times HERO_TALENT_TALENT_LEVELS, so every extra talent level
                // multiplies the gain by the same factor again.
                float robustHeroLevel = talentLevels[(int) HeroTalent.robustness] *
                                        Constants.HERO_TALENT_TALENT_LEVELS;
                // Scales this hero's own maxHP and basicArmor, not the copy's, and overwrites the
                // copy's values. The int cast truncates, so 101 with a factor of 1.5 gives 151.
                leveledCharakter.maxHP =
                    (int) (maxHP * Math.Pow(Constants.GENERAL_LEVEL_GAIN, robustHeroLevel));
                leveledCharakter.basicArmor =
                    (int) (basicArmor * Math.Pow(Constants.GENERAL_LEVEL_GAIN, robustHeroLevel));
            }

            //Beweglichkeit
            if (talentLevels[(int) HeroTalent.dexterity] > 0) {
                float dextHeroLevel = talentLevels[(int) HeroTalent.dexterity] *
                                      Constants.HERO_TALENT_TALENT_LEVELS;
                // maxAP uses AP_LEVEL_GAIN while evasion and attack points use GENERAL_LEVEL_GAIN.
                // Attack points are read from the copy's actions.
                leveledCharakter.maxAP =
                    (int) (maxAP * Math.Pow(Constants.AP_LEVEL_GAIN, dextHeroLevel));
                leveledCharakter.evasionPoints =
                    (int) (evasionPoints * Math.Pow(Constants.GENERAL_LEVEL_GAIN, dextHeroLevel));
                leveledCharakter.actions[0].setAttackPoints((ushort) (leveledCharakter.actions[0].getAttackPoints() *
                                                                      Math.Pow(Constants.GENERAL_LEVEL_GAIN, dextHeroLevel)));
                leveledCharakter.actions[1].setAttackPoints((ushort) (leveledCharakter.actions[1].getAttackPoints() *
                                                                      Math.Pow(
                                                                          Constants.GENERAL_LEVEL_GAIN,
                                                                          dextHeroLevel)));
            }

            //Konzentration
            if (talentLevels[(int) HeroTalent.concentrate] > 0) {
                float concentrateHeroLevel = talentLevels[(int) HeroTalent.concentrate] *
                                             Constants.HERO_TALENT_TALENT_LEVELS;
                // maxSP, spRegRate and healing use SP_LEVEL_GAIN. Critical-hit chance reads this
                // hero's actions but writes to the copy's.
                leveledCharakter.maxSP = (int) (maxSP *
                                                Math.Pow(Constants.SP_LEVEL_GAIN, concentrateHeroLevel));
                leveledCharakter.spRegRate = (float) (spRegRate *
                                                      Math.Pow(Constants.SP_LEVEL_GAIN, concentrateHeroLevel));
                leveledCharakter.actions[0].setCriticalHitPossibility(
                    (ushort) (actions[0].getCriticalHitPossibility()
                              * Math.Pow(Constants.GENERAL_LEVEL_GAIN, concentrateHeroLevel)));
                leveledCharakter.actions[1].setCriticalHitPossibility(
                    (ushort) (actions[1].getCriticalHitPossibility() *
                              Math.Pow(Constants.GENERAL_LEVEL_GAIN, concentrateHeroLevel)));

                //Willenskraft auch MP
                double bonusMult = Math.Pow(Constants.SP_LEVEL_GAIN, concentrateHeroLevel);
                // Healing ranges are scaled only on actions that have HP or SP healing, with both
                // the minimum and maximum multiplied by the same factor.
                for (int i = 0; i < 2; i++) {
                    if (leveledCharakter.actions[i].hasHpHealing()) {
                        leveledCharakter.actions[i].setHpHealing(
                            (ushort) (leveledCharakter.actions[i].getMinHpHeal() * bonusMult),
                            (ushort) (leveledCharakter.actions[i].getMaxHpHeal() * bonusMult));
                    }
                    if (leveledCharakter.actions[i].hasSpHealing()) {
                        leveledCharakter.actions[i].setSpHealing(
                            (ushort) (leveledCharakter.actions[i].getMinSpHeal() * bonusMult),
                            (ushort) (leveledCharakter.actions[i].getMaxSpHeal() * bonusMult));
                    }
                }
            }

            //Stärke
            if (talentLevels[(int) HeroTalent.power] > 0) {
                float powerHeroLevel = talentLevels[(int) HeroTalent.power] *
                                       Constants.HERO_TALENT_TALENT_LEVELS;
                // Scales the copy's own hpRegRate, not this hero's.
                leveledCharakter.hpRegRate =
                    (float) (leveledCharakter.hpRegRate * Math.Pow(Constants.GENERAL_LEVEL_GAIN,
                                                                   powerHeroLevel));
                // The two buffers are reused for both actions and are refilled before each
                // setAttack call.
                ushort[] attackMins = new ushort[4];
                ushort[] attackMaxs = new ushort[4];
                double bonusMult = Math.Pow(Constants.GENERAL_LEVEL_GAIN, powerHeroLevel);
                for (int i = 0; i < 2; i++) {
                    if (leveledCharakter.actions[i].hasAttack()) {
                        // j runs over the four enmActionTypes values 0 to 3. getAttack returns the
                        // minimum at index 0 and the maximum at index 1, and both are multiplied
                        // by bonusMult.
                        for (int j = 0; j < 4; j++) {
                            attackMins[j] = (ushort) (leveledCharakter.actions[i].getAttack((enmActionTypes) (byte) j)[0] *
                                                      bonusMult);
                            attackMaxs[j] = (ushort) (leveledCharakter.actions[i].getAttack((enmActionTypes) (byte) j)[1] *
                                                      bonusMult);
                        }
                        leveledCharakter.actions[i].setAttack(attackMins, attackMaxs);
                    }
                }
            }

            // Items are applied to the returned copy, so this hero stays as it was.
            for (int i = 0; i < items.Length; i++) {
                // Items are applied after all talent bonuses, so item changes land on the already
                // scaled values.
                items[i].applyToHero(leveledCharakter);
            }
            return leveledCharakter;
        }

        public override Charakter clone() {
            // The Charakter is rebuilt from this hero's current values, with cloned actions and
            // ganglyon. abilities and items are passed as the same array references.
            Hero newHero = (new Hero(new Charakter(
                                         "", seeRange, seeThrough, maxHP, turnDelay, maxAP, maxSP,
                                         evasionPoints, basicArmor, resistencies, hpRegRate, spRegRate,
                                         actions[0].clone(), actions[1].clone(), standPix, movePix,
                                         gotHurtPix, detailPic, ganglyon.clone()), name, description,
                                     detailPic, abilities, maxAbilityNumber, items));
            // The constructor resets every cap to 5, so the four caps are copied explicitly here.
            newHero.setMaxTalentLevels(HeroTalent.concentrate, getMaxTalentLevels(HeroTalent.concentrate));
            newHero.setMaxTalentLevels(HeroTalent.dexterity, getMaxTalentLevels(HeroTalent.dexterity));
            newHero.setMaxTalentLevels(HeroTalent.power, getMaxTalentLevels(HeroTalent.power));
            newHero.setMaxTalentLevels(HeroTalent.robustness, getMaxTalentLevels(HeroTalent.robustness));
            return newHero;
        }

        public sbyte getMaxTalentLevels(HeroTalent talent) {
            return (maxTalentLevels[(int) talent]);
        }

        /// <summary>
        /// A negative cap is stored as 0. No upper bound is enforced.
        /// </summary>
        public void setMaxTalentLevels(HeroTalent talent, sbyte nuValue) {
            if (nuValue < 0) {
                nuValue = 0;
            }

            maxTalentLevels[(int) talent] = nuValue;
        }

        public sbyte getTalentLevels(HeroTalent talent) {
            return (talentLevels[(int) talent]);
        }

        /// <summary>
        /// Only negative values are clamped, to 0. The cap is not checked here, so setting power to
        /// 9 stores 9 even when the cap is 5.
        /// </summary>
        public void setTalentLevels(HeroTalent talent, sbyte nuValue) {
            if (nuValue < 0) {
                nuValue = 0;
            }

            talentLevels[(int) talent] = nuValue;
        }

        /// <summary>
        /// Raises the level by exactly one, and only while it is below the cap. At or above the cap
        /// the call does nothing.
        /// </summary>
        public void upgradeTalent(HeroTalent talent) {
            if (talentLevels[(int) talent] >= maxTalentLevels[(int) talent]) {
                return;
            }

            talentLevels[(int) talent] += 1;
        }

        protected override void setCharakterToLevel(short adjustTo) {
            // Every item is applied to this hero on each call, then each ability in the shared
            // array is replaced by its leveled version for adjustTo, and only then does the base
            // adjustment run.
            for (int i = 0; i < items.Length; i++) {
                items[i].applyToHero(this);
            }
            for (int i = 0; i < abilities.Length; i++) {
                abilities[i] = abilities[i].getLeveledAbility(adjustTo);
            }
            base.setCharakterToLevel(adjustTo);
        }

        /// <summary>
        /// übernimmt die Methode, was sie für eine normale Charaktereigenschaft übernimmt
        /// zusätzlich noch für alle Fähigkeiten etwas tun.
        /// </summary>
        public override bool worldTick(uint worldTime) {
            // Every ability is ticked before the base tick, and the base result is returned
            // unchanged.
            for (int i = 0; i < abilities.Length; i++) {
                abilities[i].tickUpdate(worldTime);
            }
            return base.worldTick(worldTime);
        }

        /// <summary>
        /// gibt alle Fähigkeiten des Helden bei Rundenstart eine Runde runter.
        /// </summary>
        public override StartRoundReporter startRound(Map map) {
            // Each ability gets its turnUpdate with this hero and the map before the base round
            // start builds its reporter.
            for (int i = 0; i < abilities.Length; i++) {
                abilities[i].turnUpdate(this, map);
            }
            return base.startRound(map);
        }

        public void setResistency(enmActionTypes whichOne, int nuValue) {
            // Negative values become noDefence and values above 4 become immune. 0 to 4 are cast
            // straight to Resistency, so 7 gives immune and 2 gives Resistency value 2.
            if (nuValue < 0) {
                resistencies[(byte) whichOne] = Resistency.noDefence;
                return;
            }
            if (nuValue > 4) {
                resistencies[(byte) whichOne] = Resistency.immune;
                return;
            }
            resistencies[(byte) whichOne] = (Resistency) (byte) nuValue;
        }

        public override string ToString() {
            // Only the name is shown, for example in lists or debug output.
            return name;
        }
    }
}
