/*
 * Stores the behaviour settings and short-term memory of one character: personality weights
 * (egoism, comradeship, fierceness, objective factor), flee and action ranges, whether it warns or
 * can be warned, the current order with its pivot and roam range, a waypoint list walked as a
 * ring, and the last attacker, last attacked and warning position. setOrders replaces the order,
 * pivot, roam range and waypoints together. getCurrentWayPoint and procedeToNextWayPoint then step
 * through those waypoints. clone copies the settings and order state, but resets the memory
 * fields, so a copy starts with no attacker, no target and a fresh warning position.
 */
namespace JaltaTro
{
    public class Ganglyon
    {

        #region Methods
        /// <summary>
        /// Indexes wayPoints directly. With the empty array both constructors install, this throws
        /// IndexOutOfRangeException, so setOrders must supply at least one waypoint before this is
        /// called.
        /// </summary>
        public byte getCurrentWayPoint()
        {
            return wayPoints[nextWayPointIndex];
        }
        /// <summary>
        /// Wraps to 0 after the last entry, so with waypoints {3,7,9} the index runs 0,1,2,0,1.
        /// With an empty array the index goes to 1 and is reset to 0.
        /// </summary>
        public void procedeToNextWayPoint()
        {
            nextWayPointIndex++;
            if (nextWayPointIndex >= wayPoints.Length)
                nextWayPointIndex = 0;
        }
        #endregion
        #region Properties
        public Charakter LastAttacker
        {
            set { lastAttacker = value; }
            get { return lastAttacker; }
        }
        public Charakter LastAttacked
        {
            set { lastAttacked = value; }
            get { return lastAttacked; }
        }
        public OrderType Orders
        {
            get { return orders; }
        }
        public byte RoamMaxRange
        {
            get { return roamMaxRange; }
        }
        public byte FleeBorder
        {
            get { return fleeBorder; }
        }
        public byte MaxActionRange
        {
            get { return maxActionRange; }
        }
        public bool Warns
        {
            get
            {
                return warns;
            }
        }
        public bool Warnable
        {
            get
            {
                return warnable;
            }
        }
        public float Egoism
        {
            get
            {
                return egoism;
            }
        }
        public float Comradeship
        {
            get
            {
                return comradeship;
            }
        }
        public float Fierceness
        {
            get
            {
                return fierecness;
            }
        }
        public float ObjectiveFactor
        {
            get
            {
                return objectiveFactor;
            }
        }
        public Coordinate PivotPosition
        {
            set
            {
                pivotPosition = value;
            }
            get { return pivotPosition; }
        }
        public Coordinate WarningPosition
        {
            set
            {
                warningPosition = value;
            }
            get { return warningPosition; }
        }
        public byte[] WayPoints
        {
            get
            {
                return wayPoints;
            }
        }
        /// <summary>
        /// Clamps rather than wraps. A negative value becomes 0, and a value past the end becomes
        /// the last index, or 0 for an empty array. With 3 waypoints, setting 5 gives 2 and setting
        /// -1 gives 0.
        /// </summary>
        public int NextWayPointIndex
        {
            set
            {
                if (value < 0)
                {
                    nextWayPointIndex = 0;
                }
                else if (value >= wayPoints.Length)
                {
                    if (wayPoints.Length>0)
                    {
                        nextWayPointIndex = wayPoints.Length-1;
                    }
                    else
                    {
                        nextWayPointIndex = 0;
                    }
                }
                else
                {
                    nextWayPointIndex = value;
                }
            }
            get { return nextWayPointIndex; }
        }
        #endregion

        #region Members (private)

        /// <summary>
        /// Static default copied into roamMaxRange for every new instance; setOrders overwrites it
        /// per instance.
        /// </summary>
        static byte DEFAULT_ROAM_RANGE = 2;
        //attacker:
        Charakter lastAttacker;
        //warner:
        Coordinate warningPosition;
        //attacked:
        Charakter lastAttacked;
        //patrolling
        int nextWayPointIndex;
        private bool warns = true;

        private bool warnable = true;

        private byte maxActionRange = 10;

        private byte fleeBorder = 20;

        /// <summary>
        /// Both constructors start this empty. setOrders stores the caller's array reference
        /// without copying, so later changes to that array are seen here. clone does copy it.
        /// </summary>
        private byte[] wayPoints;

        private Coordinate pivotPosition;

        private float egoism = 1;

        private float comradeship = 1;

        private float fierecness = 1;

        private float objectiveFactor = 1.5f;

        private OrderType orders = OrderType.roam;

        private byte roamMaxRange = DEFAULT_ROAM_RANGE;


        public enum OrderType
        {
            block, guard, roam, patrol, explore, noOrder
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Starts the warning position at (-1,-1), the same value clone resets it to. The
        /// parameterised constructor does not set it.
        /// </summary>
        public Ganglyon()
        {
            warningPosition = new Coordinate(-1, -1);
            wayPoints = new byte[0];
        }
        /// <summary>
        /// This constructor leaves pivotPosition at its default (0,0) until setOrders has been
        /// called.
        /// </summary>
        public Ganglyon(bool warnable, bool warns, byte fleeBorder, byte maxActionRange,
            float egoism, float comradeship, float fierceness, float objectiveFactor)
        {
            this.warns = warns;
            this.warnable = warnable;
            this.fleeBorder = fleeBorder;
            this.maxActionRange = maxActionRange;
            this.egoism = egoism;
            this.comradeship = comradeship;
            this.fierecness = fierceness;
            this.objectiveFactor = objectiveFactor;
            wayPoints = new byte[0];
        }

        /// <summary>
        /// Settings, order, roam range and waypoint index are copied. The pivot is cloned and the
        /// waypoint array is duplicated, so the copy shares neither with this instance. The
        /// attacker, attacked and warning memory is reset instead of copied.
        /// </summary>
        public Ganglyon clone()
        {
            Ganglyon nuGang = new Ganglyon();
            nuGang.comradeship = this.comradeship;
            nuGang.egoism = this.egoism;
            nuGang.fierecness = this.fierecness;
            nuGang.fleeBorder = this.fleeBorder;
            nuGang.lastAttacked = null;
            nuGang.lastAttacker = null;
            nuGang.maxActionRange = this.maxActionRange;
            nuGang.nextWayPointIndex = this.nextWayPointIndex;
            nuGang.objectiveFactor = this.objectiveFactor;
            nuGang.orders = this.orders;
            nuGang.pivotPosition = this.pivotPosition.clone();
            nuGang.roamMaxRange = this.roamMaxRange;
            nuGang.warnable = this.warnable;
            nuGang.warningPosition = new Coordinate(-1, -1);
            nuGang.warns = this.warns;
            // setOrders can store a null array, so the copy keeps null rather than calling Clone
            // on it.
            if (this.wayPoints != null)
            {
                nuGang.wayPoints = (byte[])this.wayPoints.Clone();
            }
            else
            {
                nuGang.wayPoints = null;
            }
            return nuGang;
        }

        #endregion

        #region Methods
        /// <summary>
        /// The pivot is cloned, so later changes to the caller's coordinate do not move it, but the
        /// waypoint array is kept by reference. nextWayPointIndex is left unchanged, so it keeps
        /// its old value against the new array.
        /// </summary>
        public void setOrders(OrderType typ, Coordinate pivotPosition, byte roamMaxRange, byte[] wayPoints)
        {
            this.orders = typ;
            this.pivotPosition = pivotPosition.clone();
            this.roamMaxRange = roamMaxRange;
            this.wayPoints = wayPoints;
        }
        #endregion
    }
}
