/*
 * Shows one Action inside a GameInputPanel as a grid of small picture and text boxes: projectile,
 * name, hit zone, attack points, range, ap and sp cost, teammate and enemy flags, four damage
 * ranges, hp and sp heals and a temporary-effect name. setInfo stores the action and fills every
 * box. The mouse handlers, each wired to both MouseDown and MouseMove, read that stored action and
 * some box texts to post tool-tips through the parent panel. Painting, repaint requests and
 * background lookups go through the parent. Each child gets a rectangle relative to this control
 * and one offset by this control's absolute position (62, 252).
 */
using System;
using System.Drawing;
using JaltaTro.gapiControls;

namespace JaltaTro.gui
{
    //disp general info about action
    //  Name, Projectile, Range, AttackPoints, ApCost, SpCost, hitsTeammates, hitsEnemies, hitZone
    public class InfoBoxAction : GapiControl, IRepaintable
    {
        /// <summary>
        /// The parent panel that receives repaints, background requests and tool-tip text.
        /// </summary>
        private GameInputPanel daddy;
        /// <summary>
        /// Null until setInfo runs; every tool-tip handler dereferences it, so setInfo must come
        /// before the boxes get mouse input.
        /// </summary>
        private Action action;

        private GapiPictureLabel projectileBox;
        private GapiTextBox actName;
        private GapiPictureLabel hitZoneBox;

        private GapiTextBox attackPoints;
        private GapiTextBox rangeBox;
        private GapiTextBox apCost;
        private GapiTextBox spCost;
        private GapiTextBox hitsEnemies;
        private GapiTextBox hitsTeamMates;

        private GapiTextBox bluntDamage;
        private GapiTextBox sharpDamage;
        private GapiTextBox elementalDamage;
        private GapiTextBox magicDamage;

        private GapiTextBox hpHeal;
        private GapiTextBox spHeal;

        private GapiTextBox teName;

        /// <summary>
        /// Sole Constructur for InfoBoxAction
        /// </summary>
        /// <param name="daddy">reference to the GameInputPanel containig this control</param>
        public InfoBoxAction(GameInputPanel daddy)
        {
            this.daddy = daddy;
            this.Bounds = new Rectangle(62, 12, 146, 67);
            // Same rectangle as Bounds, shifted 240 down; the absolute rectangles of the children
            // carry the same offset.
            absoluteBounds = new Rectangle(62, 12+240, 146, 67);

            // The relative rectangle is (2,2) inside this control, and the absolute one adds the
            // control origin: 62+2 = 64, 252+2 = 254.
            projectileBox = new GapiPictureLabel(new Rectangle(2, 2, 20, 20), new Rectangle(64, 254, 20, 20));
            projectileBox.Parent = this;

            actName = new GapiTextBox(new Rectangle(22, 2, 102, 20), new Rectangle(84, 254, 102, 20));
            // Only the starting font; setInfo switches to the medium font when the name is too
            // wide.
            actName.TextFont = SkinLoader.getFont(enmSkinFont.bigFont);
            actName.Parent = this;

            hitZoneBox = new GapiPictureLabel(new Rectangle(124, 2, 20, 20), new Rectangle(186, 254, 20, 20));
            hitZoneBox.Parent = this;

            attackPoints = new GapiTextBox(new Rectangle(2, 23, 31, 14), new Rectangle(64, 275, 31, 14));
            attackPoints.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            attackPoints.AllowScrolling = false;
            attackPoints.Parent = this;
            // The same handler on press and on move shows the tool-tip both when the box is
            // clicked and while the pointer moves over it.
            attackPoints.MouseDown += new System.Windows.Forms.MouseEventHandler(attackPoints_MouseDown);
            attackPoints.MouseMove += new System.Windows.Forms.MouseEventHandler(attackPoints_MouseDown);

            rangeBox = new GapiTextBox(new Rectangle(34, 23, 26, 14), new Rectangle(96, 275, 26, 14));
            rangeBox.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            rangeBox.AllowScrolling = false;
            rangeBox.Parent = this;
            rangeBox.MouseDown += new System.Windows.Forms.MouseEventHandler(rangeBox_MouseDown);
            rangeBox.MouseMove += new System.Windows.Forms.MouseEventHandler(rangeBox_MouseDown);

            apCost = new GapiTextBox(new Rectangle(61, 23, 26, 14), new Rectangle(123, 275, 26, 14));
            apCost.TextColor = GAPIcolor.Blue;
            apCost.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            apCost.AllowScrolling = false;
            apCost.Parent = this;
            // apCost and spCost share one handler, and its tool-tip covers both costs.
            apCost.MouseDown += new System.Windows.Forms.MouseEventHandler(cost_MouseDown);
            apCost.MouseMove += new System.Windows.Forms.MouseEventHandler(cost_MouseDown);

            spCost = new GapiTextBox(new Rectangle(88, 23, 26, 14), new Rectangle(150, 275, 26, 14));
            spCost.TextColor = GAPIcolor.Yellow;
            spCost.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            spCost.AllowScrolling = false;
            spCost.Parent = this;
            spCost.MouseDown += new System.Windows.Forms.MouseEventHandler(cost_MouseDown);
            spCost.MouseMove += new System.Windows.Forms.MouseEventHandler(cost_MouseDown);

            // The 14x14 bordered flag boxes show "X" or nothing, set in setInfo.
            hitsTeamMates = new GapiTextBox(new Rectangle(115, 23, 14, 14), new Rectangle(177, 275, 14, 14));
            hitsTeamMates.TextColor = GAPIcolor.Green;
            hitsTeamMates.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            hitsTeamMates.HasBorder = true;
            hitsTeamMates.BorderColor = GAPIcolor.Green;
            hitsTeamMates.AllowScrolling = false;
            hitsTeamMates.Parent = this;
            hitsTeamMates.MouseDown += new System.Windows.Forms.MouseEventHandler(hitsTeamMates_MouseDown);
            hitsTeamMates.MouseMove += new System.Windows.Forms.MouseEventHandler(hitsTeamMates_MouseDown);

            hitsEnemies = new GapiTextBox(new Rectangle(130, 23, 14, 14), new Rectangle(192, 275, 14, 14));
            hitsEnemies.TextColor = GAPIcolor.Red;
            hitsEnemies.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            hitsEnemies.HasBorder = true;
            hitsEnemies.BorderColor = GAPIcolor.Red;
            hitsEnemies.AllowScrolling = false;
            hitsEnemies.Parent = this;
            hitsEnemies.MouseDown += new System.Windows.Forms.MouseEventHandler(hitsEnemies_MouseDown);
            hitsEnemies.MouseMove += new System.Windows.Forms.MouseEventHandler(hitsEnemies_MouseDown);

            bluntDamage = new GapiTextBox(new Rectangle(2, 38, 34, 14), new Rectangle(64, 290, 34, 14));
            bluntDamage.AllowScrolling = false;
            bluntDamage.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            bluntDamage.HasBorder = true;
            // The four damage boxes use index 0 to 3 in the same way for the border colour, the
            // damage arrays in setInfo and the type names in their tool-tips.
            bluntDamage.BorderColor = Constants.ATTACK_TYPE_COLORS[0];
            bluntDamage.Parent = this;
            bluntDamage.MouseDown += new System.Windows.Forms.MouseEventHandler(bluntDamage_MouseDown);
            bluntDamage.MouseMove += new System.Windows.Forms.MouseEventHandler(bluntDamage_MouseDown);

            sharpDamage = new GapiTextBox(new Rectangle(38, 38, 34, 14), new Rectangle(100, 290, 34, 14));
            sharpDamage.AllowScrolling = false;
            sharpDamage.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            sharpDamage.HasBorder = true;
            sharpDamage.BorderColor = Constants.ATTACK_TYPE_COLORS[1];
            sharpDamage.Parent = this;
            sharpDamage.MouseDown += new System.Windows.Forms.MouseEventHandler(sharpDamage_MouseDown);
            sharpDamage.MouseMove += new System.Windows.Forms.MouseEventHandler(sharpDamage_MouseDown);

            elementalDamage = new GapiTextBox(new Rectangle(74, 38, 34, 14), new Rectangle(136, 290, 34, 14));
            elementalDamage.AllowScrolling = false;
            elementalDamage.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            elementalDamage.HasBorder = true;
            elementalDamage.BorderColor = Constants.ATTACK_TYPE_COLORS[2];
            elementalDamage.Parent = this;
            elementalDamage.MouseDown += new System.Windows.Forms.MouseEventHandler(elementalDamage_MouseDown);
            elementalDamage.MouseMove += new System.Windows.Forms.MouseEventHandler(elementalDamage_MouseDown);

            magicDamage = new GapiTextBox(new Rectangle(110, 38, 34, 14), new Rectangle(172, 290, 34, 14));
            magicDamage.AllowScrolling = false;
            magicDamage.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            magicDamage.HasBorder = true;
            magicDamage.BorderColor = Constants.ATTACK_TYPE_COLORS[3];
            magicDamage.Parent = this;
            magicDamage.MouseDown += new System.Windows.Forms.MouseEventHandler(magicDamage_MouseDown);
            magicDamage.MouseMove += new System.Windows.Forms.MouseEventHandler(magicDamage_MouseDown);

            hpHeal = new GapiTextBox(new Rectangle(2, 53, 30, 14), new Rectangle(64, 305, 30, 14));
            hpHeal.AllowScrolling = false;
            hpHeal.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            hpHeal.Parent = this;
            hpHeal.MouseDown += new System.Windows.Forms.MouseEventHandler(hpHeal_MouseDown);
            hpHeal.MouseMove += new System.Windows.Forms.MouseEventHandler(hpHeal_MouseDown);

            spHeal = new GapiTextBox(new Rectangle(33, 53, 30, 14), new Rectangle(95, 305, 30, 14));
            spHeal.AllowScrolling = false;
            spHeal.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            spHeal.Parent = this;
            spHeal.MouseDown += new System.Windows.Forms.MouseEventHandler(spHeal_MouseDown);
            spHeal.MouseMove += new System.Windows.Forms.MouseEventHandler(spHeal_MouseDown);

            // Its border colour and visibility are set in setInfo from the temporary effect type.
            teName = new GapiTextBox(new Rectangle(65, 53, 78, 14), new Rectangle(127, 305, 78, 14));
            teName.AllowScrolling = false;
            teName.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            teName.Parent = this;
            teName.MouseDown += new System.Windows.Forms.MouseEventHandler(teName_MouseDown);
            teName.MouseMove += new System.Windows.Forms.MouseEventHandler(teName_MouseDown);
        }

        /// <summary>
        /// read an Actions description and display it, in a human-readable way
        /// </summary>
        /// <param name="action">the action to display</param>
        public void setInfo(Action action)
        {
            // Stored so the tool-tip handlers can read the action later.
            this.action = action;

            //fill real-time-gui
            projectileBox.Image = action.getProjectile();

            // The name is measured in the big font against the 102-pixel box; if it is wider, the
            // medium font is used instead.
            Size actNameSize = SkinLoader.getFont(enmSkinFont.bigFont).measureString(action.getName());
            if (actNameSize.Width > actName.Width)
            {
                actName.TextFont = SkinLoader.getFont(enmSkinFont.mediumFont);
            }
            else
            {
                actName.TextFont = SkinLoader.getFont(enmSkinFont.bigFont);
            }
            actName.setText(action.getName());

            hitZoneBox.Image = action.getHitZoneImage();

            attackPoints.setText("" + action.getAttackPoints());

            rangeBox.setText("" + action.getRange());
            // Costs are shown as deductions, so an ap cost of 3 reads "-3".
            apCost.setText("-" + action.getApCost());
            spCost.setText("-" + action.getSpCost());

            if (action.getHitsTeamMates())
            {
                hitsTeamMates.setText("X");
            }
            else
            {
                hitsTeamMates.setText("");
            }
            if (action.getHitsEnemies())
            {
                hitsEnemies.setText("X");
            }
            else
            {
                hitsEnemies.setText("");
            }
            // With an attack, both arrays are read at indexes 0 to 3, so each needs at least four
            // entries. A min of 2 and a max of 5 shows "2-5". Without an attack all four boxes are
            // cleared, and their tool-tip handlers then show nothing.
            if (action.hasAttack())
            {
                ushort[] minDamages = action.getMinDamages();
                ushort[] maxDamages = action.getMaxDamages();
                bluntDamage.setText("" + minDamages[0] + "-" + maxDamages[0]);
                sharpDamage.setText("" + minDamages[1] + "-" + maxDamages[1]);
                elementalDamage.setText("" + minDamages[2] + "-" + maxDamages[2]);
                magicDamage.setText("" + minDamages[3] + "-" + maxDamages[3]);
            }
            else
            {
                bluntDamage.setText("");
                sharpDamage.setText("");
                elementalDamage.setText("");
                magicDamage.setText("");
            }
            // Heals use the same "min-max" form and are blanked when the action has no such
            // healing.
            if (action.hasHpHealing())
            {
                hpHeal.setText("" + action.getMinHpHeal() + "-" + action.getMaxHpHeal());
            }
            else
            {
                hpHeal.setText("");
            }
            if (action.hasSpHealing())
            {
                spHeal.setText("" + action.getMinSpHeal() + "-" + action.getMaxSpHeal());
            }
            else
            {
                spHeal.setText("");
            }
            if (action.hasTemporaryEffect())
            {
                GAPIFont mediumFont = SkinLoader.getFont(enmSkinFont.mediumFont);
                // The effect name is measured in the medium font against the 78-pixel box and
                // drops to the small font when it does not fit.
                if (mediumFont.measureString(action.getTempEffect().Name).Width > teName.Width)
                {
                    teName.TextFont = SkinLoader.getFont(enmSkinFont.smallFont);
                }
                else
                {
                    teName.TextFont = mediumFont;
                }
                // The effect type enum cast to byte indexes the same colour table as the damage
                // boxes, so blunt through magic map to colours 0 to 3.
                teName.BorderColor = Constants.ATTACK_TYPE_COLORS[(byte)action.getTempEffectType()];
                teName.HasBorder = true;
                teName.setText(action.getTempEffect().Name);
            }
            else
            {
                // Without an effect the border is hidden as well as the text, so an empty box is
                // not outlined.
                teName.HasBorder = false;
                teName.setText("");
            }
        }

        #region GapiControl members
        protected override void paintMe()
        {
            // The parent repaints this area first; drawing the gray frame afterwards keeps that
            // repaint from covering it.
            daddy.repaint(absoluteBounds);
            GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, this.absoluteBounds);
        }

        #endregion // GapiControl members

        #region IRepaintable Members

        public void repaint(Rectangle thisArea)
        {
            // This control has no background of its own, so repaint requests go to the parent.
            daddy.repaint(thisArea);
        }

        public bool isStatic()
        {
            return false;
        }

        public GAPIimage getBackgroundFor(Rectangle rect)
        {
            // Background requests for any rectangle are also answered by the parent.
            return daddy.getBackgroundFor(rect);
        }

        #endregion // IRepaintable Members

        #region mouseListener for Tool-Tip
        void attackPoints_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Releasing the capture that a press gives this box lets later mouse moves reach
            // whichever box is under the pointer.
            attackPoints.Capture = false;
            daddy.showToolTip("this action has " + action.getAttackPoints() + " attack points");
        }
        void rangeBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            rangeBox.Capture = false;
            daddy.showToolTip("this action has a range of " + action.getRange() + " fields");
        }
        void cost_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Both cost boxes release capture because either one may have raised the event.
            apCost.Capture = false;
            spCost.Capture = false;
            daddy.showToolTip("performing this action costs " + action.getApCost() + " action-points and " + action.getSpCost() + " special-points");
        }
        void hitsTeamMates_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            hitsTeamMates.Capture = false;
            if (action.getHitsTeamMates())
            {
                daddy.showToolTip("this action affects teammates");
            }
            else
            {
                daddy.showToolTip("this action does NOT affect teammates");
            }
        }
        void hitsEnemies_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            hitsEnemies.Capture = false;
            if (action.getHitsEnemies())
            {
                daddy.showToolTip("this action affects enemies");
            }
            else
            {
                daddy.showToolTip("this action does NOT affect enemies");
            }
        }
        void bluntDamage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            bluntDamage.Capture = false;
            if (action.hasAttack())
            {
                // Reuses the text already shown in the box, for example "2-5", instead of reading
                // the damage arrays again, and adds the upper-cased type name.
                daddy.showToolTip("this action causes " + bluntDamage.getText() + " hp of " + Constants.EFFECT_TYPE_NAMES[0].ToUpper() + " damage");
            }
        }
        void sharpDamage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            sharpDamage.Capture = false;
            if (action.hasAttack())
            {
                daddy.showToolTip("this action causes " + sharpDamage.getText() + " hp of " + Constants.EFFECT_TYPE_NAMES[1].ToUpper() + " damage");
            }
        }
        void elementalDamage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            elementalDamage.Capture = false;
            if (action.hasAttack())
            {
                daddy.showToolTip("this action causes " + elementalDamage.getText() + " hp of " + Constants.EFFECT_TYPE_NAMES[2].ToUpper() + " damage");
            }
        }
        void magicDamage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            magicDamage.Capture = false;
            if (action.hasAttack())
            {
                daddy.showToolTip("this action causes " + magicDamage.getText() + " hp of " + Constants.EFFECT_TYPE_NAMES[3].ToUpper() + " damage");
            }
        }
        void hpHeal_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            hpHeal.Capture = false;
            if (action.hasHpHealing())
            {
                // Like the damage tips, this one repeats the box text and shows nothing when the
                // action has no hp healing.
                daddy.showToolTip("this action heals " + hpHeal.getText() + " health-points");
            }
        }
        void spHeal_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            spHeal.Capture = false;
            if (action.hasSpHealing())
            {
                daddy.showToolTip("this action heals " + spHeal.getText() + " special-points");
            }
        }
        void teName_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            teName.Capture = false;
            // The type name is added only for the four checked types; any other value leaves the
            // text as "this action causes a  temporary effect:" with no name. The effect
            // description follows after a line break.
            if(action.hasTemporaryEffect())
            {
                string text = "this action causes a ";
                if (action.getTempEffectType() == enmActionTypes.blunt)
                {
                    text += Constants.EFFECT_TYPE_NAMES[0].ToUpper();
                }
                else if (action.getTempEffectType() == enmActionTypes.sharp)
                {
                    text += Constants.EFFECT_TYPE_NAMES[1].ToUpper();
                }
                else if (action.getTempEffectType() == enmActionTypes.elemental)
                {
                    text += Constants.EFFECT_TYPE_NAMES[2].ToUpper();
                }
                else if (action.getTempEffectType() == enmActionTypes.magic)
                {
                    text += Constants.EFFECT_TYPE_NAMES[3].ToUpper();
                }
                text += " temporary effect:\n";
                text += action.getTempEffect().Description;
                daddy.showToolTip(text);
            }
        }
        #endregion //mouseListener for Tool-Tip

    }
}
