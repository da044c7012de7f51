using System;
namespace JaltaTro
{
    /// <summary>
    /// all log entries need some universal members.
    /// </summary>
    public abstract class LogEntry
    {
        /// <summary>
        /// the newser entry
        /// </summary>
        protected LogEntry newerEntry;
        /// <summary>
        /// the older entry
        /// </summary>
        protected LogEntry olderEntry;
        /// <summary>
        /// the for which teams this entry should be displayed.
        /// </summary>
        protected bool[] visibilities = new bool[4];
        /// <summary>
        /// a image of the charakter that is affected by the action
        /// </summary>
        protected GAPIimage affectedPic;
        /// <summary>
        /// the name of the charakter that is affected by the action
        /// </summary>
        protected string affectedName;
        /// <summary>
        /// the team of the charakter that is affected by the action
        /// </summary>
        protected byte affectedTeam;
        /// <summary>
        /// allows to read the charakter image that was caught to this logger
        /// </summary>
        public GAPIimage AffectedPic
        {
            get
            {
                return affectedPic;
            }
            set
            {
                affectedPic = value;
            }
        }
        /// <summary>
        /// allows to read the name that was determined to this logging.
        /// </summary>
        public string AffectedName
        {
            get
            {
                return affectedName;
            }
            set
            {
                affectedName = value;
            }
        }
        /// <summary>
        /// stores the team of the charakter that is affected by the action
        /// </summary>
        public byte AffectedTeam
        {
            get
            {
                return affectedTeam;
            }
            set
            {
                // A value of 4 or more is silently ignored, leaving the previous team (0 by
                // default) in place.
                if (value >= (byte)4)
                {
                    return;
                }
                affectedTeam = value;
            }
        }
        /// <summary>
        /// marks that entry to be displayed for the given team.
        /// </summary>
        /// <param name="team">team to write the visibility for</param>
        public void setVisible(byte team)
        {
            // Team numbers above 3 are ignored, matching the four slots in visibilities.
            if (team > 3)
            {
                return;
            }
            visibilities[team] = true;
        }
        /// <summary>
        /// allows to determine if the given team can see that log entry
        /// </summary>
        /// <param name="team">the team to determine visibility of</param>
        /// <returns>true if the team can see that event</returns>
        public bool getVisible(byte team)
        {
            // Out-of-range teams are treated as not seeing the entry, instead of throwing.
            if (team > 3)
            {
                return false;
            }
            return visibilities[team];
        }
        /// <summary>
        /// since all log entries use the screen space different, we need a method to compute (if necessary) and return the logging output that is 
        /// presented when construching the logger entries.
        /// </summary>
        /// <param name="width">the width in pixels the log could have</param>
        /// <returns>the pre-constructed rich text message for display on the logging area of the graphics device</returns>
        public abstract GAPIrichText getLogDescription(int width);
        /// <summary>
        /// each log entry should have an summary string content for the action. You can retun different strings dependent if 
        /// it was a presentation or hit. The background color will be determined by the color of the kind of message.
        /// </summary>
        /// <returns>a short string for the target field</returns>
        public virtual String getSummary()
        {
            return "";
        }
        /// <summary>
        /// allows to set the background color for a short information string on the graphic device. If nothing found just return white!
        /// </summary>
        /// <returns>the color of the summary</returns>
        public virtual GAPIcolor getSummaryColor()
        {
            return GAPIcolor.White;
        }
        /// <summary>
        /// returns the newer log entry
        /// </summary>
        public LogEntry getNewerEntry()
        {
            return newerEntry;
        }
        /// <summary>
        /// returns the older log entry
        /// </summary>
        public LogEntry getOlderEntry()
        {
            return olderEntry;
        }
        /// <summary>
        /// sets the newer log entry
        /// </summary>
        public void setNewerEntry(LogEntry nuNewer)
        {
            this.newerEntry = nuNewer;
        }
        /// <summary>
        /// sets the older log entry
        /// </summary>
        public void setOlderEntry(LogEntry nuOlder)
        {
            this.olderEntry = nuOlder;
        }
        /// <summary>
        /// allows to write an temporary effect into a builder for a LogEntry
        /// </summary>
        /// <param name="b">the RichTextBuilder to be used</param>
        /// <param name="teRep">the temporary effect reporter</param>
        protected void writeTempEffectReporter(RichTextBuilder b, TemporaryEffectReporter teRep)
        {
            b.changeColor(GAPIcolor.White);
            b.appendText(teRep.executedTempEffect.Name + ": \n ");
            if (teRep.hpChange != 0 || teRep.spChange != 0)
            {
                b.appendText("- effect: ");
                if (teRep.hpChange >= 0)
                {
                    b.changeColor(GAPIcolor.Green);
                }
                else
                {
                    b.changeColor(GAPIcolor.Red);
                }
                b.appendText(teRep.hpChange + " hp");
                if (teRep.spChange >= 0)
                {
                    b.changeColor(GAPIcolor.Green);
                }
                else
                {
                    b.changeColor(GAPIcolor.Red);
                }
                b.appendText(" , " + teRep.spChange + " sp");
            }
            b.changeColor(GAPIcolor.White);
            // restRounds is written as is, so a value of 0 reads "0 more turns active".
            b.appendText("\n - " + teRep.restRounds + " more turns active\n\n");
        }
    }
}
