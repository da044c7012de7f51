/*
 * Picks a character's move and action each turn, using only static state. letMove stores the game,
 * map and character. prepareData then fills the legal move tiles, the remaining action points, the
 * seen enemies and allies, and a per-tile threat map. One of flee, pursuit, fight or followOrders
 * writes a score, an action number and an action target for every move-tile index. letMove moves
 * to the first highest-scoring tile; after an interrupted move or an executed action it calls
 * itself again, so every table is rebuilt, and otherwise endLook picks the facing direction. All
 * helpers read the static fields, so they only make sense after letMove and prepareData have set
 * them; the nested ThreatTile keeps, per enemy, the strongest expected damage on a tile and where
 * that enemy would stand.
 */
using System;
using System.Collections;

namespace JaltaTro
{
    /// <summary>
    /// This class is the main class of the charak AI.
    /// It is invoked by the game to let a character move
    /// and does it's best to fulfill this task.
    /// No instance of this class is created, everything is static.
    /// </summary>
    public class DrCox
    {
        /// <summary>
        /// Set at the start of every letMove call and read by all helpers, so the helpers always
        /// work on the character currently being moved.
        /// </summary>
        private static Game game;
        private static Map map;
        /// <summary>
        /// Besides being the character being moved, this is also the character whose HP, armor and
        /// resistances the threat figures are computed against.
        /// </summary>
        private static Charakter charak;
        /// <summary>
        /// Holds the behaviour settings (orders, egoism, flee border, ranges) and the remembered
        /// attacker, target and warning position, which survive between turns unlike the other
        /// fields.
        /// </summary>
        private static Ganglyon ganglyon;
	
        //distances, tiles and actions
        private static ArrayList[] possibleMoveTargets;	//every tile this charak can move to, first in first array : distance
        //second in second :action to use there
        private static ArrayList restAPs;
        /// <summary>
        /// Indexed [X, Y]; an entry stays null unless at least one seen enemy can hit that tile, so
        /// every reader checks for null before asking it for threats.
        /// </summary>
        private static ThreatTile[,] threatMap;
	
        //the ratings for every move, to choose the things the charak should do
        private static Coordinate[] bestActionTargets;
        /// <summary>
        /// Per move-tile index: 0 means no action, while 1 or 2 means charak.getAction(0) or
        /// getAction(1), because letMove subtracts one before executing.
        /// </summary>
        private static byte[] bestActionNumber;
        /// <summary>
        /// Per move-tile index score; letMove takes the first index holding the highest value, so
        /// the modes only need to make the preferred tile score highest.
        /// </summary>
        private static short[] ratings;

        //charaks
        private static ArrayList seenEnemies;
        private static ArrayList seenAllies;


	
        /// <summary>
        /// This method sets all the data that is useful for the computations:
        /// seen enemies and allies, legal move targets, inspiration and threat.
        /// </summary>
        private static void prepareData()
        {
            // The order matters: computeTileThreats reads seenEnemies and the character's
            // position, so the enemy list must be filled before it runs.
            ganglyon = charak.Ganglyon;
            possibleMoveTargets = charak.getLegalTargets(map);
            restAPs = charak.getRestAPs();
            seenEnemies = charak.getSeenEnemies(map);
            seenAllies = charak.getSeenAllies(map);
            computeTileThreats();

            //check if last attacker is worth remembering
            if(ganglyon.LastAttacker != null && ganglyon.LastAttacker.isLiving())
            {
                // A living attacker is kept only while it stands within MaxActionRange; for
                // example, with a range of 6 an attacker 7 tiles away is forgotten.
                Coordinate check = ganglyon.LastAttacker.getPosition();
                if(check.distanceTo(charak.getPosition()) > ganglyon.MaxActionRange)
                {
                    ganglyon.LastAttacker = null;
                }
            }
            else
            {
                // Covers both a missing and a dead attacker, so a later null check is enough to
                // tell whether one is remembered.
                ganglyon.LastAttacker = null;
            }

            //check if last target just has to be forgotten
            if(ganglyon.LastAttacked == null || !ganglyon.LastAttacked.isLiving() ||
                ganglyon.LastAttacked.getPosition().distanceTo(charak.getPosition()) > ganglyon.MaxActionRange)
            {
                // The last target is dropped on the same three grounds as the attacker: it is
                // missing, it is dead, or it is out of MaxActionRange.
                ganglyon.LastAttacked = null;
            }


            //for every tile this charak can move to it can are as many ratings inspired as there are rest actionpoints in this tile available
            ratings = new short[restAPs.Count];
            bestActionTargets = new Coordinate[restAPs.Count];
            bestActionNumber = new byte[restAPs.Count];
        }



        /// <summary>
        /// This method computes a list of all the tiles that can be reached (and is
        /// not occupied) that are attacked by enemies and how much the may be
        /// """"threatend"".
        /// </summary>
        private static void computeTileThreats()
        {
            // The array is sized from the map's lower-right corner, and hit coordinates are used
            // directly as indices into it.
            Coordinate game_size = map.getLowerRight();
            threatMap = new ThreatTile[game_size.X,map.getLowerRight().Y];
            
            // The character is taken off the map so that enemy movement and hit areas are computed
            // as if its tile were free; it is put back once all enemies are processed.
            map.setCharakter(charak.getPosition(), null);       //that create it's own list and doesn't need the charak
            for(int i = 0; i < seenEnemies.Count; i++)
            {
                Charakter enemy = (Charakter)seenEnemies[i];
                // Element [0] lists the tiles the enemy could stand on and [1] gives a byte per
                // tile: 0 for no action, 1 for the first action, 2 for the second, 3 for both.
                ArrayList[] enemyPTs = enemy.getPotentialLegalTargets(map); //only make it once!
                for(int j = 0; j < enemyPTs[0].Count; j++)			//for every possible target
                {
                    if((byte)enemyPTs[1][j] == 0)			//ignore if no Actions possible
                        continue;
                    for(int k = 0; k < 2; k++)		//for budget reasons 1st action && 2nd action
                    {
                        // For k = 0 the flag must be 1 or 3, and for k = 1 it must be 2 or 3; a
                        // tile flagged 2 therefore only checks the enemy's second action.
                        if((byte)enemyPTs[1][j] == 3 || (byte)enemyPTs[1][j] == (k+1))
                        {
                            // These are the aim points the enemy's action can reach from that
                            // standing tile; each aim point then yields the tiles the action would
                            // hit.
                            ArrayList fromWhereCReachableMove = Constants.reachTree.getReachableFields(map, (Coordinate)enemyPTs[0][j], enemy.getAction(k));
                            for(int l = 0; l < fromWhereCReachableMove.Count; l++)			//for how much action I have this moving spot
                            {
                                Coordinate[] hitTargets = enemy.getAction(k).getHitCoords(map, (Coordinate)enemyPTs[0][j], (Coordinate)fromWhereCReachableMove[l]);
                                for(int m = 0; m < hitTargets.Length; m++)
                                {
                                    Coordinate hit = hitTargets[m];
                                    if(threatMap[hit.X,hit.Y] == null) threatMap[hit.X,hit.Y] = new ThreatTile(); //a TT is null only when no charak threatens it
                                    // ThreatTile keeps only the largest value per enemy, so an
                                    // enemy that can hit a tile in several ways counts once, at
                                    // its worst.
                                    threatMap[hit.X,hit.Y].threats(enemy, computeThreat(enemy.getAction(k), (Coordinate)enemyPTs[0][j], hit), (Coordinate)enemyPTs[0][j]);
                                }
                           }
                        }
                    }
                }
            }
            // Restores the character removed above; without this the map would show its tile as
            // empty for the rest of the turn.
            map.setCharakter(charak.getPosition(), charak);
        }


        /// <summary>
        /// Calculates how much this action would harm this charak
        /// </summary>
        /// <returns>representation of average amount of hp this charak would loose by the shoot; assuming some fixed ratios</returns>
        private static short computeThreat(Action act, Coordinate from, Coordinate to)
        {
            // Both sides get the attack modifier of their own tile: the attacker's tile raises the
            // attack, and the defender's tile raises the evasion.
            float attackPTS = act.getAttackPoints() + map.getTileType(from).attackPointModifier;
            float evasionPTS = charak.EvasionPoints + map.getTileType(to).attackPointModifier;
            // For example, 6 attack and 5 evasion give 30/30 = 1, while 3 attack and 5 evasion
            // give 15/30 = 0.5; the result is clamped to 0..1 below.
            float hitPOSS = (5 * attackPTS) / (6 * evasionPTS);	//stolen from game.cs: target.att.EvasionPossibility();		
            if(hitPOSS <= 0)
                return 0;
            if(hitPOSS >= 1)
                hitPOSS = 1;

            float threat_value = 0;
            // Each of the four attack types adds its average damage after resistance and armor,
            // split by the per-mille critical chance. For example, a critical value of 100 weights
            // the critical part by 0.1 and the normal part by 0.9.
            if(act.hasAttack())
                for(int i = 0; i < 4; i++) //this idea is about some average Att/Arm combination to give an average damage per hit  
                {
                    float average_att = (act.getAttack((enmActionTypes)((byte)i))[0] + act.getAttack((enmActionTypes)((byte)i))[1])/2f;
                    threat_value += (1 - act.getCriticalHitPossibility()/1000f) 
                        * Math.Max(0f,   average_att*Constants.RESISTENCY_EFFECT_FACTORS[(byte)(charak.getResistency(i))]
                                        - charak.BasicArmor*Constants.RESISTENCY_ARMOR_FACTORS[(byte)(charak.getResistency(i))]);
                    threat_value += act.getCriticalHitPossibility()/1000f * Math.Max(0f, average_att * Constants.CRITICAL_HIT_DAMAGE_FACTOR  * Constants.RESISTENCY_EFFECT_FACTORS[(byte)(charak.getResistency(i))]
                                    - charak.BasicArmor*  Constants.CRITICAL_HIT_ARMOR_FACTOR * Constants.RESISTENCY_ARMOR_FACTORS[(byte)(charak.getResistency(i))]);
                }



            // An armor reduction adds twice its size. For the HP change H with resistance factor f
            // and duration D the net is H − H·f − D·H·f/2; with H = −4, f = 1 and D = 2 that gives
            // −4 + 4 + 4 = 4.
            if(act.hasTemporaryEffect())
            {
                if(act.getTempEffect().ArmorChange < 0)
                    threat_value += -(act.getTempEffect().ArmorChange)*2f;
                threat_value += act.getTempEffect().HpRoundChange;
                float factor = Constants.RESISTENCY_EFFECT_FACTORS[ (byte)charak.getResistency(act.getTempEffectType())];
                float mod_hp_change = act.getTempEffect().HpRoundChange * factor;
                threat_value -= (short)mod_hp_change;
                threat_value -= (short)(act.getTempEffect().Duration * mod_hp_change * 0.5f);
            }
            // A negative total means the action would help rather than hurt, so it is reported as
            // no threat before the hit chance is applied.
            if(threat_value < 0) return 0;
            threat_value *= hitPOSS;        //no diminishing here, is was once in there . . . but not now
            // The result is truncated to short and capped at the character's current HP, since no
            // hit can take more than is left.
            return cutTo((short)(threat_value), 0, (short) charak.HP);
        }



        /// <summary>
        /// This method is the center of every turn. It will let you move your charak.
        /// </summary>
        public static void letMove(Game g, Map m, Charakter c)
        {
            // These statics must be set before prepareData and writeOutput, which read them;
            // recursive calls pass the same objects back in.
            game = g;
            map = m;
            charak = c;
            writeOutput("## LET MOVE ##");
            prepareData();

            warn();
       
            // The HP share is compared as a percentage. For example, 20 of 100 HP with a
            // FleeBorder of 25 gives 2000 <= 2500, so the character flees; a character without
            // orders never flees.
            if((int)ganglyon.Orders != 0 && (charak.HP*100) <= (charak.MaxHP*ganglyon.FleeBorder))
            {
                flee();
            }
            else
            {
                // Pursuit needs orders, no visible enemy, and something to chase: a warning
                // position within MaxActionRange, or a remembered attacker or target.
                if(seenEnemies.Count <= 0 && ganglyon.Orders != 0 	//don't pursuit without orders
                    && ((ganglyon.WarningPosition.X != -1 && charak.getPosition().distanceTo(ganglyon.WarningPosition) <= ganglyon.MaxActionRange)
                    || ganglyon.LastAttacker != null || ganglyon.LastAttacked != null))
                {
                    pursuit();
                }
                else
                {
                    if(seenEnemies.Count > 0)
                    {
                        fight();
                    }
                    else
                    {
                        followOrders();
                    }
                }
            }

            //from now on everything we calculated is adjusted to the environment and the orders follow the exercise

            //find the max
            short max = Int16.MinValue; int dist = -1;
            // The comparison is strict, so among equal scores the lowest index wins, and the -1000
            // fill used by the order-less modes keeps index 0 in front.
            for (int k = 0; k < ratings.Length; k++)
            {
                if(ratings[k] > max)
                {
                    max = ratings[k];
                    dist = k;
                }
            }

            //moving
            writeOutput(".. moving ..");
            // A returned coordinate with both parts non-negative is treated as an interruption.
            // The whole decision is then redone from the new position, and nothing else planned
            // this turn runs.
            Coordinate mvd = game.moveMe(charak, (Coordinate)possibleMoveTargets[0][dist]);
            writeOutput("== moved ==");
            if(mvd.X >= 0 && mvd.Y >= 0)
            {
                writeOutput("!! I was interrupted !!");
                letMove(game, map, charak);
                return;
            }

            //executing
            if(bestActionNumber[dist] != 0)
            {
                // Action numbers are stored one-based so that 0 can mean none. After the action
                // the character decides again, so moving and acting repeat until a chosen tile has
                // no action.
                game.executeAction(charak, bestActionTargets[dist], charak.getAction(bestActionNumber[dist]-1));
                letMove(game, map, charak);
                return;
            }
            else
            {
                //last but not least LookingTo
                endLook();
            }
        }



        /// <summary>
        /// Warn allies. Just do it.
        /// </summary>
        private static void warn()
        {
            // Every seen ally is told every seen enemy position, so with 3 allies and 2 enemies
            // warn is called 6 times.
            if(!ganglyon.Warns)
                return;
            if(seenEnemies.Count > 0)
            {
                for(int i = 0; i < seenAllies.Count; i++)
                {
                    for(int j = 0; j < seenEnemies.Count; j++)
                    {
                        ((Charakter)seenAllies[i]).warn(((Charakter)seenEnemies[j]).getPosition());
                    }
                }
            }
        }
		
        /// <summary>
        /// Get away from near enemies.
        /// </summary>
        private static void flee()
        {
            writeOutput("* fleeing *");		//aua
            // The healing branch runs only when no enemy is seen and no remembered target,
            // attacker or warning lies within MaxActionRange; any one of these sends the character
            // into the evasion branch instead.
            if(seenEnemies.Count <= 0 &&
                !( (ganglyon.LastAttacked != null && ganglyon.LastAttacked.getPosition().distanceTo(charak.getPosition()) <= ganglyon.MaxActionRange) ||
                (ganglyon.LastAttacker != null && (ganglyon.LastAttacker).getPosition().distanceTo(charak.getPosition()) <= ganglyon.MaxActionRange) ||
                (ganglyon.WarningPosition.X != -1 && ganglyon.WarningPosition.distanceTo(charak.getPosition()) <= ganglyon.MaxActionRange)))
            {
                //healing
                //find best regeneration rate of both actions on tiles considering objectives armor change etc. if it improves regeneration or not and the other attack is non-positive
                // initializing some variables
                short cFxBonusorMalus = map.getTileType(charak.getPosition()).effectModifier;
                // These are the expected HP gains of using each action on oneself, compared per
                // tile against plain regeneration from the points that would be left unspent.
                short health_a1 = computeHpHealing(charak.getAction(0));
                short health_a2 = computeHpHealing(charak.getAction(1));
                for(int i = 0; i < possibleMoveTargets[0].Count; i++)
                {
                    // The change in tile effect modifier against the current tile is clamped to
                    // -2..2. For example, moving from a tile with modifier 1 to one with 5 adds
                    // only 2.
                    ratings[i] += cutTo((short)(map.getTileType((Coordinate)possibleMoveTargets[0][i]).effectModifier - cFxBonusorMalus), -2, 2);
                    short heal = computeHpRegeneration((short)((int)restAPs[i]));
                    byte act_a = (byte)possibleMoveTargets[1][i];
                    bool is_done = false;
                    // An action is used only if it heals more than resting would and the tile
                    // allows it. When both are allowed the strictly larger one wins, and with
                    // equal healing neither is chosen, so the tile falls back to resting.
                    if(health_a1 > heal)
                    {
                        if(act_a == 1 || (act_a == 3 && health_a1 > health_a2))
                        {
                            is_done = true;
                            bestActionNumber[i] = 1;
                            bestActionTargets[i] = charak.getPosition();
                            ratings[i] += health_a1;    //this attack targets the actor itself so the effect is just the restoration of hp
                            // The action is scored by its own healing plus the regeneration from
                            // the points its cost leaves over; the target is the character's own
                            // tile.
                            ratings[i] += computeHpRegeneration((short)((int)restAPs[i] - charak.getAction(0).getApCost()));
                        }
                    }

                    if(!is_done && health_a2 > heal)
                    {
                        if(act_a == 2 || (act_a == 3 && health_a2 > health_a1))
                        {
                            is_done = true;
                            bestActionNumber[i] = 2;
                            bestActionTargets[i] = charak.getPosition();
                            ratings[i] += health_a2;
                            ratings[i] += computeHpRegeneration((short)((int)restAPs[i] - charak.getAction(1).getApCost())); //make sure not to be hurt again
                        }
                    }
                    // Also reached when neither action beats regeneration. The score is then the
                    // regeneration from all the remaining points of that tile.
                    if(!is_done)            //self healing by action wasnt possible
                    {
                        bestActionNumber[i] = 0;
                        ratings[i] += heal;
                    }
                }
                return;
            }
            else
            {
                // In this branch no action is chosen: the action numbers keep the 0 from
                // prepareData, so the character only moves.
                short cFxBonusorMalus = map.getTileType(charak.getPosition()).effectModifier;
                for(int i = 0; i < possibleMoveTargets[0].Count; i++)
                {
                    ratings[i] += cutTo((short)(map.getTileType((Coordinate)possibleMoveTargets[0][i]).effectModifier-cFxBonusorMalus), -2, 2);	//fuses : whole number
                    //look out for deadly tiles
                    Coordinate c = (Coordinate)possibleMoveTargets[0][i];
                    // The full combined threat of all enemies on a tile is subtracted, unscaled,
                    // so heavily covered tiles are avoided most.
                    if(threatMap[c.X, c.Y] != null)
                        ratings[i] -= (short)(threatMap[c.X, c.Y].combinedThreats());

                    //go away from enemies
                    for(int j = 0; j < seenEnemies.Count; j++)
                    {
                        //how close to nearest enemy
                        Coordinate enemyP = ((Charakter)seenEnemies[j]).getPosition();
                        int dist = charak.getPosition().distanceTo(enemyP);
                        // Each step of extra distance from an enemy is worth 2 per enemy. For
                        // example, a tile 5 away from an enemy now 3 away adds 4.
                        ratings[i] +=  (short)((((Coordinate)possibleMoveTargets[0][i]).distanceTo(enemyP) - dist)*2);
                    }

                    // Distance from the remembered attacker is also rewarded, at 1 per step, even
                    // when that attacker is no longer seen.
                    if(ganglyon.LastAttacker != null)
                        ratings[i] += (short)(((Charakter)ganglyon.LastAttacker).getPosition().distanceTo((Coordinate)possibleMoveTargets[0][i]) - ((Charakter)ganglyon.LastAttacker).getPosition().distanceTo(charak.getPosition()));

                    //go to allies
                    for(int j = 0; j < seenAllies.Count; j++)
                    {
                        Coordinate allyP = ((Charakter)seenAllies[j]).getPosition();
                        int dist = charak.getPosition().distanceTo(allyP);
                        // Integer division halves the gain toward each ally, so closing in by a
                        // single step adds nothing and by four steps adds 2.
                        ratings[i] +=  (short)((dist - (((Coordinate)possibleMoveTargets[0][i]).distanceTo(allyP)))/2);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the expected HP gain of using this action on the character itself: the average
        /// instant heal plus, for a temporary effect, the resistance-scaled round change once, half
        /// of it per duration round, and 0.4 of MaxHP per unit of regeneration change per round.
        /// Each part is truncated to short separately.
        /// </summary>
        private static short computeHpHealing(Action act)
        {
            short ret_val = 0;
            if(act.hasHpHealing())
            {
                ret_val += (short)((act.getMinHpHeal() + act.getMaxHpHeal())/2);
            }
            if(act.hasTemporaryEffect())
            {
                float factor = Constants.RESISTENCY_EFFECT_FACTORS[ (byte)charak.getResistency(act.getTempEffectType())];
                float modified = act.getTempEffect().HpRoundChange * factor;
                ret_val += (short)modified;
                ret_val += (short)(act.getTempEffect().Duration * modified * 0.5f);
                ret_val += (short)((float)act.getTempEffect().HpRegChange * factor * 0.4f * charak.MaxHP * act.getTempEffect().Duration); 
            }

            return ret_val;
        }

        private static void pursuit()
        {
            // The chase target starts as the warning position, with its distance as the bar to
            // beat.
            Coordinate bestSpottingPosition = ganglyon.WarningPosition;
            // WarningPosition is the starting target; when it is unset (-1,-1) any remembered
            // attacker or target replaces it. Otherwise one replaces it only if it is no farther away.
            int maximumSpotDistance = ganglyon.WarningPosition.X != -1 ? charak.getPosition().distanceTo(ganglyon.WarningPosition) : int.MaxValue;
            // A remembered attacker or target replaces the current goal when it is no farther
            // away; with equal distances the last one checked, the target, wins.
            if(ganglyon.LastAttacker != null && charak.getPosition().distanceTo(((Charakter)ganglyon.LastAttacker).getPosition()) <= maximumSpotDistance)
            {
                bestSpottingPosition = ((Charakter)ganglyon.LastAttacker).getPosition();
                maximumSpotDistance = charak.getPosition().distanceTo(((Charakter)ganglyon.LastAttacker).getPosition());
            }
            if(ganglyon.LastAttacked != null && charak.getPosition().distanceTo(((Charakter)ganglyon.LastAttacked).getPosition()) <= maximumSpotDistance)
            {
                bestSpottingPosition = ((Charakter)ganglyon.LastAttacked).getPosition();
                maximumSpotDistance = charak.getPosition().distanceTo(((Charakter)ganglyon.LastAttacked).getPosition());
            }
            // every tile we find that has a shorter distance than we already are gets a rating with this difference times 1
            // attention: if we fail and walk around we end up arriving at where the opponent was at a good distance :o

            int greatestGain = 0;
            for (int i = 0; i < ratings.Length; i++)
            {
                // The gain is how many steps closer a tile is than the character now is. For
                // example, a goal 6 away and a tile 4 from it give 2. Scores are overwritten here,
                // not added to.
                int gain = maximumSpotDistance - bestSpottingPosition.distanceTo((Coordinate)possibleMoveTargets[0][i]);
                greatestGain = greatestGain < gain ? gain : greatestGain;
                ratings[i] = (short)(gain);
                bestActionNumber[i] = 0;
            }

            // When no tile gets closer, the warning is cleared and followOrders adds its own
            // scores on top of the gains just written.
            if(greatestGain <= 0)//nirgendwo schneller also vergiss es. fehler: wenn ein extra ziel im wege steht und wir umgehen kriegen wir positive rating obwohl kein naeher findbar ist
            {
                ganglyon.WarningPosition = new Coordinate(-1,-1);
                followOrders();
            }
        }

        private static void fight()	
        {			
            writeOutput("* fighting *");
            short cFxBonusorMalus = map.getTileType(charak.getPosition()).effectModifier;
            for(int i = 0; i < ratings.Length; i++)
            {
                // The first pass, with i = 0, is scored normally. Once i reaches 1 without orders,
                // all later tiles are pushed to -1000 and the loop stops, so the character stays
                // on the first tile.
                if(i >= 1 && ganglyon.Orders == Ganglyon.OrderType.noOrder)	//if not all are siths, remember the siths-rule!
                {   //only one step and temporary 
                    for(int k = 1; k < ratings.Length; k++)
                    {
                        ratings[k] = (short) -1000;
                    }
                    //reusing the randomizer would possibly give the best chance to get away, breaking the siths rule completly
                    return;
                }
                ratings[i] += cutTo((short)(map.getTileType((Coordinate)possibleMoveTargets[0][i]).effectModifier - cFxBonusorMalus), -2, 2);
                //look out for deadly tiles
                Coordinate c = (Coordinate)possibleMoveTargets[0][i];
                if(threatMap[c.X, c.Y] != null)
                    ratings[i] -= (short)(0.6667f * ganglyon.Egoism * threatMap[c.X, c.Y].combinedThreats());

                //tactical activity points
                ratings[i] += (short)(0.1f * (int)restAPs[i]);
                // This call also records the chosen action and target for the tile; a negative
                // result clears the action number and adds nothing to the score.
                short a_e = computeActionEffect(i);
                if(a_e < 0)		//negative rating
                {
                    bestActionNumber[i] = 0;
                }
                else
                    ratings[i] += a_e;
            }
        }

        private static void followOrders()
        {
            writeOutput("* following orders *");	//ein befehl

            if(ganglyon.Orders == Ganglyon.OrderType.noOrder)
            {
                // Only the first tile is made attractive. Its action stays unless the effect is
                // negative; every other tile is pushed to -1000.
                ratings[0] = 100;	//only one step and temporary sometimes wont work though since the enemy might have moved
                if(computeActionEffect(0) < 0)
                    bestActionNumber[0] = 0;
                for(int i = 1; i < ratings.Length; i++)		//same as fight
                {
                    ratings[i] = -1000;
                }
                return;
            }

            if(ganglyon.Orders == Ganglyon.OrderType.guard)
            {
                int dist = charak.getPosition().distanceTo(ganglyon.PivotPosition);
                for (int i = 0; i < ratings.Length; i++)
                {
                    // Each step toward the pivot is worth 2. For example, a pivot 5 away and a
                    // tile 3 from it add 4.
                    ratings[i] += (short)(2*((int)dist - ((ganglyon.PivotPosition).distanceTo((Coordinate)possibleMoveTargets[0][i]) )));
                    short a_e = computeActionEffect(i);
                    if(a_e < 0)     // negative rating shouldn't be allowed for a guard!
                    {
                        bestActionNumber[i] = 0;
                    }else
                        ratings[i] += a_e;
                }
                return;
            }
            if(ganglyon.Orders == Ganglyon.OrderType.roam)
            {
                // Any tile with a positive action effect ends the order handling, so tiles are
                // scored by their action effects alone.
                if(actionAdvised())
                    return;
                // Strictly inside the roam range, tiles beyond the range get -1000 and the others
                // get a random value from 0 to 999, which makes the movement a random walk within
                // the area.
                if(charak.getPosition().distanceTo(ganglyon.PivotPosition) < ganglyon.RoamMaxRange)
                {
                    for (int i = 0; i < ratings.Length; i++)
                    {
                        int far = ganglyon.PivotPosition.distanceTo((Coordinate)possibleMoveTargets[0][i] );
                        if(far > ganglyon.RoamMaxRange)
                        {
                            ratings[i] = (short)(-1000);
                        }else
                        {
                            ratings[i] += (short)(Constants.randomizer.Next(1000));
                        }
                    }
                    return;
                }
                //we are to far away from our roam area, find the shortest route to it
                int dist = charak.getPosition().distanceTo(ganglyon.PivotPosition);
                for (int i = 0; i < ratings.Length; i++)
                {
                    // Outside the area each step toward the pivot is worth 3, so the nearest tile
                    // to the pivot wins.
                    ratings[i] += (short)(3* ( (int)dist - ganglyon.PivotPosition.distanceTo((Coordinate)possibleMoveTargets[0][i])));
                }
                return;
            }
            if( ganglyon.Orders == Ganglyon.OrderType.explore)
            {
                if(actionAdvised())
                    return;
                for (int i = 0; i < ratings.Length; i++)
                {
                    // Exploration scores every tile with a random value from 0 to 999, added to
                    // whatever earlier scores there were.
                    ratings[i] += (short)(Constants.randomizer.Next(1000));
                }
                return;
            }
            if( ganglyon.Orders == Ganglyon.OrderType.patrol)
            {

                if(actionAdvised())
                    return;

                Coordinate wayPoint = map.getWayPoint( ganglyon.getCurrentWayPoint() );
                int dist = charak.getPosition().distanceTo(wayPoint);
                // Standing on the waypoint moves the patrol on to the next waypoint before any
                // tile is scored.
                if(dist <= 0) // we are at wayPoint: choose next
                {
                    ganglyon.procedeToNextWayPoint();
                    wayPoint = map.getWayPoint( ganglyon.getCurrentWayPoint() );
                    dist = (charak.getPosition()).distanceTo(wayPoint);
                }
                // Despite its name, this tracks the smallest distance any tile has to the
                // waypoint, starting from the current distance.
                int max = dist;
                for(int i = 0; i < ratings.Length; i++)
                {
                    int check = wayPoint.distanceTo((Coordinate)possibleMoveTargets[0][i]);
                    if(check < max) max = check;
                    // Each step closer to the waypoint is worth 3, and the score replaces any
                    // earlier value.
                    ratings[i] = (short)(3* (dist - check));
                }
                // If no reachable tile comes closer than the current one, the waypoint counts as
                // reached as far as possible. The next waypoint is then taken and all tiles are
                // rescored toward it.
                if( max >= dist)    //we got next to the wayPoint, go for next
                {
                    ganglyon.procedeToNextWayPoint();
                    wayPoint = map.getWayPoint( ganglyon.getCurrentWayPoint() );
                    dist = charak.getPosition().distanceTo(wayPoint);
                    for(int i = 0; i < ratings.Length; i++)
                    {
                        int check = wayPoint.distanceTo((Coordinate)possibleMoveTargets[0][i]);
                        ratings[i] = (short)(3* (dist - check));
                    }
                }
            }
        }

        /// <summary>
        /// Adds each tile's positive action effect to its score and clears the action where the
        /// effect is zero or below. It returns whether any tile had a positive effect, which the
        /// orders above use to prefer acting over moving.
        /// </summary>
        private static bool actionAdvised()
        {
            bool ret_val = false;
            for(int i = 0; i < ratings.Length; i++)
            {
                short a_e = computeActionEffect(i);
                if(a_e <= 0)
                {
                    bestActionNumber[i] = 0;
                }else
                {
                    ratings[i] += a_e;
                    ret_val = true;
                }
            }
            return ret_val;
        }

        private static void endLook()
        {
            // Holds one score per facing direction 0..3, taken from how well covered the other
            // sides are, plus a bonus toward the strongest threat on the current tile.
            short[] valtu = new short[4];
            for(int i = 0; i < 4; i++)
            {
                valtu[i] = eLHelper((Direction)(sbyte)i);
            }
            if(threatMap[charak.getPosition().X, charak.getPosition().Y] != null && 
                threatMap[charak.getPosition().X, charak.getPosition().Y].combinedThreats() > 0) //somebody looking here?
            {
                short[] thats = ( ( (ThreatTile)(threatMap[charak.getPosition().X, charak.getPosition().Y]) ).getThreats());
                // Picks the enemy with the largest threat on this tile; its recorded standing tile
                // gives the direction that gets this threat added, so the character tends to face
                // it.
                int toMinusIfWeCantDoBetter = getBiggestElement(thats);
                Direction minusHere = (charak.getPosition()).directionTo(((ThreatTile)(threatMap[charak.getPosition().X, charak.getPosition().Y])).getThreatOrigins()[toMinusIfWeCantDoBetter]);
                if( minusHere != Direction.none)        //not us, there is a dealer we missed
                    valtu[((byte)minusHere)] += thats[toMinusIfWeCantDoBetter];
            }

            // The direction scores are only used when at least one is positive; otherwise the
            // fallbacks below decide.
            bool hasNecessaryPositives = false;
            for(int i = 0; i < 4; i++)
            {
                if(valtu[i] > 0)
                {
                    hasNecessaryPositives = true;
                    break;
                }
            }
            if(hasNecessaryPositives)
            {
                // Ties go to the lowest direction number, because getBiggestElement keeps the
                // first maximum.
                charak.LookingTo = (Direction)(sbyte)getBiggestElement(valtu);
            }else
            {
                if(seenEnemies.Count > 0)
                    charak.LookingTo = (charak.getPosition()).directionTo(((Charakter)seenEnemies[0]).getPosition());
                else
                    if(seenAllies.Count > 0)
                    {
                        charak.LookingTo = (charak.getPosition()).directionTo(((Charakter)seenAllies[0]).getPosition());
                        // A warning character turns two steps around in the 0..3 numbering, away
                        // from the first ally. For example, direction 1 becomes 3.
                        if(ganglyon.Warns)
                            charak.LookingTo = (Direction)((((sbyte)charak.LookingTo) + 2 ) % 4);
                    }
                //else remain untouched(*)
            }
        }

        /// <summary>
        /// Scores facing dir from the current tile. A covered tile behind adds 8 and each covered
        /// side adds 4, where covered means off the map, holding an object, or holding a teammate.
        /// The clamped tile modifier difference of the front and back tiles is then added when they
        /// hold an object and are empty or held by a teammate. For example, a wall behind and a
        /// teammate on one side give 12.
        /// </summary>
        private static short eLHelper(Direction dir)
        {
            short ret_val = 0;
            Coordinate itch = charak.getPosition();
            Coordinate maLoc, helpMaLoc, maLoc2, maLoc3;
            if((sbyte)dir == 0 )
            {
                maLoc = new Coordinate(itch.X, itch.Y - 1);
                helpMaLoc = new Coordinate(itch.X, itch.Y + 1);
                maLoc2 = new Coordinate(itch.X - 1, itch.Y);
                maLoc3 = new Coordinate(itch.X + 1, itch.Y);
            }else if(dir == Direction.down)
            {
                maLoc = new Coordinate(itch.X, itch.Y + 1);
                helpMaLoc = new Coordinate(itch.X, itch.Y - 1);
                maLoc2 = new Coordinate(itch.X - 1, itch.Y);
                maLoc3 = new Coordinate(itch.X + 1, itch.Y);
            }else if (dir == Direction.left)
            {
                maLoc = new Coordinate(itch.X - 1, itch.Y);
                helpMaLoc = new Coordinate(itch.X + 1, itch.Y);
                maLoc2 = new Coordinate(itch.X, itch.Y + 1);
                maLoc3 = new Coordinate(itch.X, itch.Y - 1);
            }else if (dir == Direction.right)
            {
                maLoc = new Coordinate(itch.X + 1, itch.Y);
                helpMaLoc = new Coordinate(itch.X - 1, itch.Y);
                maLoc2 = new Coordinate(itch.X, itch.Y - 1);
                maLoc3 = new Coordinate(itch.X, itch.Y + 1);
            }else
            {
                // Directions other than the four handled get the lowest possible score.
                return Int16.MinValue;
            }
            
            if(!map.isValidCoordinate(helpMaLoc) || map.getGraphicObject(helpMaLoc) != null ||
                (map.getCharakterAt(helpMaLoc) != null && (map.getCharakterAt(helpMaLoc).Team == charak.Team)))
            {
                ret_val += 8;
            }

            if(!map.isValidCoordinate(maLoc2) || map.getGraphicObject(maLoc2) != null ||
            (map.getCharakterAt(maLoc2) != null && (map.getCharakterAt(maLoc2).Team == charak.Team)))
            {
                ret_val += 4;
            }

            if(!map.isValidCoordinate(maLoc3) || map.getGraphicObject(maLoc3) != null ||
                (map.getCharakterAt(maLoc3) != null && (map.getCharakterAt(maLoc3).Team == charak.Team)))
            {
                ret_val += 4;
            }


            short cFxBonusorMalus = map.getTileType(charak.getPosition()).effectModifier;
            if(map.isValidCoordinate(maLoc) && map.getGraphicObject(maLoc) != null)
            {
                if(map.getCharakterAt(maLoc) == null || (map.getCharakterAt(maLoc).Team == charak.Team))
                {
                    ret_val += cutTo((short)(map.getTileType(maLoc).effectModifier - cFxBonusorMalus), -2, 2);
                }
            }

            if(map.isValidCoordinate(helpMaLoc) && map.getGraphicObject(helpMaLoc) != null)
            {
                if(map.getCharakterAt(helpMaLoc) == null || (map.getCharakterAt(helpMaLoc).Team == charak.Team))
                {
                    ret_val += cutTo((short)(map.getTileType(helpMaLoc).effectModifier - cFxBonusorMalus), -2, 2);
                }
            }
            return ret_val;
        }

        private static short computeHpRegeneration(short actionPoints)
        {
            // Regeneration is MaxHP times the share of MaxAP spent resting times HpRegRate, capped
            // at the missing HP. For example, MaxHP 100, 5 of 10 points and a rate of 0.2 give 10,
            // but only 5 at 95 HP.
            if(charak.HpRegRate == 0 || actionPoints <= 0) return 0;
            float apportion = ( (float)actionPoints) / ((float)charak.MaxAP); 
            short ret_val = (short)((charak.MaxHP) * apportion * (charak.HpRegRate));
            if((charak.HP) + ret_val > (charak.MaxHP))
            {
                return (short)((charak.MaxHP) - (charak.HP));
            }
            return ret_val;
        }

        /// <summary>
        /// Works on the given character rather than the static one. It scales MaxSP by actionPoints
        /// / MaxSP and by SpRegRate, caps the result at the missing SP, and returns 0 for a zero
        /// rate or no points.
        /// </summary>
        private static short computeSpRegeneration(Charakter charak, short actionPoints)
        {
            if(charak.SpRegRate == 0 || actionPoints <= 0) return 0;
            float apportion = ( (float)actionPoints) / ((float)charak.MaxSP); 
            short ret_val = (short)((charak.MaxSP) * apportion * (charak.SpRegRate));
            if((charak.SP) + ret_val > (charak.MaxSP))
            {
                return (short)((charak.MaxSP) - (charak.SP));
            }
            return ret_val;
        }

        /// <summary>
        /// Picks the action allowed on the probed tile and stores its number and best aim point in
        /// the per-tile arrays. When both actions are allowed, equal ratings go to the second
        /// action.
        /// </summary>
        private static short computeActionEffect(int probedTileIndex)
        {
            Coordinate coords = (Coordinate)possibleMoveTargets[0][probedTileIndex];
            // With no action allowed the stored action number is left as it is, which is 0 unless
            // an earlier call on this tile set it.
            if((byte)possibleMoveTargets[1][probedTileIndex] == 0) //no actions possible
                return 0;
            short ret_val = 0;
            if((byte)possibleMoveTargets[1][probedTileIndex] == 1)		//attack1
            {
                short[] rues = cAEhelp(coords, charak.getAction(0));
                ret_val = rues[0];
                bestActionNumber[probedTileIndex] = 1;
                bestActionTargets[probedTileIndex] = new Coordinate(rues[1], rues[2]);
            }else if((byte)possibleMoveTargets[1][probedTileIndex] == 2)		//attack2
            {
                short[] rues2 = cAEhelp(coords, charak.getAction(1));
                ret_val = rues2[0];
                bestActionNumber[probedTileIndex] = 2;
                bestActionTargets[probedTileIndex] = new Coordinate(rues2[1], rues2[2]);
            }else						//both actions possible; execute the one with better outcome tactically
            {
                short[] rues = cAEhelp(coords, charak.getAction(0));
                short[] rues2 = cAEhelp(coords, charak.getAction(1));
                if(rues[0] > rues2[0])
                {
                    ret_val = rues[0];
                    bestActionNumber[probedTileIndex] = 1;
                    bestActionTargets[probedTileIndex] = new Coordinate(rues[1], rues[2]);
                }else
                {
                    ret_val = rues2[0];
                    bestActionNumber[probedTileIndex] = 2;
                    bestActionTargets[probedTileIndex] = new Coordinate(rues2[1], rues2[2]);
                }
            }

            // cAEhelp returns X = -1 when no aim point scored above 0; the rating is then 0, and
            // the action is cleared so letMove does not execute it.
            if(bestActionTargets[probedTileIndex].X == -1)    //no valid target hit
            {
                bestActionNumber[probedTileIndex] = 0;
            }
            return ret_val;
        }


        /// <summary>
        /// Searches the best target position for the given action from the given source tile.
        /// Returns the rating and the x and y of that target position.
        /// </summary>
        private static short[] cAEhelp(Coordinate source, Action action)
        {
            // Every aim point the action can reach from the source tile is tried, and the hit
            // tiles of each are summed into one rating.
            ArrayList reachablePos = Constants.reachTree.getReachableFields(map, source, action);
            //temporary variables to save the best action
            int maxAggregateRating = 0;
            Coordinate bestTargetPos = new Coordinate(-1,-1);

            for(int i = 0; i < reachablePos.Count; i++)
            {
                Coordinate[] reachableTargets = action.getHitCoords(map, source, (Coordinate)reachablePos[i]);
                int aggregateRating = 0;
                for(int j = 0; j < reachableTargets.Length; j++)
                {
                    Charakter targetPos = map.getCharakterAt(reachableTargets[j]);
                    // Only characters on tiles the own team can see are counted; teammates are
                    // skipped unless the action hits teammates, and enemies count only if it hits
                    // enemies.
                    if(targetPos != null && map.getSeen(reachableTargets[j], charak.Team))
                    {
                        if(targetPos.Team != charak.Team || action.getHitsTeamMates())
                        {
                            if(targetPos.Team == charak.Team || 	//it's an ally, effect him positively
                                action.getHitsEnemies())				//it's an enemy, do what you can to harm him
                            {
                                float curHp = 0;
                                float curSp = 0;

                                //calculate the hitpossibility (5/6 damage in average)
                                float attackPTS = action.getAttackPoints() + map.getTileType(source).attackPointModifier;
                                float evasionPTS = targetPos.EvasionPoints + map.getTileType(reachableTargets[j]).attackPointModifier;
                                // As in computeThreat, but with the target's evasion and its
                                // tile's modifier; a target that cannot be hit is skipped.
                                float hitPOSS = (5 * attackPTS) / (6 * evasionPTS);	//stolen from game.cs: target.att.EvasionPossibility();
                                if(hitPOSS <= 0)
                                    continue;
                                if(hitPOSS >= 1)
                                    hitPOSS = 1;

                                //backstabs & sideattacks
                                Direction lookTo = targetPos.LookingTo;
                                Direction attackDist = source.directionTo(reachableTargets[j]);
                                float powerBackstab = action.getCriticalHitPossibility()/1000f; //this is the chance per hit dealt
                                // The critical chance is raised when the attack comes from the
                                // direction the target is looking, or from a direction numbered
                                // one apart.
                                if(attackDist == lookTo)
                                    powerBackstab *= Constants.BACKSTAB_FACTOR; //backstab
                                else if((sbyte)attackDist - (sbyte)lookTo == 1 || (sbyte)attackDist - (sbyte)lookTo == -1)
                                    powerBackstab *= Constants.SIDEATTACK_FACTOR; //sideattack

                                //damage ... <w> ... all in all
                                if(action.hasAttack())
                                    for(int k = 0; k < 4; k++) //computes the ca. damage on meaner targetPos
                                    {
                                        float average_att = (action.getAttack((enmActionTypes)((byte)k))[0] + action.getAttack((enmActionTypes)((byte)k))[1]) / 2f;
                                        float real = average_att * Constants.RESISTENCY_EFFECT_FACTORS[(byte)targetPos.getResistency(k)] - targetPos.BasicArmor * Constants.RESISTENCY_ARMOR_FACTORS[(byte)targetPos.getResistency(k)];
                                        if(real < 0) real = 0;
                                        float crit = average_att * Constants.CRITICAL_HIT_DAMAGE_FACTOR * Constants.RESISTENCY_EFFECT_FACTORS[(byte)targetPos.getResistency(k)] - targetPos.BasicArmor * Constants.CRITICAL_HIT_ARMOR_FACTOR * Constants.RESISTENCY_ARMOR_FACTORS[(byte)targetPos.getResistency(k)];
                                        if(crit < 0) crit = 0;
                                        // Damage is subtracted from curHp, so a harmful hit makes
                                        // it negative. The split between normal and critical
                                        // damage uses the raised critical chance.
                                        curHp -= (1 - powerBackstab) * real + powerBackstab * crit;
                                    }
                                //heal when first in action is heal
                                if(action.hasHpHealing())
                                    curHp += Math.Min((int)action.getAverageHpHealing(), targetPos.MaxHP - targetPos.HP); //charak shouldnt get more healed as needed even not in average cases
                                if(action.hasSpHealing())
                                    curSp += (float) 0.5 * Math.Min((int)action.getAverageSpHealing(), targetPos.MaxSP - targetPos.SP);

                                //temporary effects that are changes are on one side: instant
                                TemporaryEffect mark = action.getTempEffect();
                                if(action.hasTemporaryEffect())
                                {
                                    // This uses the target's resistance.
                                    float factor = Constants.RESISTENCY_EFFECT_FACTORS[ (byte)targetPos.getResistency(action.getTempEffectType())];
                                    // Temporary effects count only when the target's resistance
                                    // factor is positive. An armor gain adds twice its scaled size
                                    // to curSp; an armor loss, limited to the target's armor, adds
                                    // three times its negative size.
                                    if(factor > 0)	//resistency 'change rounds hp' = 'heals'
                                    {
                                        if(mark.ArmorChange != 0)
                                        {
                                            if(mark.ArmorChange > 0)
                                                curSp += ((float)mark.ArmorChange) * factor * 2;
                                            else
                                            {
                                                float real = Math.Max((int) (factor * mark.ArmorChange), -targetPos.BasicArmor);
                                                curSp += 3 * real;  //penalty for allowing enemy attacks for them to get greater dmg
                                            }
                                        }

                                        float mhpc = mark.HpRoundChange * factor;
                                        curHp += mhpc;
                                        curHp += action.getTempEffect().Duration * mhpc * 0.5f;
                                        float mspc = 0.5f * mark.SpRoundChange * factor;
                                        curSp += (action.getTempEffect().Duration * mspc) * 0.25f;
                                        // Switching an enemy to the own team is worth a flat 30 on
                                        // the SP side.
                                        if(mark.ChangeTeam && targetPos.Team != charak.Team) curSp += 30;
                                    }
                                }
                                // An expected HP loss larger than the target's current HP adds 10
                                // as a killing-blow bonus.
                                if(-curHp > targetPos.HP) curSp += 10; //attention to killing blows
                                
                                //objectives
                                Objective[] objectives = map.getAllObjectives(charak.Team);
                                for(int k = 0; k < objectives.Length; k++)
                                {
                                    if(!((Objective)objectives[k]).Accomplished && !((Objective)objectives[k]).isHidden() && 
                                        objectives[k] is CharakterObjective && ((CharakterObjective)objectives[k]).Moriturus == targetPos)
                                    {
                                        // Hitting the target of an open, visible character
                                        // objective scales the HP effect by ObjectiveFactor, and
                                        // adds 10 more if that objective is sufficient on its own.
                                        curHp *= ganglyon.ObjectiveFactor;
                                        if(((CharakterObjective)objectives[k]).isSufficient()) curSp += 10;
                                    }
                                }

                                float rating;
                                if(targetPos.Team == charak.Team)
                                {
                                    // For allies the rating is (curHp + curSp) times the hit
                                    // chance, weighted by Egoism for the character itself and by
                                    // Comradeship for others.
                                    rating = ((curHp+curSp)*hitPOSS);
                                    if(targetPos == charak)
                                        aggregateRating += (int)(rating * ganglyon.Egoism);
                                    else
                                        aggregateRating += (int)(rating * ganglyon.Comradeship);
                                }else
                                    aggregateRating -= (int) ((curHp-curSp) * hitPOSS * (ganglyon.Fierceness));
                            }
                        }
                    }
                }
                // Only a strictly higher sum replaces the best, which starts at 0. Ties keep the
                // earlier aim point, and if no sum is positive the result stays 0 at (-1, -1).
                if(aggregateRating <= maxAggregateRating) continue;
                maxAggregateRating = aggregateRating;
                bestTargetPos = (Coordinate)reachablePos[i];
            }
            // The result is packed as [rating, x, y], each truncated to short.
            short[] ret_val = new short[3];
            ret_val[0] = (short)maxAggregateRating;
            ret_val[1] = (short)bestTargetPos.X;
            ret_val[2] = (short)bestTargetPos.Y;
            return ret_val;
        }
        private static short cutTo(short toCut, short lowerBound, short upperBound)
        {
            // For example, cutting 4 to -2..2 gives 2 and cutting -5 gives -2.
            if(toCut < lowerBound)	return lowerBound;
            if(toCut > upperBound)  return upperBound;
            return toCut;
        }


        /// <summary>
        /// Returns the index of the first largest value, or 0 for an empty array.
        /// </summary>
        private static int getBiggestElement(short[] toFindIn)
        {
            int retVal = 0;
            short max = Int16.MinValue;
            for(int i = 0; i < toFindIn.Length; i++)
            {
                if(toFindIn[i] > max)
                {
                    max = toFindIn[i];
                    retVal = i;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Writes a time-stamped line about this charak to the console.
        /// </summary>
        private static void writeOutput(String output)	
        {
            // Reads the static charak, so it can only be called after letMove has set it.
            Console.WriteLine(Environment.TickCount + ": " + charak.Name + ": " + output);
        }

        /// <summary>
        /// The three lists run in parallel, with one entry per threatening enemy: the enemy, the
        /// standing tile of its strongest hit, and that threat value.
        /// </summary>
        private class ThreatTile
        {
            private ArrayList threateners;
            private ArrayList threatPosition;
            private ArrayList threatValues;
            public ThreatTile()
            {
                threateners = new ArrayList(2);
                threatPosition = new ArrayList(2);
                threatValues = new ArrayList(2);
            }
            /// <summary>
            /// Returns the stored threat of the given enemy on this tile, or 0 if it has none.
            /// </summary>
            public short threatens(Charakter me)
            {
                for(int i = 0; i < threateners.Count; i++)
                {
                    if((Charakter)threateners[i] == me)
                        return (short)threatValues[i];
                }
                return 0;
            }
            /// <summary>
            /// A known enemy keeps only its largest threat and the standing tile it came from;
            /// equal or smaller values are ignored, and a new enemy is appended.
            /// </summary>
            public void threats(Charakter who, short nuThreat, Coordinate from)
            {
                for(int i = 0; i < threateners.Count; i++)
                {
                    if((Charakter)threateners[i] == who)
                    {
                        if((short)threatValues[i] < nuThreat)
                        {
                            threatValues[i] = nuThreat;
                            threatPosition[i] = from;
                        }
                        return;
                    }
                }
                threateners.Add(who);
                threatValues.Add(nuThreat);
                threatPosition.Add(from);
            }
            /// <summary>
            /// Sums the per-enemy maxima, so two enemies threatening 4 and 6 give 10.
            /// </summary>
            public int combinedThreats()
            {
                int ret_val = 0;
                for(int i = 0; i < threatValues.Count; i++)
                {
                    ret_val += (short)threatValues[i];
                }
                return ret_val;
            }
            /// <summary>
            /// Copies the values in insertion order, so index i matches index i of
            /// getThreatOrigins.
            /// </summary>
            public short[] getThreats()
            {
                short[] ret_val = new short[threatValues.Count];
                for(int i = 0; i < ret_val.Length; i++)
                {
                    ret_val[i] = (short)threatValues[i];
                }
                return ret_val;
            }
            public Coordinate[] getThreatOrigins()
            {
                Coordinate[] ret_val = new Coordinate[threatPosition.Count];
                for(int i = 0; i < ret_val.Length; i++)
                {
                    ret_val[i] = (Coordinate)threatPosition[i];
                }
                return ret_val;
            }
        }
    }
}
