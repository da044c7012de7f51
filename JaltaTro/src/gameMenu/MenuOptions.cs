/*
 * Builds an options screen on a 240x320 panel where each click immediately rewrites a static
 * setting in Constants and repaints only the affected boxes. Yes/no settings are single boxes
 * showing "X" or a space; choice settings are rows of buttons where only the selected one carries
 * its caption and the rest are blank. The constructor reads the current Constants values to decide
 * what each box shows, and the back button persists everything with Saver.saveConstants before
 * handing control back to the panel passed as resumeTo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
    public class MenuOptions : BackgroundPanel
    {
        private GapiTextBox titleBox;
        private GapiTextBox labShowIntro;
        private GapiTextBox showIntro;
        private GapiTextBox labDifficulty;
        private GapiTextBox[] difficultyButtons;
        private GapiTextBox labAutoQuitSave;
        private GapiTextBox autoQuitSave;
        private GapiTextBox labUseFloating;
        private GapiTextBox useFloating;
        private GapiTextBox labShowTeamShadow;
        private GapiTextBox showTeamShadow;
        private GapiTextBox labAnimationsSpeed;
        private GapiTextBox[] animationSpeedButtons;
        private GapiTextBox labMovementSpeed;
        private GapiTextBox[] movementSpeedButtons;
        private GapiTextBox labProjectileSpeed;
        private GapiTextBox[] projectileSpeedButtons;
        protected PictureButton backButton;

        /// <summary>
        /// Panel reactivated through poroba.setCurrentMenu when the back button is pressed, so this
        /// screen returns to whichever menu was passed in.
        /// </summary>
        private BackgroundPanel resumeTo;

        /// <summary>
        /// Captions for the three speed rows; each row indexes this array by button position, so
        /// none of them may have more than five buttons.
        /// </summary>
        private string[] animCaptions = new string[] { ">", ">>", ">.>", ">..>", ">.>.>" };
        /// <summary>
        /// Indexed by button position, like difficultyDescriptions, so both need an entry for every
        /// difficulty button.
        /// </summary>
        private string[] difficultyCaptions = new string[] { "easy", "normal", "hard" };
        private string[] difficultyDescriptions = new string[] {"Bold choice!",
                                                                "Challenging, but doable. Have fun!",
                                                                "A tough guy, hu? We'll see!"
                                                               };

        public MenuOptions(PoRoBa parent, BackgroundPanel resumeTo)
        {
            // image, poroba and descriptor are not declared in this class; they come from
            // BackgroundPanel and are filled here.
            this.image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");

            this.poroba = parent;
            this.Bounds = new Rectangle(0, 0, 240, 320);
            this.resumeTo = resumeTo;

            titleBox = new GapiTextBox(new Rectangle(30, 0, 180, 20));
            titleBox.switchToDesign(GapiTextBox.Designs.heading);
            titleBox.setText("OPTIONS");
            // Rows advance ySum by rowHeight (18); a row with its own button line adds 17 for the
            // label and 18 after the buttons. Traced from 28: intro 28, difficulty 46/63, autosave
            // 81, floating 99, team shadow 117, animation 135/152, movement 170/187, projectile
            // 205/222, all above the back button at y 280.
            int rowHeight = 18;
            int yCoord = 17;
            int ySum = 28;

            this.labShowIntro = new GapiTextBox(new Rectangle(3, ySum, 200, yCoord));
            this.labShowIntro.setText("  show intro");
            this.labShowIntro.HasBorder = false;
            this.labShowIntro.DrawTextCentered = false;
            // Toggle boxes are 17x17 squares at x 210 showing "X" when the setting is on and a
            // space when off; the other three toggles repeat this pattern.
            this.showIntro = new GapiTextBox(new Rectangle(210, ySum, yCoord, yCoord));
            this.showIntro.TextColor = GAPIcolor.Yellow;
            this.showIntro.HasBorder = true;
            this.showIntro.BorderColor = GAPIcolor.Yellow;
            this.showIntro.BackColor = GAPIcolor.BlackGray;
            this.showIntro.Click += new EventHandler(showIntro_Click);
            if (Constants.SHOW_INTRO)
                this.showIntro.setText("X");
            else
                this.showIntro.setText(" ");
            ySum += rowHeight;

            this.labDifficulty = new GapiTextBox(new Rectangle(3, ySum, 180, yCoord));
            this.labDifficulty.setText("  difficulty");
            this.labDifficulty.HasBorder = false;
            this.labDifficulty.DrawTextCentered = false;
            ySum += rowHeight - 1;
            // One button per entry of DIFFICULTY_ALLY_LEVEL_DELTAS, 58 wide on a 62 pixel pitch,
            // so three buttons start at x 30, 92 and 154.
            this.difficultyButtons = new GapiTextBox[Constants.DIFFICULTY_ALLY_LEVEL_DELTAS.Length];
            for (int ctr = 0; ctr < this.difficultyButtons.Length; ctr++)
            {
                this.difficultyButtons[ctr] = new GapiTextBox(new Rectangle(30 + ctr * (60 + 2), ySum, 60 - 2, yCoord - 1));
                // Only the button matching the stored level gets text, which is how the current
                // choice is shown; the others start empty.
                if (Constants.DIFFICULTY_LEVEL == ctr)
                    this.difficultyButtons[ctr].setText(this.difficultyCaptions[ctr]);
                this.difficultyButtons[ctr].TextColor = GAPIcolor.Yellow;
                this.difficultyButtons[ctr].HasBorder = true;
                this.difficultyButtons[ctr].BorderColor = GAPIcolor.Yellow;
                this.difficultyButtons[ctr].BackColor = GAPIcolor.BlackGray;
                this.difficultyButtons[ctr].Click += new EventHandler(Difficulty_Click);
            }
            ySum += rowHeight;

            this.labAutoQuitSave = new GapiTextBox(new Rectangle(3, ySum, 200, yCoord));
            this.labAutoQuitSave.setText("  autosave when quitting");
            this.labAutoQuitSave.HasBorder = false;
            this.labAutoQuitSave.DrawTextCentered = false;
            this.autoQuitSave = new GapiTextBox(new Rectangle(210, ySum, yCoord, yCoord));
            this.autoQuitSave.TextColor = GAPIcolor.Yellow;
            this.autoQuitSave.HasBorder = true;
            this.autoQuitSave.BorderColor = GAPIcolor.Yellow;
            this.autoQuitSave.BackColor = GAPIcolor.BlackGray;
            this.autoQuitSave.Click += new EventHandler(autoQuitSave_Click);
            if (Constants.AUTO_QUIT_SAVE)
                this.autoQuitSave.setText("X");
            else
                this.autoQuitSave.setText(" ");
            ySum += rowHeight;

            this.labUseFloating = new GapiTextBox(new Rectangle(3, ySum, 200, yCoord));
            this.labUseFloating.setText("  use floating");
            this.labUseFloating.HasBorder = false;
            this.labUseFloating.DrawTextCentered = false;
            this.useFloating = new GapiTextBox(new Rectangle(210, ySum, yCoord, yCoord));
            this.useFloating.TextColor = GAPIcolor.Yellow;
            this.useFloating.HasBorder = true;
            this.useFloating.BorderColor = GAPIcolor.Yellow;
            this.useFloating.BackColor = GAPIcolor.BlackGray;
            this.useFloating.Click += new EventHandler(useFloating_Click);
            if (Constants.FLOAT_PAN)
                this.useFloating.setText("X");
            else
                this.useFloating.setText(" ");
            ySum += rowHeight;

            this.labShowTeamShadow = new GapiTextBox(new Rectangle(3, ySum, 200, yCoord));
            this.labShowTeamShadow.setText("  show team-shadow");
            this.labShowTeamShadow.HasBorder = false;
            this.labShowTeamShadow.DrawTextCentered = false;
            this.showTeamShadow = new GapiTextBox(new Rectangle(210, ySum, yCoord, yCoord));
            this.showTeamShadow.TextColor = GAPIcolor.Yellow;
            this.showTeamShadow.HasBorder = true;
            this.showTeamShadow.BorderColor = GAPIcolor.Yellow;
            this.showTeamShadow.BackColor = GAPIcolor.BlackGray;
            this.showTeamShadow.Click += new EventHandler(showTeamShadow_Click);
            if (Constants.DRAW_TEAM_SHADOW)
                this.showTeamShadow.setText("X");
            else
                this.showTeamShadow.setText(" ");
            ySum += rowHeight;

            this.labAnimationsSpeed = new GapiTextBox(new Rectangle(3, ySum, 180, yCoord));
            this.labAnimationsSpeed.setText("  animation speed");
            this.labAnimationsSpeed.HasBorder = false;
            this.labAnimationsSpeed.DrawTextCentered = false;
            ySum += rowHeight - 1;
            // With five entries the buttons, 35 wide on a 36 pixel pitch, start at x 30, 66, 102,
            // 138 and 174. The active one is found by comparing ANIMATOR_SLEEP with each entry, so
            // if the stored value matches none, no button shows a caption.
            this.animationSpeedButtons = new GapiTextBox[Constants.ANIMATOR_SLEEPS.Length];
            for (int ctr = 0; ctr < this.animationSpeedButtons.Length; ctr++)
            {
                this.animationSpeedButtons[ctr] = new GapiTextBox(new Rectangle(30 + ctr * (35 + 1), ySum, 35, yCoord - 1));
                if (Constants.ANIMATOR_SLEEP == Constants.ANIMATOR_SLEEPS[ctr])
                    this.animationSpeedButtons[ctr].setText(this.animCaptions[ctr]);
                this.animationSpeedButtons[ctr].TextColor = GAPIcolor.Yellow;
                this.animationSpeedButtons[ctr].HasBorder = true;
                this.animationSpeedButtons[ctr].BorderColor = GAPIcolor.Yellow;
                this.animationSpeedButtons[ctr].BackColor = GAPIcolor.BlackGray;
                this.animationSpeedButtons[ctr].Click += new EventHandler(Animation_Click);
            }
            ySum += rowHeight;

            this.labMovementSpeed = new GapiTextBox(new Rectangle(3, ySum, 180, yCoord));
            this.labMovementSpeed.setText("  movement speed");
            this.labMovementSpeed.HasBorder = false;
            this.labMovementSpeed.DrawTextCentered = false;
            ySum += rowHeight - 1;
            // Sized from animCaptions instead of MOVEMENT_SPEEDS, so MOVEMENT_SPEEDS needs at
            // least five entries for the lookup below.
            this.movementSpeedButtons = new GapiTextBox[animCaptions.Length];
            for (int ctr = 0; ctr < this.movementSpeedButtons.Length; ctr++)
            {
                this.movementSpeedButtons[ctr] = new GapiTextBox(new Rectangle(30 + ctr * (35 + 1), ySum, 35, yCoord - 1));
                if (Constants.MOVEMENT_SPEED == Constants.MOVEMENT_SPEEDS[ctr])
                    this.movementSpeedButtons[ctr].setText(this.animCaptions[ctr]);
                this.movementSpeedButtons[ctr].TextColor = GAPIcolor.Yellow;
                this.movementSpeedButtons[ctr].HasBorder = true;
                this.movementSpeedButtons[ctr].BorderColor = GAPIcolor.Yellow;
                this.movementSpeedButtons[ctr].BackColor = GAPIcolor.BlackGray;
                this.movementSpeedButtons[ctr].Click += new EventHandler(Movement_Click);
            }
            ySum += rowHeight;

            this.labProjectileSpeed = new GapiTextBox(new Rectangle(3, ySum, 180, yCoord));
            this.labProjectileSpeed.setText("  projectile speed");
            this.labProjectileSpeed.HasBorder = false;
            this.labProjectileSpeed.DrawTextCentered = false;
            ySum += rowHeight - 1;
            this.projectileSpeedButtons = new GapiTextBox[Constants.PROJECTLE_SPEEDS.Length];
            for (int ctr = 0; ctr < this.projectileSpeedButtons.Length; ctr++)
            {
                this.projectileSpeedButtons[ctr] = new GapiTextBox(new Rectangle(30 + ctr * (35 + 1), ySum, 35, yCoord - 1));
                if (Constants.PROJECTILE_SPEED == Constants.PROJECTLE_SPEEDS[ctr])
                    this.projectileSpeedButtons[ctr].setText(this.animCaptions[ctr]);
                this.projectileSpeedButtons[ctr].TextColor = GAPIcolor.Yellow;
                this.projectileSpeedButtons[ctr].HasBorder = true;
                this.projectileSpeedButtons[ctr].BorderColor = GAPIcolor.Yellow;
                this.projectileSpeedButtons[ctr].BackColor = GAPIcolor.BlackGray;
                this.projectileSpeedButtons[ctr].Click += new EventHandler(Projectile_Click);
            }

            this.backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
                                                (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                                                new Rectangle(0, 280, 35, 35),
                                                this);
            this.backButton.setText("");
            this.backButton.setDescription("OK, everything is messed up now!");
            this.backButton.Click += new EventHandler(backButton_Click);

            // Status line beside the back button; Difficulty_Click replaces its text with the
            // chosen level's description.
            this.descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
            this.descriptor.Parent = this;
            this.descriptor.setText("Have fun fiddling around!");

            this.Controls.Add(this.titleBox);
            this.Controls.Add(labShowIntro);
            this.Controls.Add(showIntro);
            this.Controls.Add(labDifficulty);
            this.Controls.AddRange(difficultyButtons);
            this.Controls.Add(labAutoQuitSave);
            this.Controls.Add(autoQuitSave);
            this.Controls.Add(labUseFloating);
            this.Controls.Add(useFloating);
            this.Controls.Add(this.labShowTeamShadow);
            this.Controls.Add(this.showTeamShadow);
            this.Controls.Add(this.labAnimationsSpeed);
            this.Controls.AddRange(this.animationSpeedButtons);
            this.Controls.Add(this.labMovementSpeed);
            this.Controls.AddRange(this.movementSpeedButtons);
            this.Controls.Add(this.labProjectileSpeed);
            this.Controls.AddRange(this.projectileSpeedButtons);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.descriptor);
        }

        /// <summary>
        /// Matches the sender by reference against each button, stores its index as
        /// DIFFICULTY_LEVEL, shows its caption and description and clears every other button, then
        /// repaints each button so the old selection disappears at once. Clicking the already
        /// selected button rewrites the same values.
        /// </summary>
        private void Difficulty_Click(object sender, EventArgs e)
        {
            for (int ctr = 0; ctr < this.difficultyButtons.Length; ctr++)
            {
                if (this.difficultyButtons[ctr] == sender)
                {
                    Constants.DIFFICULTY_LEVEL = (byte)ctr;
                    this.difficultyButtons[ctr].setText(difficultyCaptions[ctr]);
                    this.descriptor.setText(difficultyDescriptions[ctr]);
                    this.descriptor.paintToScreen();
                }
                else
                {
                    this.difficultyButtons[ctr].setText("");
                }

                this.difficultyButtons[ctr].paintToScreen();
            }
        }

        private void autoQuitSave_Click(object sender, EventArgs e)
        {
            // Flips the flag first and derives the box text from the new value, so after each
            // click the box mirrors Constants even if it was out of step before.
            Constants.AUTO_QUIT_SAVE = !Constants.AUTO_QUIT_SAVE;
            if (Constants.AUTO_QUIT_SAVE)
                this.autoQuitSave.setText("X");
            else
                this.autoQuitSave.setText(" ");
            this.autoQuitSave.paintToScreen();
        }


        /// <summary>
        /// Stores the sleep value from ANIMATOR_SLEEPS at the clicked position, sharing that index
        /// with animCaptions. Example: clicking the third button sets ANIMATOR_SLEEP to
        /// ANIMATOR_SLEEPS[2] and shows "&gt;.&gt;".
        /// </summary>
        private void Animation_Click(object sender, EventArgs e)
        {
            for (int ctr = 0; ctr < this.animationSpeedButtons.Length; ctr++)
            {
                if (this.animationSpeedButtons[ctr] == sender)
                {
                    Constants.ANIMATOR_SLEEP = Constants.ANIMATOR_SLEEPS[ctr];
                    this.animationSpeedButtons[ctr].setText(animCaptions[ctr]);
                }
                else
                {
                    this.animationSpeedButtons[ctr].setText("");
                }

                this.animationSpeedButtons[ctr].paintToScreen();
            }
        }


        /// <summary>
        /// Same selection scheme for PROJECTILE_SPEED using PROJECTLE_SPEEDS; if sender matches no
        /// button, every button is cleared and no setting changes.
        /// </summary>
        private void Projectile_Click(object sender, EventArgs e)
        {
            for (int ctr = 0; ctr < this.projectileSpeedButtons.Length; ctr++)
            {
                if (this.projectileSpeedButtons[ctr] == sender)
                {
                    Constants.PROJECTILE_SPEED = Constants.PROJECTLE_SPEEDS[ctr];
                    this.projectileSpeedButtons[ctr].setText(animCaptions[ctr]);
                }
                else
                {
                    this.projectileSpeedButtons[ctr].setText("");
                }

                this.projectileSpeedButtons[ctr].paintToScreen();
            }
        }


        /// <summary>
        /// Same scheme for MOVEMENT_SPEED; the loop runs over the five buttons sized from
        /// animCaptions.
        /// </summary>
        private void Movement_Click(object sender, EventArgs e)
        {
            for (int ctr = 0; ctr < this.movementSpeedButtons.Length; ctr++)
            {
                if (this.movementSpeedButtons[ctr] == sender)
                {
                    Constants.MOVEMENT_SPEED = Constants.MOVEMENT_SPEEDS[ctr];
                    this.movementSpeedButtons[ctr].setText(animCaptions[ctr]);
                }
                else
                {
                    this.movementSpeedButtons[ctr].setText("");
                }

                this.movementSpeedButtons[ctr].paintToScreen();
            }
        }

        /// <summary>
        /// Same flip-then-show order as autoQuitSave_Click, applied to SHOW_INTRO.
        /// </summary>
        private void showIntro_Click(object sender, EventArgs e)
        {
            Constants.SHOW_INTRO = !Constants.SHOW_INTRO;
            if (Constants.SHOW_INTRO)
                this.showIntro.setText("X");
            else
                this.showIntro.setText(" ");
            this.showIntro.paintToScreen();
        }

        /// <summary>
        /// Same flip-then-show order, applied to FLOAT_PAN.
        /// </summary>
        private void useFloating_Click(object sender, EventArgs e)
        {
            Constants.FLOAT_PAN = !Constants.FLOAT_PAN;
            if (Constants.FLOAT_PAN)
                this.useFloating.setText("X");
            else
                this.useFloating.setText(" ");
            this.useFloating.paintToScreen();
        }

        /// <summary>
        /// Same flip-then-show order, applied to DRAW_TEAM_SHADOW.
        /// </summary>
        private void showTeamShadow_Click(object sender, EventArgs e)
        {
            Constants.DRAW_TEAM_SHADOW = !Constants.DRAW_TEAM_SHADOW;
            if (Constants.DRAW_TEAM_SHADOW)
                this.showTeamShadow.setText("X");
            else
                this.showTeamShadow.setText(" ");
            this.showTeamShadow.paintToScreen();
        }


        private void backButton_Click(object sender, EventArgs e)
        {
            // Saves before switching to resumeTo so the settings are written first; the Constants
            // values themselves already changed with each click on this screen.
            Saver.saveConstants();
            this.poroba.setCurrentMenu(this.resumeTo);
        }
    }
}
