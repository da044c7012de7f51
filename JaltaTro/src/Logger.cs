using System;
using System.Collections;
namespace JaltaTro
{
	/// <summary>
	/// the logger contains log-entries, that are read to build a logging screen.
    /// </summary>
    public class Logger
    {
		private Map map;
        /// <summary>
        /// the current oldest log entry
        /// </summary>
        private LogEntry oldestEntry;
        /// <summary>
        /// the current newest log entry.
        /// </summary>
        private LogEntry newestEntry;
        /// <summary>
        /// the number of log entries
        /// </summary>
		private int entriesCount;
        /// <summary>
        /// creates a logger
        /// </summary>
        /// <param name="map">the map instance. can be null, but then no charakter names can be determined</param>
        public Logger(Map map)
        {
            this.map = map;
            oldestEntry = null;
            newestEntry = null;
            entriesCount = 0;
        }
        /// <summary>
        /// writes entries for the start of a round relative to the order of the charakter
        /// </summary>
        /// <param name="reporter">the report of the curent charakter</param>
        public void addEntries(StartRoundReporter reporter)
        {
            // A round start always yields exactly one entry, whatever happened in that round.
            add(new StartLogEntry(reporter, map));
        }
        /// <summary>
        /// writes entries for the death of one charakter
        /// </summary>
        /// <param name="deadCharakter">the just passed away charakter</param>
        public void addEntries(Charakter deadCharakter)
        {
            // One entry per death; visibility is taken from the dead charakter's position at the
            // time of the call, so this must run before the charakter is removed from the map.
            add(new DeadLogEntry(deadCharakter, map));
        }
        /// <summary>
        /// writes entries based on what happens in the action in the reporter
        /// </summary>
        /// <param name="reporter">gives all info for writing the log</param>
        public void addEntries(ActionResultReporter reporter)
        {
            // One entry is built per hit field, but only fields that still hold a charakter
            // produce an entry; empty fields are skipped silently. hitFields, hitType and all the
            // other reporter arrays are read with the same index i, so they must be at least as
            // long as hitFields.
            for (int i = 0; i < reporter.hitFields.Length; i++)
            {
                ActionLogEntry entry = new ActionLogEntry();
                // map is dereferenced here, so despite the constructor allowing null, action
                // entries need a map.
                Charakter ch = map.getCharakterAt(reporter.hitFields[i]);
                if (ch != null)
                {
                    entry.AffectedName = ch.Name;
                    entry.AffectedPic = ch.getDetailPic();
                    entry.AffectedTeam = ch.Team;
                    entry.actionProjectile = (reporter.executedAction.getProjectile());
                    entry.actionName = reporter.executedAction.getName();
                    entry.hitType = reporter.hitType[i];
                    // The cast to ushort keeps only the low 16 bits, so negative or very large
                    // points show as wrapped numbers in the log.
                    entry.attackPoints = (ushort)reporter.attackPoints[i];
                    entry.evasion = (ushort)reporter.evasionPoints[i];
                    // The reporter's arrays are stored by reference, not copied; later changes to
                    // them by the reporter show up in the log text.
                    entry.damages = reporter.damage[i];
                    entry.attacks = reporter.attack[i];
                    entry.defencies = reporter.defence[i];
                    entry.hpHeal = reporter.hpHealing[i];
                    entry.spHeal = reporter.spHealing[i];
                    entry.tempEffectReporter = reporter.tempEffect[i];
                    // Teams are numbered 0 to 3; each team that sees the hit field gets to see
                    // this entry.
                    for (byte u = 0; u < 4; u++)
                    {
                        if (map.getSeen(reporter.hitFields[i], u))
                        {
                            entry.setVisible(u);
                        }
                    }
                    // ch is reused here for the source; the target charakter is no longer needed
                    // past this point.
                    ch = map.getCharakterAt(reporter.source);
                    MapEvent me = map.getMapEvent(reporter.source);
                    // The source can be a charakter, a map event or both on the same field. With
                    // both present, the charakter is named only if the executed action is one of
                    // its first two actions; otherwise the map event is treated as the actor.
                    if (ch != null && me == null)
                    {
                        entry.sourcePic = ch.getDetailPic();
                        entry.sourceName = ch.Name;
                        entry.sourceTeam = (sbyte)ch.Team;
                    }
                    else if (ch == null && me != null)
                    {
                        entry.sourcePic = me.Image;
                        entry.sourceName = "map-event";
                    }
                    else if (ch != null && me != null)
                    {
                        if (reporter.executedAction == ch.getAction(0) ||
                            reporter.executedAction == ch.getAction(1))
                        {
                            entry.sourcePic = ch.getDetailPic();
                            entry.sourceName = ch.Name;
                            entry.sourceTeam = (sbyte)ch.Team;
                        }
                        else
                        {
                            entry.sourcePic = me.Image;
                            entry.sourceName = "map-event";
                        }
                    }
                    else
                    {
                        // With neither a charakter nor an event at the source, sourcePic stays
                        // null, and getLogDescription then leaves out the attacker line entirely.
                        entry.sourcePic = null;
                        entry.sourceName = null;
                    }
                    add(entry);
                }
            }
        }

        /**
         * returns a list of all logentries that are visible for the given team.
         * the entries are iterated from newest to oldest.
         */
        public LogEntry[] getEntries(int count, byte activeTeam)
        {
            // The count parameter is never used: every visible entry is returned, newest first,
            // not just the first count of them. The 30 is only the starting capacity.
            ArrayList listing = new ArrayList(30);
            LogEntry cur = newestEntry;
            // Walks exactly entriesCount links from the newest entry, which relies on entriesCount
            // matching the length of the olderEntry chain.
            for (int i = 0; i < entriesCount; i++)
            {
                // A team above 3 sees nothing, because getVisible returns false for it.
                if (cur.getVisible(activeTeam))
                {
                    listing.Add(cur);
                }
                cur = cur.getOlderEntry();
            }
            LogEntry[] ret = new LogEntry[listing.Count];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = (LogEntry) listing[i];
            }
            return ret;
        }
        /// <summary>
        /// adds a new entry
        /// </summary>
        /// <param name="toAdd">the new entry</param>
        private void add(LogEntry toAdd)
        {
            // An empty list is recognised by newestEntry alone; oldestEntry and entriesCount are
            // set together with it.
            if (newestEntry == null)
            {
                newestEntry = toAdd;
                oldestEntry = toAdd;
                entriesCount = 1;
            }
            else
            {
                // New entries are linked in as the newest, on both sides of the link.
                newestEntry.setNewerEntry(toAdd);
                toAdd.setOlderEntry(newestEntry);
                newestEntry = toAdd;
                entriesCount ++;
                // The oldest entry is dropped as soon as the count reaches LOGGER_BUFFER_SIZE, so
                // at most LOGGER_BUFFER_SIZE - 1 entries are kept. For example, with a size of 30,
                // adding the 30th entry drops the oldest one and leaves 29.
                if (entriesCount >= Constants.LOGGER_BUFFER_SIZE)
                {
                    oldestEntry = oldestEntry.getNewerEntry();
                    // Cutting the back link lets the dropped entry be collected; the dropped entry
                    // still holds its own newer link.
                    oldestEntry.setOlderEntry(null);
                    entriesCount --;
                }
            }
        }
        /// <summary>
        /// a log entry that tells about the death of a charakter.
        /// </summary>
        protected class DeadLogEntry : LogEntry
        {
            /// <summary>
            /// the just passed away charakter
            /// </summary>
            private Charakter theDeadOne;
            /// <summary>
            /// constructs a death log message
            /// </summary>
            /// <param name="freshlyPassedAway">the just passed away charakter</param>
            /// <param name="map">the map used to determine the visibility</param>
            public DeadLogEntry(Charakter freshlyPassedAway, Map map)
            {
                theDeadOne = freshlyPassedAway;
                affectedName = theDeadOne.Name;
                affectedPic = theDeadOne.getDetailPic();
                // Assigns the field directly, bypassing the AffectedTeam range check; a team of 4
                // or more would make TEAM_COLORS lookups fail.
                affectedTeam = theDeadOne.Team;
                // Visibility comes from the dead charakter's position as it is at construction
                // time.
                for (byte u = 0; u < 4; u++)
                {
                    if (map.getSeen(theDeadOne.getPosition(), u))
                    {
                        setVisible(u);
                    }
                }
            }
            public override String getSummary()
            {
                return "X_X";
            }
            public override GAPIcolor getSummaryColor()
            {
                // affectedTeam indexes TEAM_COLORS without a bounds check here.
                return Constants.TEAM_COLORS[affectedTeam];
            }
            public override GAPIrichText getLogDescription(int width)
            {
                RichTextBuilder builder = new RichTextBuilder(GAPIcolor.White, SkinLoader.getFont(enmSkinFont.mediumFont));
                builder.appendText(affectedName + " has suffered a horrible horroble death!");
                return builder.getRichText(width);
            }
        }
			/// <summary>
			/// a log entry that contains short information about effects that occure at round start
			/// </summary>
			protected class StartLogEntry : LogEntry
            {
                /// <summary>
                /// the wrapped start round reporter, that knows what happend at round start
                /// </summary>
                private StartRoundReporter reporter;
                /// <summary>
                /// constructs a start log message
                /// </summary>
                /// <param name="rep">the StartRoundReporter being wrapped</param>
                /// <param name="map">the map used to determine the visibility</param>
                public StartLogEntry(StartRoundReporter rep, Map map)
                {
                    reporter = rep;
                    affectedPic = rep.roundStarter.getDetailPic();
                    affectedName = rep.roundStarter.Name;
                    // As with death entries, the team is assigned without the 0..3 check that the
                    // AffectedTeam setter applies.
                    affectedTeam = rep.roundStarter.Team;
                    for (byte u = 0; u < 4; u++)
                    {
                        if (map.getSeen(rep.roundStarter.getPosition(), u))
                        {
                            setVisible(u);
                        }
                    }
                }
                public override String getSummary()
                {
                    return "-----";
                }
                public override GAPIcolor getSummaryColor()
                {
                    return Constants.TEAM_COLORS[affectedTeam];
                }
                public override GAPIrichText getLogDescription(int width)
                {
                    RichTextBuilder builder = new RichTextBuilder(GAPIcolor.White, SkinLoader.getFont(enmSkinFont.mediumFont));
                    builder.appendText(affectedName + " has started his turn:\nregenerated: ");
                    // Zero counts as a gain and is drawn in green; only negative regeneration is
                    // red.
                    if (reporter.regeneratedHP >= 0)
                    {
                        builder.changeColor(GAPIcolor.Green);
                    }
                    else
                    {
                        builder.changeColor(GAPIcolor.Red);
                    }
                    builder.appendText(reporter.regeneratedHP + " hp, ");
                    if (reporter.regeneratedSP >= 0)
                    {
                        builder.changeColor(GAPIcolor.Green);
                    }
                    else
                    {
                        builder.changeColor(GAPIcolor.Red);
                    }
                    builder.appendText(reporter.regeneratedSP + " sp\n\n");
                    // The smaller font, once switched to, stays in effect for the rest of the
                    // description.
                    if (reporter.temporaryEffexReporter.Count > 0)
                    {
                        builder.changeFont(SkinLoader.getFont(enmSkinFont.smallFont));
                        builder.changeColor(GAPIcolor.White);
                        builder.appendText("temporary effects:\n\n");
                        for (int i = 0; i < reporter.temporaryEffexReporter.Count; i++)
                        {
                            // The items in temporaryEffexReporter are cast, so the collection must
                            // hold only TemporaryEffectReporter objects.
                            writeTempEffectReporter(builder, (TemporaryEffectReporter) reporter.temporaryEffexReporter[i]);
                        }
                    }
                    return builder.getRichText(width);
                }
            }
            /// <summary>
            /// a log entry that contains short information about the effect of an action on one target
            /// </summary>
            protected class ActionLogEntry : LogEntry
            {
                /// <summary>
                /// the action image
                /// </summary>
                public GAPIimage actionProjectile;
                /// <summary>
                /// the action name
                /// </summary>
                public string actionName;
                /// <summary>
                /// the image of the acting charakter
                /// </summary>
                public GAPIimage sourcePic;
                /// <summary>
                /// the name of the acting charakter
                /// </summary>
                public string sourceName;
                /// <summary>
                /// info about what kind of hit hat just happened.
                /// </summary>
                public HitType hitType;
                /// <summary>
                /// the attacked power
                /// </summary>
                public ushort attackPoints;
                /// <summary>
                /// the evasion of the victim
                /// </summary>
                public ushort evasion;
                /// <summary>
                /// the damage array for each attack type
                /// </summary>
                public int[] damages;
                /// <summary>
                /// the attack array for each attack type
                /// </summary>
                public int[] attacks;
                /// <summary>
                /// the defence array for each attack type
                /// </summary>
                public int[] defencies;
                /// <summary>
                /// hp healing
                /// </summary>
                public int hpHeal;
                /// <summary>
                /// sp healing
                /// </summary>
                public int spHeal;
                /// <summary>
                /// the temporary effect reporter. might be null!
                /// </summary>
                public TemporaryEffectReporter tempEffectReporter;
                /// <summary>
                /// the summary is cumulated only once.
                /// </summary>
                private bool summaryComputed;
                /// <summary>
                /// the cumulated hp change that occured. will be negative if hp were lost
                /// </summary>
                private int summary;
                /// <summary>
                /// the sources team. set to minus 1 if unknown!
                /// </summary>
                public sbyte sourceTeam = -1;
                /// <summary>
                /// constructs an empty action log entry
                /// </summary>
                public ActionLogEntry()
                {
                    // A default four-slot damage array, one slot per attack type; addEntries
                    // overwrites it with the reporter's array, which may be null.
                    damages = new int[4];
                }
                public override String getSummary()
                {
                    // Misses and invalid targets are reported without a number, so no hp sum is
                    // computed for them.
                    if (hitType == HitType.MISSED)
                    {
                        return "missed";
                    }
                    else if (hitType == HitType.NO_ENEMIES || hitType == HitType.NO_TEAMMATES)
                    {
                        return "no target";
                    }
                    // The sum is cached the first time it is computed, so changing damages, hpHeal
                    // or tempEffectReporter after that has no effect on the summary.
                    computeSummary();
                    // Only the size of the change is shown; its sign is carried by the colour. For
                    // example, 3 healed and 10 damage shows "7 hp" in red.
                    return Math.Abs(summary) + " hp";
                }
                public override GAPIcolor getSummaryColor()
                {
                    if (hitType == HitType.MISSED)
                    {
                        return GAPIcolor.Yellow;
                    }
                    else if (hitType == HitType.NO_ENEMIES || hitType == HitType.NO_TEAMMATES)
                    {
                        return GAPIcolor.LightViolet;
                    }
                    computeSummary();
                    // A net change of exactly zero, such as equal damage and healing, is shown in
                    // white.
                    if (summary < 0)
                    {
                        return GAPIcolor.Red;
                    }
                    else if (summary > 0)
                    {
                        return GAPIcolor.Green;
                    }
                    else
                    {
                        return GAPIcolor.White;
                    }
                }
                /// <summary>
                /// summarizes the damage/ healing of the action and its temporary effect in an int. If it is below 0 representation
                /// will be the loosed hp, else the won ones
                /// </summary>
                private void computeSummary()
                {
                    if (!summaryComputed)
                    {
                        // Net hp change = hpHeal - (sum of the four damages) + temporary effect
                        // hpChange. For example, hpHeal 5, damages {3,0,4,0} and a temporary
                        // effect of -2 gives 5 - 7 - 2 = -4.
                        summary = 0;
                        summary += hpHeal;
                        if (damages != null)
                        {
                            // Assumes damages holds at least four entries, one per attack type.
                            for (int i = 0; i < 4; i++)
                            {
                                summary -= damages[i];
                            }
                        }
                        if (tempEffectReporter != null)
                        {
                            summary += tempEffectReporter.hpChange;
                        }
                        summaryComputed = true;
                    }
                }
                public override GAPIrichText getLogDescription(int width)
                {
                    RichTextBuilder builder = new RichTextBuilder(GAPIcolor.White, SkinLoader.getFont(enmSkinFont.mediumFont));
                    if (sourcePic != null)
                    {
                        builder.appendText("attacker: ");
                        // A map-event source keeps sourceTeam at -1 and is written in the current
                        // colour.
                        if (sourceTeam >= 0)
                        {
                            builder.changeColor(Constants.TEAM_COLORS[sourceTeam]);
                        }
                        builder.appendText(" " + sourceName);
                        builder.changeColor(GAPIcolor.White);
                    }
                    builder.appendText("\naction:  ");
                    builder.appendText(" " + actionName + "\ntarget:  ");
                    // affectedTeam must be 0..3, or this TEAM_COLORS lookup throws.
                    builder.changeColor(Constants.TEAM_COLORS[affectedTeam]);
                    builder.appendText(affectedName);
                    builder.changeColor(GAPIcolor.Yellow);
                    if (hitType == HitType.MISSED)
                    {
                        builder.appendText("\n  MISSED (" + attackPoints + "|" + evasion + ")");
                    }
                    else if (hitType == HitType.NO_TEAMMATES)
                    {
                        builder.appendText("\n  This action does not affect teammates!");
                    }
                    else if (hitType == HitType.NO_ENEMIES)
                    {
                        builder.appendText("\n  This action does not affect enemies!");
                    }
                    else
                    {
                        // Any hit type other than the three handled above and NORMAL_HIT is
                        // labelled critical.
                        if (hitType == HitType.NORMAL_HIT)
                        {
                            builder.appendText("\n normal hit ");
                        }
                        else
                        {
                            builder.appendText("\n CRITICAL hit ");
                        }
                        builder.appendText("(" + attackPoints + " | " + evasion + ")");
                        // When damages is present, attacks and defencies are read with the same
                        // indices and must hold four entries too.
                        if (damages != null)
                        {
                            builder.changeColor(GAPIcolor.White);
                            builder.appendText("\ndamage:\n");
                            builder.changeColor(GAPIcolor.Red);
                            int sum = 0;
                            for (int i = 0; i < 4; i++)
                            {
                                sum += damages[i];
                            }
                            builder.appendText(" " + sum + " = ");
                            for (int i = 0; i < 4; i++)
                            {
                                builder.changeColor(Constants.ATTACK_TYPE_COLORS[i]);
                                // A defence of Int32.MaxValue is written as "@" in place of a
                                // number.
                                if (defencies[i] >= Int32.MaxValue)
                                {
                                    builder.appendText(damages[i] + " (" + attacks[i] + "|@)");
                                }
                                else
                                {
                                    builder.appendText(damages[i] + " (" + attacks[i] + "|" + defencies[i] + ")");
                                }
                                // Writes " + " between the four terms but not after the last one.
                                if (i < 3)
                                {
                                    builder.appendText(" + ");
                                }
                            }
                        }
                        if (hpHeal != 0 || spHeal != 0)
                        {
                            builder.changeColor(GAPIcolor.Green);
                            builder.appendText("\n" + hpHeal + " hp, " + spHeal + "sp healed");
                        }
                        if (tempEffectReporter != null)
                        {
                            builder.appendText("\n");
                            writeTempEffectReporter(builder, tempEffectReporter);
                        }
                    }
                    return builder.getRichText(width);
               }
            }
        }
	}
