/*
 * Models something placed on one map field that reacts to characters and to game time. The
 * constructor chosen decides the kind. A view event reveals fields when a character steps on it. A
 * timed event acts inside a world-time window. A step-triggered event acts while a character
 * stands on it. The parameterless constructor makes a hidden placeholder at (-1,-1). The map owner
 * calls steppedOn and steppedOff as characters enter and leave the field, and update once per
 * round. Both routes end in executeYourself, which either passes the stored Action to the game or
 * clones the stored Charakter onto a free field nearby. restDelay is the shared countdown that
 * restoreDelay reloads after each execution.
 */
using System;
using System.Collections;

namespace JaltaTro
{
	/// <summary>
    /// Class that represents an mapEvent on a map.
	/// </summary>
	public class MapEvent
	{
        protected Coordinate myCoord;

        protected string description;

        protected GAPIimage image;

        /// <summary>
        /// Radius for both revealing fields and the action range; as a byte it is at most 255.
        /// </summary>
        private byte range = 1;

        /// <summary>
        /// When true, the revealed area is every field within range; when false, only the fields
        /// the reach tree reports as visible from here.
        /// </summary>
        protected bool seeThru;

        protected bool showForever;

        protected Action action;

        protected Charakter charak;

        protected byte createForTeam;

        protected short relativeLevel;

        // mapevents concerning action next 3

        protected ushort pauseRounds;

        /// <summary>
        /// When true, each reload of restDelay is drawn at random from 0 to 2 * pauseRounds - 1
        /// instead of being exactly pauseRounds.
        /// </summary>
        protected bool random;

        /// <summary>
        /// startTime and endTime form an inclusive world-time window in which a timed event may
        /// fire; update compares them with the worldTime it receives.
        /// </summary>
        protected ushort startTime;

        protected UInt32 endTime;

        // mapevents concerning spawnlocations
        protected bool onceOnly;

        /// <summary>
        /// Separates step-triggered events (true) from timed ones (false); update uses it to choose
        /// the firing rule.
        /// </summary>
        protected bool executeOnStep;

        /// <summary>
        /// Set only by the graphic constructor; such an event never executes anything, and update
        /// returns at once for it.
        /// </summary>
        protected bool showArea;

        /// <summary>
        /// True when the event runs an Action, false when it spawns copies of charak.
        /// </summary>
        protected bool executeAction;

        /// <summary>
        /// One hidden flag per team, always four entries, so team numbers used as indexes must be 0
        /// to 3.
        /// </summary>
        protected bool[] hidden;

        /// <summary>
        /// Fields revealed by the last steppedOn, kept so steppedOff can unsee exactly the same
        /// set.
        /// </summary>
        protected ArrayList seenBefore;

        /// <summary>
        /// Rounds left until the next execution; decremented on each update of a non-view event,
        /// and it can go below zero before firing.
        /// </summary>
        protected short restDelay;

        protected bool activated;

        /// <summary>
        /// Set once the action or character has been scaled by relativeLevel, so the scaling
        /// happens only on the first update.
        /// </summary>
        protected bool levelAdjusted;

        public ArrayList SeenBefore
        {
            get { return seenBefore; }
            set { seenBefore = value; }
        }

        public short RestDelay
        {
            get { return restDelay; }
            set { restDelay = value; }
        }

        public bool Activated
        {
            get { return activated; }
            set { activated = value; }
        }

        /// <summary>
        /// for graphic mapEvents
        /// </summary>
        public MapEvent(Coordinate position, string description, GAPIimage image, bool hidden, bool seeThru,
            bool showForever, byte range)
        {
            this.myCoord = position;
            this.description = description;
            this.image = image;
            this.seeThru = seeThru;
            this.showForever = showForever;
            this.range = range;
            this.showArea = true;
            this.hidden = new bool[4];
            this.hidden[0] = this.hidden[1] = this.hidden[2] = this.hidden[3] = hidden;
        }

        /// <summary>
        /// for paralized mapEvents executing actions
        /// </summary>
        public MapEvent(Coordinate position, string description, GAPIimage image, bool hidden, ushort startTime,
            uint endTime, ushort pauseTix, bool random, object actionOrCharakter, byte actionRange,
            byte createCharakForTeam, short relativeLevel)
        {
            this.myCoord = position;
            this.description = description;
            this.image = image;

            this.startTime = startTime;
            this.endTime = endTime;
            this.pauseRounds = pauseTix;
            this.random = random;
            // The first timed execution waits the full pauseTix, even when random is set.
            this.restDelay = (short)pauseTix;

            executeOnStep = false;
            // An argument that is neither an Action nor a Charakter leaves both unset and
            // executeAction false.
            if (actionOrCharakter is Action)
            {
                action = (Action)actionOrCharakter;
                executeAction = true;
            }
            else if (actionOrCharakter is Charakter)
            {
                charak = (Charakter)actionOrCharakter;
                executeAction = false;
            }
            createForTeam = createCharakForTeam;
            range = actionRange;
            this.relativeLevel = relativeLevel;
            this.hidden = new bool[4];
            this.hidden[0] = this.hidden[1] = this.hidden[2] = this.hidden[3] = hidden;
        }

        /// <summary>
        /// for triggered mapEvents executing actions
        /// </summary>
        public MapEvent(Coordinate position, string description, GAPIimage image, bool hidden,
            ushort pauseTix, bool random, bool onceOnly, object actionOrCharakter, byte actionRange,
            byte createCharakForTeam, short relativeLevel)
        {
            this.myCoord = position;
            this.description = description;
            this.image = image;

            this.pauseRounds = pauseTix;
            this.random = random;
            this.onceOnly = onceOnly;

            executeOnStep = true;
            if (actionOrCharakter is Action)
            {
                action = (Action)actionOrCharakter;
                executeAction = true;
            }
            else if (actionOrCharakter is Charakter)
            {
                charak = (Charakter)actionOrCharakter;
                executeAction = false;
            }
            range = actionRange;
            this.relativeLevel = relativeLevel;
            this.hidden = new bool[4];
            this.hidden[0] = this.hidden[1] = this.hidden[2] = this.hidden[3] = hidden;
        }

        /// <summary>
        /// Placeholder event: hidden from all four teams, empty picture, and the off-map coordinate
        /// (-1,-1).
        /// </summary>
        public MapEvent()
        {
            hidden = new bool[4];
            hidden[0] = hidden[1] = hidden[2] = hidden[3] = true;
            image = GAPIimage.getEmptyPic();
            myCoord = new Coordinate(-1,-1);
        }

        public void steppedOn(Game game, Map map)
        {
            // The team of the character now standing on the event; that team loses the hidden flag
            // for good.
            Byte team = map.getCharakterAt(myCoord).Team;
            hidden[team] = false;

            if (showArea)
            {
                if (seeThru)
                {
                    this.seenBefore = Constants.reachTree.getSurroundingFields(map, myCoord, range, false);
                }
                else
                {
                    this.seenBefore = Constants.reachTree.getSeenFields(map, myCoord, range);
                }
                // Marks the revealed fields as seen for that team; they stay seen until steppedOff
                // passes the same list to setUnseen.
                map.setSeen(seenBefore, team);
            }
            else if (executeOnStep)
            {
                // Activating lets update keep firing the event every delay period while the
                // character stays on it. The delay is reloaded before the immediate execution, so
                // the next one comes a full pause later.
                activated = true;
                restoreDelay();
                executeYourself(game, map);
            }

            // Once-only triggers are removed from their field right after this step.
            if (executeOnStep && onceOnly)
            {
                map.setMapEvent(myCoord, null);
            }
        }

        public void steppedOff(Map map, Charakter whoSteppedOff)
        {
            if (showArea)
            {
                // Uses the team of the leaving character, so the caller must pass the same
                // character whose step filled seenBefore.
                map.setUnseen(seenBefore, whoSteppedOff.Team);
                seenBefore = null;
            }
            // Stops update from firing a step-triggered event again.
            activated = false;
        }

        /// <summary>
        /// Updates the restdelay of the mapEvent
        /// </summary>
        public void update(Game game, Map map, UInt32 worldTime)
        {
            if (showArea)
            {
                return;
            }
            // Replaces action with its leveled version, or adjusts the template character, exactly
            // once.
            if (!levelAdjusted)
            {
                if (executeAction)
                {
                    action = action.getLeveledAction(relativeLevel);
                }
                else
                {
                    charak.setRelativeLevel(relativeLevel);
                    charak.adjustToRelativeLevel();
                }
                levelAdjusted = true;
            }
            // Counts down even while the event is inactive or outside its window, so a timed event
            // whose delay already reached zero fires on the first update inside the window.
            restDelay--;
            if (executeOnStep && activated)
            {
                // Example: pauseRounds 3, not random. steppedOn fires and sets 3. Updates bring it
                // to 2, 1 and 0, firing on the third update and reloading 3.
                if (restDelay <= 0)
                {
                    executeYourself(game, map);
                    restoreDelay();
                    return;
                }
            }
            else if (!executeOnStep)
            {
                // The bounds are inclusive: a worldTime equal to startTime or endTime still fires.
                if (worldTime < startTime || worldTime > endTime) return;
                if (restDelay <= 0) // => execute
                {
                    executeYourself(game, map);
                    restoreDelay();
                }
            }
        }

        public GAPIimage Image
        {
            get { return image; }
        }

        public bool isHidden(byte team)
        {
            return hidden[team];
        }

        public void setUnHidden(byte team)
        {
            this.hidden[team] = false;
        }

        public string Description
        {
            get { return description; }
        }

        public Coordinate Coord
        {
            get { return myCoord; }
        }

        public byte Range
        {
            get { return range; }
        }

        protected void restoreDelay()
        {
            if (random)
            {
                // Random.Next excludes its upper bound: pauseRounds 3 yields 0 to 5, and
                // pauseRounds 0 yields 0, so the event fires on every update.
                restDelay = (short)Constants.randomizer.Next(0, 2 * pauseRounds);
            }
            else
            {
                restDelay = (short)pauseRounds;
            }
        }

        protected void executeYourself(Game game, Map map)
        {
            if (executeAction)
            {
                game.executeAction(this, action);
            }
            else
            {
                // first get freePosition; without a reachable free field nothing is spawned
                Coordinate freePosition = getPlacePosition(map, charak);
                // (-1,-1) is getPlacePosition's marker for "no free field". The spawn is then
                // skipped, but the caller still reloads the delay.
                if (freePosition.X == -1)
                {
                    return;
                }
                // A clone is placed, so charak stays the level-adjusted template for later spawns.
                Charakter naChar = this.charak.clone();
                // The copy is assigned createForTeam, the team given to the constructor.
                naChar.setOriginalTeam(createForTeam);
                // then set newCharacter
                map.setCharakter(freePosition, naChar);
                naChar.place(map, freePosition);
                game.updateCharakters();
            }
        }

        protected Coordinate getPlacePosition(Map map, Charakter forThisChar)
        {
            // Searches fields within 10 of the event, also passing the template's MaxAP, and takes
            // the first result; the order of that list decides where spawns appear.
            ArrayList placeablePositions = Constants.reachTree.getSurroundingFields(map, myCoord, (byte)10,
                forThisChar.MaxAP);

            if (placeablePositions.Count < 1)
            {
                return new Coordinate(-1, -1);
            }
            else
            {
                return (Coordinate)placeablePositions[0];
            }
        }
    }
}
