namespace PoRoBaEditor
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;

	public partial class EditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates every control before InitializeComponentPart2 to Part7 run, which configure them
		/// afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuFiles = new System.Windows.Forms.MenuItem();
			this.menuPointNewLibrary = new System.Windows.Forms.MenuItem();
			this.menuPointAddLibrary = new System.Windows.Forms.MenuItem();
			this.menuPointLoadLibrary = new System.Windows.Forms.MenuItem();
			this.menuPointSaveLibrary = new System.Windows.Forms.MenuItem();
			this.menuPointExit = new System.Windows.Forms.MenuItem();
			this.menuInfos = new System.Windows.Forms.MenuItem();
			this.menuPointHelp = new System.Windows.Forms.MenuItem();
			this.menuPointAbout = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuSaveLibrary = new System.Windows.Forms.MenuItem();
			this.saveLibMenuOK = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.loadLibraryDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveLibraryDialog = new System.Windows.Forms.SaveFileDialog();
			this.tileTypeColorChooser = new System.Windows.Forms.ColorDialog();
			this.picLoadDialog = new System.Windows.Forms.OpenFileDialog();
			this.multiPicSelector = new System.Windows.Forms.OpenFileDialog();
			this.exportFileSelector = new System.Windows.Forms.SaveFileDialog();
			this.campaignTab = new System.Windows.Forms.TabPage();
			this.grpCamTypeLabels = new System.Windows.Forms.GroupBox();
			this.camActTypeName4 = new System.Windows.Forms.TextBox();
			this.camActTypeName3 = new System.Windows.Forms.TextBox();
			this.camActTypeName2 = new System.Windows.Forms.TextBox();
			this.camActTypeName1 = new System.Windows.Forms.TextBox();
			this.labCamActTypeName4 = new System.Windows.Forms.Label();
			this.labCamActTypeName3 = new System.Windows.Forms.Label();
			this.labCamActTypeName2 = new System.Windows.Forms.Label();
			this.labCamActTypeName1 = new System.Windows.Forms.Label();
			this.camHeroLeveling = new System.Windows.Forms.GroupBox();
			this.labCamGainPerTalentPoint = new System.Windows.Forms.Label();
			this.labCamHerItemEnhancement = new System.Windows.Forms.Label();
			this.camHerItemEnhancementValue = new System.Windows.Forms.Label();
			this.camHerItemEnhancement = new System.Windows.Forms.HScrollBar();
			this.labCamHerTalentLevels = new System.Windows.Forms.Label();
			this.camHerTalentLevelsValue = new System.Windows.Forms.Label();
			this.camHerTalentLevels = new System.Windows.Forms.HScrollBar();
			this.labCamHerGeneralLevel = new System.Windows.Forms.Label();
			this.camHerGeneralLevelsValue = new System.Windows.Forms.Label();
			this.camHerGeneralLevels = new System.Windows.Forms.HScrollBar();
			this.camCharLeveling = new System.Windows.Forms.GroupBox();
			this.labCamGainPerLevel = new System.Windows.Forms.Label();
			this.labCamSeeRange = new System.Windows.Forms.Label();
			this.camSeeRangeValue = new System.Windows.Forms.Label();
			this.camSeeRange = new System.Windows.Forms.HScrollBar();
			this.labCamSp = new System.Windows.Forms.Label();
			this.camSpValue = new System.Windows.Forms.Label();
			this.camSpLevel = new System.Windows.Forms.HScrollBar();
			this.labCamAp = new System.Windows.Forms.Label();
			this.camApLevelValue = new System.Windows.Forms.Label();
			this.camApLevel = new System.Windows.Forms.HScrollBar();
			this.labCamGeneral = new System.Windows.Forms.Label();
			this.camGeneralLevelValue = new System.Windows.Forms.Label();
			this.camGeneralLevel = new System.Windows.Forms.HScrollBar();
			this.labCamStartAbilitySlots = new System.Windows.Forms.Label();
			this.numStartAbilitySlots = new System.Windows.Forms.NumericUpDown();
			this.labStartEnhancements = new System.Windows.Forms.Label();
			this.numCamStartEnhancements = new System.Windows.Forms.NumericUpDown();
			this.labCamStartPromotions = new System.Windows.Forms.Label();
			this.numCamStartPromotions = new System.Windows.Forms.NumericUpDown();
			this.labCamStartTalentPoints = new System.Windows.Forms.Label();
			this.numCamStartTalentPoints = new System.Windows.Forms.NumericUpDown();
			this.butCampaignDebriefing = new System.Windows.Forms.Button();
			this.butCampaignBriefing = new System.Windows.Forms.Button();
			this.campaignsDescription = new System.Windows.Forms.TextBox();
			this.campaignsDescriptor = new System.Windows.Forms.RichTextBox();
			this.campaignsName = new System.Windows.Forms.TextBox();
			this.labCampaignDescription = new System.Windows.Forms.Label();
			this.campaignTeamSelector = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.campStartActionsGroup = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.campaignsAvailableActions = new System.Windows.Forms.ListBox();
			this.label11 = new System.Windows.Forms.Label();
			this.campaignsAssignedStartActions = new System.Windows.Forms.ListBox();
			this.butAddStartAction = new System.Windows.Forms.Button();
			this.butCampaignsRemoveStartAction = new System.Windows.Forms.Button();
			this.campStartCharakters = new System.Windows.Forms.GroupBox();
			this.labCamPromotions = new System.Windows.Forms.Label();
			this.numCamPromotions = new System.Windows.Forms.NumericUpDown();
			this.labCamRelLevel = new System.Windows.Forms.Label();
			this.numCamRelativeLevel = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.campaignsAvailableCharaks = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.campaignsAssignedStartCharaks = new System.Windows.Forms.ListBox();
			this.butCampaignsAddStartCharakter = new System.Windows.Forms.Button();
			this.butCampaignsRemoveStartCharakter = new System.Windows.Forms.Button();
			this.campaignsHeroesGroupBox = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.campaignsAvailableHeroes = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.campaignsAssignedHeroes = new System.Windows.Forms.ListBox();
			this.butCampaignsAddHero = new System.Windows.Forms.Button();
			this.butCampaignsRemoveHero = new System.Windows.Forms.Button();
			this.campaignsMapGropuBox = new System.Windows.Forms.GroupBox();
			this.campaignsAvailableMaps = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.campaignsAssignedMaps = new System.Windows.Forms.ListBox();
			this.butCampaignsAddMap = new System.Windows.Forms.Button();
			this.butCampaignsMoveMapUp = new System.Windows.Forms.Button();
			this.butCampaignsMoveMapDown = new System.Windows.Forms.Button();
			this.butCampaignsRemoveMap = new System.Windows.Forms.Button();
			this.butExportCampaign = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labCampaignName = new System.Windows.Forms.Label();
			this.butAddAsNewCampaign = new System.Windows.Forms.Button();
			this.butModifyCampaign = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.butDeleteCampaign = new System.Windows.Forms.Button();
			this.campaignsListBox = new System.Windows.Forms.ListBox();
			this.skinTab = new System.Windows.Forms.TabPage();
			this.skinBigFont = new System.Windows.Forms.Label();
			this.labSkinBigFont = new System.Windows.Forms.Label();
			this.skinMiniButtonPressed = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.btnSkinTextColor = new System.Windows.Forms.Button();
			this.skinSelectionCursor = new System.Windows.Forms.Label();
			this.skinActiveCharCursor = new System.Windows.Forms.Label();
			this.labSkinActiveCharCursor = new System.Windows.Forms.Label();
			this.labSkinSelectionCursor = new System.Windows.Forms.Label();
			this.labSkinCursor = new System.Windows.Forms.Label();
			this.skinGlowPath = new System.Windows.Forms.Label();
			this.skinGlowHitZone = new System.Windows.Forms.Label();
			this.skinGlowPossibleTarget = new System.Windows.Forms.Label();
			this.skinGlowBoth = new System.Windows.Forms.Label();
			this.skinGlowAct2 = new System.Windows.Forms.Label();
			this.skinGlowAct1 = new System.Windows.Forms.Label();
			this.skinGlowMove = new System.Windows.Forms.Label();
			this.skinEndTurnPressed = new System.Windows.Forms.Label();
			this.skinAct2Pressed = new System.Windows.Forms.Label();
			this.skinAct1Pressed = new System.Windows.Forms.Label();
			this.skinMovePressed = new System.Windows.Forms.Label();
			this.skinMediumFont = new System.Windows.Forms.Label();
			this.labSkinMediumFont = new System.Windows.Forms.Label();
			this.skinSmallFont = new System.Windows.Forms.Label();
			this.labSkinSmallFont = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labSkinGlows = new System.Windows.Forms.Label();
			this.labSkinPressed = new System.Windows.Forms.Label();
			this.labSkinHitZone = new System.Windows.Forms.Label();
			this.btnExportSkin = new System.Windows.Forms.Button();
			this.panel = new System.Windows.Forms.Panel();
			this.skinMenu = new System.Windows.Forms.Label();
			this.skinMiniButton6 = new System.Windows.Forms.Label();
			this.skinMiniButton5 = new System.Windows.Forms.Label();
			this.skinMiniButton4 = new System.Windows.Forms.Label();
			this.skinMiniButton3 = new System.Windows.Forms.Label();
			this.skinMiniButton2 = new System.Windows.Forms.Label();
			this.skinMiniButton1 = new System.Windows.Forms.Label();
			this.skinSnook = new System.Windows.Forms.Label();
			this.skinEndTurn = new System.Windows.Forms.Label();
			this.skinAct2 = new System.Windows.Forms.Label();
			this.skinAct1 = new System.Windows.Forms.Label();
			this.skinMove = new System.Windows.Forms.Label();
			this.skinMapDummy = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.skinBackGround = new System.Windows.Forms.Label();
			this.heroTab = new System.Windows.Forms.TabPage();
			this.labHeroTalentPointsCaution = new System.Windows.Forms.TextBox();
			this.heroTalentsPowerValue = new System.Windows.Forms.Label();
			this.heroTalentsConcentrationValue = new System.Windows.Forms.Label();
			this.heroTalentsDexterityValue = new System.Windows.Forms.Label();
			this.heroTalentsRobustnessValue = new System.Windows.Forms.Label();
			this.labHeroTalentPower = new System.Windows.Forms.Label();
			this.labHeroTalentConcentration = new System.Windows.Forms.Label();
			this.labHeroTalentDexterity = new System.Windows.Forms.Label();
			this.labHeroTalentRobustness = new System.Windows.Forms.Label();
			this.labHeroMaximumTalentlevels = new System.Windows.Forms.Label();
			this.heroTalentsPower = new System.Windows.Forms.TrackBar();
			this.heroTalentsConcentration = new System.Windows.Forms.TrackBar();
			this.heroTalentsDexterity = new System.Windows.Forms.TrackBar();
			this.heroTalentsRobustness = new System.Windows.Forms.TrackBar();
			this.heroMaxAbilitieCount = new System.Windows.Forms.NumericUpDown();
			this.labHeroMaxAbilitiesCount = new System.Windows.Forms.Label();
			this.labHeroDetail = new System.Windows.Forms.Label();
			this.heroDetailImage = new System.Windows.Forms.Label();
			this.butHeroRemoveItem = new System.Windows.Forms.Button();
			this.butHeroAddItem = new System.Windows.Forms.Button();
			this.butHeroRemoveAbility = new System.Windows.Forms.Button();
			this.butHeroAddAbility = new System.Windows.Forms.Button();
			this.labHeroStartItems = new System.Windows.Forms.Label();
			this.labHeroStartAbs = new System.Windows.Forms.Label();
			this.heroAssignedItems = new System.Windows.Forms.ListBox();
			this.heroAssignedAbilities = new System.Windows.Forms.ListBox();
			this.labHeroAvItems = new System.Windows.Forms.Label();
			this.labHeroAvailAbi = new System.Windows.Forms.Label();
			this.heroAvailableItems = new System.Windows.Forms.ListBox();
			this.heroAvailableAbilities = new System.Windows.Forms.ListBox();
			this.heroItemsGroup = new System.Windows.Forms.GroupBox();
			this.labHeroItemImage = new System.Windows.Forms.Label();
			this.heroItemImage = new System.Windows.Forms.Label();
			this.labHeroItemPercentageNote = new System.Windows.Forms.Label();
			this.butHeroItemRemoveVirtue = new System.Windows.Forms.Button();
			this.butAddVirtue = new System.Windows.Forms.Button();
			this.labHeroItemEnhancements = new System.Windows.Forms.Label();
			this.labHeroItemAmount = new System.Windows.Forms.Label();
			this.labHeroItemEffectType = new System.Windows.Forms.Label();
			this.heroItemEnhanceTimes = new System.Windows.Forms.ComboBox();
			this.heroItemAmount = new System.Windows.Forms.TextBox();
			this.heroItemVirtueType = new System.Windows.Forms.ComboBox();
			this.butHeroItemAdd = new System.Windows.Forms.Button();
			this.butHeroItemModify = new System.Windows.Forms.Button();
			this.heroItemVirtues = new System.Windows.Forms.ListBox();
			this.labHeroItemDescription = new System.Windows.Forms.Label();
			this.heroItemDescription = new System.Windows.Forms.TextBox();
			this.labHeroItemsName = new System.Windows.Forms.Label();
			this.heroItemName = new System.Windows.Forms.TextBox();
			this.labHeroItemType = new System.Windows.Forms.Label();
			this.heroItemType = new System.Windows.Forms.ComboBox();
			this.butDeleteHeroItem = new System.Windows.Forms.Button();
			this.heroItemsListBox = new System.Windows.Forms.ListBox();
			this.heroBaseCharakter = new System.Windows.Forms.Label();
			this.labHeroBasedOnThisCharakter = new System.Windows.Forms.Label();
			this.heroDescriptor = new System.Windows.Forms.RichTextBox();
			this.heroDescription = new System.Windows.Forms.TextBox();
			this.heroName = new System.Windows.Forms.TextBox();
			this.butHeroBaseOnSelectedCharakter = new System.Windows.Forms.Button();
			this.labHeroBaseCharakter = new System.Windows.Forms.Label();
			this.heroBaseCharakters = new System.Windows.Forms.ListBox();
			this.labHeroDescription = new System.Windows.Forms.Label();
			this.labHeroName = new System.Windows.Forms.Label();
			this.butAddAsNewHero = new System.Windows.Forms.Button();
			this.butModifyHero = new System.Windows.Forms.Button();
			this.butDeleteHero = new System.Windows.Forms.Button();
			this.heroesListBox = new System.Windows.Forms.ListBox();
			this.mapTab = new System.Windows.Forms.TabPage();
			this.mapRules = new System.Windows.Forms.GroupBox();
			this.labMapCritDamage = new System.Windows.Forms.Label();
			this.labmapCritHitDamageValue = new System.Windows.Forms.Label();
			this.mapCritDamageFactor = new System.Windows.Forms.TrackBar();
			this.labMapCritArmor = new System.Windows.Forms.Label();
			this.labMapCritArmorValue = new System.Windows.Forms.Label();
			this.critHitArmor = new System.Windows.Forms.TrackBar();
			this.labMapSideattack = new System.Windows.Forms.Label();
			this.labMapSideattackValue = new System.Windows.Forms.Label();
			this.mapSideattackFactor = new System.Windows.Forms.TrackBar();
			this.labMapBackstab = new System.Windows.Forms.Label();
			this.labMapBackstabValue = new System.Windows.Forms.Label();
			this.mapBackstabFactor = new System.Windows.Forms.TrackBar();
			this.butMapTest = new System.Windows.Forms.Button();
			this.mapTempEffectType = new System.Windows.Forms.ComboBox();
			this.butMapSetTempEffect = new System.Windows.Forms.Button();
			this.mapsRewardDescriptor = new System.Windows.Forms.RichTextBox();
			this.mapsHTilesCount = new System.Windows.Forms.TextBox();
			this.mapsVTilesCount = new System.Windows.Forms.TextBox();
			this.mapName = new System.Windows.Forms.TextBox();
			this.mapsTeam4OptCharsCount = new System.Windows.Forms.NumericUpDown();
			this.mapsTeam3OptCharsCount = new System.Windows.Forms.NumericUpDown();
			this.mapsTeam2OptCharsCount = new System.Windows.Forms.NumericUpDown();
			this.mapsTeam1OptCharsCount = new System.Windows.Forms.NumericUpDown();
			this.butMapDebriefing = new System.Windows.Forms.Button();
			this.butMapBriefing = new System.Windows.Forms.Button();
			this.mapsSetRewardToObjective = new System.Windows.Forms.Button();
			this.label24 = new System.Windows.Forms.Label();
			this.mapsObjectivesTeam4 = new System.Windows.Forms.ListBox();
			this.label25 = new System.Windows.Forms.Label();
			this.mapsObjectivesTeam3 = new System.Windows.Forms.ListBox();
			this.label26 = new System.Windows.Forms.Label();
			this.mapsObjectivesTeam2 = new System.Windows.Forms.ListBox();
			this.label27 = new System.Windows.Forms.Label();
			this.mapsObjectivesTeam1 = new System.Windows.Forms.ListBox();
			this.labMapsTeam4OptCharaksCount = new System.Windows.Forms.Label();
			this.labMapsTeam3OptCharaksCount = new System.Windows.Forms.Label();
			this.labMapsTeam2OptCharaksCount = new System.Windows.Forms.Label();
			this.labMapsTeam1OptCharaksCount = new System.Windows.Forms.Label();
			this.labMapsMaxCountOptCharaks = new System.Windows.Forms.Label();
			this.butMapSetUp = new System.Windows.Forms.Button();
			this.mapsFogOfWar = new System.Windows.Forms.CheckBox();
			this.butMapAddAsNew = new System.Windows.Forms.Button();
			this.butMapModify = new System.Windows.Forms.Button();
			this.labMapsHTilesCount = new System.Windows.Forms.Label();
			this.labMapsVTilesCount = new System.Windows.Forms.Label();
			this.labMapDebriefing = new System.Windows.Forms.Label();
			this.labMapBriefing = new System.Windows.Forms.Label();
			this.labMapName = new System.Windows.Forms.Label();
			this.butDeleteMap = new System.Windows.Forms.Button();
			this.mapsListBox = new System.Windows.Forms.ListBox();
			this.tilesTab = new System.Windows.Forms.TabPage();
			this.heroAbilityGroup = new System.Windows.Forms.GroupBox();
			this.butHeroAbilitySetImage = new System.Windows.Forms.Button();
			this.heroAbilityImageShow = new System.Windows.Forms.Label();
			this.butHeroAbilityAdd = new System.Windows.Forms.Button();
			this.butHeroAbilityModify = new System.Windows.Forms.Button();
			this.heroAbilityAction = new System.Windows.Forms.RadioButton();
			this.heroAbilitySummon = new System.Windows.Forms.RadioButton();
			this.heroAbilityFarSee = new System.Windows.Forms.RadioButton();
			this.heroAbilityRange = new System.Windows.Forms.NumericUpDown();
			this.labHeroAbilityRange = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.labHeroAbilityCharsCount = new System.Windows.Forms.Label();
			this.heroAbilityCharsCount = new System.Windows.Forms.NumericUpDown();
			this.heroAbilityVisionGroup = new System.Windows.Forms.GroupBox();
			this.heroAbilitySeeThru = new System.Windows.Forms.CheckBox();
			this.heroAbilityRecoveryTurns = new System.Windows.Forms.NumericUpDown();
			this.labHeroAbilityRecoveryTurns = new System.Windows.Forms.Label();
			this.heroAbilityDuration = new System.Windows.Forms.NumericUpDown();
			this.labHeroAbilityDuration = new System.Windows.Forms.Label();
			this.heroAbilityDescription = new System.Windows.Forms.TextBox();
			this.labbHeroAbilityDescription = new System.Windows.Forms.Label();
			this.labHeroAbilityName = new System.Windows.Forms.Label();
			this.heroAbilityName = new System.Windows.Forms.TextBox();
			this.butHeroAbilityDelete = new System.Windows.Forms.Button();
			this.heroAbilityListBox = new System.Windows.Forms.ListBox();
			this.heroAbilityCharakterAction = new System.Windows.Forms.GroupBox();
			this.butHeroAbilityTakeThisCharakter = new System.Windows.Forms.Button();
			this.heroAbilitySelectedCharakter = new System.Windows.Forms.Label();
			this.heroAbilityAvailableChars = new System.Windows.Forms.ListBox();
			this.heroAbilityActionGroup = new System.Windows.Forms.GroupBox();
			this.butHeroAbilityTakeThisAction = new System.Windows.Forms.Button();
			this.heroAbilitySelectedAction = new System.Windows.Forms.Label();
			this.heroAbilityAvailableActions = new System.Windows.Forms.ListBox();
			this.mapEventsGroup = new System.Windows.Forms.GroupBox();
			this.mapEventRange = new System.Windows.Forms.NumericUpDown();
			this.labMapEventsRange = new System.Windows.Forms.Label();
			this.mapEventPauseTicks = new System.Windows.Forms.NumericUpDown();
			this.butMapEventImage = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labMapEventRelativeLevel = new System.Windows.Forms.Label();
			this.mapEventRelativeLevel = new System.Windows.Forms.NumericUpDown();
			this.labMapEventWhatToDo = new System.Windows.Forms.Label();
			this.mapEventCharakter = new System.Windows.Forms.RadioButton();
			this.mapEventAction = new System.Windows.Forms.RadioButton();
			this.mapEventRandom = new System.Windows.Forms.CheckBox();
			this.labMapEventsPauseRounds = new System.Windows.Forms.Label();
			this.mapEventActionSelectGroup = new System.Windows.Forms.GroupBox();
			this.butMapEventTakeThisAction = new System.Windows.Forms.Button();
			this.mapEventSelectedAction = new System.Windows.Forms.Label();
			this.mapEventAvailableActions = new System.Windows.Forms.ListBox();
			this.mapEventCharakterSelectGroup = new System.Windows.Forms.GroupBox();
			this.mapEventCreateForTeam = new System.Windows.Forms.ComboBox();
			this.labMapEventCreateForTeam = new System.Windows.Forms.Label();
			this.butMapEventTakeThisCharakter = new System.Windows.Forms.Button();
			this.mapEventSelectedCharakter = new System.Windows.Forms.Label();
			this.mapEventAvailableCharakters = new System.Windows.Forms.ListBox();
			this.mapEventDescriptor = new System.Windows.Forms.RichTextBox();
			this.showAreaEventsGroup = new System.Windows.Forms.GroupBox();
			this.mapEventThruVision = new System.Windows.Forms.CheckBox();
			this.mapEventKeepSeen = new System.Windows.Forms.CheckBox();
			this.stepEventsGroup = new System.Windows.Forms.GroupBox();
			this.mapEventOnceOnly = new System.Windows.Forms.CheckBox();
			this.labMapEventSelectType = new System.Windows.Forms.Label();
			this.periodicEventsGroup = new System.Windows.Forms.GroupBox();
			this.mapEventEndTime = new System.Windows.Forms.NumericUpDown();
			this.mapEventStartTime = new System.Windows.Forms.NumericUpDown();
			this.labMapEventsEndTime = new System.Windows.Forms.Label();
			this.labMapEventsStartTime = new System.Windows.Forms.Label();
			this.mapEventPeriod = new System.Windows.Forms.RadioButton();
			this.mapEventStep = new System.Windows.Forms.RadioButton();
			this.mapEventShowArea = new System.Windows.Forms.RadioButton();
			this.labMapEventsImage = new System.Windows.Forms.Label();
			this.mapEventShow = new System.Windows.Forms.Label();
			this.mapEventHidden = new System.Windows.Forms.CheckBox();
			this.mapEventDescription = new System.Windows.Forms.TextBox();
			this.labelMapEventsDescription = new System.Windows.Forms.Label();
			this.labelMapEventName = new System.Windows.Forms.Label();
			this.mapEventName = new System.Windows.Forms.TextBox();
			this.butAddNewMapEvent = new System.Windows.Forms.Button();
			this.butModifyMapEvent = new System.Windows.Forms.Button();
			this.butMenuEventDelete = new System.Windows.Forms.Button();
			this.mapEventsListbox = new System.Windows.Forms.ListBox();
			this.actionsTab = new System.Windows.Forms.TabPage();
			this.butSetTeStatToAction = new System.Windows.Forms.Button();
			this.tempEffexGroup = new System.Windows.Forms.GroupBox();
			this.teRoundlySpChange = new System.Windows.Forms.NumericUpDown();
			this.teRoundlyHpChange = new System.Windows.Forms.NumericUpDown();
			this.labTeRoundlySpChange = new System.Windows.Forms.Label();
			this.labTeRoundlyHpChange = new System.Windows.Forms.Label();
			this.teStatSpRegChange = new System.Windows.Forms.NumericUpDown();
			this.teStatHpRegChange = new System.Windows.Forms.NumericUpDown();
			this.teStatSeeRangeChange = new System.Windows.Forms.NumericUpDown();
			this.teStatSpeedChange = new System.Windows.Forms.NumericUpDown();
			this.teStatMaxSpChange = new System.Windows.Forms.NumericUpDown();
			this.teStatMaxApChange = new System.Windows.Forms.NumericUpDown();
			this.teStatMaxHpChange = new System.Windows.Forms.NumericUpDown();
			this.teStatEpChange = new System.Windows.Forms.NumericUpDown();
			this.teStatArmorChange = new System.Windows.Forms.NumericUpDown();
			this.teStatDuration = new System.Windows.Forms.NumericUpDown();
			this.labTeStatSeeRangeChange = new System.Windows.Forms.Label();
			this.labTeStatSpeedChange = new System.Windows.Forms.Label();
			this.labTeStatSpRegChange = new System.Windows.Forms.Label();
			this.labTeStatHpRegChange = new System.Windows.Forms.Label();
			this.labTeStatMaxApChange = new System.Windows.Forms.Label();
			this.labTeStatMaxSpChange = new System.Windows.Forms.Label();
			this.labTeStatMaxHpChange = new System.Windows.Forms.Label();
			this.teStatChangesTeam = new System.Windows.Forms.CheckBox();
			this.teStatName = new System.Windows.Forms.TextBox();
			this.butTeStatAddAsNew = new System.Windows.Forms.Button();
			this.butTeStatModify = new System.Windows.Forms.Button();
			this.butTeStatDelete = new System.Windows.Forms.Button();
			this.teStatDescription = new System.Windows.Forms.TextBox();
			this.labTeStatName = new System.Windows.Forms.Label();
			this.labTeStatEpChange = new System.Windows.Forms.Label();
			this.labTeStatDuration = new System.Windows.Forms.Label();
			this.labTeStatArmorChange = new System.Windows.Forms.Label();
			this.labTeStatDescription = new System.Windows.Forms.Label();
			this.teStatListBox = new System.Windows.Forms.ListBox();
			this.actionsGroup = new System.Windows.Forms.GroupBox();
			this.butActionModify = new System.Windows.Forms.Button();
			this.butActionAddAsNew = new System.Windows.Forms.Button();
			this.butDeleteAction = new System.Windows.Forms.Button();
			this.actionsTeGroup = new System.Windows.Forms.GroupBox();
			this.actionsHasTempEffect = new System.Windows.Forms.CheckBox();
			this.labActionChosenTempEffect = new System.Windows.Forms.Label();
			this.labActionsTeType = new System.Windows.Forms.Label();
			this.actionsTeType = new System.Windows.Forms.ComboBox();
			this.actionsHealingGroup = new System.Windows.Forms.GroupBox();
			this.actionsRemoveTempEffex = new System.Windows.Forms.CheckBox();
			this.actionsSpHealMin = new System.Windows.Forms.NumericUpDown();
			this.actionsSpHealMax = new System.Windows.Forms.NumericUpDown();
			this.actionsHpHealMin = new System.Windows.Forms.NumericUpDown();
			this.actionsHpHealMax = new System.Windows.Forms.NumericUpDown();
			this.labActionHealingSP = new System.Windows.Forms.Label();
			this.labActionHealingHP = new System.Windows.Forms.Label();
			this.actionsHeals = new System.Windows.Forms.CheckBox();
			this.labActionsMaxSpHealing = new System.Windows.Forms.Label();
			this.labActionsMinSpHealing = new System.Windows.Forms.Label();
			this.labActionsMaxHpHealing = new System.Windows.Forms.Label();
			this.labActionsMinHpHealing = new System.Windows.Forms.Label();
			this.actionsAttackGroup = new System.Windows.Forms.GroupBox();
			this.actionsMinDamageMagic = new System.Windows.Forms.NumericUpDown();
			this.actionsMaxDamageMagic = new System.Windows.Forms.NumericUpDown();
			this.actionsMinDamageElemental = new System.Windows.Forms.NumericUpDown();
			this.actionsMaxDamageElemental = new System.Windows.Forms.NumericUpDown();
			this.actionsMinDamageSharp = new System.Windows.Forms.NumericUpDown();
			this.actionsMaxDamageSharp = new System.Windows.Forms.NumericUpDown();
			this.actionsMinDamageBlunt = new System.Windows.Forms.NumericUpDown();
			this.actionsMaxDamageBlunt = new System.Windows.Forms.NumericUpDown();
			this.labActionsHpMagic = new System.Windows.Forms.Label();
			this.labActions_ma = new System.Windows.Forms.Label();
			this.labActionsDamageMagic = new System.Windows.Forms.Label();
			this.labActionsHpEl = new System.Windows.Forms.Label();
			this.labActions_el = new System.Windows.Forms.Label();
			this.labActionsDamageElemental = new System.Windows.Forms.Label();
			this.labActionsHpsharp = new System.Windows.Forms.Label();
			this.labActions_sharp = new System.Windows.Forms.Label();
			this.labActionsDamageSharp = new System.Windows.Forms.Label();
			this.labActionsHpblunt = new System.Windows.Forms.Label();
			this.labActions_blunt = new System.Windows.Forms.Label();
			this.labActionsDamageBlunt = new System.Windows.Forms.Label();
			this.actionsAttacks = new System.Windows.Forms.CheckBox();
			this.actionsGeneralStatsGroup = new System.Windows.Forms.GroupBox();
			this.actionsAttackPoints = new System.Windows.Forms.NumericUpDown();
			this.actionsSpCost = new System.Windows.Forms.NumericUpDown();
			this.actionsApCost = new System.Windows.Forms.NumericUpDown();
			this.actionsRange = new System.Windows.Forms.NumericUpDown();
			this.actionsGraphicEffexGroup = new System.Windows.Forms.GroupBox();
			this.butActionProjectile = new System.Windows.Forms.Button();
			this.butActionTargetEffect = new System.Windows.Forms.Button();
			this.butActionInitEffect = new System.Windows.Forms.Button();
			this.labActionProjectile = new System.Windows.Forms.Label();
			this.actionsProjectileShow = new System.Windows.Forms.Label();
			this.actionsGEonNonAffected = new System.Windows.Forms.CheckBox();
			this.actionsGEonNonTarget = new System.Windows.Forms.CheckBox();
			this.actionsGETargetShow = new System.Windows.Forms.Label();
			this.actionsGEInitiatorShow = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.labActionsPercentage = new System.Windows.Forms.Label();
			this.labActionsCriticalHitValue = new System.Windows.Forms.Label();
			this.labActionsCriticalHitPossibility = new System.Windows.Forms.Label();
			this.actionsCriticalHitPossibility = new System.Windows.Forms.TrackBar();
			this.labSelectHitZone = new System.Windows.Forms.Label();
			this.actionsDescription = new System.Windows.Forms.TextBox();
			this.actionsHitsEnemies = new System.Windows.Forms.CheckBox();
			this.labActionsName = new System.Windows.Forms.Label();
			this.actionsName = new System.Windows.Forms.TextBox();
			this.labActionsAttackPoints = new System.Windows.Forms.Label();
			this.labActionsSpCost = new System.Windows.Forms.Label();
			this.labActionsApCost = new System.Windows.Forms.Label();
			this.labActionsRange = new System.Windows.Forms.Label();
			this.actionsShootsThroughLandscape = new System.Windows.Forms.CheckBox();
			this.actionsHitsTeamMates = new System.Windows.Forms.CheckBox();
			this.actionsShootsThroughCharakters = new System.Windows.Forms.CheckBox();
			this.labActionsDescription = new System.Windows.Forms.Label();
			this.actionsListBox = new System.Windows.Forms.ListBox();
			this.charaktersTab = new System.Windows.Forms.TabPage();
			this.charakterGroup = new System.Windows.Forms.GroupBox();
			this.charakterSeeThrough = new System.Windows.Forms.CheckBox();
			this.charakterBasicArmor = new System.Windows.Forms.NumericUpDown();
			this.charakterEP = new System.Windows.Forms.NumericUpDown();
			this.charakterMaxSP = new System.Windows.Forms.NumericUpDown();
			this.charakterMaxAP = new System.Windows.Forms.NumericUpDown();
			this.charakterMaxHP = new System.Windows.Forms.NumericUpDown();
			this.charakterSeeRange = new System.Windows.Forms.NumericUpDown();
			this.charakterSpeed = new System.Windows.Forms.NumericUpDown();
			this.charVisualGroup = new System.Windows.Forms.GroupBox();
			this.labCharakterGetHurtPix = new System.Windows.Forms.Label();
			this.charakterGotHurtPicDown = new System.Windows.Forms.Label();
			this.charakterGotHurtPicLeft = new System.Windows.Forms.Label();
			this.charakterGotHurtPicUp = new System.Windows.Forms.Label();
			this.charakterGotHurtPicRight = new System.Windows.Forms.Label();
			this.labCharakterMovePix = new System.Windows.Forms.Label();
			this.charakterMovePicDown = new System.Windows.Forms.Label();
			this.charakterMovePicLeft = new System.Windows.Forms.Label();
			this.charakterMovePicUp = new System.Windows.Forms.Label();
			this.charakterMovePicRight = new System.Windows.Forms.Label();
			this.labCharakterDetailPic = new System.Windows.Forms.Label();
			this.labDirectionPix = new System.Windows.Forms.Label();
			this.charakterDetailPic = new System.Windows.Forms.Label();
			this.charakterStandPicDown = new System.Windows.Forms.Label();
			this.charakterStandPicLeft = new System.Windows.Forms.Label();
			this.charakterStandPicUp = new System.Windows.Forms.Label();
			this.charakterStandPicRight = new System.Windows.Forms.Label();
			this.charPersonalityGroup = new System.Windows.Forms.GroupBox();
			this.charakterObjectiveFactorValue = new System.Windows.Forms.Label();
			this.labCharakterObjectiveFactor = new System.Windows.Forms.Label();
			this.charakterObjectiveFactor = new System.Windows.Forms.TrackBar();
			this.charakterFiercenessValue = new System.Windows.Forms.Label();
			this.labCharakterFierceness = new System.Windows.Forms.Label();
			this.charakterFierceness = new System.Windows.Forms.TrackBar();
			this.charakterComradeshipValue = new System.Windows.Forms.Label();
			this.labCharakterComradeship = new System.Windows.Forms.Label();
			this.charakterComradeship = new System.Windows.Forms.TrackBar();
			this.charakterEgoismValue = new System.Windows.Forms.Label();
			this.labCharakterEgoism = new System.Windows.Forms.Label();
			this.charakterEgoism = new System.Windows.Forms.TrackBar();
			this.charakterFleeBorderValue = new System.Windows.Forms.Label();
			this.labCharakterFleeBorder = new System.Windows.Forms.Label();
			this.charakterFleeBorder = new System.Windows.Forms.TrackBar();
			this.charakterMaxActionRangeValue = new System.Windows.Forms.Label();
			this.labCharakterMaxActionRange = new System.Windows.Forms.Label();
			this.charakterMaxActionRange = new System.Windows.Forms.TrackBar();
			this.charakterWarns = new System.Windows.Forms.CheckBox();
			this.charakterWarnable = new System.Windows.Forms.CheckBox();
			this.labCharakterActionDetail = new System.Windows.Forms.RichTextBox();
			this.labCharacterSpRegValue = new System.Windows.Forms.Label();
			this.labCharacterHpRegValue = new System.Windows.Forms.Label();
			this.butCharakterSetAsAction2 = new System.Windows.Forms.Button();
			this.butCharakterSetAsAction1 = new System.Windows.Forms.Button();
			this.labCharakterAvailableActions = new System.Windows.Forms.Label();
			this.charakterActionSelectionListBox = new System.Windows.Forms.ListBox();
			this.labCharakterAction2 = new System.Windows.Forms.Label();
			this.labCharakterAction1 = new System.Windows.Forms.Label();
			this.butCharakterAddAsNew = new System.Windows.Forms.Button();
			this.butCharakterModify = new System.Windows.Forms.Button();
			this.butCharakterDeleteSelected = new System.Windows.Forms.Button();
			this.labCharakterSpRegRate = new System.Windows.Forms.Label();
			this.labCharakterHpRegRate = new System.Windows.Forms.Label();
			this.charakterSpRegRate = new System.Windows.Forms.TrackBar();
			this.charakterHpRegRate = new System.Windows.Forms.TrackBar();
			this.labATMmagicValue = new System.Windows.Forms.Label();
			this.labATMelementalValue = new System.Windows.Forms.Label();
			this.labATMsharpValue = new System.Windows.Forms.Label();
			this.labATMbluntValue = new System.Windows.Forms.Label();
			this.labATMmagic = new System.Windows.Forms.Label();
			this.labATMelemental = new System.Windows.Forms.Label();
			this.labATMsharp = new System.Windows.Forms.Label();
			this.labATMblunt = new System.Windows.Forms.Label();
			this.charakterATMmagic = new System.Windows.Forms.TrackBar();
			this.charakterATMelemental = new System.Windows.Forms.TrackBar();
			this.charakterATMsharp = new System.Windows.Forms.TrackBar();
			this.charakterATMblunt = new System.Windows.Forms.TrackBar();
			this.labCharakterAttackModifiers = new System.Windows.Forms.Label();
			this.labCharakterBasicArmor = new System.Windows.Forms.Label();
			this.labCharakterEP = new System.Windows.Forms.Label();
			this.labCharakterMaxAP = new System.Windows.Forms.Label();
			this.labCharakterMaxSP = new System.Windows.Forms.Label();
			this.labCharakterMaxHP = new System.Windows.Forms.Label();
			this.labCharakterSeeRange = new System.Windows.Forms.Label();
			this.labCharakterSpeed = new System.Windows.Forms.Label();
			this.labCharakterName = new System.Windows.Forms.Label();
			this.charakterName = new System.Windows.Forms.TextBox();
			this.charaktersListBox = new System.Windows.Forms.ListBox();
			this.graphicObjectsTab = new System.Windows.Forms.TabPage();
			this.tileTypeGroup = new System.Windows.Forms.GroupBox();
			this.grpTileTransitions = new System.Windows.Forms.GroupBox();
			this.butUpdateTransitionPreview = new System.Windows.Forms.Button();
			this.tileTypeTransitionHelp = new System.Windows.Forms.TextBox();
			this.labTransitionImages = new System.Windows.Forms.Label();
			this.labexampleTransitions = new System.Windows.Forms.Label();
			this.tileTypesExampleTransitions = new System.Windows.Forms.Panel();
			this.butRemoveTransition = new System.Windows.Forms.Button();
			this.butTransitionAdd = new System.Windows.Forms.Button();
			this.labTransitsOver = new System.Windows.Forms.Label();
			this.tileTypeTransitsOver = new System.Windows.Forms.ListBox();
			this.tileEffectModifier = new System.Windows.Forms.NumericUpDown();
			this.tileTypeAttackModifier = new System.Windows.Forms.NumericUpDown();
			this.tileTypeTrespassCost = new System.Windows.Forms.NumericUpDown();
			this.butChangeTileTypeColor = new System.Windows.Forms.Button();
			this.labTileTypeColor = new System.Windows.Forms.Label();
			this.butTileTypeDelete = new System.Windows.Forms.Button();
			this.butTileTypeAddAsNew = new System.Windows.Forms.Button();
			this.butTileTypeModify = new System.Windows.Forms.Button();
			this.labTileTypeEffectModifier = new System.Windows.Forms.Label();
			this.labTileTypeAttackModifier = new System.Windows.Forms.Label();
			this.labTileTypeTrespassCost = new System.Windows.Forms.Label();
			this.labTileTypeName = new System.Windows.Forms.Label();
			this.tileTypeName = new System.Windows.Forms.TextBox();
			this.tileTypeListbox = new System.Windows.Forms.ListBox();
			this.BoundTilePixGroup = new System.Windows.Forms.GroupBox();
			this.decoLivingsGroup = new System.Windows.Forms.GroupBox();
			this.butDecoMoveLeft = new System.Windows.Forms.Button();
			this.butDecoMoveDown = new System.Windows.Forms.Button();
			this.butDecoMoveRight = new System.Windows.Forms.Button();
			this.butDecoMoveUp = new System.Windows.Forms.Button();
			this.labDecoLivingMove = new System.Windows.Forms.Label();
			this.labDecoMoveShowDown = new System.Windows.Forms.Label();
			this.labDecoMoveShowLeft = new System.Windows.Forms.Label();
			this.labDecoMoveShowUp = new System.Windows.Forms.Label();
			this.labDecoMoveShowRight = new System.Windows.Forms.Label();
			this.labDecoLivingName = new System.Windows.Forms.Label();
			this.decoLivingName = new System.Windows.Forms.TextBox();
			this.butDecoStandLeft = new System.Windows.Forms.Button();
			this.butDecoStandDown = new System.Windows.Forms.Button();
			this.butDecoStandRight = new System.Windows.Forms.Button();
			this.butDecoStandUp = new System.Windows.Forms.Button();
			this.label22 = new System.Windows.Forms.Label();
			this.labDecoStandShowDown = new System.Windows.Forms.Label();
			this.labDecoStandShowLeft = new System.Windows.Forms.Label();
			this.labDecoStandShowUp = new System.Windows.Forms.Label();
			this.labDecoStandShowRight = new System.Windows.Forms.Label();
			this.butDecoLivingAdd = new System.Windows.Forms.Button();
			this.butDecoLivingModify = new System.Windows.Forms.Button();
			this.butDeleteDecoLiving = new System.Windows.Forms.Button();
			this.decoLivingListBox = new System.Windows.Forms.ListBox();
			this.graphicObjectGroup = new System.Windows.Forms.GroupBox();
			this.registers = new System.Windows.Forms.TabControl();
			this.labCamSkinName = new System.Windows.Forms.Label();
			this.camSkinName = new System.Windows.Forms.TextBox();
			this.campaignTab.SuspendLayout();
			this.grpCamTypeLabels.SuspendLayout();
			this.camHeroLeveling.SuspendLayout();
			this.camCharLeveling.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStartAbilitySlots)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCamStartEnhancements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCamStartPromotions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCamStartTalentPoints)).BeginInit();
			this.campStartActionsGroup.SuspendLayout();
			this.campStartCharakters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCamPromotions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCamRelativeLevel)).BeginInit();
			this.campaignsHeroesGroupBox.SuspendLayout();
			this.campaignsMapGropuBox.SuspendLayout();
			this.skinTab.SuspendLayout();
			this.panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.skinMapDummy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.heroTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.heroTalentsPower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heroTalentsConcentration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heroTalentsDexterity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heroTalentsRobustness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heroMaxAbilitieCount)).BeginInit();
			this.heroItemsGroup.SuspendLayout();
			this.mapTab.SuspendLayout();
			this.mapRules.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mapCritDamageFactor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.critHitArmor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mapSideattackFactor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mapBackstabFactor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mapsTeam4OptCharsCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mapsTeam3OptCharsCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mapsTeam2OptCharsCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mapsTeam1OptCharsCount)).BeginInit();
			this.tilesTab.SuspendLayout();
			this.heroAbilityGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.heroAbilityRange)).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.heroAbilityCharsCount)).BeginInit();
			this.heroAbilityVisionGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.heroAbilityRecoveryTurns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heroAbilityDuration)).BeginInit();
			this.heroAbilityCharakterAction.SuspendLayout();
			this.heroAbilityActionGroup.SuspendLayout();
			this.mapEventsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mapEventRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mapEventPauseTicks)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mapEventRelativeLevel)).BeginInit();
			this.mapEventActionSelectGroup.SuspendLayout();
			this.mapEventCharakterSelectGroup.SuspendLayout();
			this.showAreaEventsGroup.SuspendLayout();
			this.stepEventsGroup.SuspendLayout();
			this.periodicEventsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mapEventEndTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mapEventStartTime)).BeginInit();
			this.actionsTab.SuspendLayout();
			this.tempEffexGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.teRoundlySpChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teRoundlyHpChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatSpRegChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatHpRegChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatSeeRangeChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatSpeedChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatMaxSpChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatMaxApChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatMaxHpChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatEpChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatArmorChange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teStatDuration)).BeginInit();
			this.actionsGroup.SuspendLayout();
			this.actionsTeGroup.SuspendLayout();
			this.actionsHealingGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionsSpHealMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsSpHealMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsHpHealMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsHpHealMax)).BeginInit();
			this.actionsAttackGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionsMinDamageMagic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsMaxDamageMagic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsMinDamageElemental)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsMaxDamageElemental)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsMinDamageSharp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsMaxDamageSharp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsMinDamageBlunt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsMaxDamageBlunt)).BeginInit();
			this.actionsGeneralStatsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionsAttackPoints)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsSpCost)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsApCost)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionsRange)).BeginInit();
			this.actionsGraphicEffexGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionsCriticalHitPossibility)).BeginInit();
			this.charaktersTab.SuspendLayout();
			this.charakterGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.charakterBasicArmor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterEP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterMaxSP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterMaxAP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterMaxHP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterSeeRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterSpeed)).BeginInit();
			this.charVisualGroup.SuspendLayout();
			this.charPersonalityGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.charakterObjectiveFactor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterFierceness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterComradeship)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterEgoism)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterFleeBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterMaxActionRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterSpRegRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterHpRegRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterATMmagic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterATMelemental)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterATMsharp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.charakterATMblunt)).BeginInit();
			this.graphicObjectsTab.SuspendLayout();
			this.tileTypeGroup.SuspendLayout();
			this.grpTileTransitions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tileEffectModifier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tileTypeAttackModifier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tileTypeTrespassCost)).BeginInit();
			this.decoLivingsGroup.SuspendLayout();
			this.registers.SuspendLayout();
			this.SuspendLayout();
				// 
				// menuFiles
				// 
				this.menuFiles.Index = 0;
				this.menuFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuPointNewLibrary,
																						  this.menuPointAddLibrary,
																						  this.menuPointLoadLibrary,
																						  this.menuPointSaveLibrary,
																						  this.menuPointExit});
				this.menuFiles.Text = "Files";
				// 
				// menuPointNewLibrary
				// 
				this.menuPointNewLibrary.Index = 0;
				this.menuPointNewLibrary.Text = "New Library";
				this.menuPointNewLibrary.Click += new System.EventHandler(this.menuPointNewLibrary_Click);
				// 
				// menuPointAddLibrary
				// 
				this.menuPointAddLibrary.Index = 1;
				this.menuPointAddLibrary.Text = "Add Library";
				this.menuPointAddLibrary.Click += new System.EventHandler(this.menuPointAddLibrary_Click);
				// 
				// menuPointLoadLibrary
				// 
				this.menuPointLoadLibrary.Index = 2;
				this.menuPointLoadLibrary.Text = "Load Library";
				this.menuPointLoadLibrary.Click += new System.EventHandler(this.menuPointLoadLibrary_Click);
				// 
				// menuPointSaveLibrary
				// 
				this.menuPointSaveLibrary.Index = 3;
				this.menuPointSaveLibrary.Text = "Save Library";
				this.menuPointSaveLibrary.Click += new System.EventHandler(this.menuPointSaveLibrary_Click);
				// 
				// menuPointExit
				// 
				this.menuPointExit.Index = 4;
				this.menuPointExit.Text = "Exit";
				this.menuPointExit.Click += new System.EventHandler(this.menuPointExit_Click);
				// 
				// menuInfos
				// 
				this.menuInfos.Index = 3;
				this.menuInfos.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuPointHelp,
																						  this.menuPointAbout});
				this.menuInfos.Text = "?";
				// 
				// menuPointHelp
				// 
				this.menuPointHelp.Index = 0;
				this.menuPointHelp.Text = "help";
				this.menuPointHelp.Click += new System.EventHandler(this.menuPointHelp_Click);
				// 
				// menuPointAbout
				// 
				this.menuPointAbout.Index = 1;
				this.menuPointAbout.Text = "about";
				this.menuPointAbout.Click += new System.EventHandler(this.menuPointAbout_Click);
				// 
				// mainMenu1
				// 
				this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuFiles,
																						  this.menuSaveLibrary,
																						  this.menuItem1,
																						  this.menuInfos});
				// 
				// menuSaveLibrary
				// 
				this.menuSaveLibrary.Index = 1;
				this.menuSaveLibrary.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.saveLibMenuOK});
				this.menuSaveLibrary.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
				this.menuSaveLibrary.Text = "Save Library";
				this.menuSaveLibrary.Click += new System.EventHandler(this.menuItem1_Click);
				// 
				// saveLibMenuOK
				// 
				this.saveLibMenuOK.Index = 0;
				this.saveLibMenuOK.Text = "ok";
				this.saveLibMenuOK.Click += new System.EventHandler(this.saveLibMenuOK_Click);
				// 
				// menuItem1
				// 
				this.menuItem1.Index = 2;
				this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItem2});
				this.menuItem1.Text = "Tools";
				// 
				// menuItem2
				// 
				this.menuItem2.Index = 0;
				this.menuItem2.Text = "Refresh Lists";
				this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
				// 
				// loadLibraryDialog
				// 
				this.loadLibraryDialog.Filter = "PoRoBa-Library-Files | *.pol";
				this.loadLibraryDialog.Title = "Select Library-File";
				// 
				// saveLibraryDialog
				// 
				this.saveLibraryDialog.DefaultExt = "pol";
				this.saveLibraryDialog.Filter = "PoRoBa-Library-Files |*.pol";
				this.saveLibraryDialog.Title = "Select Library-Store-Destination";
				// 
				// tileTypeColorChooser
				// 
				this.tileTypeColorChooser.FullOpen = true;
				// 
				// picLoadDialog
				// 
				this.picLoadDialog.Filter = "pix with alpha-channel (.png and .gif)|*.png; *.gif|opaque pix(.jpg)|*.jpg";
				this.picLoadDialog.Title = "select a picture";
				// 
				// multiPicSelector
				// 
				this.multiPicSelector.Filter = ".jpg|*.jpg|.png|*.png";
				this.multiPicSelector.Multiselect = true;
				// 
				// exportFileSelector
				// 
				this.exportFileSelector.Filter = "Campaign files|*.cam";
				this.exportFileSelector.Title = "select target-file";
				// 
				// campaignTab
				// 
				this.campaignTab.Controls.Add(this.camSkinName);
				this.campaignTab.Controls.Add(this.labCamSkinName);
				this.campaignTab.Controls.Add(this.grpCamTypeLabels);
				this.campaignTab.Controls.Add(this.camHeroLeveling);
				this.campaignTab.Controls.Add(this.camCharLeveling);
				this.campaignTab.Controls.Add(this.labCamStartAbilitySlots);
				this.campaignTab.Controls.Add(this.numStartAbilitySlots);
				this.campaignTab.Controls.Add(this.labStartEnhancements);
				this.campaignTab.Controls.Add(this.numCamStartEnhancements);
				this.campaignTab.Controls.Add(this.labCamStartPromotions);
				this.campaignTab.Controls.Add(this.numCamStartPromotions);
				this.campaignTab.Controls.Add(this.labCamStartTalentPoints);
				this.campaignTab.Controls.Add(this.numCamStartTalentPoints);
				this.campaignTab.Controls.Add(this.butCampaignDebriefing);
				this.campaignTab.Controls.Add(this.butCampaignBriefing);
				this.campaignTab.Controls.Add(this.campaignsDescription);
				this.campaignTab.Controls.Add(this.campaignsDescriptor);
				this.campaignTab.Controls.Add(this.campaignsName);
				this.campaignTab.Controls.Add(this.labCampaignDescription);
				this.campaignTab.Controls.Add(this.campaignTeamSelector);
				this.campaignTab.Controls.Add(this.label12);
				this.campaignTab.Controls.Add(this.campStartActionsGroup);
				this.campaignTab.Controls.Add(this.campStartCharakters);
				this.campaignTab.Controls.Add(this.campaignsHeroesGroupBox);
				this.campaignTab.Controls.Add(this.campaignsMapGropuBox);
				this.campaignTab.Controls.Add(this.butExportCampaign);
				this.campaignTab.Controls.Add(this.label5);
				this.campaignTab.Controls.Add(this.label6);
				this.campaignTab.Controls.Add(this.labCampaignName);
				this.campaignTab.Controls.Add(this.butAddAsNewCampaign);
				this.campaignTab.Controls.Add(this.butModifyCampaign);
				this.campaignTab.Controls.Add(this.label1);
				this.campaignTab.Controls.Add(this.butDeleteCampaign);
				this.campaignTab.Controls.Add(this.campaignsListBox);
				this.campaignTab.Location = new System.Drawing.Point(4, 22);
				this.campaignTab.Name = "campaignTab";
				this.campaignTab.Size = new System.Drawing.Size(960, 806);
				this.campaignTab.TabIndex = 5;
				this.campaignTab.Text = "Campaign";
				this.campaignTab.UseVisualStyleBackColor = true;
				this.campaignTab.Enter += new System.EventHandler(this.campaignTab_Enter);
				// 
				// grpCamTypeLabels
				// 
				this.grpCamTypeLabels.Controls.Add(this.camActTypeName4);
				this.grpCamTypeLabels.Controls.Add(this.camActTypeName3);
				this.grpCamTypeLabels.Controls.Add(this.camActTypeName2);
				this.grpCamTypeLabels.Controls.Add(this.camActTypeName1);
				this.grpCamTypeLabels.Controls.Add(this.labCamActTypeName4);
				this.grpCamTypeLabels.Controls.Add(this.labCamActTypeName3);
				this.grpCamTypeLabels.Controls.Add(this.labCamActTypeName2);
				this.grpCamTypeLabels.Controls.Add(this.labCamActTypeName1);
				this.grpCamTypeLabels.Location = new System.Drawing.Point(640, 559);
				this.grpCamTypeLabels.Name = "grpCamTypeLabels";
				this.grpCamTypeLabels.Size = new System.Drawing.Size(312, 152);
				this.grpCamTypeLabels.TabIndex = 131;
				this.grpCamTypeLabels.TabStop = false;
				this.grpCamTypeLabels.Text = "action type names";
				// 
				// camActTypeName4
				// 
				this.camActTypeName4.Location = new System.Drawing.Point(158, 104);
				this.camActTypeName4.MaxLength = 120;
				this.camActTypeName4.Name = "camActTypeName4";
				this.camActTypeName4.Size = new System.Drawing.Size(146, 20);
				this.camActTypeName4.TabIndex = 7;
				this.camActTypeName4.Text = "magic";
				this.camActTypeName4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
				this.camActTypeName4.TextChanged += new System.EventHandler(this.camActTypeName4_TextChanged);
				// 
				// camActTypeName3
				// 
				this.camActTypeName3.Location = new System.Drawing.Point(158, 81);
				this.camActTypeName3.MaxLength = 120;
				this.camActTypeName3.Name = "camActTypeName3";
				this.camActTypeName3.Size = new System.Drawing.Size(146, 20);
				this.camActTypeName3.TabIndex = 6;
				this.camActTypeName3.Text = "elemental";
				this.camActTypeName3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
				this.camActTypeName3.TextChanged += new System.EventHandler(this.camActTypeName3_TextChanged);
				// 
				// camActTypeName2
				// 
				this.camActTypeName2.Location = new System.Drawing.Point(158, 58);
				this.camActTypeName2.MaxLength = 120;
				this.camActTypeName2.Name = "camActTypeName2";
				this.camActTypeName2.Size = new System.Drawing.Size(146, 20);
				this.camActTypeName2.TabIndex = 5;
				this.camActTypeName2.Text = "sharp";
				this.camActTypeName2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
				this.camActTypeName2.TextChanged += new System.EventHandler(this.camActTypeName2_TextChanged);
				// 
				// camActTypeName1
				// 
				this.camActTypeName1.Location = new System.Drawing.Point(158, 35);
				this.camActTypeName1.MaxLength = 120;
				this.camActTypeName1.Name = "camActTypeName1";
				this.camActTypeName1.Size = new System.Drawing.Size(146, 20);
				this.camActTypeName1.TabIndex = 4;
				this.camActTypeName1.Text = "blunt";
				this.camActTypeName1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
				this.camActTypeName1.TextChanged += new System.EventHandler(this.camActTypeName1_TextChanged);
				// 
				// labCamActTypeName4
				// 
				this.labCamActTypeName4.Location = new System.Drawing.Point(8, 102);
				this.labCamActTypeName4.Name = "labCamActTypeName4";
				this.labCamActTypeName4.Size = new System.Drawing.Size(144, 23);
				this.labCamActTypeName4.TabIndex = 3;
				this.labCamActTypeName4.Text = "type1 (default: magic)";
				this.labCamActTypeName4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// labCamActTypeName3
				// 
				this.labCamActTypeName3.Location = new System.Drawing.Point(8, 79);
				this.labCamActTypeName3.Name = "labCamActTypeName3";
				this.labCamActTypeName3.Size = new System.Drawing.Size(144, 23);
				this.labCamActTypeName3.TabIndex = 2;
				this.labCamActTypeName3.Text = "type1 (default: elemental)";
				this.labCamActTypeName3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// labCamActTypeName2
				// 
				this.labCamActTypeName2.Location = new System.Drawing.Point(8, 56);
				this.labCamActTypeName2.Name = "labCamActTypeName2";
				this.labCamActTypeName2.Size = new System.Drawing.Size(144, 23);
				this.labCamActTypeName2.TabIndex = 1;
				this.labCamActTypeName2.Text = "type1 (default: sharp)";
				this.labCamActTypeName2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// labCamActTypeName1
				// 
				this.labCamActTypeName1.Location = new System.Drawing.Point(8, 33);
				this.labCamActTypeName1.Name = "labCamActTypeName1";
				this.labCamActTypeName1.Size = new System.Drawing.Size(144, 23);
				this.labCamActTypeName1.TabIndex = 0;
				this.labCamActTypeName1.Text = "type1 (default: blunt)";
				this.labCamActTypeName1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				// 
				// camHeroLeveling
				// 
				this.camHeroLeveling.Controls.Add(this.labCamGainPerTalentPoint);
				this.camHeroLeveling.Controls.Add(this.labCamHerItemEnhancement);
				this.camHeroLeveling.Controls.Add(this.camHerItemEnhancementValue);
				this.camHeroLeveling.Controls.Add(this.camHerItemEnhancement);
				this.camHeroLeveling.Controls.Add(this.labCamHerTalentLevels);
				this.camHeroLeveling.Controls.Add(this.camHerTalentLevelsValue);
				this.camHeroLeveling.Controls.Add(this.camHerTalentLevels);
				this.camHeroLeveling.Controls.Add(this.labCamHerGeneralLevel);
				this.camHeroLeveling.Controls.Add(this.camHerGeneralLevelsValue);
				this.camHeroLeveling.Controls.Add(this.camHerGeneralLevels);
				this.camHeroLeveling.Location = new System.Drawing.Point(408, 227);
				InitializeComponentPart2();
				InitializeComponentPart3();
				InitializeComponentPart4();
				InitializeComponentPart5();
				InitializeComponentPart6();
				InitializeComponentPart7();
		}
	}
}
