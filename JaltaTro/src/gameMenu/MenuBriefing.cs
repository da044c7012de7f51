/*
 * Shows a briefing as rich text that scrolls by itself, between an optional back arrow leading to
 * the calling menu and an optional forward arrow leading to the next one. A row of seven boxes
 * sets the scroll gear. The box's AllTextShown event enables whichever arrows exist once the whole
 * text has been shown. Both arrow handlers stop the scrolling before switching the current menu on
 * the PoRoBa parent. The constructor starts the scrolling as its last step.
 */
using System;
using JaltaTro.gapiControls;
using System.Drawing;
using System.Windows.Forms;

namespace JaltaTro.gameMenu
{
    public class MenuBriefing : BackgroundPanel
    {
            #region Attributes

        protected PictureButton backButton;
        protected PictureButton goOnButton;
        protected RichTextScrollBox briefingBox;

        /// <summary>
        /// Seven gear selectors. Each Tag holds an int from -3 to 3 that becomes the briefing box's
        /// Gear when the selector is clicked.
        /// </summary>
        protected GapiTextBox[] gears;

        /// <summary>
        /// A null caller means no back arrow is created, and a null nextMenu means no forward
        /// arrow. Every later use of either button first tests the matching menu for null.
        /// </summary>
        protected BackgroundPanel caller;
        protected BackgroundPanel nextMenu;

        #endregion Attributes

            #region Contructors

        public MenuBriefing(PoRoBa parent, GAPIrichText daBriefing, BackgroundPanel caller, BackgroundPanel nextMenu, Boolean interruptable)
        {
            image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
            poroba = parent;
            Bounds = new Rectangle(0, 0, 240, 320);

            this.caller = caller;
            this.nextMenu = nextMenu;

            // The back arrow exists only when there is a menu to return to. It is created enabled.
            if (caller != null)
            {
                backButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
                                                             (GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
                                                             new Rectangle(0, 280, 35, 35),
                                                             this);
                backButton.setText("");
                backButton.setDescription("On second thought: NO!");
                backButton.Click += new EventHandler(backButton_Click);
            }

            if (nextMenu != null)
            {
                goOnButton = new PictureButton((GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
                                                             (GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"),
                                                             new Rectangle(205, 280, 35, 35),
                                                             this);
                goOnButton.setText("");
                goOnButton.setDescription("OK, go on");
                goOnButton.Click += new EventHandler(goOnButton_Click);
                // A briefing that may not be interrupted starts with its forward arrow disabled.
                // briefingBox_AllTextShown enables it once the text has run through.
                if (!interruptable)
                {
                    goOnButton.Enabled = false;
                }
            }

            briefingBox = new RichTextScrollBox(daBriefing, new Rectangle(18, 25, 202, 230));
            briefingBox.Parent = this;
            // The handler is subscribed before startScrolling is called, at the end of this
            // constructor.
            briefingBox.AllTextShown += new AllTextShownHandler(briefingBox_AllTextShown);


            String[] texts = new String[] { "<<<", "<<", "<", "[][]", ">", ">>", ">>>" };
            // The tags pair up with texts by index: "<<<" gives -3, "[][]" gives 0 and ">>>" gives
            // 3.
            int[] tags = new int[] { -3, -2, -1, 0, 1, 2, 3 };
            gears = new GapiTextBox[texts.Length];

            for (int i = 0; i < texts.Length; i++)
            {
                // The boxes are 28 wide and placed 29 apart, which leaves a 1 pixel gap. For i = 6
                // the box starts at x = 17 + 174 = 191 and ends at 219.
                gears[i] = new GapiTextBox(new Rectangle(17 + i * 29, 256, 28, 20));
                gears[i].Tag = tags[i];
                gears[i].HasBorder = true;
                gears[i].BorderColor = GAPIcolor.Black;

                gears[i].BackBlendFunction = BlendFunctions.darker;

                gears[i].TextColor = GAPIcolor.Yellow;

                gears[i].Parent = this;
                gears[i].setText(texts[i]);
                gears[i].Click += new EventHandler(MenuBriefing_Click);
            }
            // Box 4 (">", tag 1) gets the selected look at start, with a yellow border and
            // yellow-white text.
            gears[4].BorderColor = GAPIcolor.Yellow;
            gears[4].TextColor = GAPIcolor.YellowWhite;

            descriptor = new GapiTextBox(new Rectangle(40, 280, 160, 35));
            descriptor.Parent = this;
            descriptor.setText("^read up there^");

            Controls.Add(descriptor);
            Controls.Add(briefingBox);

            briefingBox.startScrolling();
        }

        #endregion Constructors

            #region Methods

        private void MenuBriefing_Click(object sender, EventArgs e)
        {
            // Tag holds a boxed int, so it must be unboxed to int before narrowing to sbyte.
            // Unboxing straight to sbyte would throw an InvalidCastException.
            briefingBox.Gear = (sbyte)(int)((GapiTextBox)sender).Tag;

            // All boxes are reset to the unselected look first, so only the clicked one stays
            // highlighted.
            for( int i = 0; i < gears.Length; i++ )
	        {
                gears[i].BorderColor = GAPIcolor.Black;
                gears[i].TextColor = GAPIcolor.Yellow;
	        }

            ((GapiTextBox)sender).TextColor = GAPIcolor.YellowWhite;
            ((GapiTextBox)sender).BorderColor = GAPIcolor.Yellow;
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            // Scrolling is stopped before the menu switch, so the box does not keep advancing once
            // the panel is gone.
            briefingBox.stopScrolling();
            poroba.setCurrentMenu(caller);
        }

        private void goOnButton_Click(object sender, EventArgs e)
        {
            briefingBox.stopScrolling();
            poroba.setCurrentMenu(nextMenu);
        }

        private void briefingBox_AllTextShown()
        {
            // The paintToScreen calls redraw each changed control immediately.
            descriptor.setText("That's all folks!");
            descriptor.paintToScreen();
            // goOnButton is only created when nextMenu is non-null, so the null test must come
            // first.
            if (nextMenu != null && !goOnButton.Enabled)
            {
                goOnButton.Enabled = true;
                goOnButton.paintToScreen();
            }
            if (caller != null && !backButton.Enabled)
            {
                backButton.Enabled = true;
                backButton.paintToScreen();
            }
        }
    }
    #endregion Methods
}
