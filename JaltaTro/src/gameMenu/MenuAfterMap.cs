/*
 * Shows the end-of-map statistics screen and sends the player onward depending on whether the
 * player's team won. The constructor builds four team tabs above a shared results box. Clicking a
 * tab moves the highlight to it and rebuilds the box text from that team's MapReporter counters.
 * The two arrow buttons change meaning with the win flag: after a win they replay the map or
 * advance, and after a loss they open the running-game menu or replay. Replaying and advancing
 * both reopen the campaign file, skip maps up to the wanted one and hand the positioned reader to
 * MenuLoadMap.
 */
using System;
using System.Collections;
using System.IO;
using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
	public class MenuAfterMap : BackgroundPanel
	{
		protected PictureButton backButton = null;
		protected PictureButton goOnButton = null;
		protected GapiTextBox[] tabButtons = null;
		protected GapiTextBox results = null;
		/// <summary>
		/// Background blend for tabs whose team is not being shown; selected is the blend for the
		/// one tab whose results are in the box.
		/// </summary>
		protected BlendFunction unselected = null;
		protected BlendFunction selected = null;
		protected MapReporter reporter;
		/// <summary>
		/// True when the reporter's winning team equals the campaign's player team. It is set once
		/// in the constructor and read by both arrow handlers.
		/// </summary>
		protected bool won;

		public MenuAfterMap(PoRoBa parent, MapReporter reporter) : base()
		{
			image = (GAPIimage)RessourceManager.getRessource("Image:menuBackground");
			poroba = parent;
            Bounds = new System.Drawing.Rectangle(0, 0, 240, 320);

			this.reporter = reporter;
			this.won = reporter.winnerTeam == poroba.getCampaign().PlayerTeam;
		
			backButton = new PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft"),
				(GAPIimage)RessourceManager.getRessource("Image:arrowLeft_pressed"),
				new System.Drawing.Rectangle(0,280,35,35),this);
			backButton.setText("");
			// The description must match what backButton_Click does for the same won value: replay
			// after a win, main menu after a loss.
			if(won) backButton.setDescription("Play this map again");
			else backButton.setDescription("Go to main-menu");
			backButton.Click += new EventHandler(backButton_Click);
		
			goOnButton = new PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight"),
				(GAPIimage)RessourceManager.getRessource("Image:arrowRight_pressed"),
				new System.Drawing.Rectangle(205,280,35,35),this);
			goOnButton.setText("");
			if(won) goOnButton.setDescription("OK, go on to next map");
			else goOnButton.setDescription("Play this map again");
			goOnButton.Click += new EventHandler(goOnButton_Click);

			this.unselected = BlendFunctions.AND;
			this.selected = BlendFunctions.solid;

			this.tabButtons = new GapiTextBox[4];
			for(int i = 0; i < 4; i++)
			{
                // Tabs sit side by side from x = 10, each 55 wide, so they start at 10, 65, 120
                // and 175 and end at 230.
                this.tabButtons[i] = new GapiTextBox(new System.Drawing.Rectangle(10 + i * 55, 10, 55, 20));
				this.tabButtons[i].Parent = this;
				this.tabButtons[i].setText("enemy " + i);
				this.tabButtons[i].BorderColor = GAPIcolor.Yellow;
				this.tabButtons[i].TextColor = GAPIcolor.White;
				this.tabButtons[i].TextBlendFunction = BlendFunctions.solid;
				// Each tab is coloured from Constants.TEAM_COLORS by team index, so that array
				// needs at least four entries.
				this.tabButtons[i].BackColor = Constants.TEAM_COLORS[i];
				this.tabButtons[i].BackBlendFunction = unselected;
				// The boxed index is the team number that MenuAfterMap_Click unboxes on a click.
				this.tabButtons[i].Tag = (object)i;

				this.tabButtons[i].Click += new EventHandler(MenuAfterMap_Click);
			}

			// Tab 0 starts out selected with a border and the solid blend, while the results box
			// starts with the player team's figures.
			this.tabButtons[0].setText("you");
			this.tabButtons[0].HasBorder = true;
			this.tabButtons[0].TextBlendFunction = BlendFunctions.solid;
			this.tabButtons[0].BackBlendFunction = selected;
			this.tabButtons[0].Click += new EventHandler(MenuAfterMap_Click);

            this.results = new GapiTextBox(new System.Drawing.Rectangle(10, 30, 220, 240));
			this.results.Parent = this;
			this.results.DrawTextCentered = false;
			this.results.setText(makeResultText(poroba.getCampaign().PlayerTeam));

			//Infopanel for Buttons
			descriptor = new GapiTextBox(new System.Drawing.Rectangle(40,280,160,35));
			descriptor.Parent = this;
			if(won) descriptor.setText("Well done!");
			else descriptor.setText("Better luck next time!");
			
			//all controls have now been initialised, so add them to the form.
			Controls.Add(backButton);
			Controls.Add(goOnButton);
			Controls.Add(descriptor);
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			if(won) playAgain();
			else poroba.setCurrentMenu(new MenuRunningMain(poroba,this));
		}
		
		private void goOnButton_Click(object sender, EventArgs e)
		{
			if(won) goToNextMap();
			else playAgain();
		}

		private void MenuAfterMap_Click(object sender, EventArgs e)
		{
			// Unboxes the team index stored in Tag by the constructor, so only the four tab boxes
			// can be wired to this handler.
			int team = (int)((sender as GapiTextBox).Tag);
			for(int i = 0; i < 4; i++)
			{
				if(i != team)
				{
					this.tabButtons[i].HasBorder = false;
					this.tabButtons[i].BackBlendFunction = unselected;
				}
			}
			this.tabButtons[team].HasBorder = true;
			this.tabButtons[team].BackBlendFunction = selected;

			// The tab index range 0 to 3 fits the byte parameter of makeResultText.
			this.results.setText(makeResultText((byte)team));

			// Once the tab state is updated, the results box and all four tabs are painted
			// straight to the screen.
			this.results.paintToScreen();
			for(int i = 0; i < 4; i++) 
				this.tabButtons[i].paintToScreen();
		}

		/// <summary>
		/// Builds the multi-line statistics text for one team by indexing each per-team reporter
		/// counter with the team number. Play time is read as milliseconds and split into
		/// zero-padded hours, minutes and seconds. For example, 3725000 gives 1 hour, 62 % 60 = 2
		/// minutes and 3725 % 60 = 5 seconds, shown as 01:02:05. Hours are not wrapped, so 100
		/// hours or more shows three digits.
		/// </summary>
		private string makeResultText(byte team)
		{
			string text = "";
			text += "turns:  " + reporter.executedMoves[team] + "\n";

			string hours = "" + (reporter.playedTime / 3600000);
			if(hours.Length < 2) hours = "0" + hours;
			string minutes = "" + (reporter.playedTime / 60000 % 60);
			if(minutes.Length < 2) minutes = "0" + minutes;
			string seconds = "" + (reporter.playedTime / 1000 % 60);
			if(seconds.Length < 2) seconds = "0" + seconds;
			text += "playTime:  " + hours + ":" + minutes + ":" + seconds + "\n";

			// revealedMap holds a fraction that is scaled to percent and truncated, so 0.456 shows
			// as 45 %.
			text += "explored map:  " + (int)(reporter.revealedMap[team] * 100f) + " %\n";
			text += "\n";
			text += "executed actions:  " + reporter.executedActions[team] + "\n";
			text += "caused damage:  " + reporter.causedDamage[team] + "\n";
			text += "healed HPs  " + reporter.healedHPs[team] + "\n";
			text += "unleashed hero-abilities:  " + reporter.executedAbilities[team] + "\n";
			text += "fullfilled goals:  " + reporter.fullFilledObjectives[team].Count + "\n";
			for(int i = 0; i < reporter.fullFilledObjectives[team].Count; i++)
				text += "- " + ((Objective)reporter.fullFilledObjectives[team][i]).getDescription() + "\n\n";
			text += "missed goals:  " + reporter.failedObjectives[team].Count + "\n";
			// Missed objectives marked hidden are counted but never described. The count line
			// appears only when at least one of them was missed.
			int hiddenMissed = 0;
			for(int i = 0; i < reporter.failedObjectives[team].Count; i++)
			{
				if(((Objective)reporter.failedObjectives[team][i]).isHidden()) hiddenMissed++;
				else text += "- " + ((Objective)reporter.failedObjectives[team][i]).getDescription() + "\n\n";
			}
			if(hiddenMissed > 0) text += "" + hiddenMissed + " hidden objectives missed\n";
			return text;
		}

		/// <summary>
		/// Asks for confirmation, then restarts the active map. It reads the campaign header and
		/// skips ActiveMapNumber maps, which leaves the reader at the start of the active map for
		/// MenuLoadMap. Invalidate runs on both branches, so the panel is repainted after the
		/// dialog closes.
		/// </summary>
		private void playAgain()
		{
			ConfirmationDialog dlg = new ConfirmationDialog("play again?",
				"Are you sure, you want to play this map again?");
			if(dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				this.Invalidate();
				return; //do nothing, that is don't play again.
			}

			this.Invalidate();

			BinaryReader reader = new BinaryReader(File.OpenRead( Loader.getCampaignsDirectory() +
				poroba.getCampaign().FileName + ".cam"));
			Loader.loadCampaign(reader);
			// With ActiveMapNumber 2, maps 0 and 1 are skipped and the reader is left at the start
			// of map 2.
			for(int i = 0; i < poroba.getCampaign().ActiveMapNumber; i++)
			{
				Loader.skipMap(reader);
			}
			// The open reader is handed over, and MenuLoadMap goes on reading from its current
			// position once startLoading runs.
			MenuLoadMap menu = new MenuLoadMap(poroba, reader);
			poroba.setCurrentMenu(menu);
			menu.startLoading();
		}

		/// <summary>
		/// Runs after a win. If the active map was the last one, it shows the campaign debriefing.
		/// Otherwise it applies the rewards of every objective the player team fulfilled and loads
		/// the next map.
		/// </summary>
		private void goToNextMap()
		{
			if(Constants.IS_IN_TEST_MODE) poroba.endGame();
			//proceed with the next Map
			if(poroba.getCampaign().ActiveMapNumber >= poroba.getCampaign().MapCount - 1)
			{
				//this was the last map -- so finish Campaign.
				poroba.setCurrentMenu(
					new MenuBriefing(poroba, poroba.getCampaign().getDeBriefing()
						, null, new MenuMain(poroba), false)
					);
			}
			else
			{
				//adapt Campaign - gain new actions, abilities, ...

				ArrayList fullFilled = reporter.fullFilledObjectives[poroba.getCampaign().PlayerTeam];
				Reward reward;
				// Each reward's actions, abilities, companions and items are passed to the
				// campaign. Its ability slots, enhancements, promotions and talent points are
				// added to the current values, so rewards from several objectives add up.
				for(int i = 0; i < fullFilled.Count; i++)
				{
					reward = ((Objective)fullFilled[i]).getReward();
					poroba.getCampaign().addActions(reward.NewActions);
					poroba.getCampaign().addAbilities(reward.NewAbilities);
					poroba.getCampaign().addCompanions(reward.NewCharakters);
					poroba.getCampaign().addItems(reward.NewItems);
					poroba.getCampaign().SelectedHero.MaxAbilityNumber += reward.NewAbilitySlots;
					poroba.getCampaign().RestEnhancements += reward.ItemEnhancements;
					poroba.getCampaign().RestPromotions += reward.Promotions;
					poroba.getCampaign().RestTalentPoints += reward.TalentPoints;
					
				}
				

				BinaryReader reader = new BinaryReader(File.OpenRead(
					Loader.getCampaignsDirectory() + poroba.getCampaign().FileName + ".cam")
				);
				Loader.loadCampaign(reader);
				// The map number is raised after the header is read and before skipping. The skip
				// loop therefore passes every map up to and including the one just finished; from
				// map 0 it becomes 1 and one map is skipped.
				poroba.getCampaign().ActiveMapNumber = (byte)(poroba.getCampaign().ActiveMapNumber+1);
				for(int i = 0; i < poroba.getCampaign().ActiveMapNumber; i++)
				{
					Loader.skipMap(reader);
				}	
				MenuLoadMap menu = new MenuLoadMap(poroba, reader);
				poroba.setCurrentMenu(menu);
				menu.startLoading();
			}
		}
	}
}
