using System;
using System.Windows.Forms;

namespace JaltaTro
{
    public struct Coordinate
    {
        /// <summary>
        /// Sentinel for "no coordinate". isValid treats either axis being int.MinValue as invalid.
        /// Because the field is public static and not readonly, it can be reassigned.
        /// </summary>
        public static Coordinate invalidCoord = new Coordinate(int.MinValue, int.MinValue);

        /// <summary>
        /// Initializes a new instance of the Coordinate structure.
        /// </summary>
        /// <param name="x">The X-Position of this new Coordinate</param>
        /// <param name="y">The Y-Position of this new Coordinate</param>
        public Coordinate(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        private int x;
        /// <summary>
        /// Gets or sets the X-Position.
        /// </summary>
        public int X { get { return x; } set { x = value; } }

        private int y;
        /// <summary>
        /// Gets or sets the Y-Position.
        /// </summary>
        public int Y { get { return y; } set { y = value; } }

        public int getX()
        {
            return x;
        }

        public int getY()
        {
            return Y;
        }

        public void setX(int nuX)
        {
            x = nuX;
        }

        public void setY(int nuY)
        {
            y = nuY;
        }

        /// <summary>
        /// Checks if the given Coordinate is the same like this Coordinate.
        /// </summary>
        /// <param name="coord">The Coordinate which is compared with this Coordinate.</param>
        /// <returns>True if the given Coordinate is the same was this Coordinate.</returns>
        public bool equals(Coordinate coord)
        {
            return this.x == coord.X && this.y == coord.Y;
        }

        public Direction directionTo(Coordinate target)
        {
            // The same field gives Direction.none.
            if (x - target.X == 0 && y - target.Y == 0)
                return Direction.none;
            // Integer division gives 0 exactly when |dx| < |dy|. So the horizontal wins when |dx|
            // >= |dy|. For example, (3,0) to (0,2) has dx=3 and dy=-2, 3/-2 is -1 and non-zero, so
            // the result is left. Ties also go horizontal.
            if ((y - target.Y == 0) || (Math.Abs((x - target.X) / (y - target.Y)) > 0))
            {
                // dx > 0 means the target has a smaller X, so it lies to the left.
                if ((x - target.X) > 0)
                {
                    return Direction.left;
                }
                else
                {
                    return Direction.right;
                }
            }
            else
            {
                // dy > 0 means the target has a smaller Y, so it lies up, because Y grows
                // downward.
                if ((y - target.Y) > 0)
                {
                    return Direction.up;
                }
                else
                {
                    return Direction.down;
                }
            }
        }

        /// <summary>
        /// Manhattan distance, for example (1,2) to (4,0) gives 3+2=5. The cast to ushort wraps
        /// sums above 65535, including any distance involving invalidCoord.
        /// </summary>
        public ushort distanceTo(Coordinate coord)
        {
            return (ushort)(Math.Abs(this.x - coord.X) + Math.Abs(this.y - coord.Y));
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }

        public Coordinate clone()
        {
            return new Coordinate(this.x, this.y);
        }

        /// <summary>
        /// This is a lowercase overload, not an override of Object.Equals. Collections and Equals
        /// calls still use the default struct comparison.
        /// </summary>
        public bool equals(object obj)
        {
            if ((obj is Coordinate) && ((Coordinate)obj).X == x && ((Coordinate)obj).Y == y)
                return true;
            return false;
        }

        public bool isValid()
        {
            return x != Int32.MinValue && y != Int32.MinValue;
        }
    }
}
