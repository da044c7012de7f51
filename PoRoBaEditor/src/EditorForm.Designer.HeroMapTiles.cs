/*
 * Lays out the hero, hero-item, map-rules and hero-ability editor controls, giving each its
 * position, starting value and event handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	public partial class EditorForm : System.Windows.Forms.Form
	{
        private void InitializeComponentPart3()
		{
 			//
			// heroTab
			// 
			this.heroTab.Controls.Add(this.labHeroName);
			this.heroTab.Controls.Add(this.butAddAsNewHero);
			this.heroTab.Controls.Add(this.butModifyHero);
			this.heroTab.Controls.Add(this.butDeleteHero);
			this.heroTab.Controls.Add(this.heroesListBox);
			this.heroTab.Location = new System.Drawing.Point(4, 22);
			this.heroTab.Name = "heroTab";
			this.heroTab.Size = new System.Drawing.Size(960, 806);
			this.heroTab.TabIndex = 2;
			this.heroTab.Text = "Hero";
			this.heroTab.UseVisualStyleBackColor = true;

			this.labHeroTalentPointsCaution.Location = new System.Drawing.Point(664, 608);
			this.labHeroTalentPointsCaution.Multiline = true;
			this.labHeroTalentPointsCaution.Name = "labHeroTalentPointsCaution";
			this.labHeroTalentPointsCaution.ReadOnly = true;
			this.labHeroTalentPointsCaution.Size = new System.Drawing.Size(236, 99);
			this.labHeroTalentPointsCaution.TabIndex = 155;
			this.labHeroTalentPointsCaution.Text = "NOTE:\r\nThe number of talent points needs to be chosen accordingly to the level-gains in the \"campaign-tab\" to prevent too strong hero charakters!";

			this.heroTalentsPowerValue.AutoSize = true;
			this.heroTalentsPowerValue.Location = new System.Drawing.Point(851, 561);
			this.heroTalentsPowerValue.Name = "heroTalentsPowerValue";
			this.heroTalentsPowerValue.Size = new System.Drawing.Size(13, 13);
			this.heroTalentsPowerValue.TabIndex = 154;
			this.heroTalentsPowerValue.Text = "3";

			this.heroTalentsConcentrationValue.AutoSize = true;
			this.heroTalentsConcentrationValue.Location = new System.Drawing.Point(851, 524);
			this.heroTalentsConcentrationValue.Name = "heroTalentsConcentrationValue";
			this.heroTalentsConcentrationValue.Size = new System.Drawing.Size(13, 13);
			this.heroTalentsConcentrationValue.TabIndex = 153;
			this.heroTalentsConcentrationValue.Text = "3";

			this.heroTalentsDexterityValue.AutoSize = true;
			this.heroTalentsDexterityValue.Location = new System.Drawing.Point(851, 490);
			this.heroTalentsDexterityValue.Name = "heroTalentsDexterityValue";
			this.heroTalentsDexterityValue.Size = new System.Drawing.Size(13, 13);
			this.heroTalentsDexterityValue.TabIndex = 152;
			this.heroTalentsDexterityValue.Text = "3";

			this.heroTalentsRobustnessValue.AutoSize = true;
			this.heroTalentsRobustnessValue.Location = new System.Drawing.Point(851, 456);
			this.heroTalentsRobustnessValue.Name = "heroTalentsRobustnessValue";
			this.heroTalentsRobustnessValue.Size = new System.Drawing.Size(13, 13);
			this.heroTalentsRobustnessValue.TabIndex = 151;
			this.heroTalentsRobustnessValue.Text = "3";

			this.labHeroTalentPower.AutoSize = true;
			this.labHeroTalentPower.Location = new System.Drawing.Point(680, 561);
			this.labHeroTalentPower.Name = "labHeroTalentPower";
			this.labHeroTalentPower.Size = new System.Drawing.Size(39, 13);
			this.labHeroTalentPower.TabIndex = 150;
			this.labHeroTalentPower.Text = "power:";

			this.labHeroTalentConcentration.AutoSize = true;
			this.labHeroTalentConcentration.Location = new System.Drawing.Point(661, 524);
			this.labHeroTalentConcentration.Name = "labHeroTalentConcentration";
			this.labHeroTalentConcentration.Size = new System.Drawing.Size(75, 13);
			this.labHeroTalentConcentration.TabIndex = 149;
			this.labHeroTalentConcentration.Text = "concentration:";

			this.labHeroTalentDexterity.AutoSize = true;
			this.labHeroTalentDexterity.Location = new System.Drawing.Point(670, 490);
			this.labHeroTalentDexterity.Name = "labHeroTalentDexterity";
			this.labHeroTalentDexterity.Size = new System.Drawing.Size(49, 13);
			this.labHeroTalentDexterity.TabIndex = 148;
			this.labHeroTalentDexterity.Text = "dexterity:";

			this.labHeroTalentRobustness.AutoSize = true;
			this.labHeroTalentRobustness.Location = new System.Drawing.Point(665, 456);
			this.labHeroTalentRobustness.Name = "labHeroTalentRobustness";
			this.labHeroTalentRobustness.Size = new System.Drawing.Size(61, 13);
			this.labHeroTalentRobustness.TabIndex = 147;
			this.labHeroTalentRobustness.Text = "robustness:";

			this.labHeroMaximumTalentlevels.AutoSize = true;
			this.labHeroMaximumTalentlevels.Location = new System.Drawing.Point(676, 433);
			this.labHeroMaximumTalentlevels.Name = "labHeroMaximumTalentlevels";
			this.labHeroMaximumTalentlevels.Size = new System.Drawing.Size(96, 13);
			this.labHeroMaximumTalentlevels.TabIndex = 146;
			this.labHeroMaximumTalentlevels.Text = "max. Talent-Levels";

			this.heroTalentsPower.LargeChange = 1;
			this.heroTalentsPower.Location = new System.Drawing.Point(741, 556);
			this.heroTalentsPower.Name = "heroTalentsPower";
			this.heroTalentsPower.Size = new System.Drawing.Size(104, 45);
			this.heroTalentsPower.TabIndex = 145;
			this.heroTalentsPower.Value = 3;
			this.heroTalentsPower.Scroll += new System.EventHandler(this.heroTalentsPower_Scroll);

			this.heroTalentsConcentration.LargeChange = 1;
			this.heroTalentsConcentration.Location = new System.Drawing.Point(741, 520);
			this.heroTalentsConcentration.Name = "heroTalentsConcentration";
			this.heroTalentsConcentration.Size = new System.Drawing.Size(104, 45);
			this.heroTalentsConcentration.TabIndex = 144;
			this.heroTalentsConcentration.Value = 3;
			this.heroTalentsConcentration.Scroll += new System.EventHandler(this.heroTalentsConcentration_Scroll);

			this.heroTalentsDexterity.LargeChange = 1;
			this.heroTalentsDexterity.Location = new System.Drawing.Point(741, 483);
			this.heroTalentsDexterity.Name = "heroTalentsDexterity";
			this.heroTalentsDexterity.Size = new System.Drawing.Size(104, 45);
			this.heroTalentsDexterity.TabIndex = 143;
			this.heroTalentsDexterity.Value = 3;
			this.heroTalentsDexterity.Scroll += new System.EventHandler(this.heroTalentsDexterity_Scroll);

			this.heroTalentsRobustness.LargeChange = 1;
			this.heroTalentsRobustness.Location = new System.Drawing.Point(741, 449);
			this.heroTalentsRobustness.Name = "heroTalentsRobustness";
			this.heroTalentsRobustness.Size = new System.Drawing.Size(104, 45);
			this.heroTalentsRobustness.TabIndex = 142;
			this.heroTalentsRobustness.Value = 3;
			this.heroTalentsRobustness.Scroll += new System.EventHandler(this.heroTalentsRobustness_Scroll);

			this.heroMaxAbilitieCount.Location = new System.Drawing.Point(272, 344);
			this.heroMaxAbilitieCount.Maximum = new System.Decimal(new int[] {
            30,
            0,
            0,
            0});
			this.heroMaxAbilitieCount.Name = "heroMaxAbilitieCount";
			this.heroMaxAbilitieCount.Size = new System.Drawing.Size(48, 20);
			this.heroMaxAbilitieCount.TabIndex = 141;
			this.heroMaxAbilitieCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.heroMaxAbilitieCount.Value = new System.Decimal(new int[] {
            2,
            0,
            0,
            0});

			this.labHeroMaxAbilitiesCount.Location = new System.Drawing.Point(152, 336);
			this.labHeroMaxAbilitiesCount.Name = "labHeroMaxAbilitiesCount";
			this.labHeroMaxAbilitiesCount.Size = new System.Drawing.Size(120, 32);
			this.labHeroMaxAbilitiesCount.TabIndex = 140;
			this.labHeroMaxAbilitiesCount.Text = "Maximum number of abilities    (at level 0):";
			this.labHeroMaxAbilitiesCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labHeroDetail.Location = new System.Drawing.Point(160, 280);
			this.labHeroDetail.Name = "labHeroDetail";
			this.labHeroDetail.Size = new System.Drawing.Size(80, 24);
			this.labHeroDetail.TabIndex = 138;
			this.labHeroDetail.Text = "detail-pic:";
			this.labHeroDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.heroDetailImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.heroDetailImage.Location = new System.Drawing.Point(248, 272);
			this.heroDetailImage.Name = "heroDetailImage";
			this.heroDetailImage.Size = new System.Drawing.Size(48, 48);
			this.heroDetailImage.TabIndex = 139;
			this.heroDetailImage.Click += new System.EventHandler(this.heroDetailImage_Click);

			this.butHeroRemoveItem.Location = new System.Drawing.Point(376, 704);
			this.butHeroRemoveItem.Name = "butHeroRemoveItem";
			this.butHeroRemoveItem.Size = new System.Drawing.Size(64, 32);
			this.butHeroRemoveItem.TabIndex = 137;
			this.butHeroRemoveItem.Text = "<<";
			this.butHeroRemoveItem.Click += new System.EventHandler(this.butHeroRemoveItem_Click);

			this.butHeroAddItem.Location = new System.Drawing.Point(376, 656);
			this.butHeroAddItem.Name = "butHeroAddItem";
			this.butHeroAddItem.Size = new System.Drawing.Size(64, 32);
			this.butHeroAddItem.TabIndex = 136;
			this.butHeroAddItem.Text = ">>";
			this.butHeroAddItem.Click += new System.EventHandler(this.butHeroAddItem_Click);

			this.butHeroRemoveAbility.Location = new System.Drawing.Point(376, 520);
			this.butHeroRemoveAbility.Name = "butHeroRemoveAbility";
			this.butHeroRemoveAbility.Size = new System.Drawing.Size(64, 32);
			this.butHeroRemoveAbility.TabIndex = 135;
			this.butHeroRemoveAbility.Text = "<<";
			this.butHeroRemoveAbility.Click += new System.EventHandler(this.butHeroRemoveAbility_Click);

			this.butHeroAddAbility.Location = new System.Drawing.Point(376, 472);
			this.butHeroAddAbility.Name = "butHeroAddAbility";
			this.butHeroAddAbility.Size = new System.Drawing.Size(64, 32);
			this.butHeroAddAbility.TabIndex = 134;
			this.butHeroAddAbility.Text = ">>";
			this.butHeroAddAbility.Click += new System.EventHandler(this.butHeroAddAbility_Click);

			this.labHeroStartItems.Location = new System.Drawing.Point(440, 608);
			this.labHeroStartItems.Name = "labHeroStartItems";
			this.labHeroStartItems.Size = new System.Drawing.Size(144, 16);
			this.labHeroStartItems.TabIndex = 133;
			this.labHeroStartItems.Text = "start-items:";
			this.labHeroStartItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.labHeroStartAbs.Location = new System.Drawing.Point(440, 424);
			this.labHeroStartAbs.Name = "labHeroStartAbs";
			this.labHeroStartAbs.Size = new System.Drawing.Size(144, 16);
			this.labHeroStartAbs.TabIndex = 132;
			this.labHeroStartAbs.Text = "start-abilities:";
			this.labHeroStartAbs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.heroAssignedItems.BackColor = System.Drawing.SystemColors.Window;
			this.heroAssignedItems.Location = new System.Drawing.Point(440, 624);
			this.heroAssignedItems.Name = "heroAssignedItems";
			this.heroAssignedItems.Size = new System.Drawing.Size(144, 134);
			this.heroAssignedItems.TabIndex = 131;
			this.heroAssignedItems.SelectedIndexChanged += new System.EventHandler(this.heroAssignedItems_SelectedIndexChanged);

			this.heroAssignedAbilities.BackColor = System.Drawing.SystemColors.Window;
			this.heroAssignedAbilities.Location = new System.Drawing.Point(440, 440);
			this.heroAssignedAbilities.Name = "heroAssignedAbilities";
			this.heroAssignedAbilities.Size = new System.Drawing.Size(144, 147);
			this.heroAssignedAbilities.TabIndex = 130;
			this.heroAssignedAbilities.SelectedIndexChanged += new System.EventHandler(this.heroAssignedAbilities_SelectedIndexChanged);

			this.labHeroAvItems.Location = new System.Drawing.Point(232, 608);
			this.labHeroAvItems.Name = "labHeroAvItems";
			this.labHeroAvItems.Size = new System.Drawing.Size(144, 16);
			this.labHeroAvItems.TabIndex = 129;
			this.labHeroAvItems.Text = "available items:";
			this.labHeroAvItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.labHeroAvailAbi.Location = new System.Drawing.Point(232, 424);
			this.labHeroAvailAbi.Name = "labHeroAvailAbi";
			this.labHeroAvailAbi.Size = new System.Drawing.Size(144, 16);
			this.labHeroAvailAbi.TabIndex = 128;
			this.labHeroAvailAbi.Text = "available abilities:";
			this.labHeroAvailAbi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.heroAvailableItems.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.heroAvailableItems.Location = new System.Drawing.Point(232, 624);
			this.heroAvailableItems.Name = "heroAvailableItems";
			this.heroAvailableItems.Size = new System.Drawing.Size(144, 173);
			this.heroAvailableItems.TabIndex = 127;
			this.heroAvailableItems.SelectedIndexChanged += new System.EventHandler(this.heroAvailableItems_SelectedIndexChanged);

			this.heroAvailableAbilities.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.heroAvailableAbilities.Location = new System.Drawing.Point(232, 440);
			this.heroAvailableAbilities.Name = "heroAvailableAbilities";
			this.heroAvailableAbilities.Size = new System.Drawing.Size(144, 160);
			this.heroAvailableAbilities.TabIndex = 126;
			this.heroAvailableAbilities.SelectedIndexChanged += new System.EventHandler(this.heroAvailableAbilities_SelectedIndexChanged);


			this.heroItemsGroup.Controls.Add(this.labHeroItemImage);
			this.heroItemsGroup.Controls.Add(this.heroItemImage);
            this.heroItemsGroup.Controls.Add(this.labHeroItemPercentageNote);
			this.heroItemsGroup.Controls.Add(this.butHeroItemRemoveVirtue);
			this.heroItemsGroup.Controls.Add(this.butAddVirtue);
			this.heroItemsGroup.Controls.Add(this.labHeroItemEnhancements);
			this.heroItemsGroup.Controls.Add(this.labHeroItemAmount);
			this.heroItemsGroup.Controls.Add(this.labHeroItemEffectType);
			this.heroItemsGroup.Controls.Add(this.heroItemEnhanceTimes);
			this.heroItemsGroup.Controls.Add(this.heroItemAmount);
			this.heroItemsGroup.Controls.Add(this.heroItemVirtueType);
			this.heroItemsGroup.Controls.Add(this.butHeroItemAdd);
			this.heroItemsGroup.Controls.Add(this.butHeroItemModify);
			this.heroItemsGroup.Controls.Add(this.heroItemVirtues);
			this.heroItemsGroup.Controls.Add(this.labHeroItemDescription);
			this.heroItemsGroup.Controls.Add(this.heroItemDescription);
			this.heroItemsGroup.Controls.Add(this.labHeroItemsName);
			this.heroItemsGroup.Controls.Add(this.heroItemName);
			this.heroItemsGroup.Controls.Add(this.labHeroItemType);
			this.heroItemsGroup.Controls.Add(this.heroItemType);
			this.heroItemsGroup.Controls.Add(this.butDeleteHeroItem);
			this.heroItemsGroup.Controls.Add(this.heroItemsListBox);
			this.heroItemsGroup.Location = new System.Drawing.Point(464, 8);
			this.heroItemsGroup.Name = "heroItemsGroup";
			this.heroItemsGroup.Size = new System.Drawing.Size(488, 400);
			this.heroItemsGroup.TabIndex = 125;
			this.heroItemsGroup.TabStop = false;
			this.heroItemsGroup.Text = "HeroItems";

			this.labHeroItemImage.Location = new System.Drawing.Point(160, 120);
			this.labHeroItemImage.Name = "labHeroItemImage";
			this.labHeroItemImage.Size = new System.Drawing.Size(64, 16);
			this.labHeroItemImage.TabIndex = 73;
			this.labHeroItemImage.Text = "image:";

			this.heroItemImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.heroItemImage.Location = new System.Drawing.Point(224, 112);
			this.heroItemImage.Name = "heroItemImage";
			this.heroItemImage.Size = new System.Drawing.Size(32, 32);
			this.heroItemImage.TabIndex = 72;
			this.heroItemImage.Click += new System.EventHandler(this.heroItemImage_Click);

            this.labHeroItemPercentageNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labHeroItemPercentageNote.Location = new System.Drawing.Point(152, 328);
			this.labHeroItemPercentageNote.Name = "labHeroItemPercentageNote";
			this.labHeroItemPercentageNote.Size = new System.Drawing.Size(328, 32);
			this.labHeroItemPercentageNote.TabIndex = 71;
			this.labHeroItemPercentageNote.Text = "NOTE: in case of 'float'-values, 'amount' means percentage: e.g. affected value is hpRegRate and amount is 10 means: hpRegRate is improved by 10%";

			this.butHeroItemRemoveVirtue.Location = new System.Drawing.Point(360, 192);
			this.butHeroItemRemoveVirtue.Name = "butHeroItemRemoveVirtue";
			this.butHeroItemRemoveVirtue.Size = new System.Drawing.Size(120, 23);
			this.butHeroItemRemoveVirtue.TabIndex = 70;
			this.butHeroItemRemoveVirtue.Text = "^ remove ^";
			this.butHeroItemRemoveVirtue.Click += new System.EventHandler(this.butHeroItemRemoveVirtue_Click);

			this.butAddVirtue.Location = new System.Drawing.Point(152, 192);
			this.butAddVirtue.Name = "butAddVirtue";
			this.butAddVirtue.Size = new System.Drawing.Size(120, 24);
			this.butAddVirtue.TabIndex = 69;
			this.butAddVirtue.Text = "v add v";
			this.butAddVirtue.Click += new System.EventHandler(this.butAddVirtue_Click);

			this.labHeroItemEnhancements.Location = new System.Drawing.Point(400, 144);
			this.labHeroItemEnhancements.Name = "labHeroItemEnhancements";
			this.labHeroItemEnhancements.Size = new System.Drawing.Size(80, 24);
			this.labHeroItemEnhancements.TabIndex = 68;
			this.labHeroItemEnhancements.Text = "max-number of enhancements";
			this.labHeroItemEnhancements.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.labHeroItemAmount.Location = new System.Drawing.Point(360, 144);
			this.labHeroItemAmount.Name = "labHeroItemAmount";
			this.labHeroItemAmount.Size = new System.Drawing.Size(40, 24);
			this.labHeroItemAmount.TabIndex = 67;
			this.labHeroItemAmount.Text = "how much";
			this.labHeroItemAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.labHeroItemEffectType.Location = new System.Drawing.Point(200, 152);
			this.labHeroItemEffectType.Name = "labHeroItemEffectType";
			this.labHeroItemEffectType.Size = new System.Drawing.Size(120, 16);
			this.labHeroItemEffectType.TabIndex = 66;
			this.labHeroItemEffectType.Text = "affected value";
			this.labHeroItemEffectType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.heroItemEnhanceTimes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.heroItemEnhanceTimes.Items.AddRange(new object[] {
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9"});
			this.heroItemEnhanceTimes.Location = new System.Drawing.Point(400, 168);
			this.heroItemEnhanceTimes.Name = "heroItemEnhanceTimes";
			this.heroItemEnhanceTimes.Size = new System.Drawing.Size(80, 21);
			this.heroItemEnhanceTimes.TabIndex = 65;

			this.heroItemAmount.Location = new System.Drawing.Point(360, 168);
			this.heroItemAmount.Name = "heroItemAmount";
			this.heroItemAmount.Size = new System.Drawing.Size(40, 20);
			this.heroItemAmount.TabIndex = 64;
			this.heroItemAmount.Text = "0";
			this.heroItemAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.heroItemAmount.Validating += new System.ComponentModel.CancelEventHandler(this.checkShort);

			this.heroItemVirtueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.heroItemVirtueType.DropDownWidth = 250;
			this.heroItemVirtueType.Items.AddRange(new object[] {
			"(changes all actions) range",
			"(changes all actions) attackPoints",
			"(actions with tempEffect) duration",
			"(attacking actions) criticalHitChange",
			"(attacking actions) bluntDamageChange",
			"(attacking actions) sharpDamageChange",
			"(attacking actions) elementalDamageChange",
			"(attacking actions) magicDamageChange",
			"(healing actions) hpHealChange",
			"(healing actions) spHealChange",
			"(hero-stats) maxHPChange",
			"(hero-stats) armorChange",
			"(hero-stats) evasionChange",
			"(hero-stats) maxSPChange",
			"(hero-stats) maxAPChange",
			"(hero-stats) speedChange",
			"(hero-stats) seeRange",
			"(hero-stats) hpRegChange",
			"(hero-stats) spRegChange",
			"(hero-stats) bluntDefChange",
			"(hero-stats) sharpDefChange",
			"(hero-stats) elementalDefChange",
			"(hero-stats) magicDefChange"});
			this.heroItemVirtueType.Location = new System.Drawing.Point(152, 168);
			this.heroItemVirtueType.MaxDropDownItems = 15;
			this.heroItemVirtueType.Name = "heroItemVirtueType";
			this.heroItemVirtueType.Size = new System.Drawing.Size(208, 21);
			this.heroItemVirtueType.TabIndex = 63;

			this.butHeroItemAdd.BackColor = System.Drawing.Color.DodgerBlue;
			this.butHeroItemAdd.Location = new System.Drawing.Point(296, 368);
			this.butHeroItemAdd.Name = "butHeroItemAdd";
			this.butHeroItemAdd.Size = new System.Drawing.Size(184, 24);
			this.butHeroItemAdd.TabIndex = 62;
			this.butHeroItemAdd.Text = "Add as new HeroItem";
			this.butHeroItemAdd.UseVisualStyleBackColor = false;
			this.butHeroItemAdd.Click += new System.EventHandler(this.butHeroItemAdd_Click);

			this.butHeroItemModify.BackColor = System.Drawing.Color.DodgerBlue;
			this.butHeroItemModify.Location = new System.Drawing.Point(8, 368);
			this.butHeroItemModify.Name = "butHeroItemModify";
			this.butHeroItemModify.Size = new System.Drawing.Size(176, 24);
			this.butHeroItemModify.TabIndex = 61;
			this.butHeroItemModify.Text = "Modify HeroItem";
			this.butHeroItemModify.UseVisualStyleBackColor = false;
			this.butHeroItemModify.Click += new System.EventHandler(this.butHeroItemModify_Click);

			this.heroItemVirtues.Location = new System.Drawing.Point(152, 216);
			this.heroItemVirtues.Name = "heroItemVirtues";
			this.heroItemVirtues.Size = new System.Drawing.Size(328, 108);
			this.heroItemVirtues.TabIndex = 60;
			this.heroItemVirtues.SelectedIndexChanged += new System.EventHandler(this.heroItemVirtues_SelectedIndexChanged);

			this.labHeroItemDescription.Location = new System.Drawing.Point(152, 56);
			this.labHeroItemDescription.Name = "labHeroItemDescription";
			this.labHeroItemDescription.Size = new System.Drawing.Size(72, 16);
			this.labHeroItemDescription.TabIndex = 59;
			this.labHeroItemDescription.Text = "Description:";
			this.labHeroItemDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.heroItemDescription.Location = new System.Drawing.Point(224, 40);
			this.heroItemDescription.Multiline = true;
			this.heroItemDescription.Name = "heroItemDescription";
			this.heroItemDescription.Size = new System.Drawing.Size(256, 64);
			this.heroItemDescription.TabIndex = 58;
			this.heroItemDescription.TextChanged += new System.EventHandler(this.heroItemModified);

			this.labHeroItemsName.Location = new System.Drawing.Point(152, 16);
			this.labHeroItemsName.Name = "labHeroItemsName";
			this.labHeroItemsName.Size = new System.Drawing.Size(48, 24);
			this.labHeroItemsName.TabIndex = 57;
			this.labHeroItemsName.Text = "Name:";
			this.labHeroItemsName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.heroItemName.Location = new System.Drawing.Point(304, 16);
			this.heroItemName.Name = "heroItemName";
			this.heroItemName.Size = new System.Drawing.Size(176, 20);
			this.heroItemName.TabIndex = 56;
			this.heroItemName.TextChanged += new System.EventHandler(this.heroItemModified);

			this.labHeroItemType.Location = new System.Drawing.Point(304, 112);
			this.labHeroItemType.Name = "labHeroItemType";
			this.labHeroItemType.Size = new System.Drawing.Size(64, 24);
			this.labHeroItemType.TabIndex = 5;
			this.labHeroItemType.Text = "select type:";
			this.labHeroItemType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.heroItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.heroItemType.Items.AddRange(new object[] {
			"armor",
			"shield",
			"weapon",
			"helmet"});
			this.heroItemType.Location = new System.Drawing.Point(368, 112);
			this.heroItemType.Name = "heroItemType";
			this.heroItemType.Size = new System.Drawing.Size(112, 21);
			this.heroItemType.TabIndex = 4;
			this.heroItemType.SelectedIndexChanged += new System.EventHandler(this.heroItemModified);

			this.butDeleteHeroItem.Location = new System.Drawing.Point(8, 336);
			this.butDeleteHeroItem.Name = "butDeleteHeroItem";
			this.butDeleteHeroItem.Size = new System.Drawing.Size(136, 20);
			this.butDeleteHeroItem.TabIndex = 3;
			this.butDeleteHeroItem.Text = "delete selected Item";
			this.butDeleteHeroItem.Click += new System.EventHandler(this.butDeleteHeroItem_Click);

			this.heroItemsListBox.Location = new System.Drawing.Point(8, 16);
			this.heroItemsListBox.Name = "heroItemsListBox";
			this.heroItemsListBox.Size = new System.Drawing.Size(136, 316);
			this.heroItemsListBox.TabIndex = 2;
			this.heroItemsListBox.SelectedIndexChanged += new System.EventHandler(this.heroItemsListBox_SelectedIndexChanged);

			this.heroBaseCharakter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.heroBaseCharakter.Location = new System.Drawing.Point(168, 184);
			this.heroBaseCharakter.Name = "heroBaseCharakter";
			this.heroBaseCharakter.Size = new System.Drawing.Size(152, 32);
			this.heroBaseCharakter.TabIndex = 124;
			this.heroBaseCharakter.Text = "- none selected -";
			this.heroBaseCharakter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.labHeroBasedOnThisCharakter.Location = new System.Drawing.Point(168, 160);
			this.labHeroBasedOnThisCharakter.Name = "labHeroBasedOnThisCharakter";
			this.labHeroBasedOnThisCharakter.Size = new System.Drawing.Size(128, 24);
			this.labHeroBasedOnThisCharakter.TabIndex = 123;
			this.labHeroBasedOnThisCharakter.Text = "based on this charakter:";
			this.labHeroBasedOnThisCharakter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.heroDescriptor.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.heroDescriptor.Location = new System.Drawing.Point(8, 392);
			this.heroDescriptor.Name = "heroDescriptor";
			this.heroDescriptor.ReadOnly = true;
			this.heroDescriptor.Size = new System.Drawing.Size(216, 408);
			this.heroDescriptor.TabIndex = 121;
			this.heroDescriptor.TabStop = false;
			this.heroDescriptor.Text = "";

			this.heroDescription.Location = new System.Drawing.Point(152, 56);
			this.heroDescription.Multiline = true;
			this.heroDescription.Name = "heroDescription";
			this.heroDescription.Size = new System.Drawing.Size(304, 104);
			this.heroDescription.TabIndex = 54;
			this.heroDescription.TextChanged += new System.EventHandler(this.heroModified);

			this.heroName.Location = new System.Drawing.Point(296, 16);
			this.heroName.Name = "heroName";
			this.heroName.Size = new System.Drawing.Size(160, 20);
			this.heroName.TabIndex = 52;
			this.heroName.TextChanged += new System.EventHandler(this.heroModified);

			this.butHeroBaseOnSelectedCharakter.Location = new System.Drawing.Point(168, 216);
			this.butHeroBaseOnSelectedCharakter.Name = "butHeroBaseOnSelectedCharakter";
			this.butHeroBaseOnSelectedCharakter.Size = new System.Drawing.Size(152, 32);
			this.butHeroBaseOnSelectedCharakter.TabIndex = 60;
			this.butHeroBaseOnSelectedCharakter.Text = "Base on selected Charakter";
			this.butHeroBaseOnSelectedCharakter.Click += new System.EventHandler(this.butHeroBaseOnSelectedCharakter_Click);

			this.labHeroBaseCharakter.Location = new System.Drawing.Point(320, 168);
			this.labHeroBaseCharakter.Name = "labHeroBaseCharakter";
			this.labHeroBaseCharakter.Size = new System.Drawing.Size(136, 16);
			this.labHeroBaseCharakter.TabIndex = 57;
			this.labHeroBaseCharakter.Text = "Select Base-Charakter:";

			this.heroBaseCharakters.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.heroBaseCharakters.Location = new System.Drawing.Point(320, 184);
			this.heroBaseCharakters.Name = "heroBaseCharakters";
			this.heroBaseCharakters.Size = new System.Drawing.Size(136, 225);
			this.heroBaseCharakters.TabIndex = 56;
			this.heroBaseCharakters.SelectedIndexChanged += new System.EventHandler(this.heroBaseCharakters_SelectedIndexChanged);

			this.labHeroDescription.Location = new System.Drawing.Point(152, 40);
			this.labHeroDescription.Name = "labHeroDescription";
			this.labHeroDescription.Size = new System.Drawing.Size(100, 16);
			this.labHeroDescription.TabIndex = 55;
			this.labHeroDescription.Text = "Description / Story:";
			this.labHeroDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labHeroName.Location = new System.Drawing.Point(152, 16);
			this.labHeroName.Name = "labHeroName";
			this.labHeroName.Size = new System.Drawing.Size(64, 24);
			this.labHeroName.TabIndex = 53;
			this.labHeroName.Text = "Name:";
			this.labHeroName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.butAddAsNewHero.BackColor = System.Drawing.Color.DodgerBlue;
			this.butAddAsNewHero.Location = new System.Drawing.Point(720, 768);
			this.butAddAsNewHero.Name = "butAddAsNewHero";
			this.butAddAsNewHero.Size = new System.Drawing.Size(216, 32);
			this.butAddAsNewHero.TabIndex = 51;
			this.butAddAsNewHero.Text = "Add as new hero";
			this.butAddAsNewHero.UseVisualStyleBackColor = false;
			this.butAddAsNewHero.Click += new System.EventHandler(this.butAddAsNewHero_Click);

			this.butModifyHero.BackColor = System.Drawing.Color.DodgerBlue;
			this.butModifyHero.Location = new System.Drawing.Point(496, 768);
			this.butModifyHero.Name = "butModifyHero";
			this.butModifyHero.Size = new System.Drawing.Size(208, 32);
			this.butModifyHero.TabIndex = 50;
			this.butModifyHero.Text = "Modify hero";
			this.butModifyHero.UseVisualStyleBackColor = false;
			this.butModifyHero.Click += new System.EventHandler(this.butModifyHero_Click);

			this.butDeleteHero.Location = new System.Drawing.Point(8, 368);
			this.butDeleteHero.Name = "butDeleteHero";
			this.butDeleteHero.Size = new System.Drawing.Size(136, 20);
			this.butDeleteHero.TabIndex = 1;
			this.butDeleteHero.Text = "delete selected Hero";
			this.butDeleteHero.Click += new System.EventHandler(this.butDeleteHero_Click);

			this.heroesListBox.Location = new System.Drawing.Point(8, 8);
			this.heroesListBox.Name = "heroesListBox";
			this.heroesListBox.Size = new System.Drawing.Size(136, 355);
			this.heroesListBox.TabIndex = 0;
			this.heroesListBox.SelectedIndexChanged += new System.EventHandler(this.heroesListBox_SelectedIndexChanged);

			//
			// mapTab
			//
			this.mapTab.Controls.Add(this.mapRules);
			this.mapTab.Controls.Add(this.butMapTest);
			this.mapTab.Controls.Add(this.mapTempEffectType);
			this.mapTab.Controls.Add(this.butMapSetTempEffect);
			this.mapTab.Controls.Add(this.mapsRewardDescriptor);
			this.mapTab.Controls.Add(this.mapsHTilesCount);
			this.mapTab.Controls.Add(this.mapsVTilesCount);
			this.mapTab.Controls.Add(this.mapName);
			this.mapTab.Controls.Add(this.mapsTeam4OptCharsCount);
			this.mapTab.Controls.Add(this.mapsTeam3OptCharsCount);
			this.mapTab.Controls.Add(this.mapsTeam2OptCharsCount);
			this.mapTab.Controls.Add(this.mapsTeam1OptCharsCount);
			this.mapTab.Controls.Add(this.butMapDebriefing);
			this.mapTab.Controls.Add(this.butMapBriefing);
			this.mapTab.Controls.Add(this.mapsSetRewardToObjective);
			this.mapTab.Controls.Add(this.label24);
			this.mapTab.Controls.Add(this.mapsObjectivesTeam4);
			this.mapTab.Controls.Add(this.label25);
			this.mapTab.Controls.Add(this.mapsObjectivesTeam3);
			this.mapTab.Controls.Add(this.label26);
			this.mapTab.Controls.Add(this.mapsObjectivesTeam2);
			this.mapTab.Controls.Add(this.label27);
			this.mapTab.Controls.Add(this.mapsObjectivesTeam1);
			this.mapTab.Controls.Add(this.labMapsTeam4OptCharaksCount);
			this.mapTab.Controls.Add(this.labMapsTeam3OptCharaksCount);
			this.mapTab.Controls.Add(this.labMapsTeam2OptCharaksCount);
			this.mapTab.Controls.Add(this.labMapsTeam1OptCharaksCount);
			this.mapTab.Controls.Add(this.labMapsMaxCountOptCharaks);
			this.mapTab.Controls.Add(this.butMapSetUp);
			this.mapTab.Controls.Add(this.mapsFogOfWar);
			this.mapTab.Controls.Add(this.butMapAddAsNew);
			this.mapTab.Controls.Add(this.butMapModify);
			this.mapTab.Controls.Add(this.labMapsHTilesCount);
			this.mapTab.Controls.Add(this.labMapsVTilesCount);
			this.mapTab.Controls.Add(this.labMapDebriefing);
			this.mapTab.Controls.Add(this.labMapBriefing);
			this.mapTab.Controls.Add(this.labMapName);
			this.mapTab.Controls.Add(this.butDeleteMap);
			this.mapTab.Controls.Add(this.mapsListBox);
			this.mapTab.Location = new System.Drawing.Point(4, 22);
			this.mapTab.Name = "mapTab";
			this.mapTab.Size = new System.Drawing.Size(960, 806);
			this.mapTab.TabIndex = 3;
			this.mapTab.Text = "Map";

			this.mapTab.UseVisualStyleBackColor = true;
			this.mapRules.Controls.Add(this.labMapCritDamage);
			this.mapRules.Controls.Add(this.labmapCritHitDamageValue);
			this.mapRules.Controls.Add(this.mapCritDamageFactor);
			this.mapRules.Controls.Add(this.labMapCritArmor);
			this.mapRules.Controls.Add(this.labMapCritArmorValue);
			this.mapRules.Controls.Add(this.critHitArmor);
			this.mapRules.Controls.Add(this.labMapSideattack);
			this.mapRules.Controls.Add(this.labMapSideattackValue);
			this.mapRules.Controls.Add(this.mapSideattackFactor);
			this.mapRules.Controls.Add(this.labMapBackstab);
			this.mapRules.Controls.Add(this.labMapBackstabValue);
			this.mapRules.Controls.Add(this.mapBackstabFactor);
			this.mapRules.Location = new System.Drawing.Point(16, 568);
			this.mapRules.Name = "mapRules";
			this.mapRules.Size = new System.Drawing.Size(304, 192);
			this.mapRules.TabIndex = 128;
			this.mapRules.TabStop = false;
			this.mapRules.Text = "rules";

			this.labMapCritDamage.AutoSize = true;
			this.labMapCritDamage.Location = new System.Drawing.Point(7, 142);
			this.labMapCritDamage.Name = "labMapCritDamage";
			this.labMapCritDamage.Size = new System.Drawing.Size(128, 13);
			this.labMapCritDamage.TabIndex = 11;
			this.labMapCritDamage.Text = "critical hit: damage-factor:";

			this.labmapCritHitDamageValue.AutoSize = true;
			this.labmapCritHitDamageValue.Location = new System.Drawing.Point(269, 137);
			this.labmapCritHitDamageValue.Name = "labmapCritHitDamageValue";
			this.labmapCritHitDamageValue.Size = new System.Drawing.Size(22, 13);
			this.labmapCritHitDamageValue.TabIndex = 10;
			this.labmapCritHitDamageValue.Text = "1.2";

			this.mapCritDamageFactor.Location = new System.Drawing.Point(136, 130);
			this.mapCritDamageFactor.Maximum = 30;
			this.mapCritDamageFactor.Minimum = 3;
			this.mapCritDamageFactor.Name = "mapCritDamageFactor";
			this.mapCritDamageFactor.Size = new System.Drawing.Size(132, 45);
			this.mapCritDamageFactor.TabIndex = 9;
			this.mapCritDamageFactor.TickFrequency = 3;
			this.mapCritDamageFactor.Value = 12;
			this.mapCritDamageFactor.Scroll += new System.EventHandler(this.mapCritDamageFactor_Scroll);

			this.labMapCritArmor.AutoSize = true;
			this.labMapCritArmor.Location = new System.Drawing.Point(8, 110);
			this.labMapCritArmor.Name = "labMapCritArmor";
			this.labMapCritArmor.Size = new System.Drawing.Size(113, 13);
			this.labMapCritArmor.TabIndex = 8;
			this.labMapCritArmor.Text = "critical hit: armor-factor";

			this.labMapCritArmorValue.AutoSize = true;
			this.labMapCritArmorValue.Location = new System.Drawing.Point(269, 105);
			this.labMapCritArmorValue.Name = "labMapCritArmorValue";
			this.labMapCritArmorValue.Size = new System.Drawing.Size(22, 13);
			this.labMapCritArmorValue.TabIndex = 7;
			this.labMapCritArmorValue.Text = "0.0";

			this.critHitArmor.Location = new System.Drawing.Point(136, 98);
			this.critHitArmor.Maximum = 16;
			this.critHitArmor.Name = "critHitArmor";
			this.critHitArmor.Size = new System.Drawing.Size(132, 45);
			this.critHitArmor.TabIndex = 6;
			this.critHitArmor.TickFrequency = 2;
			this.critHitArmor.Scroll += new System.EventHandler(this.critHitArmor_Scroll);

			this.labMapSideattack.AutoSize = true;
			this.labMapSideattack.Location = new System.Drawing.Point(13, 65);
			this.labMapSideattack.Name = "labMapSideattack";
			this.labMapSideattack.Size = new System.Drawing.Size(86, 13);
			this.labMapSideattack.TabIndex = 5;
			this.labMapSideattack.Text = "sideattack-factor";

			this.labMapSideattackValue.AutoSize = true;
			this.labMapSideattackValue.Location = new System.Drawing.Point(268, 60);
			this.labMapSideattackValue.Name = "labMapSideattackValue";
			this.labMapSideattackValue.Size = new System.Drawing.Size(22, 13);
			this.labMapSideattackValue.TabIndex = 4;
			this.labMapSideattackValue.Text = "2.5";

			this.mapSideattackFactor.Location = new System.Drawing.Point(135, 53);
			this.mapSideattackFactor.Maximum = 150;
			this.mapSideattackFactor.Name = "mapSideattackFactor";
			this.mapSideattackFactor.Size = new System.Drawing.Size(132, 45);
			this.mapSideattackFactor.TabIndex = 3;
			this.mapSideattackFactor.TickFrequency = 15;
			this.mapSideattackFactor.Value = 25;
			this.mapSideattackFactor.Scroll += new System.EventHandler(this.mapSideattackFactor_Scroll);

			this.labMapBackstab.AutoSize = true;
			this.labMapBackstab.Location = new System.Drawing.Point(13, 31);
			this.labMapBackstab.Name = "labMapBackstab";
			this.labMapBackstab.Size = new System.Drawing.Size(81, 13);
			this.labMapBackstab.TabIndex = 2;
			this.labMapBackstab.Text = "backstab-factor";

			this.labMapBackstabValue.AutoSize = true;
			this.labMapBackstabValue.Location = new System.Drawing.Point(268, 26);
			this.labMapBackstabValue.Name = "labMapBackstabValue";
			this.labMapBackstabValue.Size = new System.Drawing.Size(22, 13);
			this.labMapBackstabValue.TabIndex = 1;
			this.labMapBackstabValue.Text = "5.0";

			this.mapBackstabFactor.Location = new System.Drawing.Point(135, 19);
			this.mapBackstabFactor.Maximum = 150;
			this.mapBackstabFactor.Name = "mapBackstabFactor";
			this.mapBackstabFactor.Size = new System.Drawing.Size(132, 45);
			this.mapBackstabFactor.TabIndex = 0;
			this.mapBackstabFactor.TickFrequency = 15;
			this.mapBackstabFactor.Value = 50;
			this.mapBackstabFactor.Scroll += new System.EventHandler(this.mapBackstabFactor_Scroll);

			this.butMapTest.Location = new System.Drawing.Point(259, 464);
			this.butMapTest.Name = "butMapTest";
			this.butMapTest.Size = new System.Drawing.Size(173, 85);
			this.butMapTest.TabIndex = 127;
			this.butMapTest.Text = "test it";
			this.butMapTest.UseVisualStyleBackColor = true;
			this.butMapTest.Click += new System.EventHandler(this.butMapTest_Click);

			this.mapTempEffectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mapTempEffectType.ItemHeight = 13;
			this.mapTempEffectType.Items.AddRange(new object[] {
			"blunt",
			"sharp",
			"elemental",
			"magic"});
			this.mapTempEffectType.Location = new System.Drawing.Point(16, 408);
			this.mapTempEffectType.Name = "mapTempEffectType";
			this.mapTempEffectType.Size = new System.Drawing.Size(144, 21);
			this.mapTempEffectType.TabIndex = 126;

			this.butMapSetTempEffect.Location = new System.Drawing.Point(16, 368);
			this.butMapSetTempEffect.Name = "butMapSetTempEffect";
			this.butMapSetTempEffect.Size = new System.Drawing.Size(144, 40);
			this.butMapSetTempEffect.TabIndex = 125;
			this.butMapSetTempEffect.Text = "map-TempEffect : - none -";
			this.butMapSetTempEffect.Click += new System.EventHandler(this.butMapSetTempEffect_Click);

			this.mapsRewardDescriptor.BackColor = System.Drawing.SystemColors.Control;
			this.mapsRewardDescriptor.Location = new System.Drawing.Point(512, 456);
			this.mapsRewardDescriptor.Name = "mapsRewardDescriptor";
			this.mapsRewardDescriptor.ReadOnly = true;
			this.mapsRewardDescriptor.Size = new System.Drawing.Size(200, 304);
			this.mapsRewardDescriptor.TabIndex = 124;
			this.mapsRewardDescriptor.Text = "";

			this.mapsHTilesCount.Location = new System.Drawing.Point(112, 224);
			this.mapsHTilesCount.Name = "mapsHTilesCount";
			this.mapsHTilesCount.Size = new System.Drawing.Size(48, 20);
			this.mapsHTilesCount.TabIndex = 64;
			this.mapsHTilesCount.Text = "50";
			this.mapsHTilesCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapsHTilesCount.Leave += new System.EventHandler(this.mapsHTilesCount_Leave);
			this.mapsHTilesCount.Validating += new System.ComponentModel.CancelEventHandler(this.checkShort);
			this.mapsHTilesCount.TextChanged += new System.EventHandler(this.mapModified);

			this.mapsVTilesCount.Location = new System.Drawing.Point(112, 248);
			this.mapsVTilesCount.Name = "mapsVTilesCount";
			this.mapsVTilesCount.Size = new System.Drawing.Size(48, 20);
			this.mapsVTilesCount.TabIndex = 62;
			this.mapsVTilesCount.Text = "50";
			this.mapsVTilesCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapsVTilesCount.Leave += new System.EventHandler(this.mapsVTilesCount_Leave);
			this.mapsVTilesCount.Validating += new System.ComponentModel.CancelEventHandler(this.checkShort);
			this.mapsVTilesCount.TextChanged += new System.EventHandler(this.mapModified);

			this.mapName.Location = new System.Drawing.Point(232, 8);
			this.mapName.Name = "mapName";
			this.mapName.Size = new System.Drawing.Size(200, 20);
			this.mapName.TabIndex = 56;
			this.mapName.Validating += new System.ComponentModel.CancelEventHandler(this.checkNotNullString);
			this.mapName.TextChanged += new System.EventHandler(this.mapModified);

			this.mapsTeam4OptCharsCount.Location = new System.Drawing.Point(264, 408);
			this.mapsTeam4OptCharsCount.Maximum = new System.Decimal(new int[] {
			30,
			0,
			0,
			0});
			this.mapsTeam4OptCharsCount.Name = "mapsTeam4OptCharsCount";
			this.mapsTeam4OptCharsCount.Size = new System.Drawing.Size(56, 20);
			this.mapsTeam4OptCharsCount.TabIndex = 115;
			this.mapsTeam4OptCharsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapsTeam4OptCharsCount.ValueChanged += new System.EventHandler(this.mapModified);

			this.mapsTeam3OptCharsCount.Location = new System.Drawing.Point(264, 384);
			this.mapsTeam3OptCharsCount.Maximum = new System.Decimal(new int[] {
			30,
			0,
			0,
			0});
			this.mapsTeam3OptCharsCount.Name = "mapsTeam3OptCharsCount";
			this.mapsTeam3OptCharsCount.Size = new System.Drawing.Size(56, 20);
			this.mapsTeam3OptCharsCount.TabIndex = 114;
			this.mapsTeam3OptCharsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapsTeam3OptCharsCount.ValueChanged += new System.EventHandler(this.mapModified);

			this.mapsTeam2OptCharsCount.Location = new System.Drawing.Point(264, 360);
			this.mapsTeam2OptCharsCount.Maximum = new System.Decimal(new int[] {
			30,
			0,
			0,
			0});
			this.mapsTeam2OptCharsCount.Name = "mapsTeam2OptCharsCount";
			this.mapsTeam2OptCharsCount.Size = new System.Drawing.Size(56, 20);
			this.mapsTeam2OptCharsCount.TabIndex = 113;
			this.mapsTeam2OptCharsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapsTeam2OptCharsCount.ValueChanged += new System.EventHandler(this.mapModified);

			this.mapsTeam1OptCharsCount.Location = new System.Drawing.Point(264, 336);
			this.mapsTeam1OptCharsCount.Maximum = new System.Decimal(new int[] {
			30,
			0,
			0,
			0});
			this.mapsTeam1OptCharsCount.Name = "mapsTeam1OptCharsCount";
			this.mapsTeam1OptCharsCount.Size = new System.Drawing.Size(56, 20);
			this.mapsTeam1OptCharsCount.TabIndex = 112;
			this.mapsTeam1OptCharsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mapsTeam1OptCharsCount.ValueChanged += new System.EventHandler(this.mapModified);

			this.butMapDebriefing.BackColor = System.Drawing.Color.DimGray;
			this.butMapDebriefing.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butMapDebriefing.ForeColor = System.Drawing.Color.Black;
			this.butMapDebriefing.Location = new System.Drawing.Point(208, 176);
			this.butMapDebriefing.Name = "butMapDebriefing";
			this.butMapDebriefing.Size = new System.Drawing.Size(224, 104);
			this.butMapDebriefing.TabIndex = 110;
			this.butMapDebriefing.UseVisualStyleBackColor = false;
			this.butMapDebriefing.Click += new System.EventHandler(this.butMapDebriefing_Click);

			this.butMapBriefing.BackColor = System.Drawing.Color.DimGray;
			this.butMapBriefing.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butMapBriefing.ForeColor = System.Drawing.Color.Black;
			this.butMapBriefing.Location = new System.Drawing.Point(208, 48);
			this.butMapBriefing.Name = "butMapBriefing";
			this.butMapBriefing.Size = new System.Drawing.Size(224, 104);
			this.butMapBriefing.TabIndex = 109;
			this.butMapBriefing.UseVisualStyleBackColor = false;
			this.butMapBriefing.Click += new System.EventHandler(this.butMapBriefing_Click);

			this.mapsSetRewardToObjective.Location = new System.Drawing.Point(728, 464);
			this.mapsSetRewardToObjective.Name = "mapsSetRewardToObjective";
			this.mapsSetRewardToObjective.Size = new System.Drawing.Size(64, 288);
			this.mapsSetRewardToObjective.TabIndex = 100;
			this.mapsSetRewardToObjective.Text = "set reward for selected objective";
			this.mapsSetRewardToObjective.Click += new System.EventHandler(this.mapsSetRewardToObjective_Click);

			this.label24.Location = new System.Drawing.Point(800, 680);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(128, 16);
			this.label24.TabIndex = 99;
			this.label24.Text = "Team4 - Objectives:";

			this.mapsObjectivesTeam4.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.mapsObjectivesTeam4.Location = new System.Drawing.Point(792, 696);
			this.mapsObjectivesTeam4.Name = "mapsObjectivesTeam4";
			this.mapsObjectivesTeam4.Size = new System.Drawing.Size(152, 56);
			this.mapsObjectivesTeam4.TabIndex = 98;
			this.mapsObjectivesTeam4.SelectedIndexChanged += new System.EventHandler(this.mapsObjectivesTeam4_SelectedIndexChanged);

			this.label25.Location = new System.Drawing.Point(800, 608);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(128, 16);
			this.label25.TabIndex = 97;
			this.label25.Text = "Team3 - Objectives:";

			this.mapsObjectivesTeam3.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.mapsObjectivesTeam3.Location = new System.Drawing.Point(792, 624);
			this.mapsObjectivesTeam3.Name = "mapsObjectivesTeam3";
			this.mapsObjectivesTeam3.Size = new System.Drawing.Size(152, 56);
			this.mapsObjectivesTeam3.TabIndex = 96;
			this.mapsObjectivesTeam3.SelectedIndexChanged += new System.EventHandler(this.mapsObjectivesTeam3_SelectedIndexChanged);

			this.label26.Location = new System.Drawing.Point(800, 536);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(128, 16);
			this.label26.TabIndex = 95;
			this.label26.Text = "Team2 - Objectives:";

			this.mapsObjectivesTeam2.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.mapsObjectivesTeam2.Location = new System.Drawing.Point(792, 552);
			this.mapsObjectivesTeam2.Name = "mapsObjectivesTeam2";
			this.mapsObjectivesTeam2.Size = new System.Drawing.Size(152, 56);
			this.mapsObjectivesTeam2.TabIndex = 94;
			this.mapsObjectivesTeam2.SelectedIndexChanged += new System.EventHandler(this.mapsObjectivesTeam2_SelectedIndexChanged);

			this.label27.Location = new System.Drawing.Point(800, 464);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(128, 16);
			this.label27.TabIndex = 93;
			this.label27.Text = "Team1 - Objectives:";

			this.mapsObjectivesTeam1.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.mapsObjectivesTeam1.Location = new System.Drawing.Point(792, 480);
			this.mapsObjectivesTeam1.Name = "mapsObjectivesTeam1";
			this.mapsObjectivesTeam1.Size = new System.Drawing.Size(152, 56);
			this.mapsObjectivesTeam1.TabIndex = 92;
			this.mapsObjectivesTeam1.SelectedIndexChanged += new System.EventHandler(this.mapsObjectivesTeam1_SelectedIndexChanged);

			this.labMapsTeam4OptCharaksCount.Location = new System.Drawing.Point(176, 408);
			this.labMapsTeam4OptCharaksCount.Name = "labMapsTeam4OptCharaksCount";
			this.labMapsTeam4OptCharaksCount.Size = new System.Drawing.Size(48, 20);
			this.labMapsTeam4OptCharaksCount.TabIndex = 77;
			this.labMapsTeam4OptCharaksCount.Text = "Team 4:";
			this.labMapsTeam4OptCharaksCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labMapsTeam3OptCharaksCount.Location = new System.Drawing.Point(176, 384);
			this.labMapsTeam3OptCharaksCount.Name = "labMapsTeam3OptCharaksCount";
			this.labMapsTeam3OptCharaksCount.Size = new System.Drawing.Size(48, 20);
			this.labMapsTeam3OptCharaksCount.TabIndex = 75;
			this.labMapsTeam3OptCharaksCount.Text = "Team 3:";
			this.labMapsTeam3OptCharaksCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labMapsTeam2OptCharaksCount.Location = new System.Drawing.Point(176, 360);
			this.labMapsTeam2OptCharaksCount.Name = "labMapsTeam2OptCharaksCount";
			this.labMapsTeam2OptCharaksCount.Size = new System.Drawing.Size(48, 20);
			this.labMapsTeam2OptCharaksCount.TabIndex = 73;
			this.labMapsTeam2OptCharaksCount.Text = "Team 2:";
			this.labMapsTeam2OptCharaksCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labMapsTeam1OptCharaksCount.Location = new System.Drawing.Point(176, 336);
			this.labMapsTeam1OptCharaksCount.Name = "labMapsTeam1OptCharaksCount";
			this.labMapsTeam1OptCharaksCount.Size = new System.Drawing.Size(48, 20);
			this.labMapsTeam1OptCharaksCount.TabIndex = 71;
			this.labMapsTeam1OptCharaksCount.Text = "Team 1:";
			this.labMapsTeam1OptCharaksCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labMapsMaxCountOptCharaks.Location = new System.Drawing.Point(184, 304);
			this.labMapsMaxCountOptCharaks.Name = "labMapsMaxCountOptCharaks";
			this.labMapsMaxCountOptCharaks.Size = new System.Drawing.Size(136, 32);
			this.labMapsMaxCountOptCharaks.TabIndex = 70;
			this.labMapsMaxCountOptCharaks.Text = "Maximal number of optional Charakters:";

			this.butMapSetUp.BackColor = System.Drawing.Color.Yellow;
			this.butMapSetUp.Location = new System.Drawing.Point(336, 288);
			this.butMapSetUp.Name = "butMapSetUp";
			this.butMapSetUp.Size = new System.Drawing.Size(96, 152);
			this.butMapSetUp.TabIndex = 69;
			this.butMapSetUp.Text = "Set up Map";
			this.butMapSetUp.UseVisualStyleBackColor = false;
			this.butMapSetUp.Click += new System.EventHandler(this.butMapSetUp_Click);

			this.mapsFogOfWar.BackColor = System.Drawing.Color.Yellow;
			this.mapsFogOfWar.Location = new System.Drawing.Point(16, 328);
			this.mapsFogOfWar.Name = "mapsFogOfWar";
			this.mapsFogOfWar.Size = new System.Drawing.Size(144, 24);
			this.mapsFogOfWar.TabIndex = 68;
			this.mapsFogOfWar.Text = "Fog of War";
			this.mapsFogOfWar.UseVisualStyleBackColor = false;
			this.mapsFogOfWar.CheckedChanged += new System.EventHandler(this.mapModified);

			this.butMapAddAsNew.BackColor = System.Drawing.Color.DodgerBlue;
			this.butMapAddAsNew.Location = new System.Drawing.Point(520, 768);
			this.butMapAddAsNew.Name = "butMapAddAsNew";
			this.butMapAddAsNew.Size = new System.Drawing.Size(216, 32);
			this.butMapAddAsNew.TabIndex = 67;
			this.butMapAddAsNew.Text = "Add as new map";
			this.butMapAddAsNew.UseVisualStyleBackColor = false;
			this.butMapAddAsNew.Click += new System.EventHandler(this.butMapAddAsNew_Click);

			this.butMapModify.BackColor = System.Drawing.Color.DodgerBlue;
			this.butMapModify.Location = new System.Drawing.Point(224, 768);
			this.butMapModify.Name = "butMapModify";
			this.butMapModify.Size = new System.Drawing.Size(208, 32);
			this.butMapModify.TabIndex = 66;
			this.butMapModify.Text = "Modify map";
			this.butMapModify.UseVisualStyleBackColor = false;
			this.butMapModify.Click += new System.EventHandler(this.butMapModify_Click);

			this.labMapsHTilesCount.Location = new System.Drawing.Point(8, 224);
			this.labMapsHTilesCount.Name = "labMapsHTilesCount";
			this.labMapsHTilesCount.Size = new System.Drawing.Size(96, 16);
			this.labMapsHTilesCount.TabIndex = 65;
			this.labMapsHTilesCount.Text = "# Tiles horizontal:";
			this.labMapsHTilesCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labMapsHTilesCount.Click += new System.EventHandler(this.labMapsHTilesCount_Click);

			this.labMapsVTilesCount.Location = new System.Drawing.Point(8, 248);
			this.labMapsVTilesCount.Name = "labMapsVTilesCount";
			this.labMapsVTilesCount.Size = new System.Drawing.Size(88, 16);
			this.labMapsVTilesCount.TabIndex = 63;
			this.labMapsVTilesCount.Text = "# Tiles vertical:";
			this.labMapsVTilesCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labMapDebriefing.Location = new System.Drawing.Point(160, 160);
			this.labMapDebriefing.Name = "labMapDebriefing";
			this.labMapDebriefing.Size = new System.Drawing.Size(100, 16);
			this.labMapDebriefing.TabIndex = 61;
			this.labMapDebriefing.Text = "Debriefing:";
			this.labMapDebriefing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labMapBriefing.Location = new System.Drawing.Point(160, 32);
			this.labMapBriefing.Name = "labMapBriefing";
			this.labMapBriefing.Size = new System.Drawing.Size(100, 16);
			this.labMapBriefing.TabIndex = 59;
			this.labMapBriefing.Text = "Briefing:";
			this.labMapBriefing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.labMapName.Location = new System.Drawing.Point(160, 8);
			this.labMapName.Name = "labMapName";
			this.labMapName.Size = new System.Drawing.Size(64, 24);
			this.labMapName.TabIndex = 57;
			this.labMapName.Text = "Name:";
			this.labMapName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.butDeleteMap.Location = new System.Drawing.Point(8, 184);
			this.butDeleteMap.Name = "butDeleteMap";
			this.butDeleteMap.Size = new System.Drawing.Size(144, 24);
			this.butDeleteMap.TabIndex = 1;
			this.butDeleteMap.Text = "delete selected Map";
			this.butDeleteMap.Click += new System.EventHandler(this.butDeleteMap_Click);

			this.mapsListBox.Location = new System.Drawing.Point(8, 8);
			this.mapsListBox.Name = "mapsListBox";
			this.mapsListBox.Size = new System.Drawing.Size(144, 173);
			this.mapsListBox.TabIndex = 0;
			this.mapsListBox.SelectedIndexChanged += new System.EventHandler(this.mapsListBox_SelectedIndexChanged);

			//
			// tilesTab
			//
			this.tilesTab.Controls.Add(this.heroAbilityGroup);
			this.tilesTab.Controls.Add(this.mapEventsGroup);
			this.tilesTab.Location = new System.Drawing.Point(4, 22);
			this.tilesTab.Name = "tilesTab";
			this.tilesTab.Size = new System.Drawing.Size(960, 806);
			this.tilesTab.TabIndex = 0;
			this.tilesTab.Text = "MapEvents / HeroAbilities";
			this.tilesTab.UseVisualStyleBackColor = true;
			this.heroAbilityGroup.BackColor = System.Drawing.SystemColors.Control;
			this.heroAbilityGroup.Controls.Add(this.butHeroAbilitySetImage);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityImageShow);
			this.heroAbilityGroup.Controls.Add(this.butHeroAbilityAdd);
			this.heroAbilityGroup.Controls.Add(this.butHeroAbilityModify);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityAction);
			this.heroAbilityGroup.Controls.Add(this.heroAbilitySummon);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityFarSee);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityRange);
			this.heroAbilityGroup.Controls.Add(this.labHeroAbilityRange);
			this.heroAbilityGroup.Controls.Add(this.groupBox6);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityVisionGroup);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityRecoveryTurns);
			this.heroAbilityGroup.Controls.Add(this.labHeroAbilityRecoveryTurns);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityDuration);
			this.heroAbilityGroup.Controls.Add(this.labHeroAbilityDuration);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityDescription);
			this.heroAbilityGroup.Controls.Add(this.labbHeroAbilityDescription);
			this.heroAbilityGroup.Controls.Add(this.labHeroAbilityName);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityName);
			this.heroAbilityGroup.Controls.Add(this.butHeroAbilityDelete);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityListBox);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityCharakterAction);
			this.heroAbilityGroup.Controls.Add(this.heroAbilityActionGroup);
			this.heroAbilityGroup.Location = new System.Drawing.Point(8, 8);
			this.heroAbilityGroup.Name = "heroAbilityGroup";
			this.heroAbilityGroup.Size = new System.Drawing.Size(440, 792);
			this.heroAbilityGroup.TabIndex = 127;
			this.heroAbilityGroup.TabStop = false;
			this.heroAbilityGroup.Text = "HeroAbilities";
			this.butHeroAbilitySetImage.Location = new System.Drawing.Point(168, 392);
			this.butHeroAbilitySetImage.Name = "butHeroAbilitySetImage";
			this.butHeroAbilitySetImage.Size = new System.Drawing.Size(224, 24);
			this.butHeroAbilitySetImage.TabIndex = 126;
			this.butHeroAbilitySetImage.Text = "set initiator-effect";
			this.butHeroAbilitySetImage.Click += new System.EventHandler(this.butHeroAbilitySetImage_Click);
			this.heroAbilityImageShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.heroAbilityImageShow.Location = new System.Drawing.Point(400, 392);
			this.heroAbilityImageShow.Name = "heroAbilityImageShow";
			this.heroAbilityImageShow.Size = new System.Drawing.Size(26, 26);
			this.heroAbilityImageShow.TabIndex = 125;
			this.heroAbilityImageShow.Click += new System.EventHandler(this.heroAbilityImageShow_Click);
			this.butHeroAbilityAdd.BackColor = System.Drawing.Color.DodgerBlue;
			this.butHeroAbilityAdd.Location = new System.Drawing.Point(248, 760);
			this.butHeroAbilityAdd.Name = "butHeroAbilityAdd";
			this.butHeroAbilityAdd.Size = new System.Drawing.Size(184, 24);
			this.butHeroAbilityAdd.TabIndex = 124;
			this.butHeroAbilityAdd.Text = "Add as new HeroAbility";
			this.butHeroAbilityAdd.UseVisualStyleBackColor = false;
			this.butHeroAbilityAdd.Click += new System.EventHandler(this.butHeroAbilityAdd_Click);
			this.butHeroAbilityModify.BackColor = System.Drawing.Color.DodgerBlue;
			this.butHeroAbilityModify.ForeColor = System.Drawing.SystemColors.ControlText;
			this.butHeroAbilityModify.Location = new System.Drawing.Point(8, 760);
			this.butHeroAbilityModify.Name = "butHeroAbilityModify";
			this.butHeroAbilityModify.Size = new System.Drawing.Size(184, 24);
			this.butHeroAbilityModify.TabIndex = 123;
			this.butHeroAbilityModify.Text = "Modify HeroAbility";
			this.butHeroAbilityModify.UseVisualStyleBackColor = false;
			this.butHeroAbilityModify.Click += new System.EventHandler(this.butHeroAbilityModify_Click);
			this.heroAbilityAction.Location = new System.Drawing.Point(160, 336);
			this.heroAbilityAction.Name = "heroAbilityAction";
			this.heroAbilityAction.Size = new System.Drawing.Size(96, 40);
			this.heroAbilityAction.TabIndex = 122;
			this.heroAbilityAction.Text = "Unleash-Action-Ability";
			this.heroAbilityAction.CheckedChanged += new System.EventHandler(this.modifiedHeroAbility);
			this.heroAbilitySummon.Location = new System.Drawing.Point(160, 280);
			this.heroAbilitySummon.Name = "heroAbilitySummon";
			this.heroAbilitySummon.Size = new System.Drawing.Size(96, 56);
			this.heroAbilitySummon.TabIndex = 121;
			this.heroAbilitySummon.Text = "Summoning-Ability";
		}
	}
}
