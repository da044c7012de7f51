/*
 * Runs a dialog where the user puts together the reward for one objective, taken from the
 * characters, actions, hero abilities and hero items of the Library passed in. The constructor
 * fills the four source lists, and each add button copies the selected entry into rewardItems.
 * Each add also appends one value to _startLevels and one to _restEnhancements, so all three stay
 * the same length and line up by index. Removing an entry deletes that index from all three. After
 * the dialog closes with OK, getReward sorts the collected entries by type into a new RewardSaver
 * and adds the four numeric bonus fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	public class RewardCreator : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds one boxed sbyte for each rewardItems entry at the same index. Character entries
		/// get the startLevel value, and every other kind gets 0.
		/// </summary>
		private System.Collections.ArrayList _startLevels;
		/// <summary>
		/// Holds one boxed byte for each rewardItems entry at the same index. Only character
		/// entries hold a value other than 0.
		/// </summary>
		private System.Collections.ArrayList _restEnhancements;

		private System.Windows.Forms.Label labRewardAvailableItem;
		private System.Windows.Forms.Label labRewardAvailableAbilities;
		private System.Windows.Forms.Label labRewardAvailableActions;
		private System.Windows.Forms.Label labRewardItems;
		private System.Windows.Forms.Label labMapRewardLevels;
		private System.Windows.Forms.Label labRewardAvailableCharakters;
		private System.Windows.Forms.Button butRemoveRewardItem;
		private System.Windows.Forms.Button addItem;
		private System.Windows.Forms.ListBox allItems;
		private System.Windows.Forms.Button addAbility;
		private System.Windows.Forms.ListBox allAbilities;
		private System.Windows.Forms.Button addAction;
		private System.Windows.Forms.ListBox allActions;
		private System.Windows.Forms.Button addCharak;
		public System.Windows.Forms.RichTextBox descriptor;
		private System.Windows.Forms.ListBox allCharaks;
		private System.Windows.Forms.ListBox rewardItems;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butDone;
		private System.Windows.Forms.Label labEnhancements;
		private System.Windows.Forms.NumericUpDown restEnhancements;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labObjectiveAndTutorial;
		private System.Windows.Forms.NumericUpDown AbilitySlots;
		private System.Windows.Forms.NumericUpDown startLevel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown ItemEnhancements;
		private System.Windows.Forms.NumericUpDown Promotions;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown TalentPoints;
		private System.Windows.Forms.Label label8;
		private System.ComponentModel.Container components;

		public RewardCreator(string objectiveName, Library lib)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			labObjectiveAndTutorial.Text = "Create the Reward for fullfilling the objective \""+objectiveName+"\""
				 +" by selecting stuff on the right, pressing \"add\" and collecting them on the left."
				 +"\n Press \"done\" when done.";
			// Both lists start empty to match the empty rewardItems list.
			_startLevels = new ArrayList();
			_restEnhancements = new ArrayList();
			
			// The lists hold the Library objects themselves, so the selection handlers can cast
			// SelectedItem back to the saver type.
			for (int i = 0; i < lib.charakters.Count; i++)
			{				
				allCharaks.Items.Add(lib.charakters[i]);
			}
			for (int i = 0; i < lib.actions.Count; i++)
			{
				allActions.Items.Add(lib.actions[i]);
			}
			for (int i = 0; i < lib.heroAbilities.Count; i++)
			{
				allAbilities.Items.Add(lib.heroAbilities[i]);
			}
			for (int i = 0; i < lib.heroItems.Count; i++)
			{
				allItems.Items.Add(lib.heroItems[i]);
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.addItem = new System.Windows.Forms.Button();
            this.labRewardAvailableItem = new System.Windows.Forms.Label();
            this.allItems = new System.Windows.Forms.ListBox();
            this.addAbility = new System.Windows.Forms.Button();
            this.labRewardAvailableAbilities = new System.Windows.Forms.Label();
            this.allAbilities = new System.Windows.Forms.ListBox();
            this.AbilitySlots = new System.Windows.Forms.NumericUpDown();
            this.addAction = new System.Windows.Forms.Button();
            this.labRewardAvailableActions = new System.Windows.Forms.Label();
            this.allActions = new System.Windows.Forms.ListBox();
            this.labRewardItems = new System.Windows.Forms.Label();
            this.labMapRewardLevels = new System.Windows.Forms.Label();
            this.addCharak = new System.Windows.Forms.Button();
            this.labRewardAvailableCharakters = new System.Windows.Forms.Label();
            this.descriptor = new System.Windows.Forms.RichTextBox();
            this.allCharaks = new System.Windows.Forms.ListBox();
            this.butRemoveRewardItem = new System.Windows.Forms.Button();
            this.rewardItems = new System.Windows.Forms.ListBox();
            this.butCancel = new System.Windows.Forms.Button();
            this.butDone = new System.Windows.Forms.Button();
            this.ItemEnhancements = new System.Windows.Forms.NumericUpDown();
            this.labEnhancements = new System.Windows.Forms.Label();
            this.restEnhancements = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.startLevel = new System.Windows.Forms.NumericUpDown();
            this.labObjectiveAndTutorial = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.Promotions = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.TalentPoints = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AbilitySlots)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemEnhancements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.restEnhancements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Promotions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TalentPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // addItem
            // 
            this.addItem.Location = new System.Drawing.Point(400, 272);
            this.addItem.Name = "addItem";
            this.addItem.Size = new System.Drawing.Size(48, 48);
            this.addItem.TabIndex = 137;
            this.addItem.Text = "<===  add  <===";
            this.addItem.Click += new System.EventHandler(this.addItem_Click);
            // 
            // labRewardAvailableItem
            // 
            this.labRewardAvailableItem.Location = new System.Drawing.Point(448, 216);
            this.labRewardAvailableItem.Name = "labRewardAvailableItem";
            this.labRewardAvailableItem.Size = new System.Drawing.Size(136, 14);
            this.labRewardAvailableItem.TabIndex = 136;
            this.labRewardAvailableItem.Text = "Available Items:";
            // 
            // allItems
            // 
            this.allItems.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.allItems.Location = new System.Drawing.Point(448, 232);
            this.allItems.Name = "allItems";
            this.allItems.Size = new System.Drawing.Size(136, 251);
            this.allItems.TabIndex = 135;
            this.allItems.SelectedIndexChanged += new System.EventHandler(this.allItems_SelectedIndexChanged);
            // 
            // addAbility
            // 
            this.addAbility.Location = new System.Drawing.Point(184, 272);
            this.addAbility.Name = "addAbility";
            this.addAbility.Size = new System.Drawing.Size(48, 48);
            this.addAbility.TabIndex = 134;
            this.addAbility.Text = "<===  add  <===";
            this.addAbility.Click += new System.EventHandler(this.addAbility_Click);
            // 
            // labRewardAvailableAbilities
            // 
            this.labRewardAvailableAbilities.Location = new System.Drawing.Point(232, 216);
            this.labRewardAvailableAbilities.Name = "labRewardAvailableAbilities";
            this.labRewardAvailableAbilities.Size = new System.Drawing.Size(136, 14);
            this.labRewardAvailableAbilities.TabIndex = 133;
            this.labRewardAvailableAbilities.Text = "Available Abilities:";
            // 
            // allAbilities
            // 
            this.allAbilities.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.allAbilities.Location = new System.Drawing.Point(232, 232);
            this.allAbilities.Name = "allAbilities";
            this.allAbilities.Size = new System.Drawing.Size(136, 160);
            this.allAbilities.TabIndex = 132;
            this.allAbilities.SelectedIndexChanged += new System.EventHandler(this.allAbilities_SelectedIndexChanged);
            // 
            // AbilitySlots
            // 
            this.AbilitySlots.Location = new System.Drawing.Point(528, 560);
            this.AbilitySlots.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.AbilitySlots.Name = "AbilitySlots";
            this.AbilitySlots.Size = new System.Drawing.Size(56, 20);
            this.AbilitySlots.TabIndex = 131;
            this.AbilitySlots.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // addAction
            // 
            this.addAction.Location = new System.Drawing.Point(184, 432);
            this.addAction.Name = "addAction";
            this.addAction.Size = new System.Drawing.Size(48, 48);
            this.addAction.TabIndex = 130;
            this.addAction.Text = "<===  add  <===";
            this.addAction.Click += new System.EventHandler(this.addAction_Click);
            // 
            // labRewardAvailableActions
            // 
            this.labRewardAvailableActions.Location = new System.Drawing.Point(232, 400);
            this.labRewardAvailableActions.Name = "labRewardAvailableActions";
            this.labRewardAvailableActions.Size = new System.Drawing.Size(136, 14);
            this.labRewardAvailableActions.TabIndex = 129;
            this.labRewardAvailableActions.Text = "Available Actions:";
            // 
            // allActions
            // 
            this.allActions.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.allActions.Location = new System.Drawing.Point(232, 416);
            this.allActions.Name = "allActions";
            this.allActions.Size = new System.Drawing.Size(136, 212);
            this.allActions.TabIndex = 128;
            this.allActions.SelectedIndexChanged += new System.EventHandler(this.allActions_SelectedIndexChanged);
            // 
            // labRewardItems
            // 
            this.labRewardItems.BackColor = System.Drawing.Color.Yellow;
            this.labRewardItems.Location = new System.Drawing.Point(8, 184);
            this.labRewardItems.Name = "labRewardItems";
            this.labRewardItems.Size = new System.Drawing.Size(136, 24);
            this.labRewardItems.TabIndex = 127;
            this.labRewardItems.Text = "Assigned gains:";
            this.labRewardItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labMapRewardLevels
            // 
            this.labMapRewardLevels.BackColor = System.Drawing.Color.Yellow;
            this.labMapRewardLevels.Location = new System.Drawing.Point(400, 560);
            this.labMapRewardLevels.Name = "labMapRewardLevels";
            this.labMapRewardLevels.Size = new System.Drawing.Size(128, 20);
            this.labMapRewardLevels.TabIndex = 126;
            this.labMapRewardLevels.Text = "additional AbilitySlots";
            this.labMapRewardLevels.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // addCharak
            // 
            this.addCharak.Location = new System.Drawing.Point(184, 136);
            this.addCharak.Name = "addCharak";
            this.addCharak.Size = new System.Drawing.Size(48, 48);
            this.addCharak.TabIndex = 125;
            this.addCharak.Text = "<===  add  <===";
            this.addCharak.Click += new System.EventHandler(this.addCharak_Click);
            // 
            // labRewardAvailableCharakters
            // 
            this.labRewardAvailableCharakters.Location = new System.Drawing.Point(448, 8);
            this.labRewardAvailableCharakters.Name = "labRewardAvailableCharakters";
            this.labRewardAvailableCharakters.Size = new System.Drawing.Size(136, 14);
            this.labRewardAvailableCharakters.TabIndex = 124;
            this.labRewardAvailableCharakters.Text = "Available Charakters:";
            // 
            // descriptor
            // 
            this.descriptor.BackColor = System.Drawing.SystemColors.Control;
            this.descriptor.Location = new System.Drawing.Point(600, 8);
            this.descriptor.Name = "descriptor";
            this.descriptor.ReadOnly = true;
            this.descriptor.Size = new System.Drawing.Size(208, 624);
            this.descriptor.TabIndex = 123;
            this.descriptor.Text = "";
            // 
            // allCharaks
            // 
            this.allCharaks.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.allCharaks.Location = new System.Drawing.Point(448, 24);
            this.allCharaks.Name = "allCharaks";
            this.allCharaks.Size = new System.Drawing.Size(136, 186);
            this.allCharaks.TabIndex = 122;
            this.allCharaks.SelectedIndexChanged += new System.EventHandler(this.allCharaks_SelectedIndexChanged);
            // 
            // butRemoveRewardItem
            // 
            this.butRemoveRewardItem.Location = new System.Drawing.Point(8, 488);
            this.butRemoveRewardItem.Name = "butRemoveRewardItem";
            this.butRemoveRewardItem.Size = new System.Drawing.Size(136, 20);
            this.butRemoveRewardItem.TabIndex = 121;
            this.butRemoveRewardItem.Text = "remove Selected";
            this.butRemoveRewardItem.Click += new System.EventHandler(this.butRemoveRewardItem_Click);
            // 
            // rewardItems
            // 
            this.rewardItems.Location = new System.Drawing.Point(8, 208);
            this.rewardItems.Name = "rewardItems";
            this.rewardItems.Size = new System.Drawing.Size(136, 277);
            this.rewardItems.TabIndex = 120;
            this.rewardItems.SelectedIndexChanged += new System.EventHandler(this.rewardItems_SelectedIndexChanged);
            // 
            // butCancel
            // 
            this.butCancel.BackColor = System.Drawing.Color.Brown;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(192, 640);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(192, 32);
            this.butCancel.TabIndex = 139;
            this.butCancel.Text = "cancel";
            this.butCancel.UseVisualStyleBackColor = false;
            // 
            // butDone
            // 
            this.butDone.BackColor = System.Drawing.Color.ForestGreen;
            this.butDone.Location = new System.Drawing.Point(400, 640);
            this.butDone.Name = "butDone";
            this.butDone.Size = new System.Drawing.Size(192, 32);
            this.butDone.TabIndex = 138;
            this.butDone.Text = "Done!";
            this.butDone.UseVisualStyleBackColor = false;
            this.butDone.Click += new System.EventHandler(this.butDone_Click);
            // 
            // ItemEnhancements
            // 
            this.ItemEnhancements.Location = new System.Drawing.Point(528, 608);
            this.ItemEnhancements.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.ItemEnhancements.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.ItemEnhancements.Name = "ItemEnhancements";
            this.ItemEnhancements.Size = new System.Drawing.Size(56, 20);
            this.ItemEnhancements.TabIndex = 141;
            this.ItemEnhancements.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labEnhancements
            // 
            this.labEnhancements.BackColor = System.Drawing.Color.Yellow;
            this.labEnhancements.Location = new System.Drawing.Point(400, 608);
            this.labEnhancements.Name = "labEnhancements";
            this.labEnhancements.Size = new System.Drawing.Size(128, 20);
            this.labEnhancements.TabIndex = 140;
            this.labEnhancements.Text = "ItemEnhancements";
            this.labEnhancements.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // restEnhancements
            // 
            this.restEnhancements.Location = new System.Drawing.Point(280, 160);
            this.restEnhancements.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.restEnhancements.Name = "restEnhancements";
            this.restEnhancements.Size = new System.Drawing.Size(56, 20);
            this.restEnhancements.TabIndex = 142;
            this.restEnhancements.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(240, 160);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 24);
            this.label1.TabIndex = 143;
            this.label1.Text = "with";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(336, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 24);
            this.label2.TabIndex = 144;
            this.label2.Text = "rest-enhancements";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(336, 136);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 24);
            this.label3.TabIndex = 147;
            this.label3.Text = "relative level";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(240, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 24);
            this.label4.TabIndex = 146;
            this.label4.Text = "with";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // startLevel
            // 
            this.startLevel.Location = new System.Drawing.Point(280, 136);
            this.startLevel.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.startLevel.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            -2147483648});
            this.startLevel.Name = "startLevel";
            this.startLevel.Size = new System.Drawing.Size(56, 20);
            this.startLevel.TabIndex = 145;
            this.startLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labObjectiveAndTutorial
            // 
            this.labObjectiveAndTutorial.Location = new System.Drawing.Point(8, 8);
            this.labObjectiveAndTutorial.Name = "labObjectiveAndTutorial";
            this.labObjectiveAndTutorial.Size = new System.Drawing.Size(424, 112);
            this.labObjectiveAndTutorial.TabIndex = 148;
            this.labObjectiveAndTutorial.Text = "labObjectiveAndTutorial";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 520);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(216, 16);
            this.label5.TabIndex = 149;
            this.label5.Text = "NOTE: ";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 536);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(216, 96);
            this.label6.TabIndex = 150;
            this.label6.Text = "Careful with Hero-TalentPoints and additional ability-slots! Never give more point" +
                "s than your hero can take!";
            // 
            // Promotions
            // 
            this.Promotions.Location = new System.Drawing.Point(528, 584);
            this.Promotions.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.Promotions.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.Promotions.Name = "Promotions";
            this.Promotions.Size = new System.Drawing.Size(56, 20);
            this.Promotions.TabIndex = 152;
            this.Promotions.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Yellow;
            this.label7.Location = new System.Drawing.Point(400, 584);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(128, 20);
            this.label7.TabIndex = 151;
            this.label7.Text = "Promotions";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TalentPoints
            // 
            this.TalentPoints.Location = new System.Drawing.Point(528, 536);
            this.TalentPoints.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.TalentPoints.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.TalentPoints.Name = "TalentPoints";
            this.TalentPoints.Size = new System.Drawing.Size(56, 20);
            this.TalentPoints.TabIndex = 154;
            this.TalentPoints.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Yellow;
            this.label8.Location = new System.Drawing.Point(400, 536);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(128, 20);
            this.label8.TabIndex = 153;
            this.label8.Text = "TalentPoints";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RewardCreator
            // 
            this.AcceptButton = this.butDone;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(816, 678);
            this.ControlBox = false;
            this.Controls.Add(this.TalentPoints);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.Promotions);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labObjectiveAndTutorial);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.startLevel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.restEnhancements);
            this.Controls.Add(this.ItemEnhancements);
            this.Controls.Add(this.labEnhancements);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butDone);
            this.Controls.Add(this.addItem);
            this.Controls.Add(this.labRewardAvailableItem);
            this.Controls.Add(this.allItems);
            this.Controls.Add(this.addAbility);
            this.Controls.Add(this.labRewardAvailableAbilities);
            this.Controls.Add(this.allAbilities);
            this.Controls.Add(this.AbilitySlots);
            this.Controls.Add(this.addAction);
            this.Controls.Add(this.labRewardAvailableActions);
            this.Controls.Add(this.allActions);
            this.Controls.Add(this.labRewardItems);
            this.Controls.Add(this.labMapRewardLevels);
            this.Controls.Add(this.addCharak);
            this.Controls.Add(this.labRewardAvailableCharakters);
            this.Controls.Add(this.descriptor);
            this.Controls.Add(this.allCharaks);
            this.Controls.Add(this.butRemoveRewardItem);
            this.Controls.Add(this.rewardItems);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RewardCreator";
            this.Text = "RewardCreator";
            ((System.ComponentModel.ISupportInitialize)(this.AbilitySlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemEnhancements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.restEnhancements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Promotions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TalentPoints)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void allCharaks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, so the handler has nothing to show and
			// returns.
			if(allCharaks.SelectedIndex < 0)
				return;
			// The cast holds because the constructor fills allCharaks only from lib.charakters.
			descriptor.Text = ((CharakterSaver)allCharaks.SelectedItem).getDescription();
		}

		private void allAbilities_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(allAbilities.SelectedIndex < 0)
				return;
			descriptor.Text = ((HeroAbilitySaver)allAbilities.SelectedItem).getDescription();
		}

		private void allItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(allItems.SelectedIndex < 0)
				return;
			descriptor.Text = ((HeroItemSaver)allItems.SelectedItem).getDescription();
		}

		private void allActions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(allActions.SelectedIndex < 0)
				return;
			descriptor.Text = ((ActionSaver)allActions.SelectedItem).getDescription();
		}

		private void addCharak_Click(object sender, System.EventArgs e)
		{
			if(allCharaks.SelectedIndex < 0)
				return;
			rewardItems.Items.Add(allCharaks.SelectedItem);
			// Both casts from decimal fit: startLevel runs from -4 to 4 and restEnhancements from
			// 0 to 255. They must stay sbyte and byte, because the unboxing casts later require
			// the exact boxed type.
			_startLevels.Add((sbyte)startLevel.Value);
			_restEnhancements.Add((byte)restEnhancements.Value);
		}

		private void addAbility_Click(object sender, System.EventArgs e)
		{
			if(allAbilities.SelectedIndex < 0)
				return;
			rewardItems.Items.Add(allAbilities.SelectedItem);
			// The zero values only keep the parallel lists aligned; getReward reads them only for
			// characters.
			_startLevels.Add((sbyte)0);
			_restEnhancements.Add((byte)0);
		}

		private void addAction_Click(object sender, System.EventArgs e)
		{
			if(allActions.SelectedIndex < 0)
				return;
			rewardItems.Items.Add(allActions.SelectedItem);
			_startLevels.Add((sbyte)0);
			_restEnhancements.Add((byte)0);
		}

		private void addItem_Click(object sender, System.EventArgs e)
		{
			if(allItems.SelectedIndex < 0)
				return;
			rewardItems.Items.Add(allItems.SelectedItem);
			_startLevels.Add((sbyte)0);
			_restEnhancements.Add((byte)0);
		}

		private void rewardItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(rewardItems.SelectedIndex < 0)
				return;
			// The selected index points into all three lists. For example, a character added with
			// level -2 and 3 rest-enhancements shows "at level -2 with 3 promotions" above its
			// description.
			if(rewardItems.SelectedItem is CharakterSaver)
				descriptor.Text = "at level " + ((sbyte)(_startLevels[rewardItems.SelectedIndex]))
					+ " with " + ((byte)(_restEnhancements[rewardItems.SelectedIndex])) + " promotions\n" 
					+ ((CharakterSaver)rewardItems.SelectedItem).getDescription();
			else if(rewardItems.SelectedItem is ActionSaver)
				descriptor.Text = ((ActionSaver)rewardItems.SelectedItem).getDescription();
			else if(rewardItems.SelectedItem is HeroAbilitySaver)
				descriptor.Text = ((HeroAbilitySaver)rewardItems.SelectedItem).getDescription();
			else if(rewardItems.SelectedItem is HeroItemSaver)
				descriptor.Text = ((HeroItemSaver)rewardItems.SelectedItem).getDescription();
		}

		private void butRemoveRewardItem_Click(object sender, System.EventArgs e)
		{
			int index = rewardItems.SelectedIndex;
			if(index < 0)
				return;
			// All three lists drop the same index. If one were skipped, every later entry would be
			// paired with its neighbour's values.
			rewardItems.Items.RemoveAt(index);
			_startLevels.RemoveAt(index);
            _restEnhancements.RemoveAt(index);
		}

		public RewardSaver getReward()
		{
			RewardSaver ret = new RewardSaver();
			// These sbyte casts fit the control ranges: -5 to 5, or 0 to 5 for ability slots.
			ret.newTalentPoints = (sbyte)TalentPoints.Value;
			ret.newPromotions = (sbyte)Promotions.Value;
			ret.newItemEnhancements = (sbyte)ItemEnhancements.Value;
			ret.newAbilitySlots = (sbyte)AbilitySlots.Value;
			// Entries are read in list order. A character takes its level and rest-enhancements
			// from the same index i.
			for(int i=0; i<rewardItems.Items.Count; i++)
			{
				if(rewardItems.Items[i] is CharakterSaver)
				{
					ret.newCharakters.Add(rewardItems.Items[i]);
					// The rest-enhancements value from the dialog is stored as the character's
					// maximum promotions.
					ret.charMaxPromotions.Add((byte)(_restEnhancements[i]));
					ret.charStartLevels.Add((sbyte)(_startLevels[i]));
				}
				else if(rewardItems.Items[i] is ActionSaver)
					ret.newActions.Add(rewardItems.Items[i]);
				else if(rewardItems.Items[i] is HeroAbilitySaver)
					ret.newAbilities.Add(rewardItems.Items[i]);
				else if(rewardItems.Items[i] is HeroItemSaver)
					ret.newItems.Add(rewardItems.Items[i]);
			}
			return ret;
		}

		private void butDone_Click(object sender, System.EventArgs e)
		{
			// OK tells the caller that getReward is ready to read. The cancel button returns
			// Cancel through its own DialogResult property instead.
			this.DialogResult = DialogResult.OK; 
			this.Close();
		}
	}
}
