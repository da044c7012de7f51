/*
 * Shows a full-screen credits panel with a scrolling text box, a caption line and a back-arrow
 * button. The constructor builds these controls, adds them and then starts the text scrolling.
 * Clicking the back button stops the scrolling and tells the parent to show a new main menu.
 */
using System;
using JaltaTro.gapiControls;
using System.Drawing;

namespace JaltaTro.gameMenu
{
    public class MenuCredits : BackgroundPanel
    {
        protected PictureButton backButton;
        protected ScrollTextBox creditsBox;

        /// <summary>
        /// The parent is kept in poroba so that the back-button handler can switch menus later.
        /// </summary>
        public MenuCredits(PoRoBa parent): base()
        {
            image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");

            poroba = parent;
            this.Bounds = new Rectangle(0, 0, Constants.OVERALL_SCREEN_WIDTH, Constants.OVERALL_SCREEN_HEIGHT);

            //initialize backButton
            this.backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"), (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                                                new Rectangle(0, Constants.OVERALL_SCREEN_HEIGHT-40, 35, 35), this);
            backButton.setText("");
            backButton.setDescription("OK, I found my new heroes!");
            backButton.Click += new EventHandler(backButton_Click);

            //initialize CreditsBox
            this.creditsBox = new JaltaTro.gapiControls.ScrollTextBox(new Rectangle(25, 25, Constants.OVERALL_SCREEN_WIDTH - 50, 230));
            // The credits box leaves a 25-pixel margin on the left, right and top of the screen,
            // and is 230 pixels tall.
            this.creditsBox.Parent = this;
            //feel free to edit the text yourself, but make it not to long.. if someone finds this right now.. - version to ..
            this.creditsBox.setText(
@"You tapped 'credits'?
On purpose?


..this is somewhat unexpected..

:)


Weheeell, since you asked:

Everything was done by a single person:

Tobias 'Quasar' Lindqvist

(who is very grateful for any feedback at quasar@studio.example)



I wrote everything, but of course I had help:

Henrik Dalberg
(who created lots of campaign-images)


Stefan 'Marlin' Okafor
(who helped forge the game-idea)


Lena Marquardt
(who had to share me with this program)

and ... that's it
thanks for your patience

:)"
);

            //initialize explanation
            this.descriptor = new JaltaTro.gapiControls.GapiTextBox(new Rectangle(40, Constants.OVERALL_SCREEN_HEIGHT - 40, Constants.OVERALL_SCREEN_WIDTH - 80, 35));
            // The caption fills the strip at the bottom of the screen, to the right of the
            // 35-pixel back button.
            this.descriptor.Parent = this;
            this.descriptor.setText("^read up there^");

            this.Controls.Add(this.backButton);
            this.Controls.Add(this.descriptor);
            this.Controls.Add(this.creditsBox);

            // Scrolling starts last, after all three controls have been added to the panel.
            this.creditsBox.startScrolling();
        }

        private void backButton_Click(Object sender, EventArgs e)
        {
            // This stops the scrolling that the constructor started before the panel is replaced.
            this.creditsBox.stopScrolling();
            // Each click builds a new MenuMain rather than reusing an earlier one.
            this.poroba.setCurrentMenu(new MenuMain(poroba)); //or poroba Main, not sure at the moment..
        }
    }
}
