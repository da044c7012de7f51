/*
 * Positions the deco-living and skin-name controls, wires their event handlers, then resumes
 * layout and ends control initialization.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	public partial class EditorForm : Form
	{
		#region Declaration of Form Controls

        /// <summary>
        /// Every control it touches must already be constructed, or these property assignments
        /// throw.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            this.labDecoStandShowDown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labDecoStandShowDown.Location = new System.Drawing.Point(232, 184);
            this.labDecoStandShowDown.Name = "labDecoStandShowDown";
            this.labDecoStandShowDown.Size = new System.Drawing.Size(24, 24);
            this.labDecoStandShowDown.TabIndex = 67;
            this.labDecoStandShowDown.Click += new System.EventHandler(this.labDecoStandShowDown_Click);
            // 
            // labDecoStandShowLeft
            // 
            this.labDecoStandShowLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labDecoStandShowLeft.Location = new System.Drawing.Point(208, 160);
            this.labDecoStandShowLeft.Name = "labDecoStandShowLeft";
            this.labDecoStandShowLeft.Size = new System.Drawing.Size(24, 24);
            this.labDecoStandShowLeft.TabIndex = 66;
            this.labDecoStandShowLeft.Click += new System.EventHandler(this.labDecoStandShowLeft_Click);
            // 
            // labDecoStandShowUp
            // 
            this.labDecoStandShowUp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labDecoStandShowUp.Location = new System.Drawing.Point(232, 136);
            this.labDecoStandShowUp.Name = "labDecoStandShowUp";
            this.labDecoStandShowUp.Size = new System.Drawing.Size(24, 24);
            this.labDecoStandShowUp.TabIndex = 65;
            this.labDecoStandShowUp.Click += new System.EventHandler(this.labDecoStandShowUp_Click);
            // 
            // labDecoStandShowRight
            // 
            this.labDecoStandShowRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labDecoStandShowRight.Location = new System.Drawing.Point(256, 160);
            this.labDecoStandShowRight.Name = "labDecoStandShowRight";
            this.labDecoStandShowRight.Size = new System.Drawing.Size(24, 24);
            this.labDecoStandShowRight.TabIndex = 64;
            this.labDecoStandShowRight.Click += new System.EventHandler(this.labDecoStandShowRight_Click);
            // 
            // butDecoLivingAdd
            // 
            this.butDecoLivingAdd.BackColor = System.Drawing.Color.DodgerBlue;
            this.butDecoLivingAdd.Location = new System.Drawing.Point(384, 312);
            this.butDecoLivingAdd.Name = "butDecoLivingAdd";
            this.butDecoLivingAdd.Size = new System.Drawing.Size(168, 24);
            this.butDecoLivingAdd.TabIndex = 13;
            this.butDecoLivingAdd.Text = "Add as new DecoLiving";
            this.butDecoLivingAdd.UseVisualStyleBackColor = false;
            this.butDecoLivingAdd.Click += new System.EventHandler(this.butDecoLivingAdd_Click);
            // 
            // butDecoLivingModify
            // 
            this.butDecoLivingModify.BackColor = System.Drawing.Color.DodgerBlue;
            this.butDecoLivingModify.Location = new System.Drawing.Point(176, 312);
            this.butDecoLivingModify.Name = "butDecoLivingModify";
            this.butDecoLivingModify.Size = new System.Drawing.Size(160, 24);
            this.butDecoLivingModify.TabIndex = 12;
            this.butDecoLivingModify.Text = "Modify DecoLiving";
            this.butDecoLivingModify.UseVisualStyleBackColor = false;
            this.butDecoLivingModify.Click += new System.EventHandler(this.butDecoLivingModify_Click);
            // 
            // butDeleteDecoLiving
            // 
            this.butDeleteDecoLiving.Location = new System.Drawing.Point(8, 320);
            this.butDeleteDecoLiving.Name = "butDeleteDecoLiving";
            this.butDeleteDecoLiving.Size = new System.Drawing.Size(144, 16);
            this.butDeleteDecoLiving.TabIndex = 3;
            this.butDeleteDecoLiving.Text = "delete selected";
            this.butDeleteDecoLiving.Click += new System.EventHandler(this.butDeleteDecoLiving_Click);
            // 
            // decoLivingListBox
            // 
            this.decoLivingListBox.Location = new System.Drawing.Point(8, 16);
            this.decoLivingListBox.Name = "decoLivingListBox";
            this.decoLivingListBox.Size = new System.Drawing.Size(144, 303);
            this.decoLivingListBox.TabIndex = 2;
            this.decoLivingListBox.SelectedIndexChanged += new System.EventHandler(this.decoLivingListBox_SelectedIndexChanged);
            // 
            // graphicObjectGroup
            // 
            this.graphicObjectGroup.Location = new System.Drawing.Point(392, 8);
            this.graphicObjectGroup.Name = "graphicObjectGroup";
            this.graphicObjectGroup.Size = new System.Drawing.Size(560, 424);
            this.graphicObjectGroup.TabIndex = 3;
            this.graphicObjectGroup.TabStop = false;
            this.graphicObjectGroup.Text = "GraphicObjects";
            // 
            // registers
            // 
            this.registers.Controls.Add(this.graphicObjectsTab);
            this.registers.Controls.Add(this.charaktersTab);
            this.registers.Controls.Add(this.actionsTab);
            this.registers.Controls.Add(this.tilesTab);
            this.registers.Controls.Add(this.mapTab);
            this.registers.Controls.Add(this.heroTab);
            this.registers.Controls.Add(this.skinTab);
            this.registers.Controls.Add(this.campaignTab);
            this.registers.ItemSize = new System.Drawing.Size(47, 18);
            this.registers.Location = new System.Drawing.Point(0, 0);
            this.registers.Name = "registers";
            this.registers.SelectedIndex = 0;
            this.registers.Size = new System.Drawing.Size(968, 832);
            this.registers.TabIndex = 0;
            this.registers.Enter += new System.EventHandler(this.registers_Enter);
            this.registers.Click += new System.EventHandler(this.registers_Click);
            // 
            // labCamSkinName
            // 
            this.labCamSkinName.AutoSize = true;
            this.labCamSkinName.Location = new System.Drawing.Point(645, 729);
            this.labCamSkinName.Name = "labCamSkinName";
            this.labCamSkinName.Size = new System.Drawing.Size(58, 13);
            this.labCamSkinName.TabIndex = 132;
            this.labCamSkinName.Text = "skin-name:";
            // 
            // camSkinName
            // 
            this.camSkinName.Location = new System.Drawing.Point(764, 725);
            this.camSkinName.Name = "camSkinName";
            this.camSkinName.Size = new System.Drawing.Size(188, 20);
            this.camSkinName.TabIndex = 133;
            this.camSkinName.Text = "- default -";
            this.camSkinName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.camSkinName.TextChanged += new System.EventHandler(this.camSkinName_TextChanged);
            // 
            // EditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(969, 838);
            this.Controls.Add(this.registers);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(985, 895);
            this.Menu = this.mainMenu1;
            this.Name = "EditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PoRoBa - Editor";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorForm_KeyUp);
            this.campaignTab.ResumeLayout(false);
            this.campaignTab.PerformLayout();
            this.grpCamTypeLabels.ResumeLayout(false);
            this.grpCamTypeLabels.PerformLayout();
            this.camHeroLeveling.ResumeLayout(false);
            this.camHeroLeveling.PerformLayout();
            this.camCharLeveling.ResumeLayout(false);
            this.camCharLeveling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartAbilitySlots)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCamStartEnhancements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCamStartPromotions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCamStartTalentPoints)).EndInit();
            this.campStartActionsGroup.ResumeLayout(false);
            this.campStartCharakters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCamPromotions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCamRelativeLevel)).EndInit();
            this.campaignsHeroesGroupBox.ResumeLayout(false);
            this.campaignsMapGropuBox.ResumeLayout(false);
            this.skinTab.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.skinMapDummy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.heroTab.ResumeLayout(false);
            this.heroTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heroTalentsPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heroTalentsConcentration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heroTalentsDexterity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heroTalentsRobustness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heroMaxAbilitieCount)).EndInit();
            this.heroItemsGroup.ResumeLayout(false);
            this.heroItemsGroup.PerformLayout();
            this.mapTab.ResumeLayout(false);
            this.mapTab.PerformLayout();
            this.mapRules.ResumeLayout(false);
            this.mapRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapCritDamageFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.critHitArmor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapSideattackFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapBackstabFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapsTeam4OptCharsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapsTeam3OptCharsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapsTeam2OptCharsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapsTeam1OptCharsCount)).EndInit();
            this.tilesTab.ResumeLayout(false);
            this.heroAbilityGroup.ResumeLayout(false);
            this.heroAbilityGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heroAbilityRange)).EndInit();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.heroAbilityCharsCount)).EndInit();
            this.heroAbilityVisionGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.heroAbilityRecoveryTurns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heroAbilityDuration)).EndInit();
            this.heroAbilityCharakterAction.ResumeLayout(false);
            this.heroAbilityActionGroup.ResumeLayout(false);
            this.mapEventsGroup.ResumeLayout(false);
            this.mapEventsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapEventRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapEventPauseTicks)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mapEventRelativeLevel)).EndInit();
            this.mapEventActionSelectGroup.ResumeLayout(false);
            this.mapEventCharakterSelectGroup.ResumeLayout(false);
            this.showAreaEventsGroup.ResumeLayout(false);
            this.stepEventsGroup.ResumeLayout(false);
            this.periodicEventsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mapEventEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapEventStartTime)).EndInit();
            this.actionsTab.ResumeLayout(false);
            this.tempEffexGroup.ResumeLayout(false);
            this.tempEffexGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teRoundlySpChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teRoundlyHpChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatSpRegChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatHpRegChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatSeeRangeChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatSpeedChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatMaxSpChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatMaxApChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatMaxHpChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatEpChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatArmorChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teStatDuration)).EndInit();
            this.actionsGroup.ResumeLayout(false);
            this.actionsTeGroup.ResumeLayout(false);
            this.actionsHealingGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionsSpHealMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsSpHealMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsHpHealMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsHpHealMax)).EndInit();
            this.actionsAttackGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionsMinDamageMagic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMaxDamageMagic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMinDamageElemental)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMaxDamageElemental)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMinDamageSharp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMaxDamageSharp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMinDamageBlunt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMaxDamageBlunt)).EndInit();
            this.actionsGeneralStatsGroup.ResumeLayout(false);
            this.actionsGeneralStatsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionsAttackPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsSpCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsApCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsRange)).EndInit();
            this.actionsGraphicEffexGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionsCriticalHitPossibility)).EndInit();
            this.charaktersTab.ResumeLayout(false);
            this.charakterGroup.ResumeLayout(false);
            this.charakterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.charakterBasicArmor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterEP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterMaxSP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterMaxAP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterMaxHP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterSeeRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterSpeed)).EndInit();
            this.charVisualGroup.ResumeLayout(false);
            this.charPersonalityGroup.ResumeLayout(false);
            this.charPersonalityGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.charakterObjectiveFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterFierceness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterComradeship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterEgoism)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterFleeBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterMaxActionRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterSpRegRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterHpRegRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterATMmagic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterATMelemental)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterATMsharp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.charakterATMblunt)).EndInit();
            this.graphicObjectsTab.ResumeLayout(false);
            this.tileTypeGroup.ResumeLayout(false);
            this.tileTypeGroup.PerformLayout();
            this.grpTileTransitions.ResumeLayout(false);
            this.grpTileTransitions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tileEffectModifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileTypeAttackModifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileTypeTrespassCost)).EndInit();
            this.decoLivingsGroup.ResumeLayout(false);
            this.decoLivingsGroup.PerformLayout();
            this.registers.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion Declaration of Form Controls
	}
}
