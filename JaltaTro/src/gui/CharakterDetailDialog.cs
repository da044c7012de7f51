/*
 * Shows one character's details in a fixed-size dialog: the name in its team colour, hp/sp/ap
 * counters, four tab labels and a read-only text box. prepareForDisplay must be called before the
 * dialog is used; it stores the character, fills the labels and loads the character stats into the
 * text box. Each tab click renders a different ArrayList of string arrays into that box through
 * setStats. A yellow fore colour marks the selected tab and is the only record of which tab is
 * active. The ok button closes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JaltaTro.gapiControls;

namespace JaltaTro.gui
{
    public class CharakterDetailDialog : Form, IRepaintable
    {
        #region GUI
        private Label charName;

        private Label hpValue;
        private Label spValue;
        private Label apValue;

        private Label charakterTab;
        private Label action1Tab;
        private Label action2Tab;
        private Label teTab;

        private System.Windows.Forms.RichTextBox statsBox;

        private Button btnResume;
        #endregion // GUI

        /// <summary>
        /// Static and shared by every instance; the constructor derives the child layout from its
        /// width (200) and height (260).
        /// </summary>
        private static Rectangle bounds = new Rectangle(20, 30, 200, 260);

        public CharakterDetailDialog()
        {
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Bounds = bounds;
            this.Location = new Point(0, 0);
            this.BackColor = Color.DarkBlue;

            charName = new Label();
            // Starts 31 pixels in and is 200-2-60 = 138 wide.
            charName.Bounds = new Rectangle(31, 1, bounds.Width-2-60, 30);
            charName.Text = "--";
            charName.Parent = this;

            // (200-2)/3 = 66, so the hp, sp and ap labels start at x 1, 67 and 133 and are each 66
            // wide.
            int sectionWidth = (bounds.Width - 2) / 3;

            hpValue = new Label();
            hpValue.Bounds = new Rectangle(1, 32, sectionWidth, 12);
            hpValue.Text = "-/- hp";
            hpValue.ForeColor = Color.Red;
            hpValue.Parent = this;

            spValue = new Label();
            spValue.Bounds = new Rectangle(1 + sectionWidth, 32, sectionWidth, 12);
            spValue.Text = "-/- sp";
            spValue.ForeColor = Color.Gold;
            spValue.Parent = this;

            apValue = new Label();
            apValue.Bounds = new Rectangle(1 + 2 * sectionWidth, 32, sectionWidth, 12);
            apValue.Text = "-/- ap";
            apValue.ForeColor = Color.Blue;
            apValue.Parent = this;

            charakterTab = new Label();
            // The four 24x24 tabs sit 58 pixels apart at x 1, 59, 117 and 175; only this one
            // starts yellow, which marks it as selected.
            charakterTab.Bounds = new Rectangle(1, 50, 24, 24);
            charakterTab.BorderStyle = BorderStyle.FixedSingle;
            charakterTab.ForeColor = Color.Yellow;
            charakterTab.Text = "char";
            charakterTab.Parent = this;
            charakterTab.Click += new EventHandler(charakterTag_Click);

            action1Tab = new Label();
            action1Tab.Bounds = new Rectangle(59, 50, 24, 24);
            action1Tab.BorderStyle = BorderStyle.FixedSingle;
            action1Tab.ForeColor = Color.Black;
            action1Tab.Text = "ac1";
            action1Tab.Parent = this;
            action1Tab.Click += new EventHandler(action1Tag_Click);

            action2Tab = new Label();
            action2Tab.Bounds = new Rectangle(117, 50, 24, 24);
            action2Tab.BorderStyle = BorderStyle.FixedSingle;
            action2Tab.ForeColor = Color.Black;
            action2Tab.Text = "ac2";
            action2Tab.Parent = this;
            action2Tab.Click += new EventHandler(action2Tag_Click);

            teTab = new Label();
            teTab.Bounds = new Rectangle(175, 50, 24, 24);
            teTab.Text = "te";
            teTab.BorderStyle = BorderStyle.FixedSingle;
            teTab.ForeColor = Color.Black;
            teTab.Parent = this;
            teTab.Click += new EventHandler(teTag_Click);

            statsBox = new System.Windows.Forms.RichTextBox();
            // Fills y 74 to 238, between the tab row and the ok button.
            statsBox.Bounds = new Rectangle(1, 74, bounds.Width-2, 164);
            statsBox.BorderStyle = BorderStyle.FixedSingle;
            statsBox.ReadOnly = true;
            statsBox.Multiline = true;
            statsBox.Parent = this;

            btnResume = new Button();
            // Placed from the bottom of the bounds: 260-19 = 241, 18 high.
            btnResume.Bounds = new Rectangle(1, bounds.Height-19, bounds.Width-2, 18);
            btnResume.Text = "ok";
            btnResume.Parent = this;
            btnResume.Click += new EventHandler(btnResume_Click);
        }

        #region public API
        /// <summary>
        /// Null until prepareForDisplay runs; the tab handlers read it whenever their tab is not
        /// already selected.
        /// </summary>
        private Charakter activeChar;
        private byte activeTeam;
        public void prepareForDisplay(Charakter nuActiveChar, byte nuActiveTeam)
        {
            this.activeChar = nuActiveChar;
            this.activeTeam = nuActiveTeam;

            charName.Text = activeChar.Name;
            // The colour index comes from the character's own Team, not from the nuActiveTeam
            // argument.
            charName.ForeColor = GAPIcolor.getDesktopColorCol(Constants.TEAM_COLORS[activeChar.Team].Color);

            hpValue.Text = "" + activeChar.HP + "/" + activeChar.MaxHP + " hp";
            spValue.Text = "" + activeChar.SP + "/" + activeChar.MaxSP + " sp";
            apValue.Text = "" + activeChar.ActionPoints + "/" + activeChar.MaxAP + " ap";

            // Needs the character to have actions at index 0 and 1, each with a projectile whose
            // bitmap becomes the tab image.
            charakterTab.Image = nuActiveChar.getDetailPic().getBitmap();
            action1Tab.Image = nuActiveChar.getAction(0).getProjectile().getBitmap();
            action2Tab.Image = nuActiveChar.getAction(1).getProjectile().getBitmap();
            setStats(activeChar.getCommentedStats());

            // Resets the selection to the character tab so it matches the stats just loaded by
            // setStats, even when an earlier showing ended on another tab.
            charakterTab.ForeColor = Color.Yellow;
            action1Tab.ForeColor = Color.Black;
            action2Tab.ForeColor = Color.Black;
            teTab.ForeColor = Color.Black;
        }

        /// <summary>
        /// Each element must be a string[], or the cast throws. Empty arrays add nothing, one part
        /// becomes its own line, and two or more parts print only the first two joined by two
        /// spaces. For example {"HP","12"} gives "HP  12\n".
        /// </summary>
        private void setStats(ArrayList commentedStats)
        {
            string text = "";
            for (int r = 0; r < commentedStats.Count; r++)
            {
                string[] statParts = (string[])commentedStats[r];
                if (statParts.Length > 0)
                {
                    if (statParts.Length == 1)
                    {
                        text += statParts[0] + "\n";
                    }
                    else if (statParts.Length >= 2)
                    {
                        text += statParts[0] + "  " + statParts[1] + "\n";
                    }
                }
            }
            // Replaces the whole box content rather than appending to it.
            statsBox.Text = text;
        }

        #endregion // public API

        #region IRepaintable Members

        /// <summary>
        /// The Form paints itself, so it reports being static, offers no background and ignores
        /// repaint requests.
        /// </summary>
        public bool isStatic()
        {
            return true;
        }

        public GAPIimage getBackgroundFor(Rectangle rect)
        {
            return null;
        }

        public void repaint(Rectangle rect)
        {
        }

        #endregion // IRepaintable Members

        #region events
        private void btnResume_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void charakterTag_Click(object sender, EventArgs e)
        {
            // Clicking the tab that is already selected returns early, so the text is not rebuilt.
            if (charakterTab.ForeColor == Color.Yellow) { return; }

            charakterTab.ForeColor = Color.Yellow;
            action1Tab.ForeColor = Color.Black;
            action2Tab.ForeColor = Color.Black;
            teTab.ForeColor = Color.Black;
            // Invalidate makes all four tabs redraw with their new colours.
            charakterTab.Invalidate();
            action1Tab.Invalidate();
            action2Tab.Invalidate();
            teTab.Invalidate();
            setStats(activeChar.getCommentedStats());
            statsBox.Invalidate();
        }

        private void action1Tag_Click(object sender, EventArgs e)
        {
            if (action1Tab.ForeColor == Color.Yellow) { return; }

            charakterTab.ForeColor = Color.Black;
            action1Tab.ForeColor = Color.Yellow;
            action2Tab.ForeColor = Color.Black;
            teTab.ForeColor = Color.Black;
            charakterTab.Invalidate();
            action1Tab.Invalidate();
            action2Tab.Invalidate();
            teTab.Invalidate();
            // Action tab 1 shows action 0 and action tab 2 shows action 1.
            setStats(activeChar.getAction(0).getFullDescription());
            statsBox.Invalidate();
        }

        private void action2Tag_Click(object sender, EventArgs e)
        {
            if (action2Tab.ForeColor == Color.Yellow) { return; }

            charakterTab.ForeColor = Color.Black;
            action1Tab.ForeColor = Color.Black;
            action2Tab.ForeColor = Color.Yellow;
            teTab.ForeColor = Color.Black;
            charakterTab.Invalidate();
            action1Tab.Invalidate();
            action2Tab.Invalidate();
            teTab.Invalidate();
            setStats(activeChar.getAction(1).getFullDescription());
            statsBox.Invalidate();
        }

        private void teTag_Click(object sender, EventArgs e)
        {
            if (teTab.ForeColor == Color.Yellow) { return; }

            charakterTab.ForeColor = Color.Black;
            action1Tab.ForeColor = Color.Black;
            action2Tab.ForeColor = Color.Black;
            teTab.ForeColor = Color.Yellow;
            charakterTab.Invalidate();
            action1Tab.Invalidate();
            action2Tab.Invalidate();
            teTab.Invalidate();
            ArrayList tempEffects = activeChar.getLinkedTempEffects();
            // Builds one combined list from every linked temporary effect so a single setStats
            // call can render it.
            ArrayList descr = new ArrayList();
            // Three empty parts fall into the two-or-more case of setStats and print as a line of
            // two spaces.
            string[] empty = {"", "", ""};
            string[] divider = {"-----------------", "", ""};
            // A single part makes setStats print this message on its own line.
            string[] none = {"There are currently no temporary effects influencing this character!" };
            if (tempEffects.Count <= 0)
            {
                descr.Add(none);
            }
            else
            {
                // The first effect gets no leading separator; every later one is preceded by a
                // blank row, the divider and another blank row. With two effects that gives
                // stats1, blank, divider, blank, stats2.
                descr.AddRange(((TemporaryEffect) tempEffects[0]).getCommentedStats());
                for (int r = 1; r < tempEffects.Count;r++ )
                {
                    descr.Add(empty);
                    descr.Add(divider);
                    descr.Add(empty);
                    descr.AddRange(((TemporaryEffect)tempEffects[r]).getCommentedStats());
                }
            }
            setStats(descr);
            statsBox.Invalidate();
        }
        #endregion // events

    }
}
