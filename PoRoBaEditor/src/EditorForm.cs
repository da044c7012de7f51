/*
 * Declares the fields of EditorForm, the editor's main Windows Forms window, with no methods. The
 * fields hold a Library object and the path string it goes with, eleven byte fields named after
 * the kinds of entry the editor handles, one temporary effect and two action references, and a
 * grid of tiles plus coordinate arrays and two ArrayLists. Helper objects for hit zones, map
 * painting and creation, tile previews and images follow, then the menus, file and color dialogs,
 * tab pages and input controls. Because EditorForm is a partial class, the compiler merges this
 * declaration with every other partial declaration of the same name into one type. All these
 * fields are therefore state shared by every method of that type. Every reference field starts as
 * null and every byte field as 0 until something assigns it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace PoRoBaEditor
{
	/// <summary>
	/// generic - class
	/// </summary>
	public partial class EditorForm : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Public, so any object holding a reference to the form can read or replace the library.
		/// As a reference field it is null until assigned, so code that reads it before a library
		/// is created or loaded must allow for that.
		/// </summary>
		public Library library;
		
		/// <summary>
		/// A plain string that starts as null. An empty string and null are different values here,
		/// so any check for whether a path was ever set has to treat both cases.
		/// </summary>
		private string loadedLibraryPath;
		
		/// <summary>
		/// Eleven byte fields, one per kind of entry named in the field names. A byte holds 0 to
		/// 255. An explicit cast from a larger integer silently truncates in an unchecked context,
		/// so 300 would be stored as 44, and it throws OverflowException in a checked one. Each
		/// field starts at 0, which cannot be told apart from a stored 0.
		/// </summary>
		private byte changedTileType;
		private byte changedDecoLiving;
		private byte changedAction;
		private byte changedTempEffect;
		private byte changedCharakter;
		private byte changedMapEvent;
		private byte changedHeroAbility;
		private byte changedMap;
		private byte changedHero;
		private byte changedHeroItem;
		/// <summary>
		/// Last of the eleven byte fields; the same 0 to 255 range and the same zero start apply to
		/// it as to the ten above.
		/// </summary>
		private byte changedCampaign;

		/// <summary>
		/// These three fields have no access modifier, so they are private to EditorForm. They
		/// start as null, so nothing is assigned until code stores a TemporaryEffectSaver or
		/// ActionSaver in them. The two action fields are independent references and may point at
		/// the same object or at different ones.
		/// </summary>
		TemporaryEffectSaver currentlyAssignedTempEffect;
		ActionSaver currentlyAssignedAction1;
		ActionSaver currentlyAssignedAction2;
		
		/// <summary>
		/// A rectangular two-dimensional array: every row has the same length, GetLength(0) and
		/// GetLength(1) give its two sizes, and an index past either bound throws
		/// IndexOutOfRangeException. For example, an array made as new TileSaver[10, 8] accepts [9,
		/// 7] but not [10, 0]. Its elements start as null.
		/// </summary>
		public TileSaver[,] tiles;
		/// <summary>
		/// One-dimensional arrays keep the length they were created with. Adding a coordinate means
		/// allocating a larger array and copying into it, and replacing the array reference leaves
		/// any other holder of the old array looking at the old contents.
		/// </summary>
		public CoordinateSaver[] currentStartCoords;
		public CoordinateSaver[] currentWayPoints;
		/// <summary>
		/// The non-generic ArrayList stores every item as object. Each read needs a cast to the
		/// stored type, a wrong cast fails only at run time with InvalidCastException, and value
		/// types such as int or byte are boxed when added. Unlike the arrays above, ArrayList grows
		/// as items are added.
		/// </summary>
		ArrayList campaignCharakterStartLevels;
		ArrayList campaignCharakterRestPromotions;
		
		/// <summary>
		/// Helper objects of this program's own types; each is null until constructed.
		/// </summary>
		HitZoneSelector hitZoneSelector;
		MapPainter mapPainter;
		MapCreator mapCreator;
		/// <summary>
		/// The three TilePicShower fields share one type but are separate references, so each can
		/// hold its own instance with its own state.
		/// </summary>
		TilePicShower tileTypesPicShower;
		TilePicShower tileTypesTransitionPicShower;
		TilePicShower graphicObjectsPicShower;

		GAPIimageCreator imageCreator;

		//######################################################################
		//######################################################################
		//###################################################################### Windows desinger generated stuff
		private System.Windows.Forms.MenuItem menuFiles;
		/// <summary>
		/// MainMenu and MenuItem are the older Windows Forms menu classes. A MainMenu shows on the
		/// window once it is assigned to the form's Menu property, and a MenuItem reports clicks
		/// through its Click event.
		/// </summary>
		private System.Windows.Forms.MenuItem menuPointNewLibrary;
		private System.Windows.Forms.MenuItem menuPointAddLibrary;
		private System.Windows.Forms.MenuItem menuPointLoadLibrary;
		private System.Windows.Forms.MenuItem menuPointSaveLibrary;
		private System.Windows.Forms.MenuItem menuPointExit;
		private System.Windows.Forms.MenuItem menuInfos;
		private System.Windows.Forms.MenuItem menuPointHelp;
		private System.Windows.Forms.MenuItem menuPointAbout;
		/// <summary>
		/// The menu items above sit under a MainMenu; a MenuItem added to another item's MenuItems
		/// collection appears as its submenu entry.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// OpenFileDialog and SaveFileDialog report the user's choice through ShowDialog, which
		/// returns a DialogResult. FileName holds the chosen path when that result is
		/// DialogResult.OK.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog loadLibraryDialog;
		private System.Windows.Forms.SaveFileDialog saveLibraryDialog;
		/// <summary>
		/// ColorDialog returns the picked color through its Color property after ShowDialog reports
		/// DialogResult.OK.
		/// </summary>
		private System.Windows.Forms.ColorDialog tileTypeColorChooser;
		private System.Windows.Forms.OpenFileDialog picLoadDialog;
		/// <summary>
		/// An OpenFileDialog returns several paths through FileNames when its Multiselect property
		/// is true; with the default false, at most one file can be chosen.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog multiPicSelector;
		private System.Windows.Forms.MenuItem menuSaveLibrary;
		/// <summary>
		/// SaveFileDialog asks before replacing an existing file while OverwritePrompt is true,
		/// which is its default.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog exportFileSelector;
		private System.Windows.Forms.MenuItem saveLibMenuOK;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// A TabPage shows its child controls only while it is the selected page of the TabControl
		/// that holds it.
		/// </summary>
		private System.Windows.Forms.TabPage campaignTab;
		private System.Windows.Forms.Label labCamStartAbilitySlots;
		/// <summary>
		/// NumericUpDown exposes Value as a decimal, and the user's input is clamped between
		/// Minimum and Maximum, which default to 0 and 100. Setting Value in code outside that
		/// range throws ArgumentOutOfRangeException. An explicit cast of that decimal to byte
		/// throws OverflowException above 255, whatever the checked context.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numStartAbilitySlots;
		private System.Windows.Forms.Label labStartEnhancements;
		private System.Windows.Forms.NumericUpDown numCamStartEnhancements;
		private System.Windows.Forms.Label labCamStartPromotions;
		private System.Windows.Forms.NumericUpDown numCamStartPromotions;
		private System.Windows.Forms.Label labCamStartTalentPoints;
		private System.Windows.Forms.NumericUpDown numCamStartTalentPoints;
		private System.Windows.Forms.Button butCampaignDebriefing;
		private System.Windows.Forms.Button butCampaignBriefing;
		private System.Windows.Forms.TextBox campaignsDescription;
		/// <summary>
		/// A RichTextBox offers its content both as plain Text and as formatted Rtf. Reading Text
		/// drops the formatting, so storing Text and later restoring it loses fonts and colors.
		/// </summary>
		private System.Windows.Forms.RichTextBox campaignsDescriptor;
		private System.Windows.Forms.TextBox campaignsName;
		private System.Windows.Forms.Label labCampaignDescription;
		/// <summary>
		/// A ComboBox reports SelectedIndex -1 and SelectedItem null when nothing is chosen, so
		/// code reading the selection has to handle that case before indexing with it.
		/// </summary>
		private System.Windows.Forms.ComboBox campaignTeamSelector;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox campStartActionsGroup;
		private System.Windows.Forms.Label label10;
		/// <summary>
		/// ListBox items are objects and are displayed through their ToString result. SelectedIndex
		/// is -1 and SelectedItem null when no line is selected.
		/// </summary>
		private System.Windows.Forms.ListBox campaignsAvailableActions;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// After an item is removed from a ListBox, the indices of the items after it shift down by
		/// one. An index saved before the removal may then name a different entry or lie past the
		/// end.
		/// </summary>
		private System.Windows.Forms.ListBox campaignsAssignedStartActions;
		private System.Windows.Forms.Button butAddStartAction;
		private System.Windows.Forms.Button butCampaignsRemoveStartAction;
		private System.Windows.Forms.GroupBox campStartCharakters;
		private System.Windows.Forms.Label labCamPromotions;
		private System.Windows.Forms.NumericUpDown numCamPromotions;
		private System.Windows.Forms.Label labCamRelLevel;
		private System.Windows.Forms.NumericUpDown numCamRelativeLevel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListBox campaignsAvailableCharaks;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// The same index-shift rule applies here. After removing entry 2 of five, the former entry
		/// 3 becomes entry 2 and index 4 is no longer valid.
		/// </summary>
		private System.Windows.Forms.ListBox campaignsAssignedStartCharaks;
		private System.Windows.Forms.Button butCampaignsAddStartCharakter;
		private System.Windows.Forms.Button butCampaignsRemoveStartCharakter;
		private System.Windows.Forms.GroupBox campaignsHeroesGroupBox;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ListBox campaignsAvailableHeroes;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListBox campaignsAssignedHeroes;
		private System.Windows.Forms.Button butCampaignsAddHero;
		private System.Windows.Forms.Button butCampaignsRemoveHero;
		private System.Windows.Forms.GroupBox campaignsMapGropuBox;
		private System.Windows.Forms.ListBox campaignsAvailableMaps;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// A ListBox keeps its items in insertion order unless Sorted is true. While Sorted is
		/// true, items are placed alphabetically by their text, so inserting at a chosen index is
		/// not kept.
		/// </summary>
		private System.Windows.Forms.ListBox campaignsAssignedMaps;
		private System.Windows.Forms.Button butCampaignsAddMap;
		/// <summary>
		/// Buttons raise Click when pressed; a button whose Enabled is false raises no Click.
		/// </summary>
		private System.Windows.Forms.Button butCampaignsMoveMapUp;
		private System.Windows.Forms.Button butCampaignsMoveMapDown;
		private System.Windows.Forms.Button butCampaignsRemoveMap;
		private System.Windows.Forms.Button butExportCampaign;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labCampaignName;
		private System.Windows.Forms.Button butAddAsNewCampaign;
		private System.Windows.Forms.Button butModifyCampaign;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button butDeleteCampaign;
		private System.Windows.Forms.ListBox campaignsListBox;
		private System.Windows.Forms.TabPage skinTab;
		/// <summary>
		/// These skin fields are Labels rather than PictureBoxes. A Label can still show a picture
		/// through its Image property, aligned by ImageAlign, next to or instead of text.
		/// </summary>
		private System.Windows.Forms.Label skinBigFont;
		private System.Windows.Forms.Label labSkinBigFont;
		private System.Windows.Forms.Label skinMiniButtonPressed;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button btnSkinTextColor;
		private System.Windows.Forms.Label skinSelectionCursor;
		private System.Windows.Forms.Label skinActiveCharCursor;
		private System.Windows.Forms.Label labSkinActiveCharCursor;
		private System.Windows.Forms.Label labSkinSelectionCursor;
		private System.Windows.Forms.Label labSkinCursor;
		private System.Windows.Forms.Label skinGlowPath;
		private System.Windows.Forms.Label skinGlowHitZone;
		private System.Windows.Forms.Label skinGlowPossibleTarget;
		private System.Windows.Forms.Label skinGlowBoth;
		private System.Windows.Forms.Label skinGlowAct2;
		private System.Windows.Forms.Label skinGlowAct1;
		private System.Windows.Forms.Label skinGlowMove;
		private System.Windows.Forms.Label skinEndTurnPressed;
		private System.Windows.Forms.Label skinAct2Pressed;
		private System.Windows.Forms.Label skinAct1Pressed;
		private System.Windows.Forms.Label skinMovePressed;
		private System.Windows.Forms.Label skinMediumFont;
		private System.Windows.Forms.Label labSkinMediumFont;
		private System.Windows.Forms.Label skinSmallFont;
		private System.Windows.Forms.Label labSkinSmallFont;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labSkinGlows;
		private System.Windows.Forms.Label labSkinPressed;
		private System.Windows.Forms.Label labSkinHitZone;
		private System.Windows.Forms.Button btnExportSkin;
		/// <summary>
		/// A Panel only groups and positions its child controls. With AutoScroll set, it adds
		/// scroll bars when its children extend past its bounds.
		/// </summary>
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Label skinMenu;
		private System.Windows.Forms.Label skinMiniButton6;
		private System.Windows.Forms.Label skinMiniButton5;
		private System.Windows.Forms.Label skinMiniButton4;
		private System.Windows.Forms.Label skinMiniButton3;
		private System.Windows.Forms.Label skinMiniButton2;
		private System.Windows.Forms.Label skinMiniButton1;
		private System.Windows.Forms.Label skinSnook;
		private System.Windows.Forms.Label skinEndTurn;
		private System.Windows.Forms.Label skinAct2;
		private System.Windows.Forms.Label skinAct1;
		private System.Windows.Forms.Label skinMove;
		/// <summary>
		/// A PictureBox with the default SizeMode of Normal draws its image from the top-left
		/// corner and clips whatever does not fit.
		/// </summary>
		private System.Windows.Forms.PictureBox skinMapDummy;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.Label skinBackGround;
		private System.Windows.Forms.TabPage heroTab;
		private System.Windows.Forms.Label labHeroTalentPower;
		private System.Windows.Forms.Label labHeroTalentConcentration;
		private System.Windows.Forms.Label labHeroTalentDexterity;
		private System.Windows.Forms.Label labHeroTalentRobustness;
		private System.Windows.Forms.Label labHeroMaximumTalentlevels;
		/// <summary>
		/// TrackBar.Value is an int between Minimum and Maximum, which default to 0 and 10. Setting
		/// Value outside that range throws ArgumentOutOfRangeException. The value labels declared
		/// near the trackbars are separate controls and do not change when a slider moves unless
		/// code sets their text.
		/// </summary>
		private System.Windows.Forms.TrackBar heroTalentsPower;
		private System.Windows.Forms.TrackBar heroTalentsConcentration;
		private System.Windows.Forms.TrackBar heroTalentsDexterity;
		private System.Windows.Forms.TrackBar heroTalentsRobustness;
		/// <summary>
		/// Like the other NumericUpDown fields, this gives its count as a decimal, which needs an
		/// explicit cast to be stored in an integer field.
		/// </summary>
		private System.Windows.Forms.NumericUpDown heroMaxAbilitieCount;
		private System.Windows.Forms.Label labHeroMaxAbilitiesCount;
		private System.Windows.Forms.Label labHeroDetail;
		private System.Windows.Forms.Label heroDetailImage;
		private System.Windows.Forms.Button butHeroRemoveItem;
		private System.Windows.Forms.Button butHeroAddItem;
		private System.Windows.Forms.Button butHeroRemoveAbility;
		private System.Windows.Forms.Button butHeroAddAbility;
		private System.Windows.Forms.Label labHeroStartItems;
		private System.Windows.Forms.Label labHeroStartAbs;
		private System.Windows.Forms.ListBox heroAssignedItems;
		private System.Windows.Forms.ListBox heroAssignedAbilities;
		private System.Windows.Forms.Label labHeroAvItems;
		private System.Windows.Forms.Label labHeroAvailAbi;
		private System.Windows.Forms.ListBox heroAvailableItems;
		private System.Windows.Forms.ListBox heroAvailableAbilities;
		private System.Windows.Forms.GroupBox heroItemsGroup;
		private System.Windows.Forms.Label labHeroItemImage;
		private System.Windows.Forms.Label heroItemImage;
		private System.Windows.Forms.Label labHeroItemPercentageNote;
		private System.Windows.Forms.Button butHeroItemRemoveVirtue;
		private System.Windows.Forms.Button butAddVirtue;
		private System.Windows.Forms.Label labHeroItemEnhancements;
		private System.Windows.Forms.Label labHeroItemAmount;
		private System.Windows.Forms.Label labHeroItemEffectType;
		/// <summary>
		/// A ComboBox with the default DropDownStyle of DropDown lets the user type text that is
		/// not in its list. SelectedIndex can then be -1 while Text is not empty; DropDownList
		/// style prevents that.
		/// </summary>
		private System.Windows.Forms.ComboBox heroItemEnhanceTimes;
		/// <summary>
		/// A TextBox holds only a string and does not restrict input to digits. int.Parse throws
		/// FormatException on empty or non-numeric text, while int.TryParse returns false instead.
		/// </summary>
		private System.Windows.Forms.TextBox heroItemAmount;
		private System.Windows.Forms.ComboBox heroItemVirtueType;
		private System.Windows.Forms.Button butHeroItemAdd;
		private System.Windows.Forms.Button butHeroItemModify;
		/// <summary>
		/// A ListBox shows the ToString result of each item, so two different objects with the same
		/// text look identical in the list.
		/// </summary>
		private System.Windows.Forms.ListBox heroItemVirtues;
		private System.Windows.Forms.Label labHeroItemDescription;
		private System.Windows.Forms.TextBox heroItemDescription;
		private System.Windows.Forms.Label labHeroItemsName;
		private System.Windows.Forms.TextBox heroItemName;
		private System.Windows.Forms.Label labHeroItemType;
		private System.Windows.Forms.ComboBox heroItemType;
		private System.Windows.Forms.Button butDeleteHeroItem;
		private System.Windows.Forms.ListBox heroItemsListBox;
		private System.Windows.Forms.Label heroBaseCharakter;
		private System.Windows.Forms.Label labHeroBasedOnThisCharakter;
		private System.Windows.Forms.RichTextBox heroDescriptor;
		private System.Windows.Forms.TextBox heroDescription;
		private System.Windows.Forms.TextBox heroName;
		private System.Windows.Forms.Button butHeroBaseOnSelectedCharakter;
		private System.Windows.Forms.Label labHeroBaseCharakter;
		private System.Windows.Forms.ListBox heroBaseCharakters;
		private System.Windows.Forms.Label labHeroDescription;
		private System.Windows.Forms.Label labHeroName;
		private System.Windows.Forms.Button butAddAsNewHero;
		private System.Windows.Forms.Button butModifyHero;
		private System.Windows.Forms.Button butDeleteHero;
		private System.Windows.Forms.ListBox heroesListBox;
		private System.Windows.Forms.TabPage mapTab;
		private System.Windows.Forms.Button butMapTest;
		private System.Windows.Forms.ComboBox mapTempEffectType;
		private System.Windows.Forms.Button butMapSetTempEffect;
		/// <summary>
		/// Unlike the other controls here, this RichTextBox is public, so code outside EditorForm
		/// holding the form can read or change its content.
		/// </summary>
		public System.Windows.Forms.RichTextBox mapsRewardDescriptor;
		/// <summary>
		/// The tile counts are TextBoxes rather than NumericUpDowns, so the controls themselves do
		/// not hold the entries to a number range. Text such as "12a" or an empty box fails
		/// int.Parse with FormatException.
		/// </summary>
		private System.Windows.Forms.TextBox mapsHTilesCount;
		private System.Windows.Forms.TextBox mapsVTilesCount;
		private System.Windows.Forms.TextBox mapName;
		/// <summary>
		/// Four NumericUpDown controls whose names end in team numbers 4 down to 1. Each clamps to
		/// its own Minimum and Maximum, and nothing in the controls links the four values to one
		/// another.
		/// </summary>
		private System.Windows.Forms.NumericUpDown mapsTeam4OptCharsCount;
		private System.Windows.Forms.NumericUpDown mapsTeam3OptCharsCount;
		private System.Windows.Forms.NumericUpDown mapsTeam2OptCharsCount;
		private System.Windows.Forms.NumericUpDown mapsTeam1OptCharsCount;
		private System.Windows.Forms.Button butMapDebriefing;
		private System.Windows.Forms.Button butMapBriefing;
		private System.Windows.Forms.Button mapsSetRewardToObjective;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ListBox mapsObjectivesTeam4;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.ListBox mapsObjectivesTeam3;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ListBox mapsObjectivesTeam2;
		private System.Windows.Forms.Label label27;
		/// <summary>
		/// Four ListBoxes with team numbers in their names; each keeps its own Items and selection,
		/// so choosing a line in one does not clear the others.
		/// </summary>
		private System.Windows.Forms.ListBox mapsObjectivesTeam1;
		private System.Windows.Forms.Label labMapsTeam4OptCharaksCount;
		private System.Windows.Forms.Label labMapsTeam3OptCharaksCount;
		private System.Windows.Forms.Label labMapsTeam2OptCharaksCount;
		private System.Windows.Forms.Label labMapsTeam1OptCharaksCount;
		private System.Windows.Forms.Label labMapsMaxCountOptCharaks;
		private System.Windows.Forms.Button butMapSetUp;
		/// <summary>
		/// A CheckBox gives its state as the bool Checked. With ThreeState set it also has an
		/// Indeterminate CheckState, which Checked reports as true.
		/// </summary>
		private System.Windows.Forms.CheckBox mapsFogOfWar;
		private System.Windows.Forms.Button butMapAddAsNew;
		private System.Windows.Forms.Button butMapModify;
		private System.Windows.Forms.Label labMapsHTilesCount;
		private System.Windows.Forms.Label labMapsVTilesCount;
		private System.Windows.Forms.Label labMapDebriefing;
		private System.Windows.Forms.Label labMapBriefing;
		private System.Windows.Forms.Label labMapName;
		private System.Windows.Forms.Button butDeleteMap;
		private System.Windows.Forms.ListBox mapsListBox;
		private System.Windows.Forms.TabPage tilesTab;
		private System.Windows.Forms.GroupBox heroAbilityGroup;
		private System.Windows.Forms.Button butHeroAbilitySetImage;
		private System.Windows.Forms.Label heroAbilityImageShow;
		private System.Windows.Forms.Button butHeroAbilityAdd;
		private System.Windows.Forms.Button butHeroAbilityModify;
		/// <summary>
		/// RadioButtons with the default AutoCheck of true uncheck the other radio buttons that
		/// share the same parent container. Buttons placed in different containers do not affect
		/// each other, so two groups can each have one checked.
		/// </summary>
		private System.Windows.Forms.RadioButton heroAbilityAction;
		private System.Windows.Forms.RadioButton heroAbilitySummon;
		private System.Windows.Forms.RadioButton heroAbilityFarSee;
		private System.Windows.Forms.NumericUpDown heroAbilityRange;
		private System.Windows.Forms.Label labHeroAbilityRange;
		/// <summary>
		/// A GroupBox frames and groups its child controls; setting its Enabled to false disables
		/// every control inside it.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label labHeroAbilityCharsCount;
		private System.Windows.Forms.NumericUpDown heroAbilityCharsCount;
		private System.Windows.Forms.GroupBox heroAbilityVisionGroup;
		private System.Windows.Forms.CheckBox heroAbilitySeeThru;
		private System.Windows.Forms.NumericUpDown heroAbilityRecoveryTurns;
		private System.Windows.Forms.Label labHeroAbilityRecoveryTurns;
		private System.Windows.Forms.NumericUpDown heroAbilityDuration;
		private System.Windows.Forms.Label labHeroAbilityDuration;
		private System.Windows.Forms.TextBox heroAbilityDescription;
		private System.Windows.Forms.Label labbHeroAbilityDescription;
		private System.Windows.Forms.Label labHeroAbilityName;
		private System.Windows.Forms.TextBox heroAbilityName;
		private System.Windows.Forms.Button butHeroAbilityDelete;
		private System.Windows.Forms.ListBox heroAbilityListBox;
		private System.Windows.Forms.GroupBox heroAbilityCharakterAction;
		private System.Windows.Forms.Button butHeroAbilityTakeThisCharakter;
		private System.Windows.Forms.Label heroAbilitySelectedCharakter;
		private System.Windows.Forms.ListBox heroAbilityAvailableChars;
		private System.Windows.Forms.GroupBox heroAbilityActionGroup;
		private System.Windows.Forms.Button butHeroAbilityTakeThisAction;
		private System.Windows.Forms.Label heroAbilitySelectedAction;
		private System.Windows.Forms.ListBox heroAbilityAvailableActions;
		private System.Windows.Forms.GroupBox mapEventsGroup;
		/// <summary>
		/// NumericUpDown ranges default to 0 through 100 with no decimal places. A range, tick or
		/// level entry beyond 100 needs Maximum raised, otherwise typed input is clamped to 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown mapEventRange;
		private System.Windows.Forms.Label labMapEventsRange;
		private System.Windows.Forms.NumericUpDown mapEventPauseTicks;
		private System.Windows.Forms.Button butMapEventImage;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labMapEventRelativeLevel;
		/// <summary>
		/// Minimum also defaults to 0, so a level relative to another can only be entered as a
		/// negative number once Minimum is set below 0.
		/// </summary>
		private System.Windows.Forms.NumericUpDown mapEventRelativeLevel;
		private System.Windows.Forms.Label labMapEventWhatToDo;
		private System.Windows.Forms.RadioButton mapEventCharakter;
		private System.Windows.Forms.RadioButton mapEventAction;
		private System.Windows.Forms.CheckBox mapEventRandom;
		private System.Windows.Forms.Label labMapEventsPauseRounds;
		private System.Windows.Forms.GroupBox mapEventActionSelectGroup;
		private System.Windows.Forms.Button butMapEventTakeThisAction;
		private System.Windows.Forms.Label mapEventSelectedAction;
		private System.Windows.Forms.ListBox mapEventAvailableActions;
		private System.Windows.Forms.GroupBox mapEventCharakterSelectGroup;
		private System.Windows.Forms.ComboBox mapEventCreateForTeam;
		private System.Windows.Forms.Label labMapEventCreateForTeam;
		private System.Windows.Forms.Button butMapEventTakeThisCharakter;
		private System.Windows.Forms.Label mapEventSelectedCharakter;
		private System.Windows.Forms.ListBox mapEventAvailableCharakters;
		private System.Windows.Forms.RichTextBox mapEventDescriptor;
		private System.Windows.Forms.GroupBox showAreaEventsGroup;
		private System.Windows.Forms.CheckBox mapEventThruVision;
		private System.Windows.Forms.CheckBox mapEventKeepSeen;
		private System.Windows.Forms.GroupBox stepEventsGroup;
		private System.Windows.Forms.CheckBox mapEventOnceOnly;
		private System.Windows.Forms.Label labMapEventSelectType;
		private System.Windows.Forms.GroupBox periodicEventsGroup;
		/// <summary>
		/// The start and end values are separate controls. Nothing in NumericUpDown keeps the end
		/// at or above the start, so a pair such as start 5 and end 3 can be entered.
		/// </summary>
		private System.Windows.Forms.NumericUpDown mapEventEndTime;
		private System.Windows.Forms.NumericUpDown mapEventStartTime;
		private System.Windows.Forms.Label labMapEventsEndTime;
		private System.Windows.Forms.Label labMapEventsStartTime;
		/// <summary>
		/// These three radio buttons follow the same AutoCheck rule: if they share a parent,
		/// checking one clears the other two.
		/// </summary>
		private System.Windows.Forms.RadioButton mapEventPeriod;
		private System.Windows.Forms.RadioButton mapEventStep;
		private System.Windows.Forms.RadioButton mapEventShowArea;
		private System.Windows.Forms.Label labMapEventsImage;
		private System.Windows.Forms.Label mapEventShow;
		private System.Windows.Forms.CheckBox mapEventHidden;
		private System.Windows.Forms.TextBox mapEventDescription;
		private System.Windows.Forms.Label labelMapEventsDescription;
		private System.Windows.Forms.Label labelMapEventName;
		private System.Windows.Forms.TextBox mapEventName;
		private System.Windows.Forms.Button butAddNewMapEvent;
		private System.Windows.Forms.Button butModifyMapEvent;
		private System.Windows.Forms.Button butMenuEventDelete;
		private System.Windows.Forms.ListBox mapEventsListbox;
		private System.Windows.Forms.TabPage actionsTab;
		private System.Windows.Forms.Button butSetTeStatToAction;
		private System.Windows.Forms.GroupBox tempEffexGroup;
		/// <summary>
		/// These change amounts are NumericUpDowns with a default Minimum of 0. A negative change,
		/// such as losing 5 points each round, can only be entered once Minimum is set below zero.
		/// </summary>
		private System.Windows.Forms.NumericUpDown teRoundlySpChange;
		private System.Windows.Forms.NumericUpDown teRoundlyHpChange;
		private System.Windows.Forms.Label labTeRoundlySpChange;
		private System.Windows.Forms.Label labTeRoundlyHpChange;
		private System.Windows.Forms.NumericUpDown teStatSpRegChange;
		private System.Windows.Forms.NumericUpDown teStatHpRegChange;
		private System.Windows.Forms.NumericUpDown teStatSeeRangeChange;
		private System.Windows.Forms.NumericUpDown teStatSpeedChange;
		private System.Windows.Forms.NumericUpDown teStatMaxSpChange;
		private System.Windows.Forms.NumericUpDown teStatMaxApChange;
		private System.Windows.Forms.NumericUpDown teStatMaxHpChange;
		private System.Windows.Forms.NumericUpDown teStatEpChange;
		private System.Windows.Forms.NumericUpDown teStatArmorChange;
		/// <summary>
		/// Duration is also a decimal-valued NumericUpDown; a cast to byte or int is needed to
		/// store it, and a cast to byte throws OverflowException above 255.
		/// </summary>
		private System.Windows.Forms.NumericUpDown teStatDuration;
		private System.Windows.Forms.Label labTeStatSeeRangeChange;
		private System.Windows.Forms.Label labTeStatSpeedChange;
		private System.Windows.Forms.Label labTeStatSpRegChange;
		private System.Windows.Forms.Label labTeStatHpRegChange;
		private System.Windows.Forms.Label labTeStatMaxApChange;
		private System.Windows.Forms.Label labTeStatMaxSpChange;
		private System.Windows.Forms.Label labTeStatMaxHpChange;
		private System.Windows.Forms.CheckBox teStatChangesTeam;
		private System.Windows.Forms.TextBox teStatName;
		private System.Windows.Forms.Button butTeStatAddAsNew;
		private System.Windows.Forms.Button butTeStatModify;
		private System.Windows.Forms.Button butTeStatDelete;
		private System.Windows.Forms.TextBox teStatDescription;
		private System.Windows.Forms.Label labTeStatName;
		private System.Windows.Forms.Label labTeStatEpChange;
		private System.Windows.Forms.Label labTeStatDuration;
		private System.Windows.Forms.Label labTeStatArmorChange;
		private System.Windows.Forms.Label labTeStatDescription;
		/// <summary>
		/// This ListBox follows the same rules: SelectedIndex -1 means no selection, and removals
		/// shift later indices.
		/// </summary>
		private System.Windows.Forms.ListBox teStatListBox;
		private System.Windows.Forms.GroupBox actionsGroup;
		private System.Windows.Forms.Button butActionModify;
		private System.Windows.Forms.Button butActionAddAsNew;
		private System.Windows.Forms.Button butDeleteAction;
		private System.Windows.Forms.GroupBox actionsTeGroup;
		private System.Windows.Forms.CheckBox actionsHasTempEffect;
		private System.Windows.Forms.Label labActionChosenTempEffect;
		private System.Windows.Forms.Label labActionsTeType;
		private System.Windows.Forms.ComboBox actionsTeType;
		private System.Windows.Forms.GroupBox actionsHealingGroup;
		private System.Windows.Forms.CheckBox actionsRemoveTempEffex;
		/// <summary>
		/// Minimum and maximum healing are separate controls, and neither enforces that the minimum
		/// stays at or below the maximum. A pair such as 8 and 4 can be entered as it stands.
		/// </summary>
		private System.Windows.Forms.NumericUpDown actionsSpHealMin;
		private System.Windows.Forms.NumericUpDown actionsSpHealMax;
		private System.Windows.Forms.NumericUpDown actionsHpHealMin;
		private System.Windows.Forms.NumericUpDown actionsHpHealMax;
		private System.Windows.Forms.Label labActionHealingSP;
		private System.Windows.Forms.Label labActionHealingHP;
		private System.Windows.Forms.CheckBox actionsHeals;
		private System.Windows.Forms.Label labActionsMaxSpHealing;
		private System.Windows.Forms.Label labActionsMinSpHealing;
		private System.Windows.Forms.Label labActionsMaxHpHealing;
		private System.Windows.Forms.Label labActionsMinHpHealing;
		private System.Windows.Forms.GroupBox actionsAttackGroup;
		/// <summary>
		/// The same holds for each min/max damage pair: the two NumericUpDowns are independent, so
		/// a random roll between them must not assume they are ordered.
		/// </summary>
		private System.Windows.Forms.NumericUpDown actionsMinDamageMagic;
		private System.Windows.Forms.NumericUpDown actionsMaxDamageMagic;
		private System.Windows.Forms.NumericUpDown actionsMinDamageElemental;
		private System.Windows.Forms.NumericUpDown actionsMaxDamageElemental;
		private System.Windows.Forms.NumericUpDown actionsMinDamageSharp;
		private System.Windows.Forms.NumericUpDown actionsMaxDamageSharp;
		private System.Windows.Forms.NumericUpDown actionsMinDamageBlunt;
		private System.Windows.Forms.NumericUpDown actionsMaxDamageBlunt;
		private System.Windows.Forms.Label labActionsHpMagic;
		private System.Windows.Forms.Label labActions_ma;
		private System.Windows.Forms.Label labActionsDamageMagic;
		private System.Windows.Forms.Label labActionsHpEl;
		private System.Windows.Forms.Label labActions_el;
		private System.Windows.Forms.Label labActionsDamageElemental;
		private System.Windows.Forms.Label labActionsHpsharp;
		private System.Windows.Forms.Label labActions_sharp;
		private System.Windows.Forms.Label labActionsDamageSharp;
		private System.Windows.Forms.Label labActionsHpblunt;
		private System.Windows.Forms.Label labActions_blunt;
		private System.Windows.Forms.Label labActionsDamageBlunt;
		private System.Windows.Forms.CheckBox actionsAttacks;
		private System.Windows.Forms.GroupBox actionsGeneralStatsGroup;
		private System.Windows.Forms.NumericUpDown actionsAttackPoints;
		private System.Windows.Forms.NumericUpDown actionsSpCost;
		private System.Windows.Forms.NumericUpDown actionsApCost;
		private System.Windows.Forms.NumericUpDown actionsRange;
		private System.Windows.Forms.GroupBox actionsGraphicEffexGroup;
		private System.Windows.Forms.Button butActionProjectile;
		private System.Windows.Forms.Button butActionTargetEffect;
		private System.Windows.Forms.Button butActionInitEffect;
		private System.Windows.Forms.Label labActionProjectile;
		private System.Windows.Forms.Label actionsProjectileShow;
		private System.Windows.Forms.CheckBox actionsGEonNonAffected;
		private System.Windows.Forms.CheckBox actionsGEonNonTarget;
		private System.Windows.Forms.Label actionsGETargetShow;
		private System.Windows.Forms.Label actionsGEInitiatorShow;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label labActionsPercentage;
		private System.Windows.Forms.Label labActionsCriticalHitValue;
		private System.Windows.Forms.Label labActionsCriticalHitPossibility;
		/// <summary>
		/// TrackBar.Value is an int, so a percentage slider with Maximum 100 yields whole numbers 0
		/// to 100 and no fractions. Its tick marks come from TickFrequency and do not limit which
		/// values can be chosen.
		/// </summary>
		private System.Windows.Forms.TrackBar actionsCriticalHitPossibility;
		private System.Windows.Forms.Label labSelectHitZone;
		private System.Windows.Forms.TextBox actionsDescription;
		private System.Windows.Forms.CheckBox actionsHitsEnemies;
		private System.Windows.Forms.Label labActionsName;
		private System.Windows.Forms.TextBox actionsName;
		private System.Windows.Forms.Label labActionsAttackPoints;
		private System.Windows.Forms.Label labActionsSpCost;
		private System.Windows.Forms.Label labActionsApCost;
		private System.Windows.Forms.Label labActionsRange;
		private System.Windows.Forms.CheckBox actionsShootsThroughLandscape;
		private System.Windows.Forms.CheckBox actionsHitsTeamMates;
		private System.Windows.Forms.CheckBox actionsShootsThroughCharakters;
		private System.Windows.Forms.Label labActionsDescription;
		/// <summary>
		/// The actions ListBox shows each item's ToString text; the selection reads as
		/// SelectedIndex -1 or SelectedItem null when empty.
		/// </summary>
		private System.Windows.Forms.ListBox actionsListBox;
		private System.Windows.Forms.TabPage charaktersTab;
		private System.Windows.Forms.GroupBox charakterGroup;
		private System.Windows.Forms.CheckBox charakterSeeThrough;
		/// <summary>
		/// Character stats are NumericUpDown decimals with default bounds 0 to 100, so a stat above
		/// 100 needs a larger Maximum or the entry is clamped.
		/// </summary>
		private System.Windows.Forms.NumericUpDown charakterBasicArmor;
		private System.Windows.Forms.NumericUpDown charakterEP;
		private System.Windows.Forms.NumericUpDown charakterMaxSP;
		private System.Windows.Forms.NumericUpDown charakterMaxAP;
		private System.Windows.Forms.NumericUpDown charakterMaxHP;
		private System.Windows.Forms.NumericUpDown charakterSeeRange;
		private System.Windows.Forms.NumericUpDown charakterSpeed;
		private System.Windows.Forms.GroupBox charVisualGroup;
		private System.Windows.Forms.Label labCharakterGetHurtPix;
		/// <summary>
		/// The direction images are Labels showing pictures through Image, one control per
		/// direction, and each must be set separately.
		/// </summary>
		private System.Windows.Forms.Label charakterGotHurtPicDown;
		private System.Windows.Forms.Label charakterGotHurtPicLeft;
		private System.Windows.Forms.Label charakterGotHurtPicUp;
		private System.Windows.Forms.Label charakterGotHurtPicRight;
		private System.Windows.Forms.Label labCharakterMovePix;
		private System.Windows.Forms.Label charakterMovePicDown;
		private System.Windows.Forms.Label charakterMovePicLeft;
		private System.Windows.Forms.Label charakterMovePicUp;
		private System.Windows.Forms.Label charakterMovePicRight;
		private System.Windows.Forms.Label labCharakterDetailPic;
		private System.Windows.Forms.Label labDirectionPix;
		private System.Windows.Forms.Label charakterDetailPic;
		private System.Windows.Forms.Label charakterStandPicDown;
		private System.Windows.Forms.Label charakterStandPicLeft;
		private System.Windows.Forms.Label charakterStandPicUp;
		private System.Windows.Forms.Label charakterStandPicRight;
		private System.Windows.Forms.GroupBox charPersonalityGroup;
		private System.Windows.Forms.RichTextBox labCharakterActionDetail;
		private System.Windows.Forms.Label labCharacterSpRegValue;
		private System.Windows.Forms.Label labCharacterHpRegValue;
		private System.Windows.Forms.Button butCharakterSetAsAction2;
		private System.Windows.Forms.Button butCharakterSetAsAction1;
		private System.Windows.Forms.Label labCharakterAvailableActions;
		private System.Windows.Forms.ListBox charakterActionSelectionListBox;
		private System.Windows.Forms.Label labCharakterAction2;
		private System.Windows.Forms.Label labCharakterAction1;
		private System.Windows.Forms.Button butCharakterAddAsNew;
		private System.Windows.Forms.Button butCharakterModify;
		private System.Windows.Forms.Button butCharakterDeleteSelected;
		private System.Windows.Forms.Label labCharakterSpRegRate;
		private System.Windows.Forms.Label labCharakterHpRegRate;
		/// <summary>
		/// The regeneration sliders give int values within their own Minimum and Maximum; their
		/// value labels are separate controls whose text does not follow the slider by itself.
		/// </summary>
		private System.Windows.Forms.TrackBar charakterSpRegRate;
		private System.Windows.Forms.TrackBar charakterHpRegRate;
		private System.Windows.Forms.Label labATMmagicValue;
		private System.Windows.Forms.Label labATMelementalValue;
		private System.Windows.Forms.Label labATMsharpValue;
		private System.Windows.Forms.Label labATMbluntValue;
		private System.Windows.Forms.Label labATMmagic;
		private System.Windows.Forms.Label labATMelemental;
		private System.Windows.Forms.Label labATMsharp;
		private System.Windows.Forms.Label labATMblunt;
		/// <summary>
		/// Four TrackBars with a shared ATM prefix, each independent; each Value stays within its
		/// own bounds, which default to 0 and 10.
		/// </summary>
		private System.Windows.Forms.TrackBar charakterATMmagic;
		private System.Windows.Forms.TrackBar charakterATMelemental;
		private System.Windows.Forms.TrackBar charakterATMsharp;
		private System.Windows.Forms.TrackBar charakterATMblunt;
		private System.Windows.Forms.Label labCharakterAttackModifiers;
		private System.Windows.Forms.Label labCharakterBasicArmor;
		private System.Windows.Forms.Label labCharakterEP;
		private System.Windows.Forms.Label labCharakterMaxAP;
		private System.Windows.Forms.Label labCharakterMaxSP;
		private System.Windows.Forms.Label labCharakterMaxHP;
		private System.Windows.Forms.Label labCharakterSeeRange;
		private System.Windows.Forms.Label labCharakterSpeed;
		private System.Windows.Forms.Label labCharakterName;
		private System.Windows.Forms.TextBox charakterName;
		private System.Windows.Forms.ListBox charaktersListBox;
		private System.Windows.Forms.TabPage graphicObjectsTab;
		private System.Windows.Forms.GroupBox tileTypeGroup;
		private System.Windows.Forms.NumericUpDown tileEffectModifier;
		private System.Windows.Forms.NumericUpDown tileTypeAttackModifier;
		private System.Windows.Forms.NumericUpDown tileTypeTrespassCost;
		private System.Windows.Forms.Button butChangeTileTypeColor;
		private System.Windows.Forms.Label labTileTypeColor;
		private System.Windows.Forms.Button butTileTypeDelete;
		private System.Windows.Forms.Button butTileTypeAddAsNew;
		private System.Windows.Forms.Button butTileTypeModify;
		private System.Windows.Forms.Label labTileTypeEffectModifier;
		private System.Windows.Forms.Label labTileTypeAttackModifier;
		private System.Windows.Forms.Label labTileTypeTrespassCost;
		private System.Windows.Forms.Label labTileTypeName;
		private System.Windows.Forms.TextBox tileTypeName;
		/// <summary>
		/// Removing a line from this ListBox shifts the indices of later lines, the same as in
		/// every other ListBox here.
		/// </summary>
		private System.Windows.Forms.ListBox tileTypeListbox;
		private System.Windows.Forms.GroupBox BoundTilePixGroup;
		private System.Windows.Forms.GroupBox decoLivingsGroup;
		private System.Windows.Forms.Button butDecoMoveLeft;
		private System.Windows.Forms.Button butDecoMoveDown;
		private System.Windows.Forms.Button butDecoMoveRight;
		private System.Windows.Forms.Button butDecoMoveUp;
		private System.Windows.Forms.Label labDecoLivingMove;
		private System.Windows.Forms.Label labDecoMoveShowDown;
		private System.Windows.Forms.Label labDecoMoveShowLeft;
		private System.Windows.Forms.Label labDecoMoveShowUp;
		private System.Windows.Forms.Label labDecoMoveShowRight;
		private System.Windows.Forms.Label labDecoLivingName;
		private System.Windows.Forms.TextBox decoLivingName;
		private System.Windows.Forms.Button butDecoStandLeft;
		private System.Windows.Forms.Button butDecoStandDown;
		private System.Windows.Forms.Button butDecoStandRight;
		private System.Windows.Forms.Button butDecoStandUp;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label labDecoStandShowDown;
		private System.Windows.Forms.Label labDecoStandShowLeft;
		private System.Windows.Forms.Label labDecoStandShowUp;
		private System.Windows.Forms.Label labDecoStandShowRight;
		private System.Windows.Forms.Button butDecoLivingAdd;
		private System.Windows.Forms.Button butDecoLivingModify;
		private System.Windows.Forms.Button butDeleteDecoLiving;
		private System.Windows.Forms.ListBox decoLivingListBox;
		private System.Windows.Forms.GroupBox graphicObjectGroup;
		/// <summary>
		/// A TabControl lists its pages in TabPages order, and SelectedIndex gives the position of
		/// the shown page. Changing page order therefore changes which index each page has.
		/// </summary>
		private System.Windows.Forms.TabControl registers;
		private System.Windows.Forms.GroupBox mapRules;
		/// <summary>
		/// The map rule sliders are TrackBars with int values. The label fields paired with them by
		/// name show text that changes only when code assigns it.
		/// </summary>
		private System.Windows.Forms.TrackBar mapBackstabFactor;
		private System.Windows.Forms.Label labMapBackstab;
		private System.Windows.Forms.Label labMapBackstabValue;
		private System.Windows.Forms.Label labMapSideattack;
		private System.Windows.Forms.Label labMapSideattackValue;
		private System.Windows.Forms.TrackBar mapSideattackFactor;
		private System.Windows.Forms.Label labMapCritArmor;
		private System.Windows.Forms.Label labMapCritArmorValue;
		private System.Windows.Forms.TrackBar critHitArmor;
		private System.Windows.Forms.Label labMapCritDamage;
		private System.Windows.Forms.Label labmapCritHitDamageValue;
		private System.Windows.Forms.TrackBar mapCritDamageFactor;
		private System.Windows.Forms.GroupBox camCharLeveling;
		private System.Windows.Forms.Label labCamGeneral;
		private System.Windows.Forms.Label camGeneralLevelValue;
		/// <summary>
		/// An HScrollBar cannot be dragged all the way to Maximum. The highest value reachable by
		/// the user is Maximum minus LargeChange plus 1, so with Maximum 100 and the default
		/// LargeChange of 10, the user can reach only 91.
		/// </summary>
		private System.Windows.Forms.HScrollBar camGeneralLevel;
		private System.Windows.Forms.Label labCamGainPerLevel;
		private System.Windows.Forms.Label labCamSeeRange;
		private System.Windows.Forms.Label camSeeRangeValue;
		private System.Windows.Forms.HScrollBar camSeeRange;
		private System.Windows.Forms.Label labCamSp;
		private System.Windows.Forms.Label camSpValue;
		private System.Windows.Forms.HScrollBar camSpLevel;
		private System.Windows.Forms.Label labCamAp;
		private System.Windows.Forms.Label camApLevelValue;
		private System.Windows.Forms.HScrollBar camApLevel;
		private System.Windows.Forms.GroupBox camHeroLeveling;
		private System.Windows.Forms.Label labCamGainPerTalentPoint;
		private System.Windows.Forms.Label labCamHerItemEnhancement;
		private System.Windows.Forms.Label camHerItemEnhancementValue;
		/// <summary>
		/// The same HScrollBar limit applies to these hero levelling bars: to let the user reach a
		/// top value of N, Maximum has to be set to N plus LargeChange minus 1.
		/// </summary>
		private System.Windows.Forms.HScrollBar camHerItemEnhancement;
		private System.Windows.Forms.Label labCamHerTalentLevels;
		private System.Windows.Forms.Label camHerTalentLevelsValue;
		private System.Windows.Forms.HScrollBar camHerTalentLevels;
		private System.Windows.Forms.Label labCamHerGeneralLevel;
		private System.Windows.Forms.Label camHerGeneralLevelsValue;
		private System.Windows.Forms.HScrollBar camHerGeneralLevels;
		private System.Windows.Forms.Label heroTalentsPowerValue;
		private System.Windows.Forms.Label heroTalentsConcentrationValue;
		private System.Windows.Forms.Label heroTalentsDexterityValue;
		private System.Windows.Forms.Label heroTalentsRobustnessValue;
		/// <summary>
		/// Declared as a TextBox despite its lab prefix, so its text can be selected and, unless
		/// ReadOnly is set, edited by the user.
		/// </summary>
		private System.Windows.Forms.TextBox labHeroTalentPointsCaution;
		/// <summary>
		/// Two independent CheckBoxes, each with its own Checked value; checking one does not
		/// change the other.
		/// </summary>
		private System.Windows.Forms.CheckBox charakterWarns;
		private System.Windows.Forms.CheckBox charakterWarnable;
		private System.Windows.Forms.Label charakterMaxActionRangeValue;
		private System.Windows.Forms.Label labCharakterMaxActionRange;
		/// <summary>
		/// Each of these six sliders is paired by name with a value Label. The labels show whatever
		/// text code last assigned, not the current TrackBar.Value.
		/// </summary>
		private System.Windows.Forms.TrackBar charakterMaxActionRange;
		private System.Windows.Forms.Label charakterFleeBorderValue;
		private System.Windows.Forms.Label labCharakterFleeBorder;
		private System.Windows.Forms.TrackBar charakterFleeBorder;
		private System.Windows.Forms.Label charakterObjectiveFactorValue;
		private System.Windows.Forms.Label labCharakterObjectiveFactor;
		private System.Windows.Forms.TrackBar charakterObjectiveFactor;
		private System.Windows.Forms.Label charakterFiercenessValue;
		private System.Windows.Forms.Label labCharakterFierceness;
		private System.Windows.Forms.TrackBar charakterFierceness;
		private System.Windows.Forms.Label charakterComradeshipValue;
		private System.Windows.Forms.Label labCharakterComradeship;
		private System.Windows.Forms.TrackBar charakterComradeship;
		private System.Windows.Forms.Label charakterEgoismValue;
		private System.Windows.Forms.Label labCharakterEgoism;
		private System.Windows.Forms.TrackBar charakterEgoism;
		private System.Windows.Forms.GroupBox grpTileTransitions;
		/// <summary>
		/// A ListBox holds items of any type; the transition list and the buttons beside it by name
		/// are separate controls with no built-in link.
		/// </summary>
		private System.Windows.Forms.ListBox tileTypeTransitsOver;
		private System.Windows.Forms.Button butRemoveTransition;
		private System.Windows.Forms.Button butTransitionAdd;
		private System.Windows.Forms.Label labTransitsOver;
		private System.Windows.Forms.Label labexampleTransitions;
		/// <summary>
		/// A Panel used as a drawing or hosting surface keeps nothing drawn on it unless it is
		/// painted again in a Paint handler or hosts child controls.
		/// </summary>
		private System.Windows.Forms.Panel tileTypesExampleTransitions;
		private System.Windows.Forms.Label labTransitionImages;
		private System.Windows.Forms.TextBox tileTypeTransitionHelp;
		private System.Windows.Forms.Button butUpdateTransitionPreview;
		private System.Windows.Forms.GroupBox grpCamTypeLabels;
		/// <summary>
		/// The order of field declarations carries no meaning here. The four name boxes end in 1 to
		/// 4 even though 1 is declared apart from the other three.
		/// </summary>
		private System.Windows.Forms.TextBox camActTypeName1;
		private System.Windows.Forms.Label labCamActTypeName4;
		private System.Windows.Forms.Label labCamActTypeName3;
		private System.Windows.Forms.Label labCamActTypeName2;
		private System.Windows.Forms.Label labCamActTypeName1;
		private System.Windows.Forms.TextBox camActTypeName4;
		private System.Windows.Forms.TextBox camActTypeName3;
		private System.Windows.Forms.TextBox camActTypeName2;
		private System.Windows.Forms.Label labCamSkinName;
		/// <summary>
		/// A TextBox returns its content as a string, which is empty, not null, when the user types
		/// nothing.
		/// </summary>
		private System.Windows.Forms.TextBox camSkinName;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
	}
}
