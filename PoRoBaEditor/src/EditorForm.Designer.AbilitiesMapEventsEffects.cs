/*
 * Sets positions, ranges, defaults and change handlers for the hero-ability, map-event and
 * temporary-effect editor controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	public partial class EditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// In the decimal(int[]) values, -2147483648 in the last element sets the sign bit, so
		/// {50,0,0,-2147483648} is -50; 65536 sets scale 1, so {1,0,0,65536} is 0.1.
		/// </summary>
		private void InitializeComponentPart4() {
			//
			//heroAbilitySummon
			//
			this.heroAbilitySummon.CheckedChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//heroAbilityFarSee
			//
			this.heroAbilityFarSee.Checked = true;
			this.heroAbilityFarSee.Location = new System.Drawing.Point(160, 224);
			this.heroAbilityFarSee.Name = "heroAbilityFarSee";
			this.heroAbilityFarSee.Size = new System.Drawing.Size(96, 56);
			this.heroAbilityFarSee.TabIndex = 120;
			this.heroAbilityFarSee.TabStop = true;
			this.heroAbilityFarSee.Text = "FarSee-Ability";
			this.heroAbilityFarSee.CheckedChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//heroAbilityRange
			//
			this.heroAbilityRange.Location = new System.Drawing.Point(384, 184);
			this.heroAbilityRange.Maximum = new decimal(new int[] {21,0,0,0});
			this.heroAbilityRange.Minimum = new decimal(new int[] {1,0,0,0});
			this.heroAbilityRange.Name = "heroAbilityRange";
			this.heroAbilityRange.Size = new System.Drawing.Size(48, 20);
			this.heroAbilityRange.TabIndex = 119;
			this.heroAbilityRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.heroAbilityRange.Value = new decimal(new int[] {7,0,0,0});
			this.heroAbilityRange.ValueChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//labHeroAbilityRange
			//
			this.labHeroAbilityRange.Location = new System.Drawing.Point(168, 184);
			this.labHeroAbilityRange.Name = "labHeroAbilityRange";
			this.labHeroAbilityRange.Size = new System.Drawing.Size(208, 24);
			this.labHeroAbilityRange.TabIndex = 118;
			this.labHeroAbilityRange.Text = "vision- / action- range";
			this.labHeroAbilityRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//groupBox6
			//
			this.groupBox6.Controls.Add(this.labHeroAbilityCharsCount);
			this.groupBox6.Controls.Add(this.heroAbilityCharsCount);
			this.groupBox6.Location = new System.Drawing.Point(256, 280);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(176, 56);
			this.groupBox6.TabIndex = 117;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "SummonCharakter-Ability";
			//
			//labHeroAbilityCharsCount
			//
			this.labHeroAbilityCharsCount.Location = new System.Drawing.Point(16, 16);
			this.labHeroAbilityCharsCount.Name = "labHeroAbilityCharsCount";
			this.labHeroAbilityCharsCount.Size = new System.Drawing.Size(96, 32);
			this.labHeroAbilityCharsCount.TabIndex = 121;
			this.labHeroAbilityCharsCount.Text = "# of summoned charakters";
			this.labHeroAbilityCharsCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//heroAbilityCharsCount
			//
			this.heroAbilityCharsCount.Location = new System.Drawing.Point(120, 24);
			this.heroAbilityCharsCount.Maximum = new decimal(new int[] {12,0,0,0});
			this.heroAbilityCharsCount.Minimum = new decimal(new int[] {1,0,0,0});
			this.heroAbilityCharsCount.Name = "heroAbilityCharsCount";
			this.heroAbilityCharsCount.Size = new System.Drawing.Size(48, 20);
			this.heroAbilityCharsCount.TabIndex = 120;
			this.heroAbilityCharsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.heroAbilityCharsCount.Value = new decimal(new int[] {1,0,0,0});
			this.heroAbilityCharsCount.ValueChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//heroAbilityVisionGroup
			//
			this.heroAbilityVisionGroup.Controls.Add(this.heroAbilitySeeThru);
			this.heroAbilityVisionGroup.Location = new System.Drawing.Point(256, 224);
			this.heroAbilityVisionGroup.Name = "heroAbilityVisionGroup";
			this.heroAbilityVisionGroup.Size = new System.Drawing.Size(176, 56);
			this.heroAbilityVisionGroup.TabIndex = 116;
			this.heroAbilityVisionGroup.TabStop = false;
			this.heroAbilityVisionGroup.Text = "FarSee-Ability";
			//
			//heroAbilitySeeThru
			//
			this.heroAbilitySeeThru.Location = new System.Drawing.Point(8, 16);
			this.heroAbilitySeeThru.Name = "heroAbilitySeeThru";
			this.heroAbilitySeeThru.Size = new System.Drawing.Size(160, 32);
			this.heroAbilitySeeThru.TabIndex = 66;
			this.heroAbilitySeeThru.Text = "see through landscape and charakters";
			this.heroAbilitySeeThru.CheckedChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//heroAbilityRecoveryTurns
			//
			this.heroAbilityRecoveryTurns.Location = new System.Drawing.Point(376, 120);
			this.heroAbilityRecoveryTurns.Maximum = new decimal(new int[] {32000,0,0,0});
			this.heroAbilityRecoveryTurns.Minimum = new decimal(new int[] {1,0,0,0});
			this.heroAbilityRecoveryTurns.Name = "heroAbilityRecoveryTurns";
			this.heroAbilityRecoveryTurns.Size = new System.Drawing.Size(56, 20);
			this.heroAbilityRecoveryTurns.TabIndex = 115;
			this.heroAbilityRecoveryTurns.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.heroAbilityRecoveryTurns.Value = new decimal(new int[] {15,0,0,0});
			this.heroAbilityRecoveryTurns.ValueChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//labHeroAbilityRecoveryTurns
			//
			this.labHeroAbilityRecoveryTurns.Location = new System.Drawing.Point(168, 120);
			this.labHeroAbilityRecoveryTurns.Name = "labHeroAbilityRecoveryTurns";
			this.labHeroAbilityRecoveryTurns.Size = new System.Drawing.Size(208, 24);
			this.labHeroAbilityRecoveryTurns.TabIndex = 114;
			this.labHeroAbilityRecoveryTurns.Text = "recovery-time (in hero-turns!)";
			this.labHeroAbilityRecoveryTurns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//heroAbilityDuration
			//
			this.heroAbilityDuration.Location = new System.Drawing.Point(384, 160);
			this.heroAbilityDuration.Maximum = new decimal(new int[] {32000,0,0,0});
			this.heroAbilityDuration.Minimum = new decimal(new int[] {1,0,0,0});
			this.heroAbilityDuration.Name = "heroAbilityDuration";
			this.heroAbilityDuration.Size = new System.Drawing.Size(48, 20);
			this.heroAbilityDuration.TabIndex = 113;
			this.heroAbilityDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.heroAbilityDuration.Value = new decimal(new int[] {3,0,0,0});
			this.heroAbilityDuration.ValueChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//labHeroAbilityDuration
			//
			this.labHeroAbilityDuration.Location = new System.Drawing.Point(168, 160);
			this.labHeroAbilityDuration.Name = "labHeroAbilityDuration";
			this.labHeroAbilityDuration.Size = new System.Drawing.Size(208, 24);
			this.labHeroAbilityDuration.TabIndex = 112;
			this.labHeroAbilityDuration.Text = "vision- / summoning-duration   (in world-ticks!)";
			this.labHeroAbilityDuration.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//heroAbilityDescription
			//
			this.heroAbilityDescription.Location = new System.Drawing.Point(168, 64);
			this.heroAbilityDescription.Multiline = true;
			this.heroAbilityDescription.Name = "heroAbilityDescription";
			this.heroAbilityDescription.Size = new System.Drawing.Size(264, 48);
			this.heroAbilityDescription.TabIndex = 111;
			this.heroAbilityDescription.Text = "enter description for heroAbility here (gets stored)";
			this.heroAbilityDescription.TextChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//labbHeroAbilityDescription
			//
			this.labbHeroAbilityDescription.Location = new System.Drawing.Point(168, 40);
			this.labbHeroAbilityDescription.Name = "labbHeroAbilityDescription";
			this.labbHeroAbilityDescription.Size = new System.Drawing.Size(80, 24);
			this.labbHeroAbilityDescription.TabIndex = 110;
			this.labbHeroAbilityDescription.Text = "Description:";
			this.labbHeroAbilityDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labHeroAbilityName
			//
			this.labHeroAbilityName.Location = new System.Drawing.Point(168, 16);
			this.labHeroAbilityName.Name = "labHeroAbilityName";
			this.labHeroAbilityName.Size = new System.Drawing.Size(40, 24);
			this.labHeroAbilityName.TabIndex = 109;
			this.labHeroAbilityName.Text = "Name:";
			this.labHeroAbilityName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//heroAbilityName
			//
			this.heroAbilityName.Location = new System.Drawing.Point(256, 16);
			this.heroAbilityName.MaxLength = 50;
			this.heroAbilityName.Name = "heroAbilityName";
			this.heroAbilityName.Size = new System.Drawing.Size(176, 20);
			this.heroAbilityName.TabIndex = 108;
			this.heroAbilityName.Tag = "Name";
			this.heroAbilityName.Text = "enter name here";
			this.heroAbilityName.TextChanged += new System.EventHandler(this.modifiedHeroAbility);
			//
			//butHeroAbilityDelete
			//
			this.butHeroAbilityDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butHeroAbilityDelete.Location = new System.Drawing.Point(8, 408);
			this.butHeroAbilityDelete.Name = "butHeroAbilityDelete";
			this.butHeroAbilityDelete.Size = new System.Drawing.Size(144, 24);
			this.butHeroAbilityDelete.TabIndex = 107;
			this.butHeroAbilityDelete.Text = "delete selected";
			this.butHeroAbilityDelete.Click += new System.EventHandler(this.butHeroAbilityDelete_Click);
			//
			//heroAbilityListBox
			//
			this.heroAbilityListBox.Location = new System.Drawing.Point(8, 24);
			this.heroAbilityListBox.Name = "heroAbilityListBox";
			this.heroAbilityListBox.Size = new System.Drawing.Size(144, 381);
			this.heroAbilityListBox.TabIndex = 106;
			this.heroAbilityListBox.SelectedIndexChanged += new System.EventHandler(this.heroAbilityListBox_SelectedIndexChanged);
			//
			//heroAbilityCharakterAction
			//
			this.heroAbilityCharakterAction.Controls.Add(this.butHeroAbilityTakeThisCharakter);
			this.heroAbilityCharakterAction.Controls.Add(this.heroAbilitySelectedCharakter);
			this.heroAbilityCharakterAction.Controls.Add(this.heroAbilityAvailableChars);
			this.heroAbilityCharakterAction.Location = new System.Drawing.Point(240, 440);
			this.heroAbilityCharakterAction.Name = "heroAbilityCharakterAction";
			this.heroAbilityCharakterAction.Size = new System.Drawing.Size(192, 312);
			this.heroAbilityCharakterAction.TabIndex = 105;
			this.heroAbilityCharakterAction.TabStop = false;
			this.heroAbilityCharakterAction.Text = "select charakter";
			//
			//butHeroAbilityTakeThisCharakter
			//
			this.butHeroAbilityTakeThisCharakter.Location = new System.Drawing.Point(24, 40);
			this.butHeroAbilityTakeThisCharakter.Name = "butHeroAbilityTakeThisCharakter";
			this.butHeroAbilityTakeThisCharakter.Size = new System.Drawing.Size(144, 23);
			this.butHeroAbilityTakeThisCharakter.TabIndex = 97;
			this.butHeroAbilityTakeThisCharakter.Text = "^ select this charakter ^";
			this.butHeroAbilityTakeThisCharakter.Click += new System.EventHandler(this.butHeroAbilityTakeThisCharakter_Click);
			//
			//heroAbilitySelectedCharakter
			//
			this.heroAbilitySelectedCharakter.BackColor = System.Drawing.SystemColors.Control;
			this.heroAbilitySelectedCharakter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.heroAbilitySelectedCharakter.Location = new System.Drawing.Point(8, 16);
			this.heroAbilitySelectedCharakter.Name = "heroAbilitySelectedCharakter";
			this.heroAbilitySelectedCharakter.Size = new System.Drawing.Size(176, 23);
			this.heroAbilitySelectedCharakter.TabIndex = 96;
			this.heroAbilitySelectedCharakter.Text = " - none selected -";
			this.heroAbilitySelectedCharakter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//heroAbilityAvailableChars
			//
			this.heroAbilityAvailableChars.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.heroAbilityAvailableChars.Location = new System.Drawing.Point(8, 64);
			this.heroAbilityAvailableChars.Name = "heroAbilityAvailableChars";
			this.heroAbilityAvailableChars.Size = new System.Drawing.Size(176, 238);
			this.heroAbilityAvailableChars.TabIndex = 94;
			//
			//heroAbilityActionGroup
			//
			this.heroAbilityActionGroup.Controls.Add(this.butHeroAbilityTakeThisAction);
			this.heroAbilityActionGroup.Controls.Add(this.heroAbilitySelectedAction);
			this.heroAbilityActionGroup.Controls.Add(this.heroAbilityAvailableActions);
			this.heroAbilityActionGroup.Location = new System.Drawing.Point(8, 440);
			this.heroAbilityActionGroup.Name = "heroAbilityActionGroup";
			this.heroAbilityActionGroup.Size = new System.Drawing.Size(192, 312);
			this.heroAbilityActionGroup.TabIndex = 104;
			this.heroAbilityActionGroup.TabStop = false;
			this.heroAbilityActionGroup.Text = "select action";
			//
			//butHeroAbilityTakeThisAction
			//
			this.butHeroAbilityTakeThisAction.Location = new System.Drawing.Point(24, 40);
			this.butHeroAbilityTakeThisAction.Name = "butHeroAbilityTakeThisAction";
			this.butHeroAbilityTakeThisAction.Size = new System.Drawing.Size(144, 23);
			this.butHeroAbilityTakeThisAction.TabIndex = 95;
			this.butHeroAbilityTakeThisAction.Text = "^ select this action ^";
			this.butHeroAbilityTakeThisAction.Click += new System.EventHandler(this.butHeroAbilityTakeThisAction_Click);
			//
			//heroAbilitySelectedAction
			//
			this.heroAbilitySelectedAction.BackColor = System.Drawing.SystemColors.Control;
			this.heroAbilitySelectedAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.heroAbilitySelectedAction.Location = new System.Drawing.Point(8, 16);
			this.heroAbilitySelectedAction.Name = "heroAbilitySelectedAction";
			this.heroAbilitySelectedAction.Size = new System.Drawing.Size(176, 23);
			this.heroAbilitySelectedAction.TabIndex = 94;
			this.heroAbilitySelectedAction.Text = " - none selected -";
			this.heroAbilitySelectedAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//heroAbilityAvailableActions
			//
			this.heroAbilityAvailableActions.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.heroAbilityAvailableActions.Location = new System.Drawing.Point(8, 64);
			this.heroAbilityAvailableActions.Name = "heroAbilityAvailableActions";
			this.heroAbilityAvailableActions.Size = new System.Drawing.Size(176, 238);
			this.heroAbilityAvailableActions.TabIndex = 93;
			//
			//mapEventsGroup
			//
			this.mapEventsGroup.Controls.Add(this.mapEventRange);
			this.mapEventsGroup.Controls.Add(this.labMapEventsRange);
			this.mapEventsGroup.Controls.Add(this.mapEventPauseTicks);
			this.mapEventsGroup.Controls.Add(this.butMapEventImage);
			this.mapEventsGroup.Controls.Add(this.panel1);
			this.mapEventsGroup.Controls.Add(this.mapEventRandom);
			this.mapEventsGroup.Controls.Add(this.labMapEventsPauseRounds);
			this.mapEventsGroup.Controls.Add(this.mapEventActionSelectGroup);
			this.mapEventsGroup.Controls.Add(this.mapEventCharakterSelectGroup);
			this.mapEventsGroup.Controls.Add(this.mapEventDescriptor);
			this.mapEventsGroup.Controls.Add(this.showAreaEventsGroup);
			this.mapEventsGroup.Controls.Add(this.stepEventsGroup);
			this.mapEventsGroup.Controls.Add(this.labMapEventSelectType);
			this.mapEventsGroup.Controls.Add(this.periodicEventsGroup);
			this.mapEventsGroup.Controls.Add(this.mapEventPeriod);
			this.mapEventsGroup.Controls.Add(this.mapEventStep);
			this.mapEventsGroup.Controls.Add(this.mapEventShowArea);
			this.mapEventsGroup.Controls.Add(this.labMapEventsImage);
			this.mapEventsGroup.Controls.Add(this.mapEventShow);
			this.mapEventsGroup.Controls.Add(this.mapEventHidden);
			this.mapEventsGroup.Controls.Add(this.mapEventDescription);
			this.mapEventsGroup.Controls.Add(this.labelMapEventsDescription);
			this.mapEventsGroup.Controls.Add(this.labelMapEventName);
			this.mapEventsGroup.Controls.Add(this.mapEventName);
			this.mapEventsGroup.Controls.Add(this.butAddNewMapEvent);
			this.mapEventsGroup.Controls.Add(this.butModifyMapEvent);
			this.mapEventsGroup.Controls.Add(this.butMenuEventDelete);
			this.mapEventsGroup.Controls.Add(this.mapEventsListbox);
			this.mapEventsGroup.Location = new System.Drawing.Point(456, 8);
			this.mapEventsGroup.Name = "mapEventsGroup";
			this.mapEventsGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.mapEventsGroup.Size = new System.Drawing.Size(504, 792);
			this.mapEventsGroup.TabIndex = 3;
			this.mapEventsGroup.TabStop = false;
			this.mapEventsGroup.Text = "MapEvents";
			//
			//mapEventRange
			//
			this.mapEventRange.Location = new System.Drawing.Point(448, 176);
			this.mapEventRange.Maximum = new decimal(new int[] {25,0,0,0});
			this.mapEventRange.Minimum = new decimal(new int[] {1,0,0,0});
			this.mapEventRange.Name = "mapEventRange";
			this.mapEventRange.Size = new System.Drawing.Size(48, 20);
			this.mapEventRange.TabIndex = 111;
			this.mapEventRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapEventRange.Value = new decimal(new int[] {8,0,0,0});
			this.mapEventRange.ValueChanged += new System.EventHandler(this.mapEventModified);
			//
			//labMapEventsRange
			//
			this.labMapEventsRange.Location = new System.Drawing.Point(344, 176);
			this.labMapEventsRange.Name = "labMapEventsRange";
			this.labMapEventsRange.Size = new System.Drawing.Size(96, 24);
			this.labMapEventsRange.TabIndex = 110;
			this.labMapEventsRange.Text = "vision-/action-execution- range:";
			this.labMapEventsRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//mapEventPauseTicks
			//
			this.mapEventPauseTicks.Location = new System.Drawing.Point(288, 152);
			this.mapEventPauseTicks.Maximum = new decimal(new int[] {32000,0,0,0});
			this.mapEventPauseTicks.Minimum = new decimal(new int[] {1,0,0,0});
			this.mapEventPauseTicks.Name = "mapEventPauseTicks";
			this.mapEventPauseTicks.Size = new System.Drawing.Size(56, 20);
			this.mapEventPauseTicks.TabIndex = 109;
			this.mapEventPauseTicks.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapEventPauseTicks.Value = new decimal(new int[] {3,0,0,0});
			this.mapEventPauseTicks.ValueChanged += new System.EventHandler(this.mapEventModified);
			//
			//butMapEventImage
			//
			this.butMapEventImage.Location = new System.Drawing.Point(240, 112);
			this.butMapEventImage.Name = "butMapEventImage";
			this.butMapEventImage.Size = new System.Drawing.Size(224, 24);
			this.butMapEventImage.TabIndex = 108;
			this.butMapEventImage.Text = "set image";
			this.butMapEventImage.Click += new System.EventHandler(this.butMapEventImage_Click);
			//
			//panel1
			//
			this.panel1.Controls.Add(this.labMapEventRelativeLevel);
			this.panel1.Controls.Add(this.mapEventRelativeLevel);
			this.panel1.Controls.Add(this.labMapEventWhatToDo);
			this.panel1.Controls.Add(this.mapEventCharakter);
			this.panel1.Controls.Add(this.mapEventAction);
			this.panel1.Location = new System.Drawing.Point(168, 384);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(168, 80);
			this.panel1.TabIndex = 107;
			//
			//labMapEventRelativeLevel
			//
			this.labMapEventRelativeLevel.Location = new System.Drawing.Point(8, 48);
			this.labMapEventRelativeLevel.Name = "labMapEventRelativeLevel";
			this.labMapEventRelativeLevel.Size = new System.Drawing.Size(112, 24);
			this.labMapEventRelativeLevel.TabIndex = 103;
			this.labMapEventRelativeLevel.Text = "relative level of creation:";
			//
			//mapEventRelativeLevel
			//
			this.mapEventRelativeLevel.Location = new System.Drawing.Point(120, 48);
			this.mapEventRelativeLevel.Maximum = new decimal(new int[] {50,0,0,0});
			this.mapEventRelativeLevel.Minimum = new decimal(new int[] {50,0,0,-2147483648});
			this.mapEventRelativeLevel.Name = "mapEventRelativeLevel";
			this.mapEventRelativeLevel.Size = new System.Drawing.Size(40, 20);
			this.mapEventRelativeLevel.TabIndex = 102;
			this.mapEventRelativeLevel.ValueChanged += new System.EventHandler(this.mapEventModified);
			//
			//labMapEventWhatToDo
			//
			this.labMapEventWhatToDo.Location = new System.Drawing.Point(24, 8);
			this.labMapEventWhatToDo.Name = "labMapEventWhatToDo";
			this.labMapEventWhatToDo.Size = new System.Drawing.Size(128, 16);
			this.labMapEventWhatToDo.TabIndex = 27;
			this.labMapEventWhatToDo.Text = "create when executing:";
			this.labMapEventWhatToDo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//mapEventCharakter
			//
			this.mapEventCharakter.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.mapEventCharakter.Location = new System.Drawing.Point(88, 24);
			this.mapEventCharakter.Name = "mapEventCharakter";
			this.mapEventCharakter.Size = new System.Drawing.Size(72, 24);
			this.mapEventCharakter.TabIndex = 26;
			this.mapEventCharakter.Text = "charakter";
			this.mapEventCharakter.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//mapEventAction
			//
			this.mapEventAction.Checked = true;
			this.mapEventAction.Location = new System.Drawing.Point(8, 24);
			this.mapEventAction.Name = "mapEventAction";
			this.mapEventAction.Size = new System.Drawing.Size(56, 24);
			this.mapEventAction.TabIndex = 25;
			this.mapEventAction.TabStop = true;
			this.mapEventAction.Text = "action";
			this.mapEventAction.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//mapEventRandom
			//
			this.mapEventRandom.Location = new System.Drawing.Point(384, 152);
			this.mapEventRandom.Name = "mapEventRandom";
			this.mapEventRandom.Size = new System.Drawing.Size(112, 16);
			this.mapEventRandom.TabIndex = 106;
			this.mapEventRandom.Text = "occurs randomly";
			this.mapEventRandom.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//labMapEventsPauseRounds
			//
			this.labMapEventsPauseRounds.Location = new System.Drawing.Point(168, 152);
			this.labMapEventsPauseRounds.Name = "labMapEventsPauseRounds";
			this.labMapEventsPauseRounds.Size = new System.Drawing.Size(120, 16);
			this.labMapEventsPauseRounds.TabIndex = 105;
			this.labMapEventsPauseRounds.Text = "(average) pause-ticks:";
			this.labMapEventsPauseRounds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//mapEventActionSelectGroup
			//
			this.mapEventActionSelectGroup.Controls.Add(this.butMapEventTakeThisAction);
			this.mapEventActionSelectGroup.Controls.Add(this.mapEventSelectedAction);
			this.mapEventActionSelectGroup.Controls.Add(this.mapEventAvailableActions);
			this.mapEventActionSelectGroup.Location = new System.Drawing.Point(8, 384);
			this.mapEventActionSelectGroup.Name = "mapEventActionSelectGroup";
			this.mapEventActionSelectGroup.Size = new System.Drawing.Size(152, 368);
			this.mapEventActionSelectGroup.TabIndex = 103;
			this.mapEventActionSelectGroup.TabStop = false;
			this.mapEventActionSelectGroup.Text = "select action";
			//
			//butMapEventTakeThisAction
			//
			this.butMapEventTakeThisAction.Location = new System.Drawing.Point(8, 40);
			this.butMapEventTakeThisAction.Name = "butMapEventTakeThisAction";
			this.butMapEventTakeThisAction.Size = new System.Drawing.Size(136, 23);
			this.butMapEventTakeThisAction.TabIndex = 95;
			this.butMapEventTakeThisAction.Text = "^ select this action ^";
			this.butMapEventTakeThisAction.Click += new System.EventHandler(this.butMapEventTakeThisAction_Click);
			//
			//mapEventSelectedAction
			//
			this.mapEventSelectedAction.BackColor = System.Drawing.SystemColors.Control;
			this.mapEventSelectedAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mapEventSelectedAction.Location = new System.Drawing.Point(8, 16);
			this.mapEventSelectedAction.Name = "mapEventSelectedAction";
			this.mapEventSelectedAction.Size = new System.Drawing.Size(136, 23);
			this.mapEventSelectedAction.TabIndex = 94;
			this.mapEventSelectedAction.Text = " - none selected -";
			this.mapEventSelectedAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//mapEventAvailableActions
			//
			this.mapEventAvailableActions.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.mapEventAvailableActions.Location = new System.Drawing.Point(8, 64);
			this.mapEventAvailableActions.Name = "mapEventAvailableActions";
			this.mapEventAvailableActions.Size = new System.Drawing.Size(136, 290);
			this.mapEventAvailableActions.TabIndex = 93;
			this.mapEventAvailableActions.SelectedIndexChanged += new System.EventHandler(this.mapEventAvailableActions_SelectedIndexChanged);
			//
			//mapEventCharakterSelectGroup
			//
			this.mapEventCharakterSelectGroup.Controls.Add(this.mapEventCreateForTeam);
			this.mapEventCharakterSelectGroup.Controls.Add(this.labMapEventCreateForTeam);
			this.mapEventCharakterSelectGroup.Controls.Add(this.butMapEventTakeThisCharakter);
			this.mapEventCharakterSelectGroup.Controls.Add(this.mapEventSelectedCharakter);
			this.mapEventCharakterSelectGroup.Controls.Add(this.mapEventAvailableCharakters);
			this.mapEventCharakterSelectGroup.Location = new System.Drawing.Point(344, 384);
			this.mapEventCharakterSelectGroup.Name = "mapEventCharakterSelectGroup";
			this.mapEventCharakterSelectGroup.Size = new System.Drawing.Size(152, 368);
			this.mapEventCharakterSelectGroup.TabIndex = 102;
			this.mapEventCharakterSelectGroup.TabStop = false;
			this.mapEventCharakterSelectGroup.Text = "select charakter";
			//
			//mapEventCreateForTeam
			//
			this.mapEventCreateForTeam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mapEventCreateForTeam.Items.AddRange(new object[] {
			"1",
			"2",
			"3",
			"4"});
			this.mapEventCreateForTeam.Location = new System.Drawing.Point(104, 16);
			this.mapEventCreateForTeam.Name = "mapEventCreateForTeam";
			this.mapEventCreateForTeam.Size = new System.Drawing.Size(40, 21);
			this.mapEventCreateForTeam.TabIndex = 99;
			this.mapEventCreateForTeam.SelectedIndexChanged += new System.EventHandler(this.mapEventModified);
			//
			//labMapEventCreateForTeam
			//
			this.labMapEventCreateForTeam.Location = new System.Drawing.Point(8, 16);
			this.labMapEventCreateForTeam.Name = "labMapEventCreateForTeam";
			this.labMapEventCreateForTeam.Size = new System.Drawing.Size(96, 16);
			this.labMapEventCreateForTeam.TabIndex = 98;
			this.labMapEventCreateForTeam.Text = "team of creation:";
			this.labMapEventCreateForTeam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//butMapEventTakeThisCharakter
			//
			this.butMapEventTakeThisCharakter.Location = new System.Drawing.Point(8, 64);
			this.butMapEventTakeThisCharakter.Name = "butMapEventTakeThisCharakter";
			this.butMapEventTakeThisCharakter.Size = new System.Drawing.Size(136, 23);
			this.butMapEventTakeThisCharakter.TabIndex = 97;
			this.butMapEventTakeThisCharakter.Text = "^ select this charakter ^";
			this.butMapEventTakeThisCharakter.Click += new System.EventHandler(this.butMapEventTakeThisCharakter_Click);
			//
			//mapEventSelectedCharakter
			//
			this.mapEventSelectedCharakter.BackColor = System.Drawing.SystemColors.Control;
			this.mapEventSelectedCharakter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mapEventSelectedCharakter.Location = new System.Drawing.Point(8, 40);
			this.mapEventSelectedCharakter.Name = "mapEventSelectedCharakter";
			this.mapEventSelectedCharakter.Size = new System.Drawing.Size(136, 23);
			this.mapEventSelectedCharakter.TabIndex = 96;
			this.mapEventSelectedCharakter.Text = " - none selected -";
			this.mapEventSelectedCharakter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//mapEventAvailableCharakters
			//
			this.mapEventAvailableCharakters.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.mapEventAvailableCharakters.Location = new System.Drawing.Point(8, 88);
			this.mapEventAvailableCharakters.Name = "mapEventAvailableCharakters";
			this.mapEventAvailableCharakters.Size = new System.Drawing.Size(136, 264);
			this.mapEventAvailableCharakters.TabIndex = 94;
			this.mapEventAvailableCharakters.SelectedIndexChanged += new System.EventHandler(this.mapEventAvailableCharakters_SelectedIndexChanged);
			//
			//mapEventDescriptor
			//
			this.mapEventDescriptor.BackColor = System.Drawing.SystemColors.Control;
			this.mapEventDescriptor.Location = new System.Drawing.Point(160, 464);
			this.mapEventDescriptor.Name = "mapEventDescriptor";
			this.mapEventDescriptor.ReadOnly = true;
			this.mapEventDescriptor.Size = new System.Drawing.Size(184, 288);
			this.mapEventDescriptor.TabIndex = 101;
			this.mapEventDescriptor.Text = "";
			//
			//showAreaEventsGroup
			//
			this.showAreaEventsGroup.Controls.Add(this.mapEventThruVision);
			this.showAreaEventsGroup.Controls.Add(this.mapEventKeepSeen);
			this.showAreaEventsGroup.Location = new System.Drawing.Point(272, 200);
			this.showAreaEventsGroup.Name = "showAreaEventsGroup";
			this.showAreaEventsGroup.Size = new System.Drawing.Size(224, 48);
			this.showAreaEventsGroup.TabIndex = 29;
			this.showAreaEventsGroup.TabStop = false;
			this.showAreaEventsGroup.Text = "ShowArea";
			//
			//mapEventThruVision
			//
			this.mapEventThruVision.Location = new System.Drawing.Point(128, 16);
			this.mapEventThruVision.Name = "mapEventThruVision";
			this.mapEventThruVision.Size = new System.Drawing.Size(88, 24);
			this.mapEventThruVision.TabIndex = 66;
			this.mapEventThruVision.Text = "see through";
			this.mapEventThruVision.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//mapEventKeepSeen
			//
			this.mapEventKeepSeen.Location = new System.Drawing.Point(16, 16);
			this.mapEventKeepSeen.Name = "mapEventKeepSeen";
			this.mapEventKeepSeen.Size = new System.Drawing.Size(104, 24);
			this.mapEventKeepSeen.TabIndex = 0;
			this.mapEventKeepSeen.Text = "keep area seen";
			this.mapEventKeepSeen.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//stepEventsGroup
			//
			this.stepEventsGroup.Controls.Add(this.mapEventOnceOnly);
			this.stepEventsGroup.Location = new System.Drawing.Point(272, 248);
			this.stepEventsGroup.Name = "stepEventsGroup";
			this.stepEventsGroup.Size = new System.Drawing.Size(224, 48);
			this.stepEventsGroup.TabIndex = 28;
			this.stepEventsGroup.TabStop = false;
			this.stepEventsGroup.Text = "StepEvents";
			//
			//mapEventOnceOnly
			//
			this.mapEventOnceOnly.Location = new System.Drawing.Point(16, 16);
			this.mapEventOnceOnly.Name = "mapEventOnceOnly";
			this.mapEventOnceOnly.Size = new System.Drawing.Size(120, 24);
			this.mapEventOnceOnly.TabIndex = 0;
			this.mapEventOnceOnly.Text = "execute only once";
			this.mapEventOnceOnly.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//labMapEventSelectType
			//
			this.labMapEventSelectType.Location = new System.Drawing.Point(160, 184);
			this.labMapEventSelectType.Name = "labMapEventSelectType";
			this.labMapEventSelectType.Size = new System.Drawing.Size(120, 24);
			this.labMapEventSelectType.TabIndex = 27;
			this.labMapEventSelectType.Text = "Select the type of the event:";
			this.labMapEventSelectType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//periodicEventsGroup
			//
			this.periodicEventsGroup.Controls.Add(this.mapEventEndTime);
			this.periodicEventsGroup.Controls.Add(this.mapEventStartTime);
			this.periodicEventsGroup.Controls.Add(this.labMapEventsEndTime);
			this.periodicEventsGroup.Controls.Add(this.labMapEventsStartTime);
			this.periodicEventsGroup.Location = new System.Drawing.Point(272, 296);
			this.periodicEventsGroup.Name = "periodicEventsGroup";
			this.periodicEventsGroup.Size = new System.Drawing.Size(224, 72);
			this.periodicEventsGroup.TabIndex = 26;
			this.periodicEventsGroup.TabStop = false;
			this.periodicEventsGroup.Text = "PeriodicEvents";
			//
			//mapEventEndTime
			//
			this.mapEventEndTime.Location = new System.Drawing.Point(160, 40);
			this.mapEventEndTime.Maximum = new decimal(new int[] {32000,0,0,0});
			this.mapEventEndTime.Minimum = new decimal(new int[] {1,0,0,-2147483648});
			this.mapEventEndTime.Name = "mapEventEndTime";
			this.mapEventEndTime.Size = new System.Drawing.Size(56, 20);
			this.mapEventEndTime.TabIndex = 65;
			this.mapEventEndTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapEventEndTime.Value = new decimal(new int[] {1,0,0,-2147483648});
			this.mapEventEndTime.ValueChanged += new System.EventHandler(this.mapEventModified);
			//
			//mapEventStartTime
			//
			this.mapEventStartTime.Location = new System.Drawing.Point(160, 16);
			this.mapEventStartTime.Maximum = new decimal(new int[] {32000,0,0,0});
			this.mapEventStartTime.Name = "mapEventStartTime";
			this.mapEventStartTime.Size = new System.Drawing.Size(56, 20);
			this.mapEventStartTime.TabIndex = 64;
			this.mapEventStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapEventStartTime.ValueChanged += new System.EventHandler(this.mapEventModified);
			//
			//labMapEventsEndTime
			//
			this.labMapEventsEndTime.Location = new System.Drawing.Point(16, 40);
			this.labMapEventsEndTime.Name = "labMapEventsEndTime";
			this.labMapEventsEndTime.Size = new System.Drawing.Size(120, 24);
			this.labMapEventsEndTime.TabIndex = 14;
			this.labMapEventsEndTime.Text = "end-time (-1: forever):";
			this.labMapEventsEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labMapEventsStartTime
			//
			this.labMapEventsStartTime.Location = new System.Drawing.Point(16, 16);
			this.labMapEventsStartTime.Name = "labMapEventsStartTime";
			this.labMapEventsStartTime.Size = new System.Drawing.Size(56, 24);
			this.labMapEventsStartTime.TabIndex = 12;
			this.labMapEventsStartTime.Text = "start-time:";
			this.labMapEventsStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//mapEventPeriod
			//
			this.mapEventPeriod.Location = new System.Drawing.Point(160, 296);
			this.mapEventPeriod.Name = "mapEventPeriod";
			this.mapEventPeriod.Size = new System.Drawing.Size(112, 72);
			this.mapEventPeriod.TabIndex = 25;
			this.mapEventPeriod.Text = "period-activated";
			this.mapEventPeriod.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//mapEventStep
			//
			this.mapEventStep.Location = new System.Drawing.Point(160, 248);
			this.mapEventStep.Name = "mapEventStep";
			this.mapEventStep.Size = new System.Drawing.Size(112, 48);
			this.mapEventStep.TabIndex = 23;
			this.mapEventStep.Text = "activate on StepOn";
			this.mapEventStep.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//mapEventShowArea
			//
			this.mapEventShowArea.Checked = true;
			this.mapEventShowArea.Location = new System.Drawing.Point(160, 208);
			this.mapEventShowArea.Name = "mapEventShowArea";
			this.mapEventShowArea.Size = new System.Drawing.Size(112, 40);
			this.mapEventShowArea.TabIndex = 21;
			this.mapEventShowArea.TabStop = true;
			this.mapEventShowArea.Text = "showArea";
			this.mapEventShowArea.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//labMapEventsImage
			//
			this.labMapEventsImage.Location = new System.Drawing.Point(176, 112);
			this.labMapEventsImage.Name = "labMapEventsImage";
			this.labMapEventsImage.Size = new System.Drawing.Size(40, 24);
			this.labMapEventsImage.TabIndex = 20;
			this.labMapEventsImage.Text = "Image:";
			this.labMapEventsImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//mapEventShow
			//
			this.mapEventShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mapEventShow.Location = new System.Drawing.Point(472, 112);
			this.mapEventShow.Name = "mapEventShow";
			this.mapEventShow.Size = new System.Drawing.Size(26, 26);
			this.mapEventShow.TabIndex = 19;
			this.mapEventShow.Click += new System.EventHandler(this.mapEventShow_Click);
			//
			//mapEventHidden
			//
			this.mapEventHidden.Location = new System.Drawing.Point(160, 88);
			this.mapEventHidden.Name = "mapEventHidden";
			this.mapEventHidden.Size = new System.Drawing.Size(304, 24);
			this.mapEventHidden.TabIndex = 18;
			this.mapEventHidden.Text = "hidden (stepping on the tile will reveal it)";
			this.mapEventHidden.CheckedChanged += new System.EventHandler(this.mapEventModified);
			//
			//mapEventDescription
			//
			this.mapEventDescription.Location = new System.Drawing.Point(248, 40);
			this.mapEventDescription.Multiline = true;
			this.mapEventDescription.Name = "mapEventDescription";
			this.mapEventDescription.Size = new System.Drawing.Size(248, 48);
			this.mapEventDescription.TabIndex = 17;
			this.mapEventDescription.Text = "this text gets stored as description";
			this.mapEventDescription.TextChanged += new System.EventHandler(this.mapEventModified);
			//
			//labelMapEventsDescription
			//
			this.labelMapEventsDescription.Location = new System.Drawing.Point(160, 48);
			this.labelMapEventsDescription.Name = "labelMapEventsDescription";
			this.labelMapEventsDescription.Size = new System.Drawing.Size(80, 24);
			this.labelMapEventsDescription.TabIndex = 16;
			this.labelMapEventsDescription.Text = "Description:";
			this.labelMapEventsDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labelMapEventName
			//
			this.labelMapEventName.Location = new System.Drawing.Point(160, 16);
			this.labelMapEventName.Name = "labelMapEventName";
			this.labelMapEventName.Size = new System.Drawing.Size(40, 24);
			this.labelMapEventName.TabIndex = 15;
			this.labelMapEventName.Text = "Name:";
			this.labelMapEventName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//mapEventName
			//
			this.mapEventName.Location = new System.Drawing.Point(288, 16);
			this.mapEventName.MaxLength = 50;
			this.mapEventName.Name = "mapEventName";
			this.mapEventName.Size = new System.Drawing.Size(208, 20);
			this.mapEventName.TabIndex = 14;
			this.mapEventName.Tag = "Name";
			this.mapEventName.Text = "just for editing-time! Does not get exported";
			this.mapEventName.Validating += new System.ComponentModel.CancelEventHandler(this.checkNotNullString);
			this.mapEventName.TextChanged += new System.EventHandler(this.mapEventModified);
			//
			//butAddNewMapEvent
			//
			this.butAddNewMapEvent.BackColor = System.Drawing.Color.DodgerBlue;
			this.butAddNewMapEvent.Location = new System.Drawing.Point(312, 760);
			this.butAddNewMapEvent.Name = "butAddNewMapEvent";
			this.butAddNewMapEvent.Size = new System.Drawing.Size(184, 24);
			this.butAddNewMapEvent.TabIndex = 13;
			this.butAddNewMapEvent.Text = "Add as new MapEvent";
			this.butAddNewMapEvent.UseVisualStyleBackColor = false;
			this.butAddNewMapEvent.Click += new System.EventHandler(this.butAddNewMapEvent_Click);
			//
			//butModifyMapEvent
			//
			this.butModifyMapEvent.BackColor = System.Drawing.Color.DodgerBlue;
			this.butModifyMapEvent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.butModifyMapEvent.Location = new System.Drawing.Point(8, 760);
			this.butModifyMapEvent.Name = "butModifyMapEvent";
			this.butModifyMapEvent.Size = new System.Drawing.Size(184, 24);
			this.butModifyMapEvent.TabIndex = 12;
			this.butModifyMapEvent.Text = "Modify MapEvent";
			this.butModifyMapEvent.UseVisualStyleBackColor = false;
			this.butModifyMapEvent.Click += new System.EventHandler(this.butModifyMapEvent_Click);
			//
			//butMenuEventDelete
			//
			this.butMenuEventDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.butMenuEventDelete.Location = new System.Drawing.Point(8, 344);
			this.butMenuEventDelete.Name = "butMenuEventDelete";
			this.butMenuEventDelete.Size = new System.Drawing.Size(144, 24);
			this.butMenuEventDelete.TabIndex = 10;
			this.butMenuEventDelete.Text = "delete selected";
			this.butMenuEventDelete.Click += new System.EventHandler(this.butMenuEventDelete_Click);
			//
			//mapEventsListbox
			//
			this.mapEventsListbox.Location = new System.Drawing.Point(8, 24);
			this.mapEventsListbox.Name = "mapEventsListbox";
			this.mapEventsListbox.Size = new System.Drawing.Size(144, 316);
			this.mapEventsListbox.TabIndex = 1;
			this.mapEventsListbox.SelectedIndexChanged += new System.EventHandler(this.mapEventsListbox_SelectedIndexChanged);
			//
			//actionsTab
			//
			this.actionsTab.Controls.Add(this.butSetTeStatToAction);
			this.actionsTab.Controls.Add(this.tempEffexGroup);
			this.actionsTab.Controls.Add(this.actionsGroup);
			this.actionsTab.Location = new System.Drawing.Point(4, 22);
			this.actionsTab.Name = "actionsTab";
			this.actionsTab.Size = new System.Drawing.Size(960, 806);
			this.actionsTab.TabIndex = 6;
			this.actionsTab.Text = "Actions";
			this.actionsTab.UseVisualStyleBackColor = true;
			//
			//butSetTeStatToAction
			//
			this.butSetTeStatToAction.Location = new System.Drawing.Point(568, 720);
			this.butSetTeStatToAction.Name = "butSetTeStatToAction";
			this.butSetTeStatToAction.Size = new System.Drawing.Size(56, 24);
			this.butSetTeStatToAction.TabIndex = 3;
			this.butSetTeStatToAction.Text = "<- set";
			this.butSetTeStatToAction.Click += new System.EventHandler(this.butSetTeStatToAction_Click);
			//
			//tempEffexGroup
			//
			this.tempEffexGroup.Controls.Add(this.teRoundlySpChange);
			this.tempEffexGroup.Controls.Add(this.teRoundlyHpChange);
			this.tempEffexGroup.Controls.Add(this.labTeRoundlySpChange);
			this.tempEffexGroup.Controls.Add(this.labTeRoundlyHpChange);
			this.tempEffexGroup.Controls.Add(this.teStatSpRegChange);
			this.tempEffexGroup.Controls.Add(this.teStatHpRegChange);
			this.tempEffexGroup.Controls.Add(this.teStatSeeRangeChange);
			this.tempEffexGroup.Controls.Add(this.teStatSpeedChange);
			this.tempEffexGroup.Controls.Add(this.teStatMaxSpChange);
			this.tempEffexGroup.Controls.Add(this.teStatMaxApChange);
			this.tempEffexGroup.Controls.Add(this.teStatMaxHpChange);
			this.tempEffexGroup.Controls.Add(this.teStatEpChange);
			this.tempEffexGroup.Controls.Add(this.teStatArmorChange);
			this.tempEffexGroup.Controls.Add(this.teStatDuration);
			this.tempEffexGroup.Controls.Add(this.labTeStatSeeRangeChange);
			this.tempEffexGroup.Controls.Add(this.labTeStatSpeedChange);
			this.tempEffexGroup.Controls.Add(this.labTeStatSpRegChange);
			this.tempEffexGroup.Controls.Add(this.labTeStatHpRegChange);
			this.tempEffexGroup.Controls.Add(this.labTeStatMaxApChange);
			this.tempEffexGroup.Controls.Add(this.labTeStatMaxSpChange);
			this.tempEffexGroup.Controls.Add(this.labTeStatMaxHpChange);
			this.tempEffexGroup.Controls.Add(this.teStatChangesTeam);
			this.tempEffexGroup.Controls.Add(this.teStatName);
			this.tempEffexGroup.Controls.Add(this.butTeStatAddAsNew);
			this.tempEffexGroup.Controls.Add(this.butTeStatModify);
			this.tempEffexGroup.Controls.Add(this.butTeStatDelete);
			this.tempEffexGroup.Controls.Add(this.teStatDescription);
			this.tempEffexGroup.Controls.Add(this.labTeStatName);
			this.tempEffexGroup.Controls.Add(this.labTeStatEpChange);
			this.tempEffexGroup.Controls.Add(this.labTeStatDuration);
			this.tempEffexGroup.Controls.Add(this.labTeStatArmorChange);
			this.tempEffexGroup.Controls.Add(this.labTeStatDescription);
			this.tempEffexGroup.Controls.Add(this.teStatListBox);
			this.tempEffexGroup.Location = new System.Drawing.Point(608, 8);
			this.tempEffexGroup.Name = "tempEffexGroup";
			this.tempEffexGroup.Size = new System.Drawing.Size(344, 792);
			this.tempEffexGroup.TabIndex = 1;
			this.tempEffexGroup.TabStop = false;
			this.tempEffexGroup.Text = "Temporary Effects";
			//
			//teRoundlySpChange
			//
			this.teRoundlySpChange.Location = new System.Drawing.Point(280, 304);
			this.teRoundlySpChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teRoundlySpChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teRoundlySpChange.Name = "teRoundlySpChange";
			this.teRoundlySpChange.Size = new System.Drawing.Size(56, 20);
			this.teRoundlySpChange.TabIndex = 105;
			this.teRoundlySpChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teRoundlySpChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teRoundlyHpChange
			//
			this.teRoundlyHpChange.Location = new System.Drawing.Point(280, 280);
			this.teRoundlyHpChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teRoundlyHpChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teRoundlyHpChange.Name = "teRoundlyHpChange";
			this.teRoundlyHpChange.Size = new System.Drawing.Size(56, 20);
			this.teRoundlyHpChange.TabIndex = 104;
			this.teRoundlyHpChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teRoundlyHpChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//labTeRoundlySpChange
			//
			this.labTeRoundlySpChange.Location = new System.Drawing.Point(144, 304);
			this.labTeRoundlySpChange.Name = "labTeRoundlySpChange";
			this.labTeRoundlySpChange.Size = new System.Drawing.Size(120, 24);
			this.labTeRoundlySpChange.TabIndex = 103;
			this.labTeRoundlySpChange.Text = "Roundly SP-change:";
			this.labTeRoundlySpChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeRoundlyHpChange
			//
			this.labTeRoundlyHpChange.Location = new System.Drawing.Point(144, 280);
			this.labTeRoundlyHpChange.Name = "labTeRoundlyHpChange";
			this.labTeRoundlyHpChange.Size = new System.Drawing.Size(120, 24);
			this.labTeRoundlyHpChange.TabIndex = 102;
			this.labTeRoundlyHpChange.Text = "Roundly HP-change:";
			this.labTeRoundlyHpChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//teStatSpRegChange
			//
			this.teStatSpRegChange.DecimalPlaces = 1;
			this.teStatSpRegChange.Increment = new decimal(new int[] {1,0,0,65536});
			this.teStatSpRegChange.Location = new System.Drawing.Point(288, 688);
			this.teStatSpRegChange.Maximum = new decimal(new int[] {5,0,0,0});
			this.teStatSpRegChange.Minimum = new decimal(new int[] {5,0,0,-2147483648});
			this.teStatSpRegChange.Name = "teStatSpRegChange";
			this.teStatSpRegChange.Size = new System.Drawing.Size(48, 20);
			this.teStatSpRegChange.TabIndex = 101;
			this.teStatSpRegChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatSpRegChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatHpRegChange
			//
			this.teStatHpRegChange.DecimalPlaces = 1;
			this.teStatHpRegChange.Increment = new decimal(new int[] {1,0,0,65536});
			this.teStatHpRegChange.Location = new System.Drawing.Point(288, 664);
			this.teStatHpRegChange.Maximum = new decimal(new int[] {5,0,0,0});
			this.teStatHpRegChange.Minimum = new decimal(new int[] {5,0,0,-2147483648});
			this.teStatHpRegChange.Name = "teStatHpRegChange";
			this.teStatHpRegChange.Size = new System.Drawing.Size(48, 20);
			this.teStatHpRegChange.TabIndex = 100;
			this.teStatHpRegChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatHpRegChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatSeeRangeChange
			//
			this.teStatSeeRangeChange.Location = new System.Drawing.Point(280, 536);
			this.teStatSeeRangeChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teStatSeeRangeChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teStatSeeRangeChange.Name = "teStatSeeRangeChange";
			this.teStatSeeRangeChange.Size = new System.Drawing.Size(56, 20);
			this.teStatSeeRangeChange.TabIndex = 99;
			this.teStatSeeRangeChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatSeeRangeChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatSpeedChange
			//
			this.teStatSpeedChange.Location = new System.Drawing.Point(280, 512);
			this.teStatSpeedChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teStatSpeedChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teStatSpeedChange.Name = "teStatSpeedChange";
			this.teStatSpeedChange.Size = new System.Drawing.Size(56, 20);
			this.teStatSpeedChange.TabIndex = 98;
			this.teStatSpeedChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatSpeedChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatMaxSpChange
			//
			this.teStatMaxSpChange.Location = new System.Drawing.Point(280, 488);
			this.teStatMaxSpChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teStatMaxSpChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teStatMaxSpChange.Name = "teStatMaxSpChange";
			this.teStatMaxSpChange.Size = new System.Drawing.Size(56, 20);
			this.teStatMaxSpChange.TabIndex = 97;
			this.teStatMaxSpChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatMaxSpChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatMaxApChange
			//
			this.teStatMaxApChange.Location = new System.Drawing.Point(280, 464);
			this.teStatMaxApChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teStatMaxApChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teStatMaxApChange.Name = "teStatMaxApChange";
			this.teStatMaxApChange.Size = new System.Drawing.Size(56, 20);
			this.teStatMaxApChange.TabIndex = 96;
			this.teStatMaxApChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatMaxApChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatMaxHpChange
			//
			this.teStatMaxHpChange.Location = new System.Drawing.Point(280, 440);
			this.teStatMaxHpChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teStatMaxHpChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teStatMaxHpChange.Name = "teStatMaxHpChange";
			this.teStatMaxHpChange.Size = new System.Drawing.Size(56, 20);
			this.teStatMaxHpChange.TabIndex = 95;
			this.teStatMaxHpChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatMaxHpChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatEpChange
			//
			this.teStatEpChange.Location = new System.Drawing.Point(280, 416);
			this.teStatEpChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teStatEpChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teStatEpChange.Name = "teStatEpChange";
			this.teStatEpChange.Size = new System.Drawing.Size(56, 20);
			this.teStatEpChange.TabIndex = 94;
			this.teStatEpChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatEpChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatArmorChange
			//
			this.teStatArmorChange.Location = new System.Drawing.Point(280, 392);
			this.teStatArmorChange.Maximum = new decimal(new int[] {32000,0,0,0});
			this.teStatArmorChange.Minimum = new decimal(new int[] {32000,0,0,-2147483648});
			this.teStatArmorChange.Name = "teStatArmorChange";
			this.teStatArmorChange.Size = new System.Drawing.Size(56, 20);
			this.teStatArmorChange.TabIndex = 93;
			this.teStatArmorChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatArmorChange.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatDuration
			//
			this.teStatDuration.Location = new System.Drawing.Point(280, 216);
			this.teStatDuration.Maximum = new decimal(new int[] {50000,0,0,0});
			this.teStatDuration.Minimum = new decimal(new int[] {1,0,0,0});
			this.teStatDuration.Name = "teStatDuration";
			this.teStatDuration.Size = new System.Drawing.Size(56, 20);
			this.teStatDuration.TabIndex = 92;
			this.teStatDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.teStatDuration.Value = new decimal(new int[] {1,0,0,0});
			this.teStatDuration.ValueChanged += new System.EventHandler(this.tempEffectModified);
			//
			//labTeStatSeeRangeChange
			//
			this.labTeStatSeeRangeChange.Location = new System.Drawing.Point(144, 536);
			this.labTeStatSeeRangeChange.Name = "labTeStatSeeRangeChange";
			this.labTeStatSeeRangeChange.Size = new System.Drawing.Size(112, 24);
			this.labTeStatSeeRangeChange.TabIndex = 91;
			this.labTeStatSeeRangeChange.Text = "seeRange-change:";
			this.labTeStatSeeRangeChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatSpeedChange
			//
			this.labTeStatSpeedChange.Location = new System.Drawing.Point(144, 512);
			this.labTeStatSpeedChange.Name = "labTeStatSpeedChange";
			this.labTeStatSpeedChange.Size = new System.Drawing.Size(88, 24);
			this.labTeStatSpeedChange.TabIndex = 90;
			this.labTeStatSpeedChange.Text = "speed-change:";
			this.labTeStatSpeedChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatSpRegChange
			//
			this.labTeStatSpRegChange.Location = new System.Drawing.Point(144, 688);
			this.labTeStatSpRegChange.Name = "labTeStatSpRegChange";
			this.labTeStatSpRegChange.Size = new System.Drawing.Size(136, 20);
			this.labTeStatSpRegChange.TabIndex = 89;
			this.labTeStatSpRegChange.Text = "SP-Regeneration-change:";
			this.labTeStatSpRegChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatHpRegChange
			//
			this.labTeStatHpRegChange.Location = new System.Drawing.Point(144, 664);
			this.labTeStatHpRegChange.Name = "labTeStatHpRegChange";
			this.labTeStatHpRegChange.Size = new System.Drawing.Size(136, 20);
			this.labTeStatHpRegChange.TabIndex = 88;
			this.labTeStatHpRegChange.Text = "HP-Regeneration-change:";
			this.labTeStatHpRegChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatMaxApChange
			//
			this.labTeStatMaxApChange.Location = new System.Drawing.Point(144, 464);
			this.labTeStatMaxApChange.Name = "labTeStatMaxApChange";
			this.labTeStatMaxApChange.Size = new System.Drawing.Size(88, 20);
			this.labTeStatMaxApChange.TabIndex = 87;
			this.labTeStatMaxApChange.Text = "MaxAP-change:";
			this.labTeStatMaxApChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatMaxSpChange
			//
			this.labTeStatMaxSpChange.Location = new System.Drawing.Point(144, 488);
			this.labTeStatMaxSpChange.Name = "labTeStatMaxSpChange";
			this.labTeStatMaxSpChange.Size = new System.Drawing.Size(96, 20);
			this.labTeStatMaxSpChange.TabIndex = 86;
			this.labTeStatMaxSpChange.Text = "MaxSP-change:";
			this.labTeStatMaxSpChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatMaxHpChange
			//
			this.labTeStatMaxHpChange.Location = new System.Drawing.Point(144, 440);
			this.labTeStatMaxHpChange.Name = "labTeStatMaxHpChange";
			this.labTeStatMaxHpChange.Size = new System.Drawing.Size(88, 20);
			this.labTeStatMaxHpChange.TabIndex = 85;
			this.labTeStatMaxHpChange.Text = "MaxHP-change:";
			this.labTeStatMaxHpChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//teStatChangesTeam
			//
			this.teStatChangesTeam.Location = new System.Drawing.Point(184, 600);
			this.teStatChangesTeam.Name = "teStatChangesTeam";
			this.teStatChangesTeam.Size = new System.Drawing.Size(120, 20);
			this.teStatChangesTeam.TabIndex = 84;
			this.teStatChangesTeam.Text = "assimilating";
			this.teStatChangesTeam.CheckedChanged += new System.EventHandler(this.tempEffectModified);
			//
			//teStatName
			//
			this.teStatName.Location = new System.Drawing.Point(144, 48);
			this.teStatName.Name = "teStatName";
			this.teStatName.Size = new System.Drawing.Size(192, 20);
			this.teStatName.TabIndex = 83;
			this.teStatName.TextChanged += new System.EventHandler(this.tempEffectModified);
			//
			//butTeStatAddAsNew
			//
			this.butTeStatAddAsNew.BackColor = System.Drawing.Color.DodgerBlue;
			this.butTeStatAddAsNew.Location = new System.Drawing.Point(240, 760);
			this.butTeStatAddAsNew.Name = "butTeStatAddAsNew";
			this.butTeStatAddAsNew.Size = new System.Drawing.Size(96, 24);
			this.butTeStatAddAsNew.TabIndex = 82;
			this.butTeStatAddAsNew.Text = "Add as new";
			this.butTeStatAddAsNew.UseVisualStyleBackColor = false;
			this.butTeStatAddAsNew.Click += new System.EventHandler(this.butTeStatAddAsNew_Click);
			//
			//butTeStatModify
			//
			this.butTeStatModify.BackColor = System.Drawing.Color.DodgerBlue;
			this.butTeStatModify.Location = new System.Drawing.Point(144, 760);
			this.butTeStatModify.Name = "butTeStatModify";
			this.butTeStatModify.Size = new System.Drawing.Size(96, 24);
			this.butTeStatModify.TabIndex = 81;
			this.butTeStatModify.Text = "Modify Effect";
			this.butTeStatModify.UseVisualStyleBackColor = false;
			this.butTeStatModify.Click += new System.EventHandler(this.butTeStatModify_Click);
			//
			//butTeStatDelete
			//
			this.butTeStatDelete.Location = new System.Drawing.Point(16, 760);
			this.butTeStatDelete.Name = "butTeStatDelete";
			this.butTeStatDelete.Size = new System.Drawing.Size(120, 20);
			this.butTeStatDelete.TabIndex = 80;
			this.butTeStatDelete.Text = "delete selected Effect";
			this.butTeStatDelete.Click += new System.EventHandler(this.butTeStatDelete_Click);
			//
			//teStatDescription
			//
			this.teStatDescription.Location = new System.Drawing.Point(144, 112);
			this.teStatDescription.Multiline = true;
			this.teStatDescription.Name = "teStatDescription";
			this.teStatDescription.Size = new System.Drawing.Size(184, 80);
			this.teStatDescription.TabIndex = 76;
			this.teStatDescription.TextChanged += new System.EventHandler(this.tempEffectModified);
			//
			//labTeStatName
			//
			this.labTeStatName.Location = new System.Drawing.Point(144, 24);
			this.labTeStatName.Name = "labTeStatName";
			this.labTeStatName.Size = new System.Drawing.Size(56, 24);
			this.labTeStatName.TabIndex = 74;
			this.labTeStatName.Text = "Name:";
			this.labTeStatName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatEpChange
			//
			this.labTeStatEpChange.Location = new System.Drawing.Point(144, 416);
			this.labTeStatEpChange.Name = "labTeStatEpChange";
			this.labTeStatEpChange.Size = new System.Drawing.Size(88, 20);
			this.labTeStatEpChange.TabIndex = 79;
			this.labTeStatEpChange.Text = "EP-change:";
			this.labTeStatEpChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatDuration
			//
			this.labTeStatDuration.Location = new System.Drawing.Point(144, 208);
			this.labTeStatDuration.Name = "labTeStatDuration";
			this.labTeStatDuration.Size = new System.Drawing.Size(136, 32);
			this.labTeStatDuration.TabIndex = 77;
			this.labTeStatDuration.Text = "Duration (in rounds of the victim)";
			this.labTeStatDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatArmorChange
			//
			this.labTeStatArmorChange.Location = new System.Drawing.Point(144, 392);
			this.labTeStatArmorChange.Name = "labTeStatArmorChange";
			this.labTeStatArmorChange.Size = new System.Drawing.Size(120, 20);
			this.labTeStatArmorChange.TabIndex = 78;
			this.labTeStatArmorChange.Text = "basic-armor change:";
			this.labTeStatArmorChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//labTeStatDescription
			//
			this.labTeStatDescription.Location = new System.Drawing.Point(144, 88);
			this.labTeStatDescription.Name = "labTeStatDescription";
		}
	}
}
