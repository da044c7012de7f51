/*
 * Runs one map as a turn-based loop. Each pass of start() advances a world tick, updates the map
 * events, and then gives a turn to each charakter whose worldTick reports it ready. Turns for
 * teams flagged true in the teams array go through the MasterGUI, and turns for other teams go
 * through DrCox. During a turn, charakters and the GUI call back into moveMe, iMoveTo,
 * executeAction and related methods; these forward display work to the MasterGUI, add to the
 * MapReporter statistics and sweep the dead with removeDeads. The MasterGUI exists only while
 * start() runs, so these callbacks need a running start(). The loop ends when a team completes all
 * its objectives or stopGame is called, and start() then returns the filled MapReporter.
 */
using System;
using System.Linq;
using System.Threading;
using JaltaTro.gui;
using JaltaTro.gapiControls;

namespace JaltaTro
{
    public class Game
    {
        #region private field declarations
        private Map map;
        private Charakter[] charakters;
        private MapEvent[] mapEvents;
        private MasterGUI masterGUI;
        /// <summary>
        /// Indexed by team number; true marks a team whose charakters are moved through the GUI,
        /// and false marks one moved by DrCox in start().
        /// </summary>
        private bool[] teams;
        /// <summary>
        /// Current world tick; it starts at 1 in the constructor, and start() raises it by one per
        /// pass over the charakters.
        /// </summary>
        private uint worldTime;
        private bool gameIsRunning = false;
        private int quickSafesLeft;
        private Charakter currentCharakter;
        private MapReporter mapReporter;
        /// <summary>
        /// Environment.TickCount at the start of the game or at the last getMapReporter call; the
        /// difference is the played time not yet added.
        /// </summary>
        private int gameStartTime;
        /// <summary>
        /// When set, start() skips ready charakters until it reaches this one, gives that one its
        /// turn without the start-of-round work, and then clears the field.
        /// </summary>
        private Charakter resumeCharakter = null;
        #endregion

        #region property called QuickSafesLeft

        public int QuickSafesLeft
        {
            get { return quickSafesLeft; }
            set { quickSafesLeft = value; }
        }

        #endregion

        #region property called WorldTicks

        public uint WorldTicks
        {
            get { return worldTime; }
            set { worldTime = value; }
        }

        #endregion
        #region property called Map

        public Map Map
        {
            get { return map; }
        }

        #endregion
        #region property called CurrentCharakter

        public Charakter CurrentCharakter
        {
            get { return currentCharakter; }
        }

        #endregion
        #region property called StartCharakter

        /// <summary>
        /// Reading always yields null; only the setter has an effect, choosing the charakter at
        /// which start() resumes.
        /// </summary>
        public Charakter StartCharakter
        {
            get { return null;  }
            set { resumeCharakter = value; }
        }

        #endregion
        #region constructor called Game()
		public Game(Map map, bool[] teams)
		{
            this.map = map;
            this.charakters = map.getAllCharakters();
            this.mapEvents = map.getAllMapEvents();
            this.teams = teams;

            gameIsRunning = false;

            // The quick-save allowance comes from a per-difficulty table indexed by the current
            // difficulty level.
            quickSafesLeft = Constants.DIFFICULTY_QUICKSAVE_AMOUNTS[(int)Constants.DIFFICULTY_LEVEL];

            worldTime = 1;
		}
        #endregion

        #region public method called start()
        public MapReporter start(PoRoBa poroba)
        {
            // A reporter handed over by setMapReporter before start() is kept, so its counters and
            // played time carry on; otherwise counting starts with a fresh reporter.
            if (mapReporter == null) mapReporter = new MapReporter();

            gameStartTime = Environment.TickCount;
            gameIsRunning = true;
            masterGUI = new MasterGUI(poroba, this, map, poroba.getCampaign().PlayerTeam, map.getStartCoordinate(0));
            map.startDecoLivings();
            // One pass of this loop is one world tick; stopGame or a completed objective set
            // clears gameIsRunning, which ends the pass at the next charakter and then ends the
            // loop after the tick is raised.
            while (gameIsRunning)
            {
                //check whether a mapevent is fired
                for (int i = 0; i < mapEvents.Length; i++) mapEvents[i].update(this, map, worldTime);

                //iterate charakters for checking their actions
                for (int i = 0; i < charakters.Length; i++)
                {
                    // The charakters field is read on every step, so an updateCharakters call
                    // during a turn takes effect at once, with i then indexing the new array.
                    if (!gameIsRunning) break;

                    currentCharakter = charakters[i];
                    // worldTick decides from the world time whether this charakter acts now;
                    // charakters that are not ready get no turn in this tick.
                    if (currentCharakter.worldTick(worldTime))
                    {
                        removeDeads();

                        //determine if coming from selection of game to play
                        if (resumeCharakter != null)
                        {
                            // Ready charakters before the resume point are passed over without a
                            // turn. The resumed charakter's turn counts no move and runs neither
                            // startRound nor the HP check.
                            if (currentCharakter != resumeCharakter) continue;
                            else resumeCharakter = null;
                        }
                        else
                        {
                            mapReporter.executedMoves[currentCharakter.Team]++;
                            // startRound's result is shown first; a charakter at 0 HP or less
                            // afterwards dies at once, is taken off its tile and gets no turn.
                            masterGUI.showStartRound(currentCharakter.startRound(map));

                            if (currentCharakter.HP <= 0)
                            {
                                currentCharakter.die(map);
                                map.setCharakter(currentCharakter.getPosition(), null);
                                masterGUI.showDying(currentCharakter);
                                continue;
                            }
                        }

                        //let the faction-members in the map compete on the team's turn
                        if (teams[currentCharakter.Team])
                        {
                            // The GUI runs turns for flagged teams; for any other team the GUI is
                            // only told which charakter is active, and DrCox makes the move.
                            masterGUI.setActiveTeam(currentCharakter.Team);
                            masterGUI.letMove(currentCharakter);

                        }
                        else
                        {
                            //gui needs to know too
                            masterGUI.setActiveCharakter(currentCharakter);
                            DrCox.letMove(this, map, currentCharakter);

                        }
                        

                        // Objectives are checked after every turn, for the acting charakter's team
                        // only; a non-null result is an objective just finished, and it is shown.
                        Objective finished = map.checkObjectives(currentCharakter.Team, charakters, worldTime);
                        if (finished != null)
                        {
                            masterGUI.showObjectiveFinished(finished);
                        }

                        // When the acting team has every objective done, it is recorded as the
                        // winner, a save is written if it is a player team and AUTO_QUIT_SAVE is
                        // on, and the game stops.
                        if (map.checkAllObjectivesComplete(currentCharakter.Team))
                        {
                            mapReporter.winnerTeam = currentCharakter.Team;
                            masterGUI.showMapFinished(currentCharakter.Team);
                            //save hero state for team members
                            if (teams[currentCharakter.Team] && Constants.AUTO_QUIT_SAVE)
                            {
                                // Example: with campaign name Alpha and active map 3, the save
                                // name is MAP_FINISHED_SAVE_NAME followed by _Alpha3.
                                Saver.saveGame(Constants.MAP_FINISHED_SAVE_NAME + "_" + poroba.getCampaign().Name + "" + poroba.getCampaign().ActiveMapNumber);
                            }
                            gameIsRunning = false;
                        }
                    }
                }
                worldTime++;
            }
            // The GUI is torn down and the field is cleared here; getMapReporter then adds the
            // final stretch of played time.
            masterGUI.endPainting();
            Thread.Sleep(200);
            masterGUI.Dispose();
            masterGUI = null;
            return getMapReporter();
        }
        #endregion

        #region public method called getMapReporter()
        /// <summary>
        /// Adds the time elapsed since the last call, so a save during the game counts no time twice.
        /// </summary>
        public MapReporter getMapReporter()
        {
            mapReporter.playedTime += Environment.TickCount - gameStartTime;
            gameStartTime = Environment.TickCount;
            mapReporter.quickSafesLeft = quickSafesLeft;
            // The tile count is the product of the lower-right corner's coordinates, and the float
            // keeps the ratio fractional; e.g. on a 20 by 15 map, 75 revealed tiles give 75 / 300
            // = 0.25.
            float mapTiles = map.getLowerRight().X * map.getLowerRight().Y;
            // Statistics are gathered for teams 0 to 3.
            for (byte i = 0; i < 4; i++)
            {
                mapReporter.revealedMap[i] = map.getRevealedTiles(i) / mapTiles;
                mapReporter.fullFilledObjectives[i] = map.getFinishedObjectives(i);
                mapReporter.failedObjectives[i] = map.getUnfinishedObjectives(i);
            }

            return mapReporter;
        }
        #endregion
        #region public method called setMapReporter()
        /// <summary>
        /// Later counting continues from the given reporter's stored values, and the quick-save
        /// count is taken over from it.
        /// </summary>
        public void setMapReporter(MapReporter nuMapReporter)
        {
            mapReporter = nuMapReporter;
            quickSafesLeft = nuMapReporter.quickSafesLeft;
        }
        #endregion

        #region public method called moveMe()
        //called by charakter itself when button "move" on gui was pressed
        public Coordinate moveMe(Charakter charakter, Coordinate target)
        {
            // The charakter computes the movement itself; this method only passes along this game
            // and the map.
            return charakter.moveTo(this, map, target);
        }
        #endregion
        #region public method called iMoveTo()
        /// <summary>
        /// Both notifications go straight to the MasterGUI, so they work only while start() is
        /// running.
        /// </summary>
        public void iMoveTo(Charakter who, Coordinate nuPosition)
        {
            masterGUI.showMovement(who, nuPosition);
        }
        #endregion
        #region public method called iFinishedMyMove()
        public void iFinishedMyMove(Charakter who)
        {
            masterGUI.moveFinished(who);
        }
        #endregion
        #region public method called executeAction()

        public void executeAction(Charakter attacker, Coordinate target, Action action)
        {
            //reduce execution points
            if (!attacker.reduceByAction(action))
            {
                // An action that the attacker's points cannot pay for is reported and dropped
                // before any statistics, turning or effects.
                Console.WriteLine("Not allowed action tried to be executed!");
                masterGUI.showERROR("Not allowed action " + action.getName() + " tried to be executed on " + target.ToString());
                return;
            }

            mapReporter.executedActions[attacker.Team]++;
            //turn charakter to target first
            Direction attackerDirection = attacker.getPosition().directionTo(target);
            turnCharakterTo(attacker, attackerDirection);
            

            //perform and show action next
            //give this action to master gui

            ActionResultReporter report = action.performAction(this, attacker, target);
            // For each hit field, the healing is added and, when that field has a damage row, its
            // four entries are summed into the attacker team's caused damage; e.g. a row {3,0,2,0}
            // adds 5.
            for (int i = 0; i < report.hitFields.Length; i++)
            {
                mapReporter.healedHPs[attacker.Team] += report.hpHealing[i];
                for (int t = 0; report.damage[i] != null && t < 4; t++)
                    mapReporter.causedDamage[attacker.Team] += report.damage[i][t];
            }
            masterGUI.showAction(report);

            // The sweep runs after the effects, so charakters the action killed are off the map
            // before the turn goes on.
            removeDeads();
        }

        /// <summary>
        /// Map-event actions use no execution points and add nothing to the statistics; only the
        /// display and the sweep of the dead happen.
        /// </summary>
        public void executeAction(MapEvent activatedMapEvent, Action action)
        {
            ActionResultReporter report = action.performAction(this, activatedMapEvent);
            masterGUI.showAction(report);
            removeDeads();
        }
        /// <summary>
        /// Like the map-event form, this counts nothing in the statistics; executeHeroAbility
        /// counts the use instead.
        /// </summary>
        public void executeAction(HeroAbility activatedAbility, Hero caster, Action action)
        {
            //no executionpoints are reduced here
            ActionResultReporter report = action.performAction(this, caster, activatedAbility);
            masterGUI.showAction(report);
            removeDeads();
        }
        /// <summary>
        /// The use is counted for the caster's team, the ability runs its own effects with the
        /// current world time, and then the dead are swept.
        /// </summary>
        public void executeHeroAbility(Hero caster, HeroAbility ability)
        {
            mapReporter.executedAbilities[caster.Team]++;
            ability.executeAbility(this, caster, map, worldTime);
            removeDeads();
        }
        #endregion

        #region public method called turnCharakterTo(Charakter who, Direction nuDirection)
        public void turnCharakterTo(Charakter who, Direction nuDirection)
        {
            // Direction.none means no change, so a charakter keeps its facing when no direction
            // could be derived.
            if (nuDirection != Direction.none)
            {
                who.LookingTo = nuDirection;
            }
        }
        #endregion

        #region public method called stopGame()
        /// <summary>
        /// Only clears the flag; start() notices it at the next charakter or the next pass, so the
        /// running turn finishes first.
        /// </summary>
        public void stopGame()
        {
            gameIsRunning = false;
        }

        #endregion

        #region public method called getNextCharakters(short numberOf, byte team)
        /// <summary>
        /// gets the numberOf next charakters in the queue without computing the movement
        /// of them
        /// </summary>
        public Charakter[] getNextCharakters(short numberOf, byte team)
        {
            Charakter[] r = new Charakter[numberOf];
            int current = 0;
            int c = 0;
            //1st step: get the stored charakters
            for (; c < charakters.Length; c++) if (charakters[c] == currentCharakter) break;
            c++;
            // First the rest of the current tick: charakters after the current one that are ready
            // now and stand on a tile the team has seen.
            for (; c < charakters.Length; c++) if (charakters[c].readyAt(worldTime) &&
                                                    map.getSeen(charakters[c].getPosition(), team))
            {
                r[current] = charakters[c];
                current++;
                if (current >= r.Length) return r;
            }
            //2nd step: cast the unknown number by viable charakters to the first "world" ticks

            //first check whether any charakters alive are in view
            bool viewedViable = false;
            for (c = 0; c < charakters.Length; c++)
                if (map.getSeen(charakters[c].getPosition(), team) && charakters[c].isLiving() &&
                    charakters[c].HP > 0)
                {
                    viewedViable = true;
                    break;
                }

            // If no seen charakter is living with HP left, null is returned instead of searching
            // future ticks.
            if (!viewedViable) return null;

            // Then future ticks are tried one by one from worldTime + 1, taking seen ready
            // charakters in array order until numberOf are found; a charakter ready at several
            // ticks can appear several times.
            uint actualWorldTick = worldTime + 1;
            while (current < numberOf)
            {
                for (c = 0; c < charakters.Length; c++) if (charakters[c].readyAt(actualWorldTick)
                && map.getSeen(charakters[c].getPosition(), team))
                    {
                        r[current] = charakters[c];
                        current++;
                        if (current >= numberOf) break;
                    }
                actualWorldTick++;
            }
            return r;
        }
        #endregion

        #region public method called quickSafed()
        /// <summary>
        /// Each quick save uses one from the allowance that getMapReporter reports.
        /// </summary>
        public void quickSafed()
        {
            quickSafesLeft--;
        }
        #endregion

        #region method called removeDeads()
        /// <summary>
        /// Removes both living charakters at 0 HP or less and non-living ones with HP left; the
        /// current charakter's sight is then recomputed, if one is set.
        /// </summary>
        private void removeDeads()
        {
            for (int i = 0; i < charakters.Length; i++)
            {
                if (charakters[i].HP < 1 && charakters[i].isLiving())
                {
                    charakters[i].die(map);
                    map.setCharakter(charakters[i].getPosition(), null);
                    masterGUI.showDying(charakters[i]);
                }
                else if (charakters[i].HP > 0 && ! charakters[i].isLiving())
                {
                    charakters[i].die(map);
                    map.setCharakter(charakters[i].getPosition(), null);
                    masterGUI.showDying(charakters[i]);
                }
            }

            //update the seen areas
            if (currentCharakter != null) currentCharakter.recomputeSeenArea(map);
        }
        #endregion

        #region method called updateCharakters()
        /// <summary>
        /// should be called when map was changed in order to re-initialize the charakterlist
        /// of this game ... (useful when new living enemies were spawned)
        /// </summary>
        public void updateCharakters()
        {
            // Rebuilds the list from the map: known charakters still on the map keep their order,
            // those gone from the map are dropped, and new ones are appended; e.g. old [A,B,C]
            // with map [C,D,A] gives [A,C,D].
            Charakter[] samples = map.getAllCharakters();
            System.Collections.ArrayList remakeCharakters = new System.Collections.ArrayList(charakters.Length);
            //first add the charakters already known
            for (int i = 0; i < charakters.Length; i++)
            {
                for (int j = 0; j < samples.Length; j++)
                {
                    if (charakters[i] == samples[j])
                    {
                        remakeCharakters.Add(charakters[i]);
                        break;
                    }
                }
            }
            //now add new ones as new in order to play these
            for (int i = 0; i < samples.Length; i++)
            {
                bool found = false;
                for (int j = 0; j < remakeCharakters.Count; j++)
                {
                    if (samples[i] == (Charakter)remakeCharakters[j])
                    {
                        found = true; break;
                    }
                }
                if (!found) remakeCharakters.Add(samples[i]);
            }
            //update the charakter list
            charakters = new Charakter[remakeCharakters.Count];
            for (int i = 0; i < remakeCharakters.Count; i++)
            {
                charakters[i] = (Charakter)remakeCharakters[i];
            }

            //ensure the player sees these new living ones
            masterGUI.updateNextCharsBar();
        }
        #endregion

        #region public method called getAllCharakters()
        /// <summary>
        /// Returns the live array, not a copy; updateCharakters replaces the array, so a held
        /// reference can go out of date.
        /// </summary>
        public Charakter[] getAllCharakters()
        {
            return charakters;
        }
        #endregion

    }
}
