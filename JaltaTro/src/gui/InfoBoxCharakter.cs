/*
 * Shows the charakter standing on one map coordinate in a small panel: its portrait, the pictures
 * and names of its first two actions, stat bars, armor and evasion values, and four resistance
 * bars. setInfo takes a coordinate, looks up the charakter and fills the child controls. paintMe
 * repaints the background through the owning GameInputPanel and then draws the name and the
 * resistance columns. Clicks and presses on the parts open detail dialogs, action boxes or
 * tooltips through the same panel. While no charakter is set, everything shows "?" or gray, and
 * the handlers do nothing.
 */
using System;
using System.Drawing;
using JaltaTro.gapiControls;


namespace JaltaTro.gui
{
    /// <summary>
    /// Draws info about a spot on the map, or more precicesly about the charakter of a spot
    /// </summary>
    public class InfoBoxCharakter : GapiControl, IRepaintable
    {
        #region Attributes

        /// <summary>
        /// The owning panel. It does background repaints, dialogs, tooltips and action boxes for
        /// this box.
        /// </summary>
        private GameInputPanel daddy;
        private GAPIFont gFont;

        private GapiPictureLabel face;

        private GapiPictureLabel act1Pic;
        private GapiTextBox act1Name;

        private GapiPictureLabel act2Pic;
        private GapiTextBox act2Name;

        private StatBars statBars;

        private GapiTextBox evasionPointsBox;
        private GapiTextBox basicArmorBox;

        /// <summary>
        /// The four resistance frames are in absolute screen coordinates: 13 wide, 14 apart,
        /// starting at x = 152, with y from 286 to 317.
        /// </summary>
        private Rectangle   resBluntRect    = new Rectangle(152,286,13,32);
        private Rectangle   resSharpRect    = new Rectangle(166,286,13,32);
        private Rectangle   resElementalRect= new Rectangle(180,286,13,32);
        private Rectangle   resMagicRect    = new Rectangle(194,286,13,32);
        private Coordinate charPicPosition = new Coordinate(64,254);
        private Coordinate namePosition   = new Coordinate(97,254);
        private Rectangle statsBounds     = new Rectangle(2,34,58,32);


        private Map map;
        private Coordinate activeCoord;
        /// <summary>
        /// Null whenever the coordinate is invalid or holds no charakter. Every paint and input
        /// path tests this first.
        /// </summary>
        private Charakter activeCharakter;

        #endregion Attributes

        #region Constructors

        public InfoBoxCharakter(GameInputPanel daddy, Map daMap)
        {
            this.daddy = daddy;
            gFont = SkinLoader.getFont(enmSkinFont.bigFont);
            this.map = daMap;
            Bounds = new Rectangle(62,12,146,67);
            // Bounds is relative to the parent, while absoluteBounds is on screen, offset by (0,
            // 240). Each child is likewise given a local rectangle and an absolute one, the second
            // being the first plus (62, 252). For example, face's local (2, 2) becomes (64, 254).
            absoluteBounds = new Rectangle(62, 252, 146, 67);
            face = new GapiPictureLabel(new Rectangle(2, 2, 30, 30), new Rectangle(64, 254, 30, 30));
            face.Parent = this;
            face.Click += face_Click;

            act1Pic = new GapiPictureLabel(new Rectangle(35, 16, 16, 16),
                                                new Rectangle(97, 268, 16, 16));
            act1Pic.Parent = this;
            act1Pic.Click += act1Click;
            act1Name = new GapiTextBox(new Rectangle(51, 16, 38, 16),
                                                new Rectangle(113, 268, 38, 16));
            act1Name.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            act1Name.AllowScrolling = false;
            act1Name.Parent = this;
            act1Name.Click += act1Click;

            act2Pic = new GapiPictureLabel(new Rectangle(91, 16, 16, 16),
                                                 new Rectangle(153, 268, 16, 16));
            act2Pic.Parent = this;
            act2Pic.Click += act2Click ;
            act2Name = new GapiTextBox(new Rectangle(107, 16, 38, 16),
                                                new Rectangle(169, 268, 38, 16));
            act2Name.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            act2Name.AllowScrolling = false;
            act2Name.Parent = this;
            act2Name.Click += act2Click;

            // The stat bars' absolute rectangle is computed the same way: (2, 34) + (62, 252) =
            // (64, 286).
            statBars = new StatBars(daddy, statsBounds, new Rectangle(statsBounds.X + absoluteBounds.X, statsBounds.Y + absoluteBounds.Y, statsBounds.Width, statsBounds.Height));
            statBars.Parent = this;
            statBars.BarBlendFunction = BlendFunctions.blend;

            basicArmorBox = new GapiTextBox(new Rectangle(63, 34, 26, 15),
                                                        new Rectangle(125, 286, 26, 15));
            basicArmorBox.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            basicArmorBox.AllowScrolling = false;
            basicArmorBox.Parent = this;
            basicArmorBox.MouseDown += new System.Windows.Forms.MouseEventHandler(basicArmorBox_MouseDown);
            // MouseMove uses the same handler as MouseDown, so the tooltip follows the stylus
            // while it is dragged over the box.
            basicArmorBox.MouseMove += new System.Windows.Forms.MouseEventHandler(basicArmorBox_MouseDown);

            evasionPointsBox = new GapiTextBox(new Rectangle(63, 50, 26, 15),
                                                        new Rectangle(125, 302, 26, 15));
            evasionPointsBox.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            evasionPointsBox.AllowScrolling = false;
            evasionPointsBox.Parent = this;
            evasionPointsBox.MouseDown += new System.Windows.Forms.MouseEventHandler(evasionPointsBox_MouseDown);
            evasionPointsBox.MouseMove += new System.Windows.Forms.MouseEventHandler(evasionPointsBox_MouseDown);

            // Presses on the panel's own area are tested against the four resistance frames in
            // InfoBoxCharakter_MouseDown.
            MouseDown += new System.Windows.Forms.MouseEventHandler(InfoBoxCharakter_MouseDown);
            MouseMove += new System.Windows.Forms.MouseEventHandler(InfoBoxCharakter_MouseDown);
            
            
        }

        #endregion Constructors

        #region Methods

        public void setInfo(Coordinate nuCoord)
        {
            activeCoord = nuCoord;
            if (map.isValidCoordinate(nuCoord))
            {
                // The charakter is looked up only for valid coordinates. An invalid one clears the
                // box the same way an empty spot does.
                activeCharakter = map.getCharakterAt(nuCoord);
                statBars.setCharakter(map.getCharakterAt(nuCoord));
            }
            else
            {
                activeCharakter = null;
                statBars.setCharakter(null);
            }

            if (activeCharakter != null)
            {
                // Requires the charakter to have actions at indexes 0 and 1.
                face.Image = activeCharakter.getDetailPic();
                act1Pic.Image = activeCharakter.getAction(0).getProjectile();
                act1Name.setText(activeCharakter.getAction(0).getName());

                act2Pic.Image = activeCharakter.getAction(1).getProjectile();
                act2Name.setText(activeCharakter.getAction(1).getName());

                basicArmorBox.setText("" + activeCharakter.BasicArmor);
                evasionPointsBox.setText("" + activeCharakter.EvasionPoints);
            }
            else
            {
                // The unknown state: no images, and "?" in every text field.
                face.Image = null;
                act1Pic.Image = null;
                act1Name.setText("?");

                act2Pic.Image = null;
                act2Name.setText("?");
                
                basicArmorBox.setText("?");
                evasionPointsBox.setText("?");
            }

        }

        protected override void paintMe()
        {
            // The background under the whole box is redrawn first, so earlier bars and names are
            // erased before anything is drawn on top.
            daddy.repaint(absoluteBounds);

            // draw the resistency
            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, resBluntRect);
            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, resSharpRect);
            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, resElementalRect);
            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, resMagicRect);

            if (activeCharakter != null)
            {
                // draw the name
                GAPIwrap.drawStringReliefed(
                                                activeCharakter.Name, 
                                                gFont,
                                                namePosition.X, namePosition.Y,
                                                absoluteBounds);
                // The name is drawn twice at the same spot: first in relief, then added on top in
                // the colour of the charakter's team.
                GAPIwrap.drawString(    activeCharakter.Name, 
                                        gFont,
                                        Constants.TEAM_COLORS[(int)activeCharakter.Team].Color,
                                        BlendFunctions.add,
                                        namePosition.X, namePosition.Y,
                                        absoluteBounds);

                // Column i fills the inside of frame i. lastX starts at 153 and steps by 14,
                // giving 153, 167, 181 and 195, which is each frame's X plus 1. The fill is 11
                // wide.
                int lastX = resBluntRect.X + 1;
                for (int i = 0; i < 4; i++)
                {
                    Resistency res = activeCharakter.getResistency(i);
                    // Stronger resistance gives a taller bar. All bars end at y = 317: immune 30
                    // high from 287, strong 24 from 293, normal 18 from 299, weak 12 from 305.
                    if (res == Resistency.immune)
                    {
                        GAPIwrap.fillRectangle( GAPIcolor.Red.Color, BlendFunctions.blend
                                                , new Rectangle(lastX, 287, (resBluntRect.Width - 2), 30));
                    }
                    else
                    {
                        if (res == Resistency.strong)
                        {
                            GAPIwrap.fillRectangle( GAPIcolor.Orange.Color, BlendFunctions.blend
                                                    , new Rectangle(lastX, 293, (resBluntRect.Width - 2), 24));
                        }
                        else
                        {
                            if (res == Resistency.normal)
                            {
                                GAPIwrap.fillRectangle(GAPIcolor.Yellow.Color, BlendFunctions.blend
                                                        , new Rectangle(lastX, 299, (resBluntRect.Width - 2), 18)); 
                            }
                            else
                            {
                                if (res == Resistency.weak)
                                {
                                    GAPIwrap.fillRectangle(GAPIcolor.Green.Color, BlendFunctions.blend
                                                            , new Rectangle(lastX, 305, (resBluntRect.Width - 2), 12)); 
                                }
                                else
                                {
                                    // Any other resistance value gets the shortest bar, 6 high
                                    // from 311.
                                    GAPIwrap.fillRectangle(GAPIcolor.LightGreen.Color, BlendFunctions.blend
                                                            , new Rectangle(lastX, 311, (resBluntRect.Width - 2), 6)); 
                                }
                            }
                        }
                    }
                    lastX += resBluntRect.Width + 1;
                }
                
            }
            else
            {
                // Without a charakter, the name reads "?????" and each resistance frame is filled
                // dark gray, inset by 1 pixel.
                GAPIwrap.drawString("?????", gFont, GAPIcolor.Gray.Color, BlendFunctions.solid,
                                        namePosition.X, namePosition.Y,
                                        absoluteBounds);

                GAPIwrap.fillRectangle(GAPIcolor.DarkGray.Color, BlendFunctions.blend, new Rectangle(resBluntRect.X + 1, resBluntRect.Y + 1, resBluntRect.Width - 2, resBluntRect.Height - 2));
                GAPIwrap.fillRectangle(GAPIcolor.DarkGray.Color, BlendFunctions.blend, new Rectangle(resSharpRect.X + 1, resSharpRect.Y + 1, resSharpRect.Width - 2, resSharpRect.Height - 2));
                GAPIwrap.fillRectangle(GAPIcolor.DarkGray.Color, BlendFunctions.blend, new Rectangle(resElementalRect.X + 1, resElementalRect.Y + 1, resElementalRect.Width - 2, resElementalRect.Height - 2));
                GAPIwrap.fillRectangle(GAPIcolor.DarkGray.Color, BlendFunctions.blend, new Rectangle(resMagicRect.X + 1, resMagicRect.Y + 1, resMagicRect.Width - 2, resMagicRect.Height - 2));
            }
            // a border to finish
            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, absoluteBounds);
        }

        /// <summary>
        /// The portrait opens the detail dialog only while a charakter is shown.
        /// </summary>
        private void face_Click(object sender, EventArgs e)
        {
            if (activeCharakter != null)
            {
                daddy.showCharakterDetailDialog(activeCharakter);
            }
        }

        /// <summary>
        /// The three IRepaintable members hand background work to the owning panel. isStatic
        /// reports the box as non-static.
        /// </summary>
        public void repaint(System.Drawing.Rectangle thisArea)
        {
            daddy.repaint(thisArea);
        }

        public bool isStatic()
        {
            return false;
        }

        public GAPIimage getBackgroundFor(Rectangle rect)
        {
            return daddy.getBackgroundFor(rect);
        }

        void InfoBoxCharakter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Mouse capture is released on every press and move, even when no charakter is shown.
            Capture = false;
            if (activeCharakter == null)
            {
                return;
            }
            // e holds coordinates local to this control. Adding absoluteBounds makes them
            // comparable with the absolute resistance frames. A press at local (92, 40) becomes
            // (154, 292), which lies in the blunt frame.
            int posX = e.X + absoluteBounds.X;
            int posY = e.Y + absoluteBounds.Y;
            // The frames do not overlap, so at most one tooltip is shown. A point between frames
            // shows none.
            if (resBluntRect.Contains(posX, posY))
            {
                daddy.showToolTip("this charakters resistency against " + Constants.EFFECT_TYPE_NAMES[(int)enmActionTypes.blunt].ToUpper() + " attacks: " + activeCharakter.getResistency(enmActionTypes.blunt).ToString());
            }
            else
            {
                if (resSharpRect.Contains(posX, posY))
                {
                    daddy.showToolTip("this charakters resistency against " + Constants.EFFECT_TYPE_NAMES[(int)enmActionTypes.sharp].ToUpper() + " attacks: " + activeCharakter.getResistency(enmActionTypes.sharp).ToString());
                }
                else
                {
                    if (resElementalRect.Contains(posX, posY))
                    {
                        daddy.showToolTip("this charakters resistency against " + Constants.EFFECT_TYPE_NAMES[(int)enmActionTypes.elemental].ToUpper() + " attacks: " + activeCharakter.getResistency(enmActionTypes.elemental).ToString());
                    }
                    else
                    {
                        if (resMagicRect.Contains(posX, posY))
                        {
                            daddy.showToolTip("this charakters resistency against " + Constants.EFFECT_TYPE_NAMES[(int)enmActionTypes.magic].ToUpper() + " attacks: " + activeCharakter.getResistency(enmActionTypes.magic).ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also wired to MouseMove. It shows the armor value as a tooltip while a charakter is set.
        /// </summary>
        void basicArmorBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            basicArmorBox.Capture = false;
            if (activeCharakter == null)
            {
                return;
            }
            daddy.showToolTip("This fighter has " + activeCharakter.BasicArmor + " ARMOR points");
        }

        void evasionPointsBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            evasionPointsBox.Capture = false;
            if (activeCharakter == null)
            {
                return;
            }
            daddy.showToolTip("This fighter has " + activeCharakter.EvasionPoints + " EVASION points");
        }

        /// <summary>
        /// The picture and the name of an action share one handler, so clicking either opens the
        /// box for that action.
        /// </summary>
        void act1Click(object sender, EventArgs e)
        {
            if (activeCharakter != null)
            {
                daddy.showActionBox(activeCharakter.getAction(0));
            }
        }

        void act2Click(object sender, EventArgs e)
        {
            if (activeCharakter != null)
            {
                daddy.showActionBox(activeCharakter.getAction(1));
            }
        }

        #endregion Methods
    }
}
