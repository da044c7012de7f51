/*
 * Shows the details of one map tile in a 146x67 box. It draws the tile picture, any object or
 * visible character on it, its type name, and three values: trespass cost, effect and attack
 * modifier. setInfo only updates the cached coordinate and the resized images. paintMe draws from
 * that cache plus fresh map lookups, so a change appears only when paintMe next runs. The position
 * fields are screen coordinates lying inside absoluteBounds.
 */
using JaltaTro.gapiControls;
using System.Drawing;

namespace JaltaTro.gui
{
    public class InfoBoxTile : GapiControl
    {
        private GameInputPanel daddy;
        private GAPIFont gFont;
        /// <summary>
        /// Last coordinate passed to setInfo; it starts at (-1, -1).
        /// </summary>
        private Coordinate infoCoord = new Coordinate(-1, -1);
        private Map map;
        private GAPIimage tileImage;

        private GAPIimage onImage;
        
        public InfoBoxTile(GameInputPanel daddy,Map daMap)
        {
            this.daddy = daddy;
            this.gFont = SkinLoader.getFont(enmSkinFont.bigFont);
            this.map = daMap;
            Bounds = new Rectangle(62+0, 12+0, 146, 67);
            // The same box as Bounds moved down 240 pixels. Drawing, clipping and the parent
            // repaint all use this screen rectangle.
            absoluteBounds = new Rectangle(62+0, 12 + 240, 146, 67);
        }

        private Coordinate tilePicPosition = new Coordinate(64,276);
        private Coordinate onPicPosition = new Coordinate(72,260);

        private Coordinate namePosition = new Coordinate(110, 254);

        private Coordinate apCostPosition = new Coordinate(120, 272);
        private Coordinate effectPosition = new Coordinate(120, 286);
        private Coordinate attackPointPosition = new Coordinate(120, 300);
        private ushort valuePosition = 159; // the three values will be shown in a line

        public void setInfo(Coordinate nuCoord)
        {
            // Images are rebuilt only when the coordinate changes, so repeated calls for the same
            // tile do nothing.
            if (nuCoord.equals(infoCoord))
                return; // no need to redraw!
            infoCoord = nuCoord;
            if (map.isValidCoordinate(nuCoord))
            {
                // Pictures are scaled to the 35x35 slot once here rather than on every paint.
                tileImage = map.getTilePic(infoCoord).getResizedImage(35,35);
                // A graphic object wins. A character is shown only when there is no object and the
                // active team has seen the tile.
                if (map.getGraphicObject(infoCoord) != null)
                {
                    onImage = map.getGraphicObject(infoCoord).getPic().getResizedImage(35, 35);
                }
                else if (map.getCharakterAt(nuCoord) != null &&
                    map.getSeen(nuCoord, MasterGUI.ActiveTeam))
                {
                    onImage = map.getCharakterAt(nuCoord).getPic().getResizedImage(35, 35);
                }
                else
                    onImage = null;
            }
            else
            {
                // An invalid coordinate drops both images, and paintMe takes its gray "??" branch
                // for it.
                tileImage = null;
                onImage = null;
            }
        }
        protected override void paintMe()
        {
            // The parent first restores its background under the box, so earlier text and pictures
            // don't show through.
            daddy.repaint(absoluteBounds);
            // The three labels are drawn whether or not the coordinate is valid.
            GAPIwrap.drawStringReliefed("tr.:", gFont, apCostPosition.X, apCostPosition.Y,absoluteBounds);
            GAPIwrap.drawStringReliefed("ef.:", gFont, effectPosition.X, effectPosition.Y, absoluteBounds);
            GAPIwrap.drawStringReliefed("ht.:", gFont, attackPointPosition.X, attackPointPosition.Y, absoluteBounds);

            if (map.isValidCoordinate(infoCoord))
            {
                int tileEffect = map.getTileType(infoCoord).effectModifier;
                int tileAttack = map.getTileType(infoCoord).attackPointModifier;
                GAPIwrap.drawPic(tileImage, (ushort)tilePicPosition.X, (ushort)tilePicPosition.Y);
                GAPIwrap.drawRectangle(map.getTileType(infoCoord).color.Color, (ushort)tilePicPosition.X, (ushort)tilePicPosition.Y,
                    (ushort)35, (ushort)35); // draw half-transparent thing of this type...
                if (onImage != null)
                {
                    GAPIwrap.drawPic(onImage, (ushort)onPicPosition.X, (ushort)onPicPosition.Y, true);
                }

                GAPIwrap.drawStringReliefed(map.getTileType(infoCoord).name, gFont, namePosition.X, namePosition.Y, absoluteBounds);
                // Costs above 30000 print as "@"; exactly 30000 still prints as digits.
                if (map.getTrespassCost(infoCoord) > 30000)
                    GAPIwrap.drawString("@", gFont, GAPIcolor.Yellow.Color, BlendFunctions.invert,
                        valuePosition, apCostPosition.Y, absoluteBounds);
                else
                    GAPIwrap.drawString("" + map.getTrespassCost(infoCoord), gFont, GAPIcolor.Yellow.Color, BlendFunctions.invert, 
                        valuePosition, apCostPosition.Y, absoluteBounds);
                // Positive values print green with a "+" (2 as "+2"), negative ones red, and zero
                // as a yellow "0".
                if (tileEffect > 0)
                        GAPIwrap.drawString("+" + tileEffect, gFont, GAPIcolor.Green.Color, BlendFunctions.solid,
                        valuePosition, effectPosition.Y, absoluteBounds);
                else if (tileEffect < 0)
                {
                    // Effects of -30000 or lower print "-@", so -30000 shows "-@" while -29999
                    // shows the number.
                    if(tileEffect > -30000)
                        GAPIwrap.drawString("" + tileEffect, gFont, GAPIcolor.Red.Color, BlendFunctions.solid,
                        valuePosition, effectPosition.Y, absoluteBounds);
                    else 
                        GAPIwrap.drawString("-@" , gFont, GAPIcolor.Red.Color, BlendFunctions.solid,
                        valuePosition, effectPosition.Y, absoluteBounds);
                }
                else
                    GAPIwrap.drawString("0", gFont, GAPIcolor.Yellow.Color, BlendFunctions.solid,
                        valuePosition, effectPosition.Y, absoluteBounds);
                if (tileAttack > 0)
                        GAPIwrap.drawString("+" + tileAttack, gFont, GAPIcolor.Green.Color, BlendFunctions.solid,
                        valuePosition, attackPointPosition.Y, absoluteBounds);
                else if (tileAttack < 0)
                {
                    // This test is strict: only attack modifiers below -30000 print "-@", and
                    // -30000 itself prints as digits.
                    if (tileAttack < -30000)
                        GAPIwrap.drawString("-@" , gFont, GAPIcolor.Red.Color, BlendFunctions.solid,
                            valuePosition, attackPointPosition.Y, absoluteBounds);
                    else
                        GAPIwrap.drawString("" + tileAttack, gFont, GAPIcolor.Red.Color, BlendFunctions.solid,
                            valuePosition, attackPointPosition.Y, absoluteBounds);
                }
                else
                    GAPIwrap.drawString("0", gFont, GAPIcolor.Yellow.Color, BlendFunctions.solid,
                        valuePosition, attackPointPosition.Y, absoluteBounds);
            
            }
            else
            {
                GAPIwrap.fillRectangleTransAdd(GAPIcolor.Gray.Color, (ushort)tilePicPosition.X, (ushort)tilePicPosition.Y,
                    (ushort)35,(ushort)35); // draw a gray box
                GAPIwrap.drawString("??", gFont, GAPIcolor.Gray.Color, BlendFunctions.solid,
                    valuePosition, apCostPosition.Y,absoluteBounds);
                GAPIwrap.drawString("??", gFont, GAPIcolor.Gray.Color, BlendFunctions.solid,
                    valuePosition, effectPosition.Y,absoluteBounds);
                GAPIwrap.drawString("??", gFont, GAPIcolor.Gray.Color, BlendFunctions.solid,
                    valuePosition, attackPointPosition.Y,absoluteBounds);
            }
            // The gray frame around the whole box is drawn last in both branches, on top of
            // everything else.
            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, absoluteBounds);
        }
    }
}
