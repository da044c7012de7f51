/*
 * A decorative creature that rests on its tile and, after random delays, walks one tile in a
 * random direction, gliding pixel by pixel across several updates. place must run first to supply
 * the map. update then alternates between a resting phase and a moving phase: it reserves the
 * destination in the map when a move starts and releases the old tile when the move ends.
 * drawYourself renders it from the pixel coordinates that update advances, clipping the image to
 * the tiles the viewing team can see.
 */
using System.Drawing;

namespace JaltaTro
{
    public class DecoLiving : IAnimatable {

        protected Coordinate position;
        /// <summary>
        /// Update ticks needed to cross one tile; restMoveCycles counts down from this value during
        /// each move.
        /// </summary>
        protected short moveCycles;
        protected GAPIimage[] standImages;
        protected GAPIimage[] moveImages;

        protected ushort xPixelCoord;
        protected ushort yPixelCoord;
        /// <summary>
        /// Equals position while resting; during a move it holds the reserved destination tile.
        /// </summary>
        protected Coordinate targetCoord;
        protected bool moving;
        protected byte currentDirection;
        /// <summary>
        /// Ticks left before the next move attempt; it starts at 0, so the first update after place
        /// already tries to move.
        /// </summary>
        protected short restDelay;
        protected short restMoveCycles;
        /// <summary>
        /// Trespass cost of the tile the creature was placed on; every destination must lie within
        /// two of it, which keeps the creature on similar terrain.
        /// </summary>
        protected short startTrespassCost;

        /// <summary>
        /// Clip area used when no tile-sized clip applies: 240 by 240 pixels from the origin.
        /// </summary>
        protected System.Drawing.Rectangle boundRectangle;

        protected Map map;

        public Coordinate Position
        {
            get { return position; }
        }

        public DecoLiving(Coordinate position, GAPIimage[] standImages, GAPIimage[] moveImages)
        {
            this.position = position;
            this.targetCoord = position;
            this.moveCycles = (short)(Constants.TILE_PIXELS_H / Constants.DECO_LIVING_MOVE_PER_ROUND);
            this.restMoveCycles = this.moveCycles;
            // Pixel position of the tile's upper-left corner; update shifts these in steps while
            // walking.
            this.xPixelCoord = (ushort)((position.X) * Constants.TILE_PIXELS_H);
            this.yPixelCoord = (ushort)((position.Y) * Constants.TILE_PIXELS_V);
            this.standImages = standImages;
            this.moveImages = moveImages;
            boundRectangle = new System.Drawing.Rectangle(0, 0, 240, 240);
        }

        public void place(Map map)
        {
            this.map = map;
            // This value is read once here, so later moves are compared against the starting tile,
            // not the current tile.
            this.startTrespassCost = map.getTileType(this.position.X, this.position.Y).trespassCost;
        }

        public void update() {
            // Nothing happens until place has supplied a map.
            if (map == null) { return; }

            if (this.moving)
            {
                restMoveCycles--;
                // The counter runs down from moveCycles, so a move makes moveCycles pixel steps
                // and finishes on the next tick, when the counter drops below zero.
                if (restMoveCycles < 0)
                {
                    restMoveCycles = moveCycles;
                    
                    moving = false;
                    // The destination was reserved when the move began, so the creature held both
                    // tiles while walking; clearing the old tile and adopting the target ends
                    // that. Returning skips the pixel step on this tick.
                    map.setDecoLiving(this.position, null);
                    this.position = this.targetCoord;
                    return;
                }
                // Direction codes: 0 decreases y, 1 increases x, 2 increases y, 3 decreases x.
                // They match the target chosen below and the image index used for drawing.
                switch (currentDirection)
                {
                    case 0: this.yPixelCoord -= Constants.DECO_LIVING_MOVE_PER_ROUND; break;
                    case 1: this.xPixelCoord += Constants.DECO_LIVING_MOVE_PER_ROUND; break;
                    case 2: this.yPixelCoord += Constants.DECO_LIVING_MOVE_PER_ROUND; break;
                    case 3: this.xPixelCoord -= Constants.DECO_LIVING_MOVE_PER_ROUND; break;
                }
            }
            else
            {
                this.restDelay--;
                if (restDelay <= 0)
                {
                    // Random.Next excludes its upper bound, so the new rest lies between 0 and
                    // twice DECO_LIVING_REST_DELAY minus one. It is set before the search, so a
                    // failed search also waits a full delay.
                    this.restDelay = (short)Constants.randomizer.Next(0, Constants.DECO_LIVING_REST_DELAY * 2);

                    int attempts = 8;
                    Coordinate newTarget = this.position;
                    do
                    {
                        attempts--;
                        // After eight rejected picks the creature stays put until the delay runs
                        // out again; directions are drawn with repetition, so some may never be
                        // tried.
                        if (attempts < 0) { return; }
                        this.currentDirection = (byte)Constants.randomizer.Next(0, 4);
                        switch (currentDirection)
                        {
                            case 0: newTarget = new Coordinate(this.position.X, this.position.Y - 1); break;
                            case 1: newTarget = new Coordinate(this.position.X + 1, this.position.Y); break;
                            case 2: newTarget = new Coordinate(this.position.X, this.position.Y + 1); break;
                            case 3: newTarget = new Coordinate(this.position.X - 1, this.position.Y); break;
                        }
                    } while (!this.map.isValidCoordinate(newTarget) ||
                             this.map.getCharakterAt(newTarget) != null ||
                              this.map.getGraphicObject(newTarget) != null ||
                              this.map.getDecoLiving(newTarget) != null ||
                              this.map.getTileType(newTarget).trespassCost > this.startTrespassCost + 2 ||
                              this.map.getTileType(newTarget).trespassCost < this.startTrespassCost - 2);
                    this.targetCoord = newTarget;
                    // Reserving the target now makes it occupied for the loop above, which rejects
                    // any tile with a character, graphic object or deco creature, or with a
                    // trespass cost outside the allowed band.
                    this.map.setDecoLiving(this.targetCoord, this);
                    this.moving = true;
                }
            }
        }

        public void drawYourself(Coordinate ulCoord, Coordinate offset, byte team)
        {
            drawYourself((ushort)ulCoord.X, (ushort)ulCoord.Y, offset, team);
        }
        
        /// <summary>
        /// Screen position is the pixel coordinate minus the view's upper-left tile in pixels,
        /// minus offset. The map is read here, so place must have run.
        /// </summary>
        public void drawYourself(ushort ulXTile, ushort ulYTile, Coordinate offset, byte team)
        {
            if (moving)
            {
                bool seenPos = this.map.getSeen(position, team), seenTarget = this.map.getSeen(targetCoord, team);
                // Both tiles visible: only the fixed bound clips the image.
                if (seenPos & seenTarget)
                {
                    GAPIwrap.drawPic(this.moveImages[this.currentDirection],
                        this.xPixelCoord - ulXTile * Constants.TILE_PIXELS_H - offset.X, 
                        this.yPixelCoord - ulYTile * Constants.TILE_PIXELS_V - offset.Y, true, boundRectangle);
                }
                else if (!seenPos & seenTarget)
                {
                    // Only the destination is visible: the image is clipped to that tile on
                    // screen, so the part still over the unseen start tile stays hidden.
                    Rectangle rec = new System.Drawing.Rectangle(
                        (targetCoord.X - ulXTile) * Constants.TILE_PIXELS_H - offset.X,
                        (targetCoord.Y - ulYTile) * Constants.TILE_PIXELS_V - offset.Y,
                        Constants.TILE_PIXELS_H, Constants.TILE_PIXELS_V);
                    GAPIwrap.drawPic(this.moveImages[this.currentDirection],
                        xPixelCoord - ulXTile*Constants.TILE_PIXELS_H - offset.X,
                        yPixelCoord - ulYTile * Constants.TILE_PIXELS_V - offset.Y, true, rec);
                }
                else
                {
                    // The start is visible, or neither tile is: the image is clipped to the start
                    // tile.
                    Rectangle rec = new System.Drawing.Rectangle(
                        (position.X - ulXTile) * Constants.TILE_PIXELS_H - offset.X,
                        (position.Y - ulYTile) * Constants.TILE_PIXELS_V - offset.Y,
                        Constants.TILE_PIXELS_H, Constants.TILE_PIXELS_V);
                     GAPIwrap.drawPic(this.moveImages[this.currentDirection],
                        xPixelCoord - ulXTile*Constants.TILE_PIXELS_H - offset.X,
                        yPixelCoord - ulYTile * Constants.TILE_PIXELS_V - offset.Y, true, rec);
                }
            }
            else
            {
                // Resting uses the standing image for the last chosen direction, which is 0 until
                // the first move.
                GAPIwrap.drawPic(this.standImages[this.currentDirection],
                    xPixelCoord - ulXTile * Constants.TILE_PIXELS_H - offset.X, 
                        yPixelCoord - ulYTile * Constants.TILE_PIXELS_V - offset.Y, true, boundRectangle);
            }

        }

    }
}
