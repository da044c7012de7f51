/*
 * Lays out the action editor and charakter tab, wiring edits to change handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	public partial class EditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only sets properties, so every control must already be constructed.
		/// </summary>
		private void InitializeComponentPart5()
		{
			this.labTeStatDescription.Size = new System.Drawing.Size(80, 24);
			this.labTeStatDescription.TabIndex = 75;
			this.labTeStatDescription.Text = "Description:";
			this.labTeStatDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.teStatListBox.Location = new System.Drawing.Point(16, 24);
			this.teStatListBox.Name = "teStatListBox";
			this.teStatListBox.Size = new System.Drawing.Size(120, 732);
			this.teStatListBox.TabIndex = 73;
			this.teStatListBox.SelectedIndexChanged += new System.EventHandler(this.teStatListBox_SelectedIndexChanged);

			this.actionsGroup.Controls.Add(this.butActionModify);
			this.actionsGroup.Controls.Add(this.butActionAddAsNew);
			this.actionsGroup.Controls.Add(this.butDeleteAction);
			this.actionsGroup.Controls.Add(this.actionsTeGroup);
			this.actionsGroup.Controls.Add(this.actionsHealingGroup);
			this.actionsGroup.Controls.Add(this.actionsAttackGroup);
			this.actionsGroup.Controls.Add(this.actionsGeneralStatsGroup);
			this.actionsGroup.Controls.Add(this.actionsListBox);
			this.actionsGroup.Location = new System.Drawing.Point(8, 8);
			this.actionsGroup.Name = "actionsGroup";
			this.actionsGroup.Size = new System.Drawing.Size(576, 792);
			this.actionsGroup.TabIndex = 0;
			this.actionsGroup.TabStop = false;
			this.actionsGroup.Text = "Actions";

			this.butActionModify.BackColor = System.Drawing.Color.DodgerBlue;
			this.butActionModify.Location = new System.Drawing.Point(8, 760);
			this.butActionModify.Name = "butActionModify";
			this.butActionModify.Size = new System.Drawing.Size(240, 24);
			this.butActionModify.TabIndex = 23;
			this.butActionModify.Text = "Modify Action";
			this.butActionModify.UseVisualStyleBackColor = false;
			this.butActionModify.Click += new System.EventHandler(this.butActionModify_Click);

			this.butActionAddAsNew.BackColor = System.Drawing.Color.DodgerBlue;
			this.butActionAddAsNew.Location = new System.Drawing.Point(328, 760);
			this.butActionAddAsNew.Name = "butActionAddAsNew";
			this.butActionAddAsNew.Size = new System.Drawing.Size(240, 24);
			this.butActionAddAsNew.TabIndex = 22;
			this.butActionAddAsNew.Text = "Add as new Action";
			this.butActionAddAsNew.UseVisualStyleBackColor = false;
			this.butActionAddAsNew.Click += new System.EventHandler(this.butActionAddAsNew_Click);

			this.butDeleteAction.Location = new System.Drawing.Point(8, 504);
			this.butDeleteAction.Name = "butDeleteAction";
			this.butDeleteAction.Size = new System.Drawing.Size(144, 20);
			this.butDeleteAction.TabIndex = 21;
			this.butDeleteAction.Text = "delete selected Action";
			this.butDeleteAction.Click += new System.EventHandler(this.butDeleteAction_Click);

			this.actionsTeGroup.Controls.Add(this.actionsHasTempEffect);
			this.actionsTeGroup.Controls.Add(this.labActionChosenTempEffect);
			this.actionsTeGroup.Controls.Add(this.labActionsTeType);
			this.actionsTeGroup.Controls.Add(this.actionsTeType);
			this.actionsTeGroup.Location = new System.Drawing.Point(256, 648);
			this.actionsTeGroup.Name = "actionsTeGroup";
			this.actionsTeGroup.Size = new System.Drawing.Size(312, 104);
			this.actionsTeGroup.TabIndex = 20;
			this.actionsTeGroup.TabStop = false;
			this.actionsTeGroup.Text = "Temporary Effect:";

			this.actionsHasTempEffect.Location = new System.Drawing.Point(8, 24);
			this.actionsHasTempEffect.Name = "actionsHasTempEffect";
			this.actionsHasTempEffect.Size = new System.Drawing.Size(112, 32);
			this.actionsHasTempEffect.TabIndex = 25;
			this.actionsHasTempEffect.Text = "affects with temporary Effect";
			this.actionsHasTempEffect.CheckedChanged += new System.EventHandler(this.actionModified);

			this.labActionChosenTempEffect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labActionChosenTempEffect.Location = new System.Drawing.Point(8, 64);
			this.labActionChosenTempEffect.Name = "labActionChosenTempEffect";
			this.labActionChosenTempEffect.Size = new System.Drawing.Size(296, 24);
			this.labActionChosenTempEffect.TabIndex = 24;
			this.labActionChosenTempEffect.Text = "No Temporary Effect chosen";
			this.labActionChosenTempEffect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.labActionsTeType.Location = new System.Drawing.Point(128, 32);
			this.labActionsTeType.Name = "labActionsTeType";
			this.labActionsTeType.Size = new System.Drawing.Size(80, 16);
			this.labActionsTeType.TabIndex = 23;
			this.labActionsTeType.Text = "Type of effect:";
			this.labActionsTeType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.actionsTeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.actionsTeType.ItemHeight = 13;
			this.actionsTeType.Items.AddRange(new object[] {
																									 "blunt",
																									 "sharp",
																									 "elemental",
																									 "magic"});
			this.actionsTeType.Location = new System.Drawing.Point(208, 32);
			this.actionsTeType.Name = "actionsTeType";
			this.actionsTeType.Size = new System.Drawing.Size(96, 21);
			this.actionsTeType.TabIndex = 22;
			this.actionsTeType.SelectedIndexChanged += new System.EventHandler(this.actionModified);

			this.actionsHealingGroup.Controls.Add(this.actionsRemoveTempEffex);
			this.actionsHealingGroup.Controls.Add(this.actionsSpHealMin);
			this.actionsHealingGroup.Controls.Add(this.actionsSpHealMax);
			this.actionsHealingGroup.Controls.Add(this.actionsHpHealMin);
			this.actionsHealingGroup.Controls.Add(this.actionsHpHealMax);
			this.actionsHealingGroup.Controls.Add(this.labActionHealingSP);
			this.actionsHealingGroup.Controls.Add(this.labActionHealingHP);
			this.actionsHealingGroup.Controls.Add(this.actionsHeals);
			this.actionsHealingGroup.Controls.Add(this.labActionsMaxSpHealing);
			this.actionsHealingGroup.Controls.Add(this.labActionsMinSpHealing);
			this.actionsHealingGroup.Controls.Add(this.labActionsMaxHpHealing);
			this.actionsHealingGroup.Controls.Add(this.labActionsMinHpHealing);
			this.actionsHealingGroup.Location = new System.Drawing.Point(8, 648);
			this.actionsHealingGroup.Name = "actionsHealingGroup";
			this.actionsHealingGroup.Size = new System.Drawing.Size(248, 104);
			this.actionsHealingGroup.TabIndex = 19;
			this.actionsHealingGroup.TabStop = false;
			this.actionsHealingGroup.Text = "Healing";

			this.actionsRemoveTempEffex.Location = new System.Drawing.Point(112, 24);
			this.actionsRemoveTempEffex.Name = "actionsRemoveTempEffex";
			this.actionsRemoveTempEffex.Size = new System.Drawing.Size(128, 16);
			this.actionsRemoveTempEffex.TabIndex = 61;
			this.actionsRemoveTempEffex.Text = "removes temp-effex";
			this.actionsRemoveTempEffex.CheckedChanged += new System.EventHandler(this.actionModified);

			this.actionsSpHealMin.Location = new System.Drawing.Point(104, 72);
			this.actionsSpHealMin.Maximum = new System.Decimal(new int[] {
																																		 32750,
																																		 0,
																																		 0,
																																		 0});
			this.actionsSpHealMin.Name = "actionsSpHealMin";
			this.actionsSpHealMin.Size = new System.Drawing.Size(48, 20);
			this.actionsSpHealMin.TabIndex = 60;
			this.actionsSpHealMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsSpHealMin.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsSpHealMax.Location = new System.Drawing.Point(168, 72);
			this.actionsSpHealMax.Maximum = new System.Decimal(new int[] {
																																		 32750,
																																		 0,
																																		 0,
																																		 0});
			this.actionsSpHealMax.Name = "actionsSpHealMax";
			this.actionsSpHealMax.Size = new System.Drawing.Size(48, 20);
			this.actionsSpHealMax.TabIndex = 59;
			this.actionsSpHealMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsSpHealMax.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsHpHealMin.Location = new System.Drawing.Point(104, 48);
			this.actionsHpHealMin.Maximum = new System.Decimal(new int[] {
																																		 32750,
																																		 0,
																																		 0,
																																		 0});
			this.actionsHpHealMin.Name = "actionsHpHealMin";
			this.actionsHpHealMin.Size = new System.Drawing.Size(48, 20);
			this.actionsHpHealMin.TabIndex = 58;
			this.actionsHpHealMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsHpHealMin.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsHpHealMax.Location = new System.Drawing.Point(168, 48);
			this.actionsHpHealMax.Maximum = new System.Decimal(new int[] {
																																		 32750,
																																		 0,
																																		 0,
																																		 0});
			this.actionsHpHealMax.Name = "actionsHpHealMax";
			this.actionsHpHealMax.Size = new System.Drawing.Size(48, 20);
			this.actionsHpHealMax.TabIndex = 57;
			this.actionsHpHealMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsHpHealMax.ValueChanged += new System.EventHandler(this.actionModified);

			this.labActionHealingSP.Location = new System.Drawing.Point(216, 72);
			this.labActionHealingSP.Name = "labActionHealingSP";
			this.labActionHealingSP.Size = new System.Drawing.Size(24, 20);
			this.labActionHealingSP.TabIndex = 31;
			this.labActionHealingSP.Text = "sp";
			this.labActionHealingSP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionHealingHP.Location = new System.Drawing.Point(216, 48);
			this.labActionHealingHP.Name = "labActionHealingHP";
			this.labActionHealingHP.Size = new System.Drawing.Size(24, 20);
			this.labActionHealingHP.TabIndex = 30;
			this.labActionHealingHP.Text = "hp";
			this.labActionHealingHP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.actionsHeals.Location = new System.Drawing.Point(8, 24);
			this.actionsHeals.Name = "actionsHeals";
			this.actionsHeals.Size = new System.Drawing.Size(88, 16);
			this.actionsHeals.TabIndex = 29;
			this.actionsHeals.Text = "heals targets";
			this.actionsHeals.CheckedChanged += new System.EventHandler(this.actionModified);

			this.labActionsMaxSpHealing.Location = new System.Drawing.Point(152, 72);
			this.labActionsMaxSpHealing.Name = "labActionsMaxSpHealing";
			this.labActionsMaxSpHealing.Size = new System.Drawing.Size(16, 20);
			this.labActionsMaxSpHealing.TabIndex = 27;
			this.labActionsMaxSpHealing.Text = "--";
			this.labActionsMaxSpHealing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsMinSpHealing.Location = new System.Drawing.Point(8, 72);
			this.labActionsMinSpHealing.Name = "labActionsMinSpHealing";
			this.labActionsMinSpHealing.Size = new System.Drawing.Size(72, 20);
			this.labActionsMinSpHealing.TabIndex = 25;
			this.labActionsMinSpHealing.Text = "SP-Healing:";
			this.labActionsMinSpHealing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsMaxHpHealing.Location = new System.Drawing.Point(152, 48);
			this.labActionsMaxHpHealing.Name = "labActionsMaxHpHealing";
			this.labActionsMaxHpHealing.Size = new System.Drawing.Size(16, 20);
			this.labActionsMaxHpHealing.TabIndex = 23;
			this.labActionsMaxHpHealing.Text = "--";
			this.labActionsMaxHpHealing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsMinHpHealing.Location = new System.Drawing.Point(8, 48);
			this.labActionsMinHpHealing.Name = "labActionsMinHpHealing";
			this.labActionsMinHpHealing.Size = new System.Drawing.Size(72, 20);
			this.labActionsMinHpHealing.TabIndex = 21;
			this.labActionsMinHpHealing.Text = "HP-Healing:";
			this.labActionsMinHpHealing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.actionsAttackGroup.Controls.Add(this.actionsMinDamageMagic);
			this.actionsAttackGroup.Controls.Add(this.actionsMaxDamageMagic);
			this.actionsAttackGroup.Controls.Add(this.actionsMinDamageElemental);
			this.actionsAttackGroup.Controls.Add(this.actionsMaxDamageElemental);
			this.actionsAttackGroup.Controls.Add(this.actionsMinDamageSharp);
			this.actionsAttackGroup.Controls.Add(this.actionsMaxDamageSharp);
			this.actionsAttackGroup.Controls.Add(this.actionsMinDamageBlunt);
			this.actionsAttackGroup.Controls.Add(this.actionsMaxDamageBlunt);
			this.actionsAttackGroup.Controls.Add(this.labActionsHpMagic);
			this.actionsAttackGroup.Controls.Add(this.labActions_ma);
			this.actionsAttackGroup.Controls.Add(this.labActionsDamageMagic);
			this.actionsAttackGroup.Controls.Add(this.labActionsHpEl);
			this.actionsAttackGroup.Controls.Add(this.labActions_el);
			this.actionsAttackGroup.Controls.Add(this.labActionsDamageElemental);
			this.actionsAttackGroup.Controls.Add(this.labActionsHpsharp);
			this.actionsAttackGroup.Controls.Add(this.labActions_sharp);
			this.actionsAttackGroup.Controls.Add(this.labActionsDamageSharp);
			this.actionsAttackGroup.Controls.Add(this.labActionsHpblunt);
			this.actionsAttackGroup.Controls.Add(this.labActions_blunt);
			this.actionsAttackGroup.Controls.Add(this.labActionsDamageBlunt);
			this.actionsAttackGroup.Controls.Add(this.actionsAttacks);
			this.actionsAttackGroup.Location = new System.Drawing.Point(8, 528);
			this.actionsAttackGroup.Name = "actionsAttackGroup";
			this.actionsAttackGroup.Size = new System.Drawing.Size(560, 112);
			this.actionsAttackGroup.TabIndex = 18;
			this.actionsAttackGroup.TabStop = false;
			this.actionsAttackGroup.Text = "Attack";

			this.actionsMinDamageMagic.Location = new System.Drawing.Point(384, 72);
			this.actionsMinDamageMagic.Maximum = new System.Decimal(new int[] {
																																					32750,
																																					0,
																																					0,
																																					0});
			this.actionsMinDamageMagic.Name = "actionsMinDamageMagic";
			this.actionsMinDamageMagic.Size = new System.Drawing.Size(48, 20);
			this.actionsMinDamageMagic.TabIndex = 60;
			this.actionsMinDamageMagic.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsMinDamageMagic.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsMaxDamageMagic.Location = new System.Drawing.Point(448, 72);
			this.actionsMaxDamageMagic.Maximum = new System.Decimal(new int[] {
																																					32750,
																																					0,
																																					0,
																																					0});
			this.actionsMaxDamageMagic.Name = "actionsMaxDamageMagic";
			this.actionsMaxDamageMagic.Size = new System.Drawing.Size(48, 20);
			this.actionsMaxDamageMagic.TabIndex = 59;
			this.actionsMaxDamageMagic.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsMaxDamageMagic.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsMinDamageElemental.Location = new System.Drawing.Point(384, 40);
			this.actionsMinDamageElemental.Maximum = new System.Decimal(new int[] {
																																							32750,
																																							0,
																																							0,
																																							0});
			this.actionsMinDamageElemental.Name = "actionsMinDamageElemental";
			this.actionsMinDamageElemental.Size = new System.Drawing.Size(48, 20);
			this.actionsMinDamageElemental.TabIndex = 58;
			this.actionsMinDamageElemental.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsMinDamageElemental.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsMaxDamageElemental.Location = new System.Drawing.Point(448, 40);
			this.actionsMaxDamageElemental.Maximum = new System.Decimal(new int[] {
																																							32750,
																																							0,
																																							0,
																																							0});
			this.actionsMaxDamageElemental.Name = "actionsMaxDamageElemental";
			this.actionsMaxDamageElemental.Size = new System.Drawing.Size(48, 20);
			this.actionsMaxDamageElemental.TabIndex = 57;
			this.actionsMaxDamageElemental.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsMaxDamageElemental.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsMinDamageSharp.Location = new System.Drawing.Point(112, 72);
			this.actionsMinDamageSharp.Maximum = new System.Decimal(new int[] {
																																					32750,
																																					0,
																																					0,
																																					0});
			this.actionsMinDamageSharp.Name = "actionsMinDamageSharp";
			this.actionsMinDamageSharp.Size = new System.Drawing.Size(48, 20);
			this.actionsMinDamageSharp.TabIndex = 54;
			this.actionsMinDamageSharp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsMinDamageSharp.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsMaxDamageSharp.Location = new System.Drawing.Point(176, 72);
			this.actionsMaxDamageSharp.Maximum = new System.Decimal(new int[] {
																																					32750,
																																					0,
																																					0,
																																					0});
			this.actionsMaxDamageSharp.Name = "actionsMaxDamageSharp";
			this.actionsMaxDamageSharp.Size = new System.Drawing.Size(48, 20);
			this.actionsMaxDamageSharp.TabIndex = 53;
			this.actionsMaxDamageSharp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsMaxDamageSharp.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsMinDamageBlunt.Location = new System.Drawing.Point(112, 40);
			this.actionsMinDamageBlunt.Maximum = new System.Decimal(new int[] {
																																					32750,
																																					0,
																																					0,
																																					0});
			this.actionsMinDamageBlunt.Name = "actionsMinDamageBlunt";
			this.actionsMinDamageBlunt.Size = new System.Drawing.Size(48, 20);
			this.actionsMinDamageBlunt.TabIndex = 52;
			this.actionsMinDamageBlunt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsMinDamageBlunt.Value = new System.Decimal(new int[] {
																																					2,
																																					0,
																																					0,
																																					0});
			this.actionsMinDamageBlunt.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsMaxDamageBlunt.Location = new System.Drawing.Point(176, 40);
			this.actionsMaxDamageBlunt.Maximum = new System.Decimal(new int[] {
																																					32750,
																																					0,
																																					0,
																																					0});
			this.actionsMaxDamageBlunt.Name = "actionsMaxDamageBlunt";
			this.actionsMaxDamageBlunt.Size = new System.Drawing.Size(48, 20);
			this.actionsMaxDamageBlunt.TabIndex = 51;
			this.actionsMaxDamageBlunt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsMaxDamageBlunt.Value = new System.Decimal(new int[] {
																																					4,
																																					0,
																																					0,
																																					0});
			this.actionsMaxDamageBlunt.ValueChanged += new System.EventHandler(this.actionModified);

			this.labActionsHpMagic.Location = new System.Drawing.Point(504, 72);
			this.labActionsHpMagic.Name = "labActionsHpMagic";
			this.labActionsHpMagic.Size = new System.Drawing.Size(24, 20);
			this.labActionsHpMagic.TabIndex = 48;
			this.labActionsHpMagic.Text = "hp";
			this.labActionsHpMagic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActions_ma.Location = new System.Drawing.Point(432, 72);
			this.labActions_ma.Name = "labActions_ma";
			this.labActions_ma.Size = new System.Drawing.Size(16, 20);
			this.labActions_ma.TabIndex = 46;
			this.labActions_ma.Text = "--";
			this.labActions_ma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsDamageMagic.Location = new System.Drawing.Point(288, 72);
			this.labActionsDamageMagic.Name = "labActionsDamageMagic";
			this.labActionsDamageMagic.Size = new System.Drawing.Size(80, 20);
			this.labActionsDamageMagic.TabIndex = 44;
			this.labActionsDamageMagic.Text = "magic:";
			this.labActionsDamageMagic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labActionsDamageMagic.UseMnemonic = false;

			this.labActionsHpEl.Location = new System.Drawing.Point(504, 40);
			this.labActionsHpEl.Name = "labActionsHpEl";
			this.labActionsHpEl.Size = new System.Drawing.Size(24, 20);
			this.labActionsHpEl.TabIndex = 43;
			this.labActionsHpEl.Text = "hp";
			this.labActionsHpEl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActions_el.Location = new System.Drawing.Point(432, 40);
			this.labActions_el.Name = "labActions_el";
			this.labActions_el.Size = new System.Drawing.Size(16, 20);
			this.labActions_el.TabIndex = 41;
			this.labActions_el.Text = "--";
			this.labActions_el.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsDamageElemental.Location = new System.Drawing.Point(288, 40);
			this.labActionsDamageElemental.Name = "labActionsDamageElemental";
			this.labActionsDamageElemental.Size = new System.Drawing.Size(80, 20);
			this.labActionsDamageElemental.TabIndex = 39;
			this.labActionsDamageElemental.Text = "elemental:";
			this.labActionsDamageElemental.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labActionsDamageElemental.UseMnemonic = false;

			this.labActionsHpsharp.Location = new System.Drawing.Point(232, 72);
			this.labActionsHpsharp.Name = "labActionsHpsharp";
			this.labActionsHpsharp.Size = new System.Drawing.Size(24, 20);
			this.labActionsHpsharp.TabIndex = 33;
			this.labActionsHpsharp.Text = "hp";
			this.labActionsHpsharp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActions_sharp.Location = new System.Drawing.Point(160, 72);
			this.labActions_sharp.Name = "labActions_sharp";
			this.labActions_sharp.Size = new System.Drawing.Size(16, 20);
			this.labActions_sharp.TabIndex = 31;
			this.labActions_sharp.Text = "--";
			this.labActions_sharp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsDamageSharp.Location = new System.Drawing.Point(16, 72);
			this.labActionsDamageSharp.Name = "labActionsDamageSharp";
			this.labActionsDamageSharp.Size = new System.Drawing.Size(56, 20);
			this.labActionsDamageSharp.TabIndex = 29;
			this.labActionsDamageSharp.Text = "sharp:";
			this.labActionsDamageSharp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labActionsDamageSharp.UseMnemonic = false;

			this.labActionsHpblunt.Location = new System.Drawing.Point(232, 40);
			this.labActionsHpblunt.Name = "labActionsHpblunt";
			this.labActionsHpblunt.Size = new System.Drawing.Size(24, 20);
			this.labActionsHpblunt.TabIndex = 28;
			this.labActionsHpblunt.Text = "hp";
			this.labActionsHpblunt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActions_blunt.Location = new System.Drawing.Point(160, 40);
			this.labActions_blunt.Name = "labActions_blunt";
			this.labActions_blunt.Size = new System.Drawing.Size(16, 20);
			this.labActions_blunt.TabIndex = 26;
			this.labActions_blunt.Text = "--";
			this.labActions_blunt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsDamageBlunt.Location = new System.Drawing.Point(16, 40);
			this.labActionsDamageBlunt.Name = "labActionsDamageBlunt";
			this.labActionsDamageBlunt.Size = new System.Drawing.Size(56, 20);
			this.labActionsDamageBlunt.TabIndex = 24;
			this.labActionsDamageBlunt.Text = "blunt:";
			this.labActionsDamageBlunt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labActionsDamageBlunt.UseMnemonic = false;

			this.actionsAttacks.Checked = true;
			this.actionsAttacks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.actionsAttacks.Location = new System.Drawing.Point(8, 16);
			this.actionsAttacks.Name = "actionsAttacks";
			this.actionsAttacks.Size = new System.Drawing.Size(128, 16);
			this.actionsAttacks.TabIndex = 22;
			this.actionsAttacks.Text = "does attack-damage";
			this.actionsAttacks.CheckedChanged += new System.EventHandler(this.actionModified);

			this.actionsGeneralStatsGroup.Controls.Add(this.actionsAttackPoints);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsSpCost);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsApCost);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsRange);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsGraphicEffexGroup);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsPercentage);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsCriticalHitValue);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsCriticalHitPossibility);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsCriticalHitPossibility);
			this.actionsGeneralStatsGroup.Controls.Add(this.labSelectHitZone);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsDescription);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsHitsEnemies);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsName);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsName);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsAttackPoints);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsSpCost);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsApCost);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsRange);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsShootsThroughLandscape);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsHitsTeamMates);
			this.actionsGeneralStatsGroup.Controls.Add(this.actionsShootsThroughCharakters);
			this.actionsGeneralStatsGroup.Controls.Add(this.labActionsDescription);
			this.actionsGeneralStatsGroup.Location = new System.Drawing.Point(160, 16);
			this.actionsGeneralStatsGroup.Name = "actionsGeneralStatsGroup";
			this.actionsGeneralStatsGroup.Size = new System.Drawing.Size(408, 504);
			this.actionsGeneralStatsGroup.TabIndex = 17;
			this.actionsGeneralStatsGroup.TabStop = false;
			this.actionsGeneralStatsGroup.Text = "General";

			this.actionsAttackPoints.Location = new System.Drawing.Point(112, 168);
			this.actionsAttackPoints.Maximum = new System.Decimal(new int[] {
																																		 32750,
																																		 0,
																																		 0,
																																		 0});
			this.actionsAttackPoints.Minimum = new System.Decimal(new int[] {
																																		 1,
																																		 0,
																																		 0,
																																		 0});
			this.actionsAttackPoints.Name = "actionsAttackPoints";
			this.actionsAttackPoints.Size = new System.Drawing.Size(48, 20);
			this.actionsAttackPoints.TabIndex = 27;
			this.actionsAttackPoints.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsAttackPoints.Value = new System.Decimal(new int[] {
																																		 50,
																																		 0,
																																		 0,
																																		 0});
			this.actionsAttackPoints.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsSpCost.Location = new System.Drawing.Point(112, 144);
			this.actionsSpCost.Maximum = new System.Decimal(new int[] {
																																 32750,
																																 0,
																																 0,
																																 0});
			this.actionsSpCost.Name = "actionsSpCost";
			this.actionsSpCost.Size = new System.Drawing.Size(48, 20);
			this.actionsSpCost.TabIndex = 26;
			this.actionsSpCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsSpCost.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsApCost.Location = new System.Drawing.Point(112, 120);
			this.actionsApCost.Maximum = new System.Decimal(new int[] {
																																 32750,
																																 0,
																																 0,
																																 0});
			this.actionsApCost.Minimum = new System.Decimal(new int[] {
																																 1,
																																 0,
																																 0,
																																 0});
			this.actionsApCost.Name = "actionsApCost";
			this.actionsApCost.Size = new System.Drawing.Size(48, 20);
			this.actionsApCost.TabIndex = 25;
			this.actionsApCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsApCost.Value = new System.Decimal(new int[] {
																																 4,
																																 0,
																																 0,
																																 0});
			this.actionsApCost.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsRange.Location = new System.Drawing.Point(112, 96);
			this.actionsRange.Maximum = new System.Decimal(new int[] {
																																20,
																																0,
																																0,
																																0});
			this.actionsRange.Name = "actionsRange";
			this.actionsRange.Size = new System.Drawing.Size(48, 20);
			this.actionsRange.TabIndex = 24;
			this.actionsRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.actionsRange.Value = new System.Decimal(new int[] {
																																1,
																																0,
																																0,
																																0});
			this.actionsRange.ValueChanged += new System.EventHandler(this.actionModified);

			this.actionsGraphicEffexGroup.Controls.Add(this.butActionProjectile);
			this.actionsGraphicEffexGroup.Controls.Add(this.butActionTargetEffect);
			this.actionsGraphicEffexGroup.Controls.Add(this.butActionInitEffect);
			this.actionsGraphicEffexGroup.Controls.Add(this.labActionProjectile);
			this.actionsGraphicEffexGroup.Controls.Add(this.actionsProjectileShow);
			this.actionsGraphicEffexGroup.Controls.Add(this.actionsGEonNonAffected);
			this.actionsGraphicEffexGroup.Controls.Add(this.actionsGEonNonTarget);
			this.actionsGraphicEffexGroup.Controls.Add(this.actionsGETargetShow);
			this.actionsGraphicEffexGroup.Controls.Add(this.actionsGEInitiatorShow);
			this.actionsGraphicEffexGroup.Controls.Add(this.label31);
			this.actionsGraphicEffexGroup.Controls.Add(this.label30);
			this.actionsGraphicEffexGroup.Location = new System.Drawing.Point(168, 96);
			this.actionsGraphicEffexGroup.Name = "actionsGraphicEffexGroup";
			this.actionsGraphicEffexGroup.Size = new System.Drawing.Size(232, 288);
			this.actionsGraphicEffexGroup.TabIndex = 23;
			this.actionsGraphicEffexGroup.TabStop = false;
			this.actionsGraphicEffexGroup.Text = "Graphic Effex";

			this.butActionProjectile.Location = new System.Drawing.Point(8, 240);
			this.butActionProjectile.Name = "butActionProjectile";
			this.butActionProjectile.Size = new System.Drawing.Size(184, 40);
			this.butActionProjectile.TabIndex = 10;
			this.butActionProjectile.Text = "set Projectile";
			this.butActionProjectile.Click += new System.EventHandler(this.butActionProjectile_Click);

			this.butActionTargetEffect.Location = new System.Drawing.Point(8, 168);
			this.butActionTargetEffect.Name = "butActionTargetEffect";
			this.butActionTargetEffect.Size = new System.Drawing.Size(184, 40);
			this.butActionTargetEffect.TabIndex = 9;
			this.butActionTargetEffect.Text = "set Target-Effect";
			this.butActionTargetEffect.Click += new System.EventHandler(this.butActionTargetEffect_Click);

			this.butActionInitEffect.Location = new System.Drawing.Point(8, 32);
			this.butActionInitEffect.Name = "butActionInitEffect";
			this.butActionInitEffect.Size = new System.Drawing.Size(184, 40);
			this.butActionInitEffect.TabIndex = 8;
			this.butActionInitEffect.Text = "set Initiator-Effect";
			this.butActionInitEffect.Click += new System.EventHandler(this.butActionInitEffect_Click);

			this.labActionProjectile.Location = new System.Drawing.Point(8, 224);
			this.labActionProjectile.Name = "labActionProjectile";
			this.labActionProjectile.Size = new System.Drawing.Size(112, 16);
			this.labActionProjectile.TabIndex = 7;
			this.labActionProjectile.Text = "projectile:";

			this.actionsProjectileShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.actionsProjectileShow.Location = new System.Drawing.Point(200, 248);
			this.actionsProjectileShow.Name = "actionsProjectileShow";
			this.actionsProjectileShow.Size = new System.Drawing.Size(26, 26);
			this.actionsProjectileShow.TabIndex = 6;
			this.actionsProjectileShow.Click += new System.EventHandler(this.actionsProjectileShow_Click);

			this.actionsGEonNonAffected.Location = new System.Drawing.Point(8, 120);
			this.actionsGEonNonAffected.Name = "actionsGEonNonAffected";
			this.actionsGEonNonAffected.Size = new System.Drawing.Size(208, 32);
			this.actionsGEonNonAffected.TabIndex = 5;
			this.actionsGEonNonAffected.Text = "show on non-affected charakters (e.g. missed charaks)";

			this.actionsGEonNonTarget.Location = new System.Drawing.Point(8, 104);
			this.actionsGEonNonTarget.Name = "actionsGEonNonTarget";
			this.actionsGEonNonTarget.Size = new System.Drawing.Size(216, 16);
			this.actionsGEonNonTarget.TabIndex = 4;
			this.actionsGEonNonTarget.Text = "show on non-target (e.g. empty) fields";

			this.actionsGETargetShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.actionsGETargetShow.Location = new System.Drawing.Point(200, 176);
			this.actionsGETargetShow.Name = "actionsGETargetShow";
			this.actionsGETargetShow.Size = new System.Drawing.Size(26, 26);
			this.actionsGETargetShow.TabIndex = 3;
			this.actionsGETargetShow.Click += new System.EventHandler(this.actionsGETargetShow_Click);

			this.actionsGEInitiatorShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.actionsGEInitiatorShow.Location = new System.Drawing.Point(200, 40);
			this.actionsGEInitiatorShow.Name = "actionsGEInitiatorShow";
			this.actionsGEInitiatorShow.Size = new System.Drawing.Size(26, 26);
			this.actionsGEInitiatorShow.TabIndex = 2;
			this.actionsGEInitiatorShow.Click += new System.EventHandler(this.actionsGEInitiatorShow_Click);

			this.label31.Location = new System.Drawing.Point(64, 80);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(136, 16);
			this.label31.TabIndex = 1;
			this.label31.Text = "... on the TargetFields:";

			this.label30.Location = new System.Drawing.Point(64, 16);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(112, 16);
			this.label30.TabIndex = 0;
			this.label30.Text = "... on the Initiator:";

			this.labActionsPercentage.Location = new System.Drawing.Point(384, 448);
			this.labActionsPercentage.Name = "labActionsPercentage";
			this.labActionsPercentage.Size = new System.Drawing.Size(16, 16);
			this.labActionsPercentage.TabIndex = 22;
			this.labActionsPercentage.Text = "%";
			this.labActionsPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.labActionsCriticalHitValue.Location = new System.Drawing.Point(352, 448);
			this.labActionsCriticalHitValue.Name = "labActionsCriticalHitValue";
			this.labActionsCriticalHitValue.Size = new System.Drawing.Size(32, 16);
			this.labActionsCriticalHitValue.TabIndex = 21;
			this.labActionsCriticalHitValue.Text = "5.0";
			this.labActionsCriticalHitValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.labActionsCriticalHitPossibility.Location = new System.Drawing.Point(200, 408);
			this.labActionsCriticalHitPossibility.Name = "labActionsCriticalHitPossibility";
			this.labActionsCriticalHitPossibility.Size = new System.Drawing.Size(152, 24);
			this.labActionsCriticalHitPossibility.TabIndex = 20;
			this.labActionsCriticalHitPossibility.Text = "Possibility of a \"Critical Hit\":";
			this.labActionsCriticalHitPossibility.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.actionsCriticalHitPossibility.LargeChange = 10;
			this.actionsCriticalHitPossibility.Location = new System.Drawing.Point(200, 432);
			this.actionsCriticalHitPossibility.Maximum = 1000;
			this.actionsCriticalHitPossibility.Name = "actionsCriticalHitPossibility";
			this.actionsCriticalHitPossibility.Size = new System.Drawing.Size(152, 45);
			this.actionsCriticalHitPossibility.TabIndex = 19;
			this.actionsCriticalHitPossibility.TickFrequency = 50;
			this.actionsCriticalHitPossibility.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.actionsCriticalHitPossibility.Value = 50;
			this.actionsCriticalHitPossibility.ValueChanged += new System.EventHandler(this.actionModified);
			this.actionsCriticalHitPossibility.Scroll += new System.EventHandler(this.actionsCriticalHitPossibility_Scroll);

			this.labSelectHitZone.Location = new System.Drawing.Point(8, 312);
			this.labSelectHitZone.Name = "labSelectHitZone";
			this.labSelectHitZone.Size = new System.Drawing.Size(152, 36);
			this.labSelectHitZone.TabIndex = 18;
			this.labSelectHitZone.Text = "Select HitZone: (for an attack from below!)";
			this.labSelectHitZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labSelectHitZone.Click += new System.EventHandler(this.labSelectHitZone_Click);

			this.actionsDescription.Location = new System.Drawing.Point(72, 40);
			this.actionsDescription.Multiline = true;
			this.actionsDescription.Name = "actionsDescription";
			this.actionsDescription.Size = new System.Drawing.Size(328, 48);
			this.actionsDescription.TabIndex = 4;
			this.actionsDescription.Validating += new System.ComponentModel.CancelEventHandler(this.checkNotNullString);
			this.actionsDescription.TextChanged += new System.EventHandler(this.actionModified);

			this.actionsHitsEnemies.Checked = true;
			this.actionsHitsEnemies.CheckState = System.Windows.Forms.CheckState.Checked;
			this.actionsHitsEnemies.Location = new System.Drawing.Point(8, 280);
			this.actionsHitsEnemies.Name = "actionsHitsEnemies";
			this.actionsHitsEnemies.Size = new System.Drawing.Size(120, 20);
			this.actionsHitsEnemies.TabIndex = 15;
			this.actionsHitsEnemies.Text = "hits enemies";
			this.actionsHitsEnemies.CheckedChanged += new System.EventHandler(this.actionModified);

			this.labActionsName.Location = new System.Drawing.Point(8, 16);
			this.labActionsName.Name = "labActionsName";
			this.labActionsName.Size = new System.Drawing.Size(56, 24);
			this.labActionsName.TabIndex = 1;
			this.labActionsName.Text = "Name:";
			this.labActionsName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.actionsName.Location = new System.Drawing.Point(72, 16);
			this.actionsName.MaxLength = 50;
			this.actionsName.Name = "actionsName";
			this.actionsName.Size = new System.Drawing.Size(328, 20);
			this.actionsName.TabIndex = 2;
			this.actionsName.Validating += new System.ComponentModel.CancelEventHandler(this.checkNotNullString);
			this.actionsName.TextChanged += new System.EventHandler(this.actionModified);

			this.labActionsAttackPoints.Location = new System.Drawing.Point(8, 168);
			this.labActionsAttackPoints.Name = "labActionsAttackPoints";
			this.labActionsAttackPoints.Size = new System.Drawing.Size(72, 20);
			this.labActionsAttackPoints.TabIndex = 11;
			this.labActionsAttackPoints.Text = "AttackPoints:";
			this.labActionsAttackPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsSpCost.Location = new System.Drawing.Point(8, 144);
			this.labActionsSpCost.Name = "labActionsSpCost";
			this.labActionsSpCost.Size = new System.Drawing.Size(56, 20);
			this.labActionsSpCost.TabIndex = 7;
			this.labActionsSpCost.Text = "SP - Cost:";
			this.labActionsSpCost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsApCost.Location = new System.Drawing.Point(8, 120);
			this.labActionsApCost.Name = "labActionsApCost";
			this.labActionsApCost.Size = new System.Drawing.Size(56, 20);
			this.labActionsApCost.TabIndex = 5;
			this.labActionsApCost.Text = "AP - Cost:";
			this.labActionsApCost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labActionsRange.Location = new System.Drawing.Point(8, 96);
			this.labActionsRange.Name = "labActionsRange";
			this.labActionsRange.Size = new System.Drawing.Size(56, 20);
			this.labActionsRange.TabIndex = 9;
			this.labActionsRange.Text = "Range:";
			this.labActionsRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.actionsShootsThroughLandscape.Location = new System.Drawing.Point(8, 208);
			this.actionsShootsThroughLandscape.Name = "actionsShootsThroughLandscape";
			this.actionsShootsThroughLandscape.Size = new System.Drawing.Size(160, 20);
			this.actionsShootsThroughLandscape.TabIndex = 13;
			this.actionsShootsThroughLandscape.Text = "shoots through landscape";
			this.actionsShootsThroughLandscape.CheckedChanged += new System.EventHandler(this.actionModified);

			this.actionsHitsTeamMates.Location = new System.Drawing.Point(8, 256);
			this.actionsHitsTeamMates.Name = "actionsHitsTeamMates";
			this.actionsHitsTeamMates.Size = new System.Drawing.Size(120, 20);
			this.actionsHitsTeamMates.TabIndex = 16;
			this.actionsHitsTeamMates.Text = "hits team-mates";
			this.actionsHitsTeamMates.CheckedChanged += new System.EventHandler(this.actionModified);

			this.actionsShootsThroughCharakters.Location = new System.Drawing.Point(8, 232);
			this.actionsShootsThroughCharakters.Name = "actionsShootsThroughCharakters";
			this.actionsShootsThroughCharakters.Size = new System.Drawing.Size(160, 20);
			this.actionsShootsThroughCharakters.TabIndex = 14;
			this.actionsShootsThroughCharakters.Text = "shoots through charakters";
			this.actionsShootsThroughCharakters.CheckedChanged += new System.EventHandler(this.actionModified);

			this.labActionsDescription.Location = new System.Drawing.Point(8, 40);
			this.labActionsDescription.Name = "labActionsDescription";
			this.labActionsDescription.Size = new System.Drawing.Size(80, 24);
			this.labActionsDescription.TabIndex = 3;
			this.labActionsDescription.Text = "Description:";
			this.labActionsDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.actionsListBox.Location = new System.Drawing.Point(8, 16);
			this.actionsListBox.Name = "actionsListBox";
			this.actionsListBox.Size = new System.Drawing.Size(144, 485);
			this.actionsListBox.TabIndex = 0;
			this.actionsListBox.SelectedIndexChanged += new System.EventHandler(this.actionsListBox_SelectedIndexChanged);

			this.charaktersTab.Controls.Add(this.charakterGroup);
			this.charaktersTab.Location = new System.Drawing.Point(4, 22);
			this.charaktersTab.Name = "charaktersTab";
			this.charaktersTab.Size = new System.Drawing.Size(960, 806);
			this.charaktersTab.TabIndex = 1;
			this.charaktersTab.Text = "Charakter";
			this.charaktersTab.UseVisualStyleBackColor = true;

			this.charakterGroup.Controls.Add(this.charakterSeeThrough);
			this.charakterGroup.Controls.Add(this.charakterBasicArmor);
			this.charakterGroup.Controls.Add(this.charakterEP);
			this.charakterGroup.Controls.Add(this.charakterMaxSP);
			this.charakterGroup.Controls.Add(this.charakterMaxAP);
			this.charakterGroup.Controls.Add(this.charakterMaxHP);
			this.charakterGroup.Controls.Add(this.charakterSeeRange);
			this.charakterGroup.Controls.Add(this.charakterSpeed);
			this.charakterGroup.Controls.Add(this.charVisualGroup);
			this.charakterGroup.Controls.Add(this.charPersonalityGroup);
			this.charakterGroup.Controls.Add(this.labCharakterActionDetail);
			this.charakterGroup.Controls.Add(this.labCharacterSpRegValue);
			this.charakterGroup.Controls.Add(this.labCharacterHpRegValue);
			this.charakterGroup.Controls.Add(this.butCharakterSetAsAction2);
			this.charakterGroup.Controls.Add(this.butCharakterSetAsAction1);
			this.charakterGroup.Controls.Add(this.labCharakterAvailableActions);
			this.charakterGroup.Controls.Add(this.charakterActionSelectionListBox);
			this.charakterGroup.Controls.Add(this.labCharakterAction2);
			this.charakterGroup.Controls.Add(this.labCharakterAction1);
			this.charakterGroup.Controls.Add(this.butCharakterAddAsNew);
			this.charakterGroup.Controls.Add(this.butCharakterModify);
			this.charakterGroup.Controls.Add(this.butCharakterDeleteSelected);
			this.charakterGroup.Controls.Add(this.labCharakterSpRegRate);
			this.charakterGroup.Controls.Add(this.labCharakterHpRegRate);
			this.charakterGroup.Controls.Add(this.charakterSpRegRate);
			this.charakterGroup.Controls.Add(this.charakterHpRegRate);
			this.charakterGroup.Controls.Add(this.labATMmagicValue);
			this.charakterGroup.Controls.Add(this.labATMelementalValue);
			this.charakterGroup.Controls.Add(this.labATMsharpValue);
			this.charakterGroup.Controls.Add(this.labATMbluntValue);
			this.charakterGroup.Controls.Add(this.labATMmagic);
			this.charakterGroup.Controls.Add(this.labATMelemental);
			this.charakterGroup.Controls.Add(this.labATMsharp);
			this.charakterGroup.Controls.Add(this.labATMblunt);
			this.charakterGroup.Controls.Add(this.charakterATMmagic);
			this.charakterGroup.Controls.Add(this.charakterATMelemental);
			this.charakterGroup.Controls.Add(this.charakterATMsharp);
			this.charakterGroup.Controls.Add(this.charakterATMblunt);
			this.charakterGroup.Controls.Add(this.labCharakterAttackModifiers);
			this.charakterGroup.Controls.Add(this.labCharakterBasicArmor);
			this.charakterGroup.Controls.Add(this.labCharakterEP);
			this.charakterGroup.Controls.Add(this.labCharakterMaxAP);
			this.charakterGroup.Controls.Add(this.labCharakterMaxSP);
			this.charakterGroup.Controls.Add(this.labCharakterMaxHP);
			this.charakterGroup.Controls.Add(this.labCharakterSeeRange);
			this.charakterGroup.Controls.Add(this.labCharakterSpeed);
			this.charakterGroup.Controls.Add(this.labCharakterName);
			this.charakterGroup.Controls.Add(this.charakterName);
			this.charakterGroup.Controls.Add(this.charaktersListBox);
			this.charakterGroup.Location = new System.Drawing.Point(8, 8);
			this.charakterGroup.Name = "charakterGroup";
			this.charakterGroup.Size = new System.Drawing.Size(944, 784);
			this.charakterGroup.TabIndex = 0;
			this.charakterGroup.TabStop = false;
			this.charakterGroup.Text = "Charakters";

			this.charakterSeeThrough.Location = new System.Drawing.Point(144, 184);
			this.charakterSeeThrough.Name = "charakterSeeThrough";
			this.charakterSeeThrough.Size = new System.Drawing.Size(168, 24);
			this.charakterSeeThrough.TabIndex = 117;
			this.charakterSeeThrough.Text = "see through landscape and charakters";
			this.charakterSeeThrough.CheckedChanged += new System.EventHandler(this.charakterModified);

			this.charakterBasicArmor.Location = new System.Drawing.Point(536, 128);
			this.charakterBasicArmor.Maximum = new System.Decimal(new int[] {
																																		32000,
																																		0,
																																		0,
																																		0});
			this.charakterBasicArmor.Name = "charakterBasicArmor";
			this.charakterBasicArmor.Size = new System.Drawing.Size(56, 20);
			this.charakterBasicArmor.TabIndex = 116;
			this.charakterBasicArmor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.charakterBasicArmor.Value = new System.Decimal(new int[] {
																																		5,
																																		0,
																																		0,
																																		0});
			this.charakterBasicArmor.ValueChanged += new System.EventHandler(this.charakterModified);

			this.charakterEP.Location = new System.Drawing.Point(240, 128);
			this.charakterEP.Maximum = new System.Decimal(new int[] {
																															 32000,
																															 0,
																															 0,
																															 0});
			this.charakterEP.Minimum = new System.Decimal(new int[] {
																															 1,
																															 0,
																															 0,
																															 0});
			this.charakterEP.Name = "charakterEP";
			this.charakterEP.Size = new System.Drawing.Size(56, 20);
			this.charakterEP.TabIndex = 115;
			this.charakterEP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.charakterEP.Value = new System.Decimal(new int[] {
																															 50,
																															 0,
																															 0,
																															 0});
			this.charakterEP.ValueChanged += new System.EventHandler(this.charakterModified);

			this.charakterMaxSP.Location = new System.Drawing.Point(240, 104);
			this.charakterMaxSP.Maximum = new System.Decimal(new int[] {
																																 32000,
																																 0,
																																 0,
																																 0});
			this.charakterMaxSP.Minimum = new System.Decimal(new int[] {
																																 1,
																																 0,
																																 0,
																																 0});
			this.charakterMaxSP.Name = "charakterMaxSP";
			this.charakterMaxSP.Size = new System.Drawing.Size(56, 20);
			this.charakterMaxSP.TabIndex = 114;
			this.charakterMaxSP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.charakterMaxSP.Value = new System.Decimal(new int[] {
																																 12,
																																 0,
																																 0,
																																 0});
			this.charakterMaxSP.ValueChanged += new System.EventHandler(this.charakterModified);

			this.charakterMaxAP.Location = new System.Drawing.Point(240, 80);
			this.charakterMaxAP.Maximum = new System.Decimal(new int[] {
																																 32000,
																																 0,
																																 0,
																																 0});
			this.charakterMaxAP.Minimum = new System.Decimal(new int[] {
																																 1,
																																 0,
																																 0,
																																 0});
			this.charakterMaxAP.Name = "charakterMaxAP";
			this.charakterMaxAP.Size = new System.Drawing.Size(56, 20);
			this.charakterMaxAP.TabIndex = 113;
			this.charakterMaxAP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.charakterMaxAP.Value = new System.Decimal(new int[] {
																																 12,
																																 0,
																																 0,
																																 0});
			this.charakterMaxAP.ValueChanged += new System.EventHandler(this.charakterModified);

			this.charakterMaxHP.Location = new System.Drawing.Point(240, 56);
			this.charakterMaxHP.Maximum = new System.Decimal(new int[] {
																																 32000,
																																 0,
																																 0,
																																 0});
			this.charakterMaxHP.Minimum = new System.Decimal(new int[] {
																																 1,
																																 0,
																																 0,
																																 0});
			this.charakterMaxHP.Name = "charakterMaxHP";
			this.charakterMaxHP.Size = new System.Drawing.Size(56, 20);
			this.charakterMaxHP.TabIndex = 112;
			this.charakterMaxHP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.charakterMaxHP.Value = new System.Decimal(new int[] {
																																 25,
																																 0,
																																 0,
																																 0});
			this.charakterMaxHP.ValueChanged += new System.EventHandler(this.charakterModified);

			this.charakterSeeRange.Location = new System.Drawing.Point(240, 152);
			this.charakterSeeRange.Maximum = new System.Decimal(new int[] {
																																		20,
																																		0,
																																		0,
																																		0});
			this.charakterSeeRange.Minimum = new System.Decimal(new int[] {
																																		1,
																																		0,
																																		0,
																																		0});
			this.charakterSeeRange.Name = "charakterSeeRange";
			this.charakterSeeRange.Size = new System.Drawing.Size(56, 20);
			this.charakterSeeRange.TabIndex = 111;
			this.charakterSeeRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.charakterSeeRange.Value = new System.Decimal(new int[] {
																																		5,
																																		0,
																																		0,
																																		0});
			this.charakterSeeRange.ValueChanged += new System.EventHandler(this.charakterModified);

			this.charakterSpeed.Location = new System.Drawing.Point(240, 32);
			this.charakterSpeed.Maximum = new System.Decimal(new int[] {
																																 32000,
																																 0,
																																 0,
																																 0});
			this.charakterSpeed.Minimum = new System.Decimal(new int[] {
																																 1,
																																 0,
																																 0,
																																 0});
			this.charakterSpeed.Name = "charakterSpeed";
			this.charakterSpeed.Size = new System.Drawing.Size(56, 20);
			this.charakterSpeed.TabIndex = 110;
			this.charakterSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.charakterSpeed.Value = new System.Decimal(new int[] {
																																 10,
																																 0,
																																 0,
																																 0});
			this.charakterSpeed.ValueChanged += new System.EventHandler(this.charakterModified);

			this.charVisualGroup.Controls.Add(this.labCharakterGetHurtPix);
			this.charVisualGroup.Controls.Add(this.charakterGotHurtPicDown);
			this.charVisualGroup.Controls.Add(this.charakterGotHurtPicLeft);
			this.charVisualGroup.Controls.Add(this.charakterGotHurtPicUp);
			this.charVisualGroup.Controls.Add(this.charakterGotHurtPicRight);
			this.charVisualGroup.Controls.Add(this.labCharakterMovePix);
			this.charVisualGroup.Controls.Add(this.charakterMovePicDown);
			this.charVisualGroup.Controls.Add(this.charakterMovePicLeft);
			this.charVisualGroup.Controls.Add(this.charakterMovePicUp);
			this.charVisualGroup.Controls.Add(this.charakterMovePicRight);
			this.charVisualGroup.Controls.Add(this.labCharakterDetailPic);
			this.charVisualGroup.Controls.Add(this.labDirectionPix);
			this.charVisualGroup.Controls.Add(this.charakterDetailPic);
			this.charVisualGroup.Controls.Add(this.charakterStandPicDown);
			this.charVisualGroup.Controls.Add(this.charakterStandPicLeft);
			this.charVisualGroup.Controls.Add(this.charakterStandPicUp);
			this.charVisualGroup.Controls.Add(this.charakterStandPicRight);
			this.charVisualGroup.Location = new System.Drawing.Point(144, 224);
			this.charVisualGroup.Name = "charVisualGroup";
			this.charVisualGroup.Size = new System.Drawing.Size(640, 240);
			this.charVisualGroup.TabIndex = 66;
			this.charVisualGroup.TabStop = false;
			this.charVisualGroup.Text = "Visual properties";

			this.labCharakterGetHurtPix.Location = new System.Drawing.Point(216, 160);
			this.labCharakterGetHurtPix.Name = "labCharakterGetHurtPix";
			this.labCharakterGetHurtPix.Size = new System.Drawing.Size(72, 32);
			this.labCharakterGetHurtPix.TabIndex = 69;
			this.labCharakterGetHurtPix.Text = "got-hurt-pix:";
			this.labCharakterGetHurtPix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.charakterGotHurtPicDown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterGotHurtPicDown.Location = new System.Drawing.Point(320, 192);
			this.charakterGotHurtPicDown.Name = "charakterGotHurtPicDown";
			this.charakterGotHurtPicDown.Size = new System.Drawing.Size(32, 32);
			this.charakterGotHurtPicDown.TabIndex = 73;
			this.charakterGotHurtPicDown.Click += new System.EventHandler(this.charakterGotHurtPicDown_Click);

			this.charakterGotHurtPicLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterGotHurtPicLeft.Location = new System.Drawing.Point(288, 160);
			this.charakterGotHurtPicLeft.Name = "charakterGotHurtPicLeft";
			this.charakterGotHurtPicLeft.Size = new System.Drawing.Size(32, 32);
			this.charakterGotHurtPicLeft.TabIndex = 72;
			this.charakterGotHurtPicLeft.Click += new System.EventHandler(this.charakterGotHurtPicLeft_Click);

			this.charakterGotHurtPicUp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterGotHurtPicUp.Location = new System.Drawing.Point(320, 128);
			this.charakterGotHurtPicUp.Name = "charakterGotHurtPicUp";
			this.charakterGotHurtPicUp.Size = new System.Drawing.Size(32, 32);
			this.charakterGotHurtPicUp.TabIndex = 71;
			this.charakterGotHurtPicUp.Click += new System.EventHandler(this.charakterGotHurtPicUp_Click);

			this.charakterGotHurtPicRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterGotHurtPicRight.Location = new System.Drawing.Point(352, 160);
			this.charakterGotHurtPicRight.Name = "charakterGotHurtPicRight";
			this.charakterGotHurtPicRight.Size = new System.Drawing.Size(32, 32);
			this.charakterGotHurtPicRight.TabIndex = 70;
			this.charakterGotHurtPicRight.Click += new System.EventHandler(this.charakterGotHurtPicRight_Click);

			this.labCharakterMovePix.Location = new System.Drawing.Point(216, 48);
			this.labCharakterMovePix.Name = "labCharakterMovePix";
			this.labCharakterMovePix.Size = new System.Drawing.Size(72, 32);
			this.labCharakterMovePix.TabIndex = 64;
			this.labCharakterMovePix.Text = "move-pix:";
			this.labCharakterMovePix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.charakterMovePicDown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterMovePicDown.Location = new System.Drawing.Point(320, 80);
			this.charakterMovePicDown.Name = "charakterMovePicDown";
			this.charakterMovePicDown.Size = new System.Drawing.Size(32, 32);
			this.charakterMovePicDown.TabIndex = 68;
			this.charakterMovePicDown.Click += new System.EventHandler(this.charakterMovePicDown_Click);

			this.charakterMovePicLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterMovePicLeft.Location = new System.Drawing.Point(288, 48);
			this.charakterMovePicLeft.Name = "charakterMovePicLeft";
			this.charakterMovePicLeft.Size = new System.Drawing.Size(32, 32);
			this.charakterMovePicLeft.TabIndex = 67;
			this.charakterMovePicLeft.Click += new System.EventHandler(this.charakterMovePicLeft_Click);

			this.charakterMovePicUp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterMovePicUp.Location = new System.Drawing.Point(320, 16);
			this.charakterMovePicUp.Name = "charakterMovePicUp";
			this.charakterMovePicUp.Size = new System.Drawing.Size(32, 32);
			this.charakterMovePicUp.TabIndex = 66;
			this.charakterMovePicUp.Click += new System.EventHandler(this.charakterMovePicUp_Click);

			this.charakterMovePicRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterMovePicRight.Location = new System.Drawing.Point(352, 48);
			this.charakterMovePicRight.Name = "charakterMovePicRight";
			this.charakterMovePicRight.Size = new System.Drawing.Size(32, 32);
			this.charakterMovePicRight.TabIndex = 65;
			this.charakterMovePicRight.Click += new System.EventHandler(this.charakterMovePicRight_Click);

			this.labCharakterDetailPic.Location = new System.Drawing.Point(8, 48);
			this.labCharakterDetailPic.Name = "labCharakterDetailPic";
			this.labCharakterDetailPic.Size = new System.Drawing.Size(80, 24);
			this.labCharakterDetailPic.TabIndex = 47;
			this.labCharakterDetailPic.Text = "detail-pic:";
			this.labCharakterDetailPic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labDirectionPix.Location = new System.Drawing.Point(8, 160);
			this.labDirectionPix.Name = "labDirectionPix";
			this.labDirectionPix.Size = new System.Drawing.Size(72, 32);
			this.labDirectionPix.TabIndex = 46;
			this.labDirectionPix.Text = "stand-pix:";
			this.labDirectionPix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.charakterDetailPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterDetailPic.Location = new System.Drawing.Point(104, 40);
			this.charakterDetailPic.Name = "charakterDetailPic";
			this.charakterDetailPic.Size = new System.Drawing.Size(48, 48);
			this.charakterDetailPic.TabIndex = 63;
			this.charakterDetailPic.Click += new System.EventHandler(this.charakterDetailPic_Click);

			this.charakterStandPicDown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterStandPicDown.Location = new System.Drawing.Point(112, 192);
			this.charakterStandPicDown.Name = "charakterStandPicDown";
			this.charakterStandPicDown.Size = new System.Drawing.Size(32, 32);
			this.charakterStandPicDown.TabIndex = 62;
			this.charakterStandPicDown.Click += new System.EventHandler(this.charakterDirectionPicDown_Click);

			this.charakterStandPicLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.charakterStandPicLeft.Location = new System.Drawing.Point(80, 160);
		}
	}
}
