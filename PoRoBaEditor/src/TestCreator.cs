using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace PoRoBaEditor
{
	/// <summary>
	/// Dialog that assembles a one-map test campaign from the library's heroes, companions,
	/// actions, items and abilities. It writes the campaign beside the executable and starts the
	/// game on it.
	/// </summary>
	public class TestCreator : System.Windows.Forms.Form
	{
		#region additional Variables
		private Library dataSource;
		private MapSaver map;
		/// <summary>
		/// Parallel to selectedCompanionsListBox.Items: entry i holds the start level of companion
		/// i, and restPromotions entry i holds its promotions. Every add or remove must touch all
		/// three lists at the same index, or the descriptions and the exported campaign pair
		/// companions with the wrong values.
		/// </summary>
		private System.Collections.ArrayList startLevels;
		private System.Collections.ArrayList restPromotions;
		#endregion
		private System.Diagnostics.Process poRoBaProcess;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox heroListBox;
		private System.Windows.Forms.ListBox charakterListBox;
		private System.Windows.Forms.GroupBox currentTestGroup;
		private System.Windows.Forms.ListBox selectedCompanionsListBox;
		private System.Windows.Forms.ListBox selectedHeroesListBox;
		private System.Windows.Forms.Button btnTestNow;
		private System.Windows.Forms.GroupBox grpHeroes;
		private System.Windows.Forms.Button btnAddThisHero;
		private System.Windows.Forms.GroupBox grpCompanions;
		private System.Windows.Forms.Label labTalentPointsLeft;
		private System.Windows.Forms.NumericUpDown numTalentPoints;
		private System.Windows.Forms.Button btnAddCompanion;
		private System.Windows.Forms.NumericUpDown numRelativeLevel;
		private System.Windows.Forms.Label labRelativeLevel;
		private System.Windows.Forms.Label labRestPromotions;
		private System.Windows.Forms.NumericUpDown numPromotions;
		private System.Windows.Forms.Label labPromotionsLeft;
		private System.Windows.Forms.NumericUpDown numPromotionsLeft;
		private System.Windows.Forms.Button butAddReward;
		private System.Windows.Forms.NumericUpDown numExtraAbilitySlots;
		private System.Windows.Forms.Label labExtraAbilities;
		private System.Windows.Forms.RichTextBox descriptor;
		private System.Windows.Forms.ListBox itemsListBox;
		private System.Windows.Forms.GroupBox grpItems;
		private System.Windows.Forms.Label labEnhancementsLeft;
		private System.Windows.Forms.NumericUpDown numEnhancementsLeft;
		private System.Windows.Forms.ListBox selectedItemsListBox;
		private System.Windows.Forms.Button btnAddItem;
		private System.Windows.Forms.GroupBox grpAbilities;
		private System.Windows.Forms.ListBox selectedAbilitiesListBox;
		private System.Windows.Forms.Button butAddAbility;
		private System.Windows.Forms.ListBox abilitiesListBox;
		private System.Windows.Forms.Button btnRemoveHero;
		private System.Windows.Forms.Button btnRemoveItem;
		private System.Windows.Forms.Button btnRemoveAbility;
		private System.Windows.Forms.GroupBox grpActions;
		private System.Windows.Forms.ListBox selectedActionsListBox;
		private System.Windows.Forms.Button btnAddAction;
		private System.Windows.Forms.ListBox actionsListBox;
		private System.Windows.Forms.Label labDifficulty;
		private System.Windows.Forms.TrackBar difficultyBar;
		private System.Windows.Forms.Label labEasy;
		private System.Windows.Forms.Label labHard;
		/// <summary>
		/// Fills the source list boxes with the library entries. The library objects themselves are
		/// added, so the selected lists later hold those same objects.
		/// </summary>
		public TestCreator(Library dataSource, MapSaver map)
		{
			// constructor
			this.dataSource = dataSource;
			this.map = map;
			InitializeComponent();
			// - additional functionality
			this.Disposed += new EventHandler(this.TestCreator_Disposed);
			startLevels = new ArrayList();
			restPromotions = new ArrayList();
			for (int i=0; i<dataSource.heroes.Count; i++)
			{
				heroListBox.Items.Add(dataSource.heroes[i]);
			}
			for (int i=0; i<dataSource.charakters.Count; i++)
			{
				charakterListBox.Items.Add(dataSource.charakters[i]);
			}
			for (int i=0; i<dataSource.actions.Count; i++)
			{
				actionsListBox.Items.Add(dataSource.actions[i]);
			}
			for (int i=0; i<dataSource.heroItems.Count; i++)
			{
				itemsListBox.Items.Add(dataSource.heroItems[i]);
			}
			for (int i=0; i<dataSource.heroAbilities.Count; i++)
			{
				abilitiesListBox.Items.Add(dataSource.heroAbilities[i]);
			}
		}
		/// <summary>
		/// Stops a game started from this dialog when the dialog goes away.
		/// InvalidOperationException covers a process that has ended or has no live process behind
		/// it between the check and the Kill call.
		/// </summary>
		private void TestCreator_Disposed(object sender, EventArgs e)
		{
			// kill the process
			if (poRoBaProcess == null) return;
			try
			{
				if (!poRoBaProcess.HasExited) poRoBaProcess.Kill();
			}
			catch (InvalidOperationException)
			{
			}
			poRoBaProcess.Dispose();
		}
		private void numPromotions_ValueChanged(object sender, System.EventArgs e)
		{
		}
		private void TestCreator_Load(object sender, System.EventArgs e)
		{
		}
		#region some selection-methods
		/// <summary>
		/// Each selection handler shows the chosen entry's description and clears every other box.
		/// Clearing another box raises its own SelectedIndexChanged with index -1. The early return
		/// on a negative index ends that chain, so it does not recurse or overwrite the text.
		/// </summary>
		private void heroListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (heroListBox.SelectedIndex < 0) return;
			descriptor.Text = ((HeroSaver)heroListBox.SelectedItem).getDescription();
			focusChanged(heroListBox);
		}

		private void charakterListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (charakterListBox.SelectedIndex < 0) return;
			descriptor.Text = ((CharakterSaver)charakterListBox.SelectedItem).getDescription();
			focusChanged(charakterListBox);
		}

		private void actionsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (actionsListBox.SelectedIndex < 0) return;
			descriptor.Text = ((ActionSaver)actionsListBox.SelectedItem).getDescription();
			focusChanged(actionsListBox);
		}
		private void itemsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (itemsListBox.SelectedIndex < 0) return;
			descriptor.Text = ((HeroItemSaver)itemsListBox.SelectedItem).getDescription();
			focusChanged(itemsListBox);
		}

		private void abilitiesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (abilitiesListBox.SelectedIndex < 0) return;
			descriptor.Text = ((HeroAbilitySaver)abilitiesListBox.SelectedItem).getDescription();
			focusChanged(abilitiesListBox);
		}

		private void selectedHeroesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (selectedHeroesListBox.SelectedIndex < 0) return;
			descriptor.Text = ((HeroSaver)selectedHeroesListBox.SelectedItem).getDescription();
			focusChanged(selectedHeroesListBox);
		}
		private void selectedCompanionsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (selectedCompanionsListBox.SelectedIndex < 0) return;
			// Level and promotions are read by the same index as the selected companion, which
			// relies on the parallel-list rule.
			descriptor.Text = "At level "+((int)startLevels[selectedCompanionsListBox.SelectedIndex])+" with "
								+((int)restPromotions[selectedCompanionsListBox.SelectedIndex])+" promotions:\n"
								+((CharakterSaver)selectedCompanionsListBox.SelectedItem).getDescription();
			focusChanged(selectedCompanionsListBox);
		}

		private void selectedActionsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (selectedActionsListBox.SelectedIndex < 0) return;
			descriptor.Text = ((ActionSaver)selectedActionsListBox.SelectedItem).getDescription();
			focusChanged(selectedActionsListBox);
		}

		private void selectedItemsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (selectedItemsListBox.SelectedIndex < 0) return;
			descriptor.Text = ((HeroItemSaver)selectedItemsListBox.SelectedItem).getDescription();
			focusChanged(selectedItemsListBox);
		}

		private void selectedAbilitiesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (selectedAbilitiesListBox.SelectedIndex < 0) return;
			descriptor.Text = ((HeroAbilitySaver)selectedAbilitiesListBox.SelectedItem).getDescription();
			focusChanged(selectedAbilitiesListBox);
		}
		/// <summary>
		/// Only one box in the dialog holds a selection at a time, so the descriptor always matches
		/// the single highlighted entry.
		/// </summary>
		private void focusChanged(ListBox hasFocusNow)
		{
			// deselect all other boxes
			if (heroListBox!=hasFocusNow) heroListBox.SelectedIndex = -1;
			if (charakterListBox!=hasFocusNow) charakterListBox.SelectedIndex = -1;
			if (actionsListBox!=hasFocusNow) actionsListBox.SelectedIndex = -1;
			if (itemsListBox!=hasFocusNow) itemsListBox.SelectedIndex = -1;
			if (abilitiesListBox!=hasFocusNow) abilitiesListBox.SelectedIndex = -1;
			if (selectedHeroesListBox!=hasFocusNow) selectedHeroesListBox.SelectedIndex = -1;
			if (selectedCompanionsListBox!=hasFocusNow) selectedCompanionsListBox.SelectedIndex = -1;
			if (selectedActionsListBox!=hasFocusNow) selectedActionsListBox.SelectedIndex = -1;
			if (selectedItemsListBox!=hasFocusNow) selectedItemsListBox.SelectedIndex = -1;
			if (selectedAbilitiesListBox!=hasFocusNow) selectedAbilitiesListBox.SelectedIndex = -1;
		}
		#endregion
		#region some click-Methods
		/// <summary>
		/// Heroes, items and abilities are moved between the source and selected lists, so each can
		/// be chosen at most once. Companions and actions are copied instead and may be added
		/// repeatedly.
		/// </summary>
		private void btnAddThisHero_Click(object sender, System.EventArgs e)
		{
			if (heroListBox.SelectedIndex < 0) return;
			selectedHeroesListBox.Items.Add(heroListBox.SelectedItem);
			heroListBox.Items.Remove(heroListBox.SelectedItem);
		}

		private void btnRemoveHero_Click(object sender, System.EventArgs e)
		{
			if (selectedHeroesListBox.SelectedIndex < 0) return;
			heroListBox.Items.Add(selectedHeroesListBox.SelectedItem);
			selectedHeroesListBox.Items.Remove(selectedHeroesListBox.SelectedItem);
		}

		private void btnAddCompanion_Click(object sender, System.EventArgs e)
		{
			if (charakterListBox.SelectedIndex < 0) return;
			selectedCompanionsListBox.Items.Add(charakterListBox.SelectedItem);
			// The decimal values are truncated to int. The relative level lies between -50 and 50
			// as set on the control.
			startLevels.Add((int)this.numRelativeLevel.Value);
			restPromotions.Add((int)this.numPromotions.Value);
		}
		private void selectedCompanionsListBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete is the only way to remove a companion. Removing at one index from all three
			// lists keeps them aligned.
			if (selectedCompanionsListBox.SelectedIndex < 0 || e.KeyCode != Keys.Delete) return;
			int ind = selectedCompanionsListBox.SelectedIndex;
			selectedCompanionsListBox.Items.RemoveAt(ind);
			startLevels.RemoveAt(ind);
			restPromotions.RemoveAt(ind);
		}
		private void btnAddAction_Click(object sender, System.EventArgs e)
		{
			if (actionsListBox.SelectedIndex < 0) return;
			selectedActionsListBox.Items.Add(actionsListBox.SelectedItem);
		}

		private void btnAddItem_Click(object sender, System.EventArgs e)
		{
			if (itemsListBox.SelectedIndex < 0) return;
			selectedItemsListBox.Items.Add(itemsListBox.SelectedItem);
			itemsListBox.Items.Remove(itemsListBox.SelectedItem);
		}

		private void btnRemoveItem_Click(object sender, System.EventArgs e)
		{
			if (selectedItemsListBox.SelectedIndex < 0) return;
			itemsListBox.Items.Add(selectedItemsListBox.SelectedItem);
			selectedItemsListBox.Items.Remove(selectedItemsListBox.SelectedItem);
		}

		private void butAddAbility_Click(object sender, System.EventArgs e)
		{
			if (abilitiesListBox.SelectedIndex < 0) return;
			selectedAbilitiesListBox.Items.Add(abilitiesListBox.SelectedItem);
			abilitiesListBox.Items.Remove(abilitiesListBox.SelectedItem);
		}

		private void btnRemoveAbility_Click(object sender, System.EventArgs e)
		{
			if (selectedAbilitiesListBox.SelectedIndex < 0) return;
			abilitiesListBox.Items.Add(selectedAbilitiesListBox.SelectedItem);
			selectedAbilitiesListBox.Items.Remove(selectedAbilitiesListBox.SelectedItem);
		}
		#endregion
		/// <summary>
		/// Builds the campaign, replaces the previous test files and launches the game. With no
		/// hero selected nothing is written.
		/// </summary>
		private void btnTestNow_Click(object sender, System.EventArgs e)
		{
			#region Validation
			// now check, if there is valid input
			if (this.selectedHeroesListBox.Items.Count<=0)
			{
				MessageBox.Show("Sorry, you have to specify at least one selectable hero.","incomplete yet!");
				return;
			}
			#endregion
			#region build campaign
			CampaignSaver campaign = new CampaignSaver();
			GAPIrichTextSaver textSaver = new GAPIrichTextSaver();
			textSaver.taggedText = "test suite for map "+map.name;
			#region try to get installPath
			System.Reflection.Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			string file = thisExe.GetModules()[0].FullyQualifiedName;
			string path = System.IO.Path.GetDirectoryName(file);
			// A trailing separator is ensured so plain string concatenation below yields valid
			// paths; a backslash would be taken as an escape in the game's arguments under Mono.
			if (!path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) path = path+System.IO.Path.DirectorySeparatorChar;
			string resourcePath = path+"resources\\";
			#endregion
			textSaver.fonts.Add(new GAPIfontSaver(System.IO.Path.GetFullPath(resourcePath+"defaultFont9.pft")));
			textSaver.colors.Add(new GAPIcolorSaver(200,255,200));
			campaign.name = "a test-campaign";
			campaign.briefing = textSaver;
			// Briefing and debriefing share one text object.
			campaign.debriefing = textSaver;
			campaign.description = "A test-campaign for the map "+map.name;
			campaign.maps.Add(map);
			campaign.possibleHeroes.AddRange(this.selectedHeroesListBox.Items);
			// give them the additional abilities and items
			for (int i=0; i<campaign.possibleHeroes.Count; i++)
			{
				// clone them
				campaign.possibleHeroes[i] = ((HeroSaver)campaign.possibleHeroes[i]).Clone();
				((HeroSaver)campaign.possibleHeroes[i]).abilities.AddRange(this.selectedAbilitiesListBox.Items);
				((HeroSaver)campaign.possibleHeroes[i]).items.AddRange(this.selectedItemsListBox.Items);
			}
			campaign.singlePlayerTeam = 0;
			campaign.skinName = "default";
			campaign.startActions.AddRange(this.selectedActionsListBox.Items);
			campaign.startCharakters.AddRange(this.selectedCompanionsListBox.Items);
			// The lists themselves are assigned, not copies, so the campaign sees the dialog's
			// current companion data.
			campaign.startCharakterLevels = startLevels;
			campaign.startCharakterPromotions = restPromotions;
			campaign.startTalentPoints = (int)this.numTalentPoints.Value;
			campaign.startPromotions = (int)this.numPromotionsLeft.Value;
			campaign.startEnhancements = (int)this.numEnhancementsLeft.Value;
			campaign.startExtraAbilitySlots = (int)this.numExtraAbilitySlots.Value;
			campaign.actionTypeNames = new string[]{	"blunt",
													   "sharp",
													   "elemental",
													   "magic"};
			#endregion
			#region clear document and export
			DataHandler.clear();
			#region remove old test files
			// work with a permanent campaign
			string permanentPath = path+"MapTestCampaign.cam";
			string descriptorPath = path+"MapTestCampaign.dat";
			try
			{
				// The old files are deleted first because File.OpenWrite does not truncate. A
				// shorter export would otherwise keep trailing bytes of the previous one. An
				// IOException here usually means the game still has them open, so the method stops
				// before writing anything.
				if (System.IO.File.Exists(permanentPath)) System.IO.File.Delete(permanentPath);
				if (System.IO.File.Exists(descriptorPath)) System.IO.File.Delete(descriptorPath);
			}
			catch (System.IO.IOException)
			{
				MessageBox.Show("Please close running PoRoBa first!");
				return;
			}
			#endregion
			#region export
			// use a stream to export data
			System.IO.Stream stream = System.IO.File.OpenWrite(permanentPath);
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			// The writer is closed before DataHandler.export so the campaign file is complete on
			// disk when the descriptor is written.
			campaign.export(writer);
			writer.Close();
			stream.Close();
			DataHandler.export(descriptorPath);
			#endregion
			#endregion
			#region start the PoRoba
			try
			{
				poRoBaProcess = new System.Diagnostics.Process();
				poRoBaProcess.StartInfo.FileName = path+"JaltaTro.exe";
				// The game gets a single argument of the form "<campaign path>,<difficulty>", for
				// example "C:\\Game\\MapTestCampaign.cam,1". Difficulty is the trackbar value,
				// from 0 (easy) to 2 (hard), default 1.
				poRoBaProcess.StartInfo.Arguments = permanentPath+","+this.difficultyBar.Value; // send it the CampaignPath
				poRoBaProcess.StartInfo.ErrorDialog = true;
				// The working directory is the editor's folder, where the executable and the
				// resources folder are expected.
				poRoBaProcess.StartInfo.WorkingDirectory = path;
				poRoBaProcess.Start();
			}
			catch (Exception)
			{
				// Any start failure lands here. The files already written stay in place for the
				// next attempt.
				MessageBox.Show("Sorry, I couldn't start JaltaTro :( Is the JaltaTro.exe in the same"
								+ "directory as the PoRoBaEditor.exe?",
								"ERROR");
			}
			#endregion
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer disposal. The game process is handled separately in TestCreator_Disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.heroListBox = new System.Windows.Forms.ListBox();
			this.charakterListBox = new System.Windows.Forms.ListBox();
			this.currentTestGroup = new System.Windows.Forms.GroupBox();
			this.grpActions = new System.Windows.Forms.GroupBox();
			this.selectedActionsListBox = new System.Windows.Forms.ListBox();
			this.grpAbilities = new System.Windows.Forms.GroupBox();
			this.selectedAbilitiesListBox = new System.Windows.Forms.ListBox();
			this.grpItems = new System.Windows.Forms.GroupBox();
			this.labEnhancementsLeft = new System.Windows.Forms.Label();
			this.numEnhancementsLeft = new System.Windows.Forms.NumericUpDown();
			this.selectedItemsListBox = new System.Windows.Forms.ListBox();
			this.grpCompanions = new System.Windows.Forms.GroupBox();
			this.labPromotionsLeft = new System.Windows.Forms.Label();
			this.numPromotionsLeft = new System.Windows.Forms.NumericUpDown();
			this.selectedCompanionsListBox = new System.Windows.Forms.ListBox();
			this.grpHeroes = new System.Windows.Forms.GroupBox();
			this.numExtraAbilitySlots = new System.Windows.Forms.NumericUpDown();
			this.labExtraAbilities = new System.Windows.Forms.Label();
			this.labTalentPointsLeft = new System.Windows.Forms.Label();
			this.numTalentPoints = new System.Windows.Forms.NumericUpDown();
			this.selectedHeroesListBox = new System.Windows.Forms.ListBox();
			this.btnTestNow = new System.Windows.Forms.Button();
			this.btnAddThisHero = new System.Windows.Forms.Button();
			this.btnAddCompanion = new System.Windows.Forms.Button();
			this.numRelativeLevel = new System.Windows.Forms.NumericUpDown();
			this.labRelativeLevel = new System.Windows.Forms.Label();
			this.labRestPromotions = new System.Windows.Forms.Label();
			this.numPromotions = new System.Windows.Forms.NumericUpDown();
			this.butAddReward = new System.Windows.Forms.Button();
			this.descriptor = new System.Windows.Forms.RichTextBox();
			this.itemsListBox = new System.Windows.Forms.ListBox();
			this.btnAddItem = new System.Windows.Forms.Button();
			this.butAddAbility = new System.Windows.Forms.Button();
			this.abilitiesListBox = new System.Windows.Forms.ListBox();
			this.btnRemoveHero = new System.Windows.Forms.Button();
			this.btnRemoveItem = new System.Windows.Forms.Button();
			this.btnRemoveAbility = new System.Windows.Forms.Button();
			this.btnAddAction = new System.Windows.Forms.Button();
			this.actionsListBox = new System.Windows.Forms.ListBox();
			this.labDifficulty = new System.Windows.Forms.Label();
			this.difficultyBar = new System.Windows.Forms.TrackBar();
			this.labEasy = new System.Windows.Forms.Label();
			this.labHard = new System.Windows.Forms.Label();
			this.currentTestGroup.SuspendLayout();
			this.grpActions.SuspendLayout();
			this.grpAbilities.SuspendLayout();
			this.grpItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEnhancementsLeft)).BeginInit();
			this.grpCompanions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPromotionsLeft)).BeginInit();
			this.grpHeroes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numExtraAbilitySlots)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTalentPoints)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRelativeLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPromotions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.difficultyBar)).BeginInit();
			this.SuspendLayout();
			// 
			// heroListBox
			// 
			this.heroListBox.FormattingEnabled = true;
			this.heroListBox.Location = new System.Drawing.Point(12, 26);
			this.heroListBox.Name = "heroListBox";
			this.heroListBox.Size = new System.Drawing.Size(120, 108);
			this.heroListBox.TabIndex = 0;
			this.heroListBox.SelectedIndexChanged += new System.EventHandler(this.heroListBox_SelectedIndexChanged);
			// 
			// charakterListBox
			// 
			this.charakterListBox.FormattingEnabled = true;
			this.charakterListBox.Location = new System.Drawing.Point(12, 152);
			this.charakterListBox.Name = "charakterListBox";
			this.charakterListBox.Size = new System.Drawing.Size(120, 147);
			this.charakterListBox.TabIndex = 1;
			this.charakterListBox.SelectedIndexChanged += new System.EventHandler(this.charakterListBox_SelectedIndexChanged);
			// 
			// currentTestGroup
			// 
			this.currentTestGroup.BackColor = System.Drawing.SystemColors.ControlDark;
			this.currentTestGroup.Controls.Add(this.grpActions);
			this.currentTestGroup.Controls.Add(this.grpAbilities);
			this.currentTestGroup.Controls.Add(this.grpItems);
			this.currentTestGroup.Controls.Add(this.grpCompanions);
			this.currentTestGroup.Controls.Add(this.grpHeroes);
			this.currentTestGroup.Location = new System.Drawing.Point(263, 8);
			this.currentTestGroup.Name = "currentTestGroup";
			this.currentTestGroup.Size = new System.Drawing.Size(282, 776);
			this.currentTestGroup.TabIndex = 2;
			this.currentTestGroup.TabStop = false;
			this.currentTestGroup.Text = "test-environment";
			// 
			// grpActions
			// 
			this.grpActions.Controls.Add(this.selectedActionsListBox);
			this.grpActions.Location = new System.Drawing.Point(6, 308);
			this.grpActions.Name = "grpActions";
			this.grpActions.Size = new System.Drawing.Size(270, 140);
			this.grpActions.TabIndex = 6;
			this.grpActions.TabStop = false;
			this.grpActions.Text = "actions";
			// 
			// selectedActionsListBox
			// 
			this.selectedActionsListBox.FormattingEnabled = true;
			this.selectedActionsListBox.Location = new System.Drawing.Point(6, 19);
			this.selectedActionsListBox.Name = "selectedActionsListBox";
			this.selectedActionsListBox.Size = new System.Drawing.Size(159, 108);
			this.selectedActionsListBox.TabIndex = 1;
			this.selectedActionsListBox.SelectedIndexChanged += new System.EventHandler(this.selectedActionsListBox_SelectedIndexChanged);
			// 
			// grpAbilities
			// 
			this.grpAbilities.Controls.Add(this.selectedAbilitiesListBox);
			this.grpAbilities.Location = new System.Drawing.Point(6, 610);
			this.grpAbilities.Name = "grpAbilities";
			this.grpAbilities.Size = new System.Drawing.Size(270, 158);
			this.grpAbilities.TabIndex = 5;
			this.grpAbilities.TabStop = false;
			this.grpAbilities.Text = "abilitites";
			// 
			// selectedAbilitiesListBox
			// 
			this.selectedAbilitiesListBox.FormattingEnabled = true;
			this.selectedAbilitiesListBox.Location = new System.Drawing.Point(6, 19);
			this.selectedAbilitiesListBox.Name = "selectedAbilitiesListBox";
			this.selectedAbilitiesListBox.Size = new System.Drawing.Size(159, 134);
			this.selectedAbilitiesListBox.TabIndex = 2;
			this.selectedAbilitiesListBox.SelectedIndexChanged += new System.EventHandler(this.selectedAbilitiesListBox_SelectedIndexChanged);
			// 
			// grpItems
			// 
			this.grpItems.Controls.Add(this.labEnhancementsLeft);
			this.grpItems.Controls.Add(this.numEnhancementsLeft);
			this.grpItems.Controls.Add(this.selectedItemsListBox);
			this.grpItems.Location = new System.Drawing.Point(6, 454);
			this.grpItems.Name = "grpItems";
			this.grpItems.Size = new System.Drawing.Size(270, 150);
			this.grpItems.TabIndex = 4;
			this.grpItems.TabStop = false;
			this.grpItems.Text = "items";
			// 
			// labEnhancementsLeft
			// 
			this.labEnhancementsLeft.AutoSize = true;
			this.labEnhancementsLeft.Location = new System.Drawing.Point(171, 45);
			this.labEnhancementsLeft.Name = "labEnhancementsLeft";
			this.labEnhancementsLeft.Size = new System.Drawing.Size(94, 13);
			this.labEnhancementsLeft.TabIndex = 7;
			this.labEnhancementsLeft.Text = "enhancements left";
			// 
			// numEnhancementsLeft
			// 
			this.numEnhancementsLeft.Location = new System.Drawing.Point(186, 61);
			this.numEnhancementsLeft.Name = "numEnhancementsLeft";
			this.numEnhancementsLeft.Size = new System.Drawing.Size(32, 20);
			this.numEnhancementsLeft.TabIndex = 6;
			// 
			// selectedItemsListBox
			// 
			this.selectedItemsListBox.FormattingEnabled = true;
			this.selectedItemsListBox.Location = new System.Drawing.Point(6, 19);
			this.selectedItemsListBox.Name = "selectedItemsListBox";
			this.selectedItemsListBox.Size = new System.Drawing.Size(159, 121);
			this.selectedItemsListBox.TabIndex = 1;
			this.selectedItemsListBox.SelectedIndexChanged += new System.EventHandler(this.selectedItemsListBox_SelectedIndexChanged);
			// 
			// grpCompanions
			// 
			this.grpCompanions.Controls.Add(this.labPromotionsLeft);
			this.grpCompanions.Controls.Add(this.numPromotionsLeft);
			this.grpCompanions.Controls.Add(this.selectedCompanionsListBox);
			this.grpCompanions.Location = new System.Drawing.Point(6, 138);
			this.grpCompanions.Name = "grpCompanions";
			this.grpCompanions.Size = new System.Drawing.Size(270, 164);
			this.grpCompanions.TabIndex = 3;
			this.grpCompanions.TabStop = false;
			this.grpCompanions.Text = "companions";
			// 
			// labPromotionsLeft
			// 
			this.labPromotionsLeft.AutoSize = true;
			this.labPromotionsLeft.Location = new System.Drawing.Point(171, 65);
			this.labPromotionsLeft.Name = "labPromotionsLeft";
			this.labPromotionsLeft.Size = new System.Drawing.Size(75, 13);
			this.labPromotionsLeft.TabIndex = 5;
			this.labPromotionsLeft.Text = "promotions left";
			// 
			// numPromotionsLeft
			// 
			this.numPromotionsLeft.Location = new System.Drawing.Point(186, 81);
			this.numPromotionsLeft.Name = "numPromotionsLeft";
			this.numPromotionsLeft.Size = new System.Drawing.Size(32, 20);
			this.numPromotionsLeft.TabIndex = 4;
			// 
			// selectedCompanionsListBox
			// 
			this.selectedCompanionsListBox.FormattingEnabled = true;
			this.selectedCompanionsListBox.Location = new System.Drawing.Point(6, 19);
			this.selectedCompanionsListBox.Name = "selectedCompanionsListBox";
			this.selectedCompanionsListBox.Size = new System.Drawing.Size(159, 134);
			this.selectedCompanionsListBox.TabIndex = 0;
			this.selectedCompanionsListBox.SelectedIndexChanged += new System.EventHandler(this.selectedCompanionsListBox_SelectedIndexChanged);
			this.selectedCompanionsListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.selectedCompanionsListBox_KeyUp);
			// 
			// grpHeroes
			// 
			this.grpHeroes.Controls.Add(this.numExtraAbilitySlots);
			this.grpHeroes.Controls.Add(this.labExtraAbilities);
			this.grpHeroes.Controls.Add(this.labTalentPointsLeft);
			this.grpHeroes.Controls.Add(this.numTalentPoints);
			this.grpHeroes.Controls.Add(this.selectedHeroesListBox);
			this.grpHeroes.Location = new System.Drawing.Point(6, 19);
			this.grpHeroes.Name = "grpHeroes";
			this.grpHeroes.Size = new System.Drawing.Size(270, 113);
			this.grpHeroes.TabIndex = 2;
			this.grpHeroes.TabStop = false;
			this.grpHeroes.Text = "heroes";
			// 
			// numExtraAbilitySlots
			// 
			this.numExtraAbilitySlots.Location = new System.Drawing.Point(186, 71);
			this.numExtraAbilitySlots.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numExtraAbilitySlots.Name = "numExtraAbilitySlots";
			this.numExtraAbilitySlots.Size = new System.Drawing.Size(32, 20);
			this.numExtraAbilitySlots.TabIndex = 5;
			// 
			// labExtraAbilities
			// 
			this.labExtraAbilities.AutoSize = true;
			this.labExtraAbilities.Location = new System.Drawing.Point(171, 55);
			this.labExtraAbilities.Name = "labExtraAbilities";
			this.labExtraAbilities.Size = new System.Drawing.Size(90, 13);
			this.labExtraAbilities.TabIndex = 4;
			this.labExtraAbilities.Text = "extra ability points";
			// 
			// labTalentPointsLeft
			// 
			this.labTalentPointsLeft.AutoSize = true;
			this.labTalentPointsLeft.Location = new System.Drawing.Point(171, 16);
			this.labTalentPointsLeft.Name = "labTalentPointsLeft";
			this.labTalentPointsLeft.Size = new System.Drawing.Size(81, 13);
			this.labTalentPointsLeft.TabIndex = 3;
			this.labTalentPointsLeft.Text = "talent points left";
			// 
			// numTalentPoints
			// 
			this.numTalentPoints.Location = new System.Drawing.Point(186, 32);
			this.numTalentPoints.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
			this.numTalentPoints.Name = "numTalentPoints";
			this.numTalentPoints.Size = new System.Drawing.Size(32, 20);
			this.numTalentPoints.TabIndex = 2;
			// 
			// selectedHeroesListBox
			// 
			this.selectedHeroesListBox.FormattingEnabled = true;
			this.selectedHeroesListBox.Location = new System.Drawing.Point(6, 19);
			this.selectedHeroesListBox.Name = "selectedHeroesListBox";
			this.selectedHeroesListBox.Size = new System.Drawing.Size(159, 82);
			this.selectedHeroesListBox.TabIndex = 1;
			this.selectedHeroesListBox.SelectedIndexChanged += new System.EventHandler(this.selectedHeroesListBox_SelectedIndexChanged);
			// 
			// btnTestNow
			// 
			this.btnTestNow.BackColor = System.Drawing.Color.Chartreuse;
			this.btnTestNow.Location = new System.Drawing.Point(555, 719);
			this.btnTestNow.Name = "btnTestNow";
			this.btnTestNow.Size = new System.Drawing.Size(255, 58);
			this.btnTestNow.TabIndex = 3;
			this.btnTestNow.Text = "Test Now!";
			this.btnTestNow.UseVisualStyleBackColor = false;
			this.btnTestNow.Click += new System.EventHandler(this.btnTestNow_Click);
			// 
			// btnAddThisHero
			// 
			this.btnAddThisHero.Location = new System.Drawing.Point(138, 56);
			this.btnAddThisHero.Name = "btnAddThisHero";
			this.btnAddThisHero.Size = new System.Drawing.Size(119, 23);
			this.btnAddThisHero.TabIndex = 4;
			this.btnAddThisHero.Text = ">>";
			this.btnAddThisHero.UseVisualStyleBackColor = true;
			this.btnAddThisHero.Click += new System.EventHandler(this.btnAddThisHero_Click);
			// 
			// btnAddCompanion
			// 
			this.btnAddCompanion.Location = new System.Drawing.Point(138, 211);
			this.btnAddCompanion.Name = "btnAddCompanion";
			this.btnAddCompanion.Size = new System.Drawing.Size(119, 23);
			this.btnAddCompanion.TabIndex = 5;
			this.btnAddCompanion.Text = ">>";
			this.btnAddCompanion.UseVisualStyleBackColor = true;
			this.btnAddCompanion.Click += new System.EventHandler(this.btnAddCompanion_Click);
			// 
			// numRelativeLevel
			// 
			this.numRelativeLevel.Location = new System.Drawing.Point(221, 185);
			this.numRelativeLevel.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numRelativeLevel.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
			this.numRelativeLevel.Name = "numRelativeLevel";
			this.numRelativeLevel.Size = new System.Drawing.Size(36, 20);
			this.numRelativeLevel.TabIndex = 6;
			// 
			// labRelativeLevel
			// 
			this.labRelativeLevel.AutoSize = true;
			this.labRelativeLevel.Location = new System.Drawing.Point(145, 187);
			this.labRelativeLevel.Name = "labRelativeLevel";
			this.labRelativeLevel.Size = new System.Drawing.Size(70, 13);
			this.labRelativeLevel.TabIndex = 7;
			this.labRelativeLevel.Text = "relative Level";
			// 
			// labRestPromotions
			// 
			this.labRestPromotions.AutoSize = true;
			this.labRestPromotions.Location = new System.Drawing.Point(145, 246);
			this.labRestPromotions.Name = "labRestPromotions";
			this.labRestPromotions.Size = new System.Drawing.Size(58, 13);
			this.labRestPromotions.TabIndex = 9;
			this.labRestPromotions.Text = "promotions";
			// 
			// numPromotions
			// 
			this.numPromotions.Location = new System.Drawing.Point(221, 244);
			this.numPromotions.Name = "numPromotions";
			this.numPromotions.Size = new System.Drawing.Size(36, 20);
			this.numPromotions.TabIndex = 8;
			this.numPromotions.ValueChanged += new System.EventHandler(this.numPromotions_ValueChanged);
			// 
			// butAddReward
			// 
			this.butAddReward.Enabled = false;
			this.butAddReward.Location = new System.Drawing.Point(555, 671);
			this.butAddReward.Name = "butAddReward";
			this.butAddReward.Size = new System.Drawing.Size(255, 42);
			this.butAddReward.TabIndex = 10;
			this.butAddReward.Text = "add reward from map";
			this.butAddReward.UseVisualStyleBackColor = true;
			// 
			// descriptor
			// 
			this.descriptor.Location = new System.Drawing.Point(555, 10);
			this.descriptor.Name = "descriptor";
			this.descriptor.ReadOnly = true;
			this.descriptor.Size = new System.Drawing.Size(255, 602);
			this.descriptor.TabIndex = 11;
			this.descriptor.Text = "";
			// 
			// itemsListBox
			// 
			this.itemsListBox.FormattingEnabled = true;
			this.itemsListBox.Location = new System.Drawing.Point(12, 478);
			this.itemsListBox.Name = "itemsListBox";
			this.itemsListBox.Size = new System.Drawing.Size(120, 134);
			this.itemsListBox.TabIndex = 12;
			this.itemsListBox.SelectedIndexChanged += new System.EventHandler(this.itemsListBox_SelectedIndexChanged);
			// 
			// btnAddItem
			// 
			this.btnAddItem.Location = new System.Drawing.Point(138, 514);
			this.btnAddItem.Name = "btnAddItem";
			this.btnAddItem.Size = new System.Drawing.Size(119, 23);
			this.btnAddItem.TabIndex = 13;
			this.btnAddItem.Text = ">>";
			this.btnAddItem.UseVisualStyleBackColor = true;
			this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
			// 
			// butAddAbility
			// 
			this.butAddAbility.Location = new System.Drawing.Point(138, 673);
			this.butAddAbility.Name = "butAddAbility";
			this.butAddAbility.Size = new System.Drawing.Size(119, 23);
			this.butAddAbility.TabIndex = 15;
			this.butAddAbility.Text = ">>";
			this.butAddAbility.UseVisualStyleBackColor = true;
			this.butAddAbility.Click += new System.EventHandler(this.butAddAbility_Click);
			// 
			// abilitiesListBox
			// 
			this.abilitiesListBox.FormattingEnabled = true;
			this.abilitiesListBox.Location = new System.Drawing.Point(12, 636);
			this.abilitiesListBox.Name = "abilitiesListBox";
			this.abilitiesListBox.Size = new System.Drawing.Size(120, 134);
			this.abilitiesListBox.TabIndex = 14;
			this.abilitiesListBox.SelectedIndexChanged += new System.EventHandler(this.abilitiesListBox_SelectedIndexChanged);
			// 
			// btnRemoveHero
			// 
			this.btnRemoveHero.Location = new System.Drawing.Point(138, 95);
			this.btnRemoveHero.Name = "btnRemoveHero";
			this.btnRemoveHero.Size = new System.Drawing.Size(119, 23);
			this.btnRemoveHero.TabIndex = 16;
			this.btnRemoveHero.Text = "<<";
			this.btnRemoveHero.UseVisualStyleBackColor = true;
			this.btnRemoveHero.Click += new System.EventHandler(this.btnRemoveHero_Click);
			// 
			// btnRemoveItem
			// 
			this.btnRemoveItem.Location = new System.Drawing.Point(138, 543);
			this.btnRemoveItem.Name = "btnRemoveItem";
			this.btnRemoveItem.Size = new System.Drawing.Size(119, 23);
			this.btnRemoveItem.TabIndex = 17;
			this.btnRemoveItem.Text = "<<";
			this.btnRemoveItem.UseVisualStyleBackColor = true;
			this.btnRemoveItem.Click += new System.EventHandler(this.btnRemoveItem_Click);
			// 
			// btnRemoveAbility
			// 
			this.btnRemoveAbility.Location = new System.Drawing.Point(138, 702);
			this.btnRemoveAbility.Name = "btnRemoveAbility";
			this.btnRemoveAbility.Size = new System.Drawing.Size(119, 23);
			this.btnRemoveAbility.TabIndex = 18;
			this.btnRemoveAbility.Text = "<<";
			this.btnRemoveAbility.UseVisualStyleBackColor = true;
			this.btnRemoveAbility.Click += new System.EventHandler(this.btnRemoveAbility_Click);
			// 
			// btnAddAction
			// 
			this.btnAddAction.Location = new System.Drawing.Point(138, 372);
			this.btnAddAction.Name = "btnAddAction";
			this.btnAddAction.Size = new System.Drawing.Size(119, 23);
			this.btnAddAction.TabIndex = 20;
			this.btnAddAction.Text = ">>";
			this.btnAddAction.UseVisualStyleBackColor = true;
			this.btnAddAction.Click += new System.EventHandler(this.btnAddAction_Click);
			// 
			// actionsListBox
			// 
			this.actionsListBox.FormattingEnabled = true;
			this.actionsListBox.Location = new System.Drawing.Point(12, 322);
			this.actionsListBox.Name = "actionsListBox";
			this.actionsListBox.Size = new System.Drawing.Size(120, 147);
			this.actionsListBox.TabIndex = 19;
			this.actionsListBox.SelectedIndexChanged += new System.EventHandler(this.actionsListBox_SelectedIndexChanged);
			// 
			// labDifficulty
			// 
			this.labDifficulty.AutoSize = true;
			this.labDifficulty.Location = new System.Drawing.Point(561, 620);
			this.labDifficulty.Name = "labDifficulty";
			this.labDifficulty.Size = new System.Drawing.Size(48, 13);
			this.labDifficulty.TabIndex = 21;
			this.labDifficulty.Text = "difficulty:";
			// 
			// difficultyBar
			// 
			this.difficultyBar.Location = new System.Drawing.Point(641, 620);
			this.difficultyBar.Maximum = 2;
			this.difficultyBar.Name = "difficultyBar";
			this.difficultyBar.Size = new System.Drawing.Size(104, 45);
			this.difficultyBar.TabIndex = 22;
			this.difficultyBar.Value = 1;
			// 
			// labEasy
			// 
			this.labEasy.AutoSize = true;
			this.labEasy.Location = new System.Drawing.Point(638, 652);
			this.labEasy.Name = "labEasy";
			this.labEasy.Size = new System.Drawing.Size(29, 13);
			this.labEasy.TabIndex = 23;
			this.labEasy.Text = "easy";
			// 
			// labHard
			// 
			this.labHard.AutoSize = true;
			this.labHard.Location = new System.Drawing.Point(716, 652);
			this.labHard.Name = "labHard";
			this.labHard.Size = new System.Drawing.Size(28, 13);
			this.labHard.TabIndex = 24;
			this.labHard.Text = "hard";
			// 
			// TestCreator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(816, 789);
			this.Controls.Add(this.labHard);
			this.Controls.Add(this.labEasy);
			this.Controls.Add(this.difficultyBar);
			this.Controls.Add(this.labDifficulty);
			this.Controls.Add(this.btnAddAction);
			this.Controls.Add(this.actionsListBox);
			this.Controls.Add(this.btnRemoveAbility);
			this.Controls.Add(this.btnRemoveItem);
			this.Controls.Add(this.btnRemoveHero);
			this.Controls.Add(this.butAddAbility);
			this.Controls.Add(this.abilitiesListBox);
			this.Controls.Add(this.btnAddItem);
			this.Controls.Add(this.itemsListBox);
			this.Controls.Add(this.descriptor);
			this.Controls.Add(this.butAddReward);
			this.Controls.Add(this.labRestPromotions);
			this.Controls.Add(this.numPromotions);
			this.Controls.Add(this.labRelativeLevel);
			this.Controls.Add(this.numRelativeLevel);
			this.Controls.Add(this.btnAddCompanion);
			this.Controls.Add(this.btnAddThisHero);
			this.Controls.Add(this.btnTestNow);
			this.Controls.Add(this.currentTestGroup);
			this.Controls.Add(this.charakterListBox);
			this.Controls.Add(this.heroListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "TestCreator";
			this.Text = "TestCreator";
			this.Load += new System.EventHandler(this.TestCreator_Load);
			this.currentTestGroup.ResumeLayout(false);
			this.grpActions.ResumeLayout(false);
			this.grpAbilities.ResumeLayout(false);
			this.grpItems.ResumeLayout(false);
			this.grpItems.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEnhancementsLeft)).EndInit();
			this.grpCompanions.ResumeLayout(false);
			this.grpCompanions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPromotionsLeft)).EndInit();
			this.grpHeroes.ResumeLayout(false);
			this.grpHeroes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numExtraAbilitySlots)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTalentPoints)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRelativeLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPromotions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.difficultyBar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
