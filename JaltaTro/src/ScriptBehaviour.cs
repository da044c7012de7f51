using System.Collections;

namespace JaltaTro {

    /// <summary>
    /// Management of a <see cref="Charakter"/>'s non-directed behaviour.
    /// </summary>
    public class ScriptBehaviour {
        private enum enmIdleBehaviour : byte {
            standGround = 0, //do nothing
            guard, //do nothing, return to first target and saved totalMoveAmount is lost when
            roam, //move random, always towards first target
            guardPatrol, //move between targets in order, return to first target and saved totalMoveAmount is lost when
            fastPatrol, //move between targets in order
            explore //move to randomly selected positions
        };
        private enmIdleBehaviour idleBehaviour;
        private Coordinate[] behaviourPoints;
        private byte myGroup;
        private int nextBehaviourPoint; //all targets, where no Movement action is missing in movementReserve(-queue)

        private Coordinate alarmCoordinate; //where to rush to
        private uint alarmTime; //last activation: world time in seconds

        private int alarmActiveTime = 100; //für wie viele Sekunden ein Alarm Gültigkeit hat


        private ScriptBehaviour(enmIdleBehaviour idleBehaviour, Coordinate[] behaviourPoints, byte group) {
            this.idleBehaviour = idleBehaviour;
            this.behaviourPoints = behaviourPoints;
            myGroup = group;
        }


        /// <summary>
        /// The AI priority :) can call this if it discovers a specific target (e.g. ALLIED FLAG)
        /// if flagged with a group, all barbarians in group may respond
        /// </summary>
        /// <param name="nuAlarmCoordinate">the new Alarm</param>
        /// <param name="worldTime">used to adhere to alarm timeout</param>
        public void setAlarm(Coordinate nuAlarmCoordinate, uint worldTime) {
            alarmCoordinate = nuAlarmCoordinate;
            alarmTime = worldTime;
        }

        /// <summary>
        /// isScriptControlled() is true, since this function is only called if there is no hostile unit in sight
        /// 
        /// ideally, if this returns a target coordinate !=(-2/-2), the unit already planned to go there, setting the action reserve
        /// </summary>
        /// <returns>the (somewhat) nearest legal target for a Movement action. It's up to the unit to decide how far it actually goes zu reach it</returns>
        public Coordinate getScriptMoveTarget(Game game, Map map, Charakter charak) {
            if (idleBehaviour == enmIdleBehaviour.standGround) {
                return Coordinate.invalidCoord;
            }

            // An alarm from the own group overrides every behaviour except standing ground.
            Coordinate alarmTarget = chooseAlarm(game, map, charak);
            if (alarmTarget.isValid()) {
                return getWaypointTo(game, map, charak, alarmTarget, false);
            }


            if (idleBehaviour == enmIdleBehaviour.guard) {
                Coordinate here = charak.getPosition();
                // Once at the post the guard stays there; behaviourPoints must hold at least one
                // point for guard, roam and the patrols.
                if (here.equals(behaviourPoints[0])) { 
                    return Coordinate.invalidCoord;
                }
                return getWaypointTo(game, map, charak, behaviourPoints[0], false);
            }


            if (idleBehaviour == enmIdleBehaviour.roam) {
                // Next(100) yields 0 to 99, so values 0 to 29 give the 30% idle chance.
                if (Constants.randomizer.Next(100) < 30) { //30% chance to not move
                    return Coordinate.invalidCoord;
                }

                //not going on an actionReserve
                ArrayList targets = Constants.reachTree.getSurroundingFields(map, behaviourPoints[0], charak.SeeRange, true);
                Coordinate target = (Coordinate)targets[Constants.randomizer.Next(targets.Count)];

                return getWaypointTo(game, map, charak, target, true);
            }


            if ((idleBehaviour == enmIdleBehaviour.guardPatrol) || (idleBehaviour == enmIdleBehaviour.fastPatrol)) {
                Coordinate here = charak.getPosition();
                if (here.equals(behaviourPoints[nextBehaviourPoint])) { //if reached current target
                    // Advance only once the current waypoint is reached; the modulo wraps to the
                    // first point, so with 3 points index 2 is followed by 0.
                    nextBehaviourPoint = (nextBehaviourPoint + 1) % behaviourPoints.Length; //choose next target
                }

                //do not land on an actionReserve during a reverting patrol
             return getWaypointTo(game, map, charak, behaviourPoints[nextBehaviourPoint], (idleBehaviour == enmIdleBehaviour.guardPatrol));
            } 

            if (idleBehaviour == enmIdleBehaviour.explore) {
                // Each axis is drawn from 0 up to, but excluding, the lower right corner's value,
                // so a fresh random goal is picked on every call.
                return getWaypointTo(game, map, charak, new Coordinate(Constants.randomizer.Next(map.getLowerRight().X), Constants.randomizer.Next(map.getLowerRight().Y)), false);
            }


            // Reached only if idleBehaviour holds a value outside the handled cases.
            throw new System.InvalidOperationException("unexpected default-case in \"ScriptBehaviour\"");
        }//getScriptMoveTarget(Game game, Map map, Charakter charak)

        /// <summary>
        /// choos the best waypoint per dijkstra distance <b>this may not take a possibly available alarm into consideration.</b> 
        /// This is complicated enough by itself...
        /// </summary>
        private Coordinate getWaypointTo(Game game, Map map, Charakter charak, Coordinate target, bool actionReserve) {
            // Element 0 holds the reachable coordinates and element 1 the matching reserve bytes,
            // index for index.
            ArrayList[] possibleMoves = charak.getLegalTargets(map);

            int minDistance = int.MaxValue;
            int minDistanceIndex = -1;
            for (int pMoveIndex = 0; pMoveIndex < possibleMoves[0].Count; pMoveIndex++) {
                //count only if action can still be done
                if (actionReserve && (((byte)possibleMoves[1][pMoveIndex]) == 0)) {//this "reserve" is used for controlled movement of the next turn
                    continue;
                }

                int goalDijkstraDistance = ((Coordinate)possibleMoves[0][pMoveIndex]).distanceTo(target);
                if (goalDijkstraDistance < minDistance) {
                    minDistanceIndex = pMoveIndex;
                    minDistance = goalDijkstraDistance;
                }
            }//for possible moves

            // Index 0 of the legal targets is the unit's current position, so if staying put is
            // closest to the target, or no entry qualified, no move is returned instead of a move
            // onto its own field.
            if (minDistanceIndex < 1) { //initialPos == element 0 == progress in moving along the targets (only used in patrol mode)
                return Coordinate.invalidCoord;
            }

            //else
            return (Coordinate)possibleMoves[0][minDistanceIndex]; //if targetIndex gets used, attention horse rides away
        }//getWaypointTo(game,map,Charakter,target)

        private Coordinate chooseAlarm(Game game, Map map, Charakter whoAmI) {
            ArrayList alarmCoords = new ArrayList(); //debug-use list of the current alarms
            ArrayList alarmTimes = new ArrayList();
            ArrayList alarmDistances = new ArrayList();
            Charakter[] chara = game.getAllCharakters();
            for (int chr = 0; chr < chara.Length; chr++) {

                //if of same group (or group ==0 or alarmTime not newer than Constants.alarmActives many )
                if ((chara[chr].Team == whoAmI.Team) && (chara[chr].ScriptBehaviour.Group != 0) && (chara[chr].ScriptBehaviour.Group == myGroup)) {
                    Coordinate aCoord = chara[chr].ScriptBehaviour.AlarmCoordinate;
                    if ((aCoord.isValid()) && (game.WorldTicks - chara[chr].ScriptBehaviour.AlarmTime < alarmActiveTime)){
                        //and of same team & is valid coord
                        alarmCoords.Add(chara[chr].ScriptBehaviour.AlarmCoordinate);
                        alarmTimes.Add(chara[chr].ScriptBehaviour.AlarmTime);
                        alarmDistances.Add(chara[chr].ScriptBehaviour.AlarmCoordinate.distanceTo(whoAmI.getPosition()));
                    }
                }//if groups eq
            }//for all chara

            if (alarmCoords.Count <= 0) {
                return Coordinate.invalidCoord;
            }

            int best = -1;
            int minCost = int.MaxValue;
            for (int alarmIndex = 0; alarmIndex < alarmCoords.Count; alarmIndex++) {
                int cost = 0;

                //distance is a factor... How About weights for distance and time...
                int distance = (ushort)alarmDistances[alarmIndex];
                cost += (distance);

                //old alarms are as easy to forget as new ones.
                cost += (-1 - (int)(uint)alarmTimes[alarmIndex]);

                if (cost < minCost) {
                    best = alarmIndex;
                    minCost = cost;
                }
            }
            if (best < 0) {
                return Coordinate.invalidCoord;
            }
            return (Coordinate)alarmCoords[best];
        }//Coordinate chooseAlarm


        public byte Group {
            get { return myGroup; }
        }
        public Coordinate AlarmCoordinate {
            get { return alarmCoordinate; }
        }
        public uint AlarmTime {
            get { return alarmTime; }
        }
    }

}
