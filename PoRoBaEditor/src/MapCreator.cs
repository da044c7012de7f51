/*
 * Form for painting and populating the tile map held by the EditorForm passed in. tileSelected
 * applies the checked tool to dataSource.tiles through a brush footprint, and midSelected loads a
 * tile's contents back into the side panels. Each time the form becomes visible, it reloads tile
 * types, graphic objects, charakters, map events and deco livings from dataSource.library and
 * restarts the undo history from the current tiles. Undo keeps whole-map snapshots in a ring:
 * selectingEnded stores one, and performUndo and performRedo copy a stored snapshot back into
 * dataSource.tiles. Per-team objectives live only in the four list boxes, filled by setObjectives
 * and read out as clones by getObjectives.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace PoRoBaEditor
{	
	public class MapCreator : System.Windows.Forms.Form
	{
		/// <summary>
		/// Map view placed right of the side panels; performUndo and performRedo call its repaint
		/// after swapping a snapshot into the map.
		/// </summary>
		private MapPainter mapPainter;
		/// <summary>
		/// Owner of the live map: tiles, currentStartCoords, currentWayPoints and the library of
		/// placeable items are all read and written through it.
		/// </summary>
		private EditorForm dataSource;
		/// <summary>
		/// Shows the images bound to the chosen tile type; its selection feeds the selected-tile
		/// and random-tile tools.
		/// </summary>
		private TilePicShower boundPixShower;
		private TilePicShower graphicObjectsShower;
		private TilePicShower decoLivingsShower;
		/// <summary>
		/// Working patrol route as boxed waypoint bytes, built with the + and clear buttons and
		/// copied into the OrderSaver when a charakter is placed.
		/// </summary>
		private ArrayList wayPoints;
		/// <summary>
		/// Ring of MAX_UNDOS whole-map snapshots; a slot counts only while the matching validBuffer
		/// flag is true.
		/// </summary>
		private object[] undoBuffer;
		private bool[] validBuffer;
		/// <summary>
		/// Ring slot the next snapshot is written to; the snapshot of the current state sits one
		/// slot before it.
		/// </summary>
		private int next;
		private System.Windows.Forms.ListBox tileTypesListBox;
		private System.Windows.Forms.ListBox charaktersListBox;
		private System.Windows.Forms.RichTextBox descriptor;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel brushPanel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox teamSelectorStartCoord;
		private System.Windows.Forms.RadioButton rbGraphicObject;
		private System.Windows.Forms.RadioButton rbCharakter;
		private System.Windows.Forms.RadioButton rbStartCoordinate;
		private System.Windows.Forms.RadioButton rbFill;
		private System.Windows.Forms.RadioButton rbBigBlock;
		private System.Windows.Forms.RadioButton rbSmallBlock;
		private System.Windows.Forms.RadioButton rbHColumn;
		private System.Windows.Forms.RadioButton rbVColumn;
		private System.Windows.Forms.RadioButton rbSingle;
		private System.Windows.Forms.RadioButton rbSelectedTile;
		private System.Windows.Forms.RadioButton rbRandomTile;
		private System.Windows.Forms.RadioButton rbSelect;
		private System.Windows.Forms.RadioButton rbErase;
		private System.Windows.Forms.Label labErase;
		private System.Windows.Forms.Label labWithBrush;
		private System.Windows.Forms.Label mapOverview;
		private System.Windows.Forms.Panel objectivesPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button butDeleteTeam1Objective;
		private System.Windows.Forms.Button butDeleteTeam2Objective;
		private System.Windows.Forms.Button butDeleteTeam3Objective;
		private System.Windows.Forms.Button butDeleteTeam4Objective;
		private System.Windows.Forms.RadioButton rbEraseGraphicObject;
		private System.Windows.Forms.ListBox team1ObjectivesListBox;
		private System.Windows.Forms.ListBox team2ObjectivesListBox;
		private System.Windows.Forms.ListBox team3ObjectivesListBox;
		private System.Windows.Forms.ListBox team4ObjectivesListBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListBox mapEventsListBox;
		private System.Windows.Forms.RadioButton rbMapEvent;
		private System.Windows.Forms.RadioButton rbDecoLiving;
		private System.Windows.Forms.Label labRelativeLevel;
		private System.Windows.Forms.Button butUndo;
		private System.Windows.Forms.Button butRedo;
		private System.Windows.Forms.RadioButton rbWayPoint;
		private System.Windows.Forms.NumericUpDown wayPointNumber;
		private System.Windows.Forms.Button butAddObjective1;
		private System.Windows.Forms.Button butAddObjective2;
		private System.Windows.Forms.Button butAddObjective3;
		private System.Windows.Forms.Button butAddObjective4;
		private System.Windows.Forms.RichTextBox objectiveDescriptor;
		private System.Windows.Forms.NumericUpDown relativeLevel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox teamSelectorCharakter;
		private System.Windows.Forms.Label labCharakterDetails;		
		private System.Windows.Forms.RadioButton rbOrderExplore;
		private System.Windows.Forms.RadioButton rbOrderPatrol;
		private System.Windows.Forms.RadioButton rbOrderRoam;
		private System.Windows.Forms.RadioButton rbOrderGuard;
		private System.Windows.Forms.RadioButton rbOrderBlock;
		private System.Windows.Forms.Label labWithMaxRoamDistance;
		private NumericUpDown maxRoamingDistance;
		private System.Windows.Forms.RichTextBox wayPointsDescriptor;
		private System.Windows.Forms.NumericUpDown wayPointAddNumber;
		private System.Windows.Forms.Button butWayPointsClear;
		private System.Windows.Forms.Button button1;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// dataSource is stored first because myInitialize builds the picture showers and the map
		/// view from it. myInitialize must follow InitializeComponent, since it sets SelectedIndex
		/// on combo boxes that only get their items there.
		/// </summary>
		public MapCreator(EditorForm dataSource)
		{			
			this.dataSource = dataSource;
			InitializeComponent();
			myInitialize();
		}

		/// <summary>
		/// Allocates the undo ring and adds the map view and three TilePicShower panels, which the
		/// fixed layout lacks, at set positions. Their Click handlers switch the placement tool to
		/// match the panel clicked.
		/// </summary>
		private void myInitialize(){
			teamSelectorStartCoord.SelectedIndex = 0;
			teamSelectorCharakter.SelectedIndex = 0;
			undoBuffer = new object[Constants.MAX_UNDOS];
			validBuffer = new bool[Constants.MAX_UNDOS];
			wayPoints = new ArrayList();

			mapPainter = new MapPainter(dataSource,this,760,596);		
			mapPainter.Location = new Point(160,0);							
			this.Controls.Add(mapPainter);

			boundPixShower = new TilePicShower(dataSource,160,95,false);			
			boundPixShower.Location = new Point(0,161);	
			boundPixShower.Click += new System.EventHandler(this.boundPixShower_Click);			
			this.Controls.Add(boundPixShower);

			graphicObjectsShower = new TilePicShower(dataSource,160,127,false);			
			graphicObjectsShower.Location = new Point(0,257);	
			graphicObjectsShower.Click += new System.EventHandler(this.graphicObjectsShower_Click);			
			this.Controls.Add(graphicObjectsShower);	
			graphicObjectsShower.setPicPathListsbyGraphicObjectSavers((ArrayList)(dataSource.library.graphicObjects.Clone()));

			decoLivingsShower = new TilePicShower(dataSource,160,127,false);			
			decoLivingsShower.Location = new Point(0,385);
			decoLivingsShower.Click += new System.EventHandler(this.decoLivingsShower_Click);			
			this.Controls.Add(decoLivingsShower);
			
			this.VisibleChanged += new EventHandler(MapCreator_VisibleChanged);
		}

		/// <summary>
		/// Replaces the contents of the four team objective lists; the arguments map to teams 1 to
		/// 4 in order.
		/// </summary>
		public void setObjectives(ListBox.ObjectCollection team1Objs,ListBox.ObjectCollection team2Objs,ListBox.ObjectCollection team3Objs,ListBox.ObjectCollection team4Objs){
			team1ObjectivesListBox.Items.Clear();
			team1ObjectivesListBox.Items.AddRange(team1Objs);
			team2ObjectivesListBox.Items.Clear();
			team2ObjectivesListBox.Items.AddRange(team2Objs);
			team3ObjectivesListBox.Items.Clear();
			team3ObjectivesListBox.Items.AddRange(team3Objs);
			team4ObjectivesListBox.Items.Clear();
			team4ObjectivesListBox.Items.AddRange(team4Objs);
		}

		/// <summary>
		/// Runs on each show and ignores hides. It invalidates every undo slot, stores the current
		/// map in slot 0 and sets next to 1, so the first snapshot lands in slot 1 and one undo
		/// step is then possible. Every list is then reloaded from the library, so items added
		/// elsewhere appear here.
		/// </summary>
		private void MapCreator_VisibleChanged(Object sender,EventArgs e){
			if(!this.Visible)return;
			for(int i = 0;i < validBuffer.Length;i++){
				validBuffer[i] = false;
			}			
			undoBuffer[0] = copyTiles(dataSource.tiles);
			validBuffer[0] = true;
			butUndo.Enabled = false;
			butRedo.Enabled = false;
			next = 1;			
			

			tileTypesListBox.Items.Clear();
			for(int i = 0;i < dataSource.library.tileTypes.Count;i++){
				tileTypesListBox.Items.Add(dataSource.library.tileTypes[i]);
			}
			
			graphicObjectsShower.clear();
			graphicObjectsShower.setPicPathListsbyGraphicObjectSavers(dataSource.library.graphicObjects);
			graphicObjectsShower.setSelection(0);

			charaktersListBox.Items.Clear();
			for(int i = 0;i < dataSource.library.charakters.Count;i++){
				charaktersListBox.Items.Add(dataSource.library.charakters[i]);
			}
			// Selecting index 0 runs charaktersListBox_SelectedIndexChanged, which checks
			// rbCharakter; the map-event selection below checks rbMapEvent the same way. The tool
			// left checked after a show therefore depends on which lists are non-empty and on tile
			// (0, 0).
			if(dataSource.library.charakters.Count > 0){
				charaktersListBox.SelectedIndex = 0;
			}

			mapEventsListBox.Items.Clear();
			for(int i = 0;i < dataSource.library.mapEvents.Count;i++){
				mapEventsListBox.Items.Add(dataSource.library.mapEvents[i]);
			}
			
			decoLivingsShower.clear();			
			ArrayList decoImgs = new ArrayList();
			for(int i = 0;i < dataSource.library.decoLivings.Count;i++){
				// Each deco living is shown by its first stand image, so the shower index equals
				// the library index that tileSelected uses.
				decoImgs.Add(((DecoLivingSaver)dataSource.library.decoLivings[i]).standImages[0]);
			}
			decoLivingsShower.setImages(decoImgs);
			
			if(dataSource.library.mapEvents.Count > 0){
				mapEventsListBox.SelectedIndex = 0;
			}

			// Loads tile (0, 0) into the panels, which needs a map of at least one tile.
			midSelected(0,0);
			updateOverview();
		}		
		
		/// <summary>
		/// Dispose only hides and skips base.Dispose, so the controls, objective lists and
		/// waypoints survive and this instance can be shown again; VisibleChanged rebuilds the
		/// rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.Hide();
		}

		/// <summary>
		/// Builds and positions the fixed controls. The team combos hold 1 to 4, so their
		/// SelectedIndex is the zero-based team. wayPointNumber and wayPointAddNumber run from 1 to
		/// 255, maxRoamingDistance from 1 to 50 starting at 2, and relativeLevel from -20 to 20.
		/// Tool buttons placed directly on the form make one radio group, brush buttons in
		/// brushPanel another and order buttons in objectivesPanel a third. KeyPreview lets
		/// MapCreator_KeyUp see keys whatever control has focus.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapCreator));
			this.tileTypesListBox = new System.Windows.Forms.ListBox();
			this.charaktersListBox = new System.Windows.Forms.ListBox();
			this.mapOverview = new System.Windows.Forms.Label();
			this.descriptor = new System.Windows.Forms.RichTextBox();
			this.team1ObjectivesListBox = new System.Windows.Forms.ListBox();
			this.team2ObjectivesListBox = new System.Windows.Forms.ListBox();
			this.team3ObjectivesListBox = new System.Windows.Forms.ListBox();
			this.team4ObjectivesListBox = new System.Windows.Forms.ListBox();
			this.teamSelectorStartCoord = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.rbGraphicObject = new System.Windows.Forms.RadioButton();
			this.rbCharakter = new System.Windows.Forms.RadioButton();
			this.rbStartCoordinate = new System.Windows.Forms.RadioButton();
			this.brushPanel = new System.Windows.Forms.Panel();
			this.rbFill = new System.Windows.Forms.RadioButton();
			this.rbBigBlock = new System.Windows.Forms.RadioButton();
			this.rbSmallBlock = new System.Windows.Forms.RadioButton();
			this.rbHColumn = new System.Windows.Forms.RadioButton();
			this.rbVColumn = new System.Windows.Forms.RadioButton();
			this.rbSingle = new System.Windows.Forms.RadioButton();
			this.rbSelectedTile = new System.Windows.Forms.RadioButton();
			this.rbRandomTile = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.rbSelect = new System.Windows.Forms.RadioButton();
			this.rbErase = new System.Windows.Forms.RadioButton();
			this.labErase = new System.Windows.Forms.Label();
			this.labWithBrush = new System.Windows.Forms.Label();
			this.objectivesPanel = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.wayPointAddNumber = new System.Windows.Forms.NumericUpDown();
			this.butWayPointsClear = new System.Windows.Forms.Button();
			this.wayPointsDescriptor = new System.Windows.Forms.RichTextBox();
			this.maxRoamingDistance = new System.Windows.Forms.NumericUpDown();
			this.labWithMaxRoamDistance = new System.Windows.Forms.Label();
			this.rbOrderExplore = new System.Windows.Forms.RadioButton();
			this.rbOrderPatrol = new System.Windows.Forms.RadioButton();
			this.rbOrderRoam = new System.Windows.Forms.RadioButton();
			this.rbOrderGuard = new System.Windows.Forms.RadioButton();
			this.rbOrderBlock = new System.Windows.Forms.RadioButton();
			this.labCharakterDetails = new System.Windows.Forms.Label();
			this.relativeLevel = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.teamSelectorCharakter = new System.Windows.Forms.ComboBox();
			this.labRelativeLevel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.butDeleteTeam1Objective = new System.Windows.Forms.Button();
			this.butDeleteTeam2Objective = new System.Windows.Forms.Button();
			this.butDeleteTeam3Objective = new System.Windows.Forms.Button();
			this.butDeleteTeam4Objective = new System.Windows.Forms.Button();
			this.rbEraseGraphicObject = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.mapEventsListBox = new System.Windows.Forms.ListBox();
			this.rbMapEvent = new System.Windows.Forms.RadioButton();
			this.rbDecoLiving = new System.Windows.Forms.RadioButton();
			this.butUndo = new System.Windows.Forms.Button();
			this.butRedo = new System.Windows.Forms.Button();
			this.rbWayPoint = new System.Windows.Forms.RadioButton();
			this.wayPointNumber = new System.Windows.Forms.NumericUpDown();
			this.butAddObjective1 = new System.Windows.Forms.Button();
			this.butAddObjective2 = new System.Windows.Forms.Button();
			this.butAddObjective3 = new System.Windows.Forms.Button();
			this.butAddObjective4 = new System.Windows.Forms.Button();
			this.objectiveDescriptor = new System.Windows.Forms.RichTextBox();
			this.brushPanel.SuspendLayout();
			this.objectivesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wayPointAddNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxRoamingDistance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.relativeLevel)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wayPointNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// tileTypesListBox
			// 
			this.tileTypesListBox.Location = new System.Drawing.Point(0, 0);
			this.tileTypesListBox.Name = "tileTypesListBox";
			this.tileTypesListBox.Size = new System.Drawing.Size(160, 160);
			this.tileTypesListBox.TabIndex = 0;
			this.tileTypesListBox.SelectedIndexChanged += new System.EventHandler(this.tileTypesListBox_SelectedIndexChanged);
			// 
			// charaktersListBox
			// 
			this.charaktersListBox.Location = new System.Drawing.Point(0, 0);
			this.charaktersListBox.Name = "charaktersListBox";
			this.charaktersListBox.Size = new System.Drawing.Size(160, 355);
			this.charaktersListBox.TabIndex = 3;
			this.charaktersListBox.SelectedIndexChanged += new System.EventHandler(this.charaktersListBox_SelectedIndexChanged);
			// 
			// mapOverview
			// 
			this.mapOverview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mapOverview.Location = new System.Drawing.Point(920, 0);
			this.mapOverview.Name = "mapOverview";
			this.mapOverview.Size = new System.Drawing.Size(168, 192);
			this.mapOverview.TabIndex = 4;
			this.mapOverview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.mapOverview.Click += new System.EventHandler(this.label1_Click);
			// 
			// descriptor
			// 
			this.descriptor.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.descriptor.Location = new System.Drawing.Point(160, 600);
			this.descriptor.Name = "descriptor";
			this.descriptor.ReadOnly = true;
			this.descriptor.Size = new System.Drawing.Size(288, 264);
			this.descriptor.TabIndex = 5;
			this.descriptor.TabStop = false;
			this.descriptor.Text = "";
			// 
			// team1ObjectivesListBox
			// 
			this.team1ObjectivesListBox.Location = new System.Drawing.Point(920, 208);
			this.team1ObjectivesListBox.Name = "team1ObjectivesListBox";
			this.team1ObjectivesListBox.Size = new System.Drawing.Size(134, 69);
			this.team1ObjectivesListBox.TabIndex = 7;
			this.team1ObjectivesListBox.DoubleClick += new System.EventHandler(this.team1ObjectivesListBox_DoubleClick);
			this.team1ObjectivesListBox.SelectedIndexChanged += new System.EventHandler(this.team1ObjectivesListBox_SelectedIndexChanged);
			// 
			// team2ObjectivesListBox
			// 
			this.team2ObjectivesListBox.Location = new System.Drawing.Point(920, 296);
			this.team2ObjectivesListBox.Name = "team2ObjectivesListBox";
			this.team2ObjectivesListBox.Size = new System.Drawing.Size(134, 69);
			this.team2ObjectivesListBox.TabIndex = 8;
			this.team2ObjectivesListBox.SelectedIndexChanged += new System.EventHandler(this.team2ObjectivesListBox_SelectedIndexChanged);
			// 
			// team3ObjectivesListBox
			// 
			this.team3ObjectivesListBox.Location = new System.Drawing.Point(920, 384);
			this.team3ObjectivesListBox.Name = "team3ObjectivesListBox";
			this.team3ObjectivesListBox.Size = new System.Drawing.Size(134, 69);
			this.team3ObjectivesListBox.TabIndex = 9;
			this.team3ObjectivesListBox.SelectedIndexChanged += new System.EventHandler(this.team3ObjectivesListBox_SelectedIndexChanged);
			// 
			// team4ObjectivesListBox
			// 
			this.team4ObjectivesListBox.Location = new System.Drawing.Point(920, 472);
			this.team4ObjectivesListBox.Name = "team4ObjectivesListBox";
			this.team4ObjectivesListBox.Size = new System.Drawing.Size(134, 69);
			this.team4ObjectivesListBox.TabIndex = 10;
			this.team4ObjectivesListBox.SelectedIndexChanged += new System.EventHandler(this.team4ObjectivesListBox_SelectedIndexChanged);
			// 
			// teamSelectorStartCoord
			// 
			this.teamSelectorStartCoord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.teamSelectorStartCoord.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
			this.teamSelectorStartCoord.Location = new System.Drawing.Point(656, 835);
			this.teamSelectorStartCoord.Name = "teamSelectorStartCoord";
			this.teamSelectorStartCoord.Size = new System.Drawing.Size(40, 21);
			this.teamSelectorStartCoord.TabIndex = 16;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(600, 833);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 23);
			this.label2.TabIndex = 17;
			this.label2.Text = "for team:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(448, 656);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 23);
			this.label3.TabIndex = 18;
			this.label3.Text = "place";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbGraphicObject
			// 
			this.rbGraphicObject.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbGraphicObject.Image = ((System.Drawing.Image)(resources.GetObject("rbGraphicObject.Image")));
			this.rbGraphicObject.Location = new System.Drawing.Point(544, 680);
			this.rbGraphicObject.Name = "rbGraphicObject";
			this.rbGraphicObject.Size = new System.Drawing.Size(40, 40);
			this.rbGraphicObject.TabIndex = 27;
			// 
			// rbCharakter
			// 
			this.rbCharakter.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbCharakter.Image = ((System.Drawing.Image)(resources.GetObject("rbCharakter.Image")));
			this.rbCharakter.Location = new System.Drawing.Point(724, 787);
			this.rbCharakter.Name = "rbCharakter";
			this.rbCharakter.Size = new System.Drawing.Size(40, 40);
			this.rbCharakter.TabIndex = 28;
			// 
			// rbStartCoordinate
			// 
			this.rbStartCoordinate.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbStartCoordinate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbStartCoordinate.Location = new System.Drawing.Point(563, 825);
			this.rbStartCoordinate.Name = "rbStartCoordinate";
			this.rbStartCoordinate.Size = new System.Drawing.Size(40, 40);
			this.rbStartCoordinate.TabIndex = 29;
			this.rbStartCoordinate.Text = "start- Coordinate";
			this.rbStartCoordinate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// brushPanel
			// 
			this.brushPanel.Controls.Add(this.rbFill);
			this.brushPanel.Controls.Add(this.rbBigBlock);
			this.brushPanel.Controls.Add(this.rbSmallBlock);
			this.brushPanel.Controls.Add(this.rbHColumn);
			this.brushPanel.Controls.Add(this.rbVColumn);
			this.brushPanel.Controls.Add(this.rbSingle);
			this.brushPanel.Location = new System.Drawing.Point(504, 728);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(240, 40);
			this.brushPanel.TabIndex = 30;
			// 
			// rbFill
			// 
			this.rbFill.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbFill.Image = ((System.Drawing.Image)(resources.GetObject("rbFill.Image")));
			this.rbFill.Location = new System.Drawing.Point(200, 0);
			this.rbFill.Name = "rbFill";
			this.rbFill.Size = new System.Drawing.Size(40, 40);
			this.rbFill.TabIndex = 33;
			this.rbFill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbBigBlock
			// 
			this.rbBigBlock.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbBigBlock.Image = ((System.Drawing.Image)(resources.GetObject("rbBigBlock.Image")));
			this.rbBigBlock.Location = new System.Drawing.Point(160, 0);
			this.rbBigBlock.Name = "rbBigBlock";
			this.rbBigBlock.Size = new System.Drawing.Size(40, 40);
			this.rbBigBlock.TabIndex = 32;
			this.rbBigBlock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbSmallBlock
			// 
			this.rbSmallBlock.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbSmallBlock.Image = ((System.Drawing.Image)(resources.GetObject("rbSmallBlock.Image")));
			this.rbSmallBlock.Location = new System.Drawing.Point(120, 0);
			this.rbSmallBlock.Name = "rbSmallBlock";
			this.rbSmallBlock.Size = new System.Drawing.Size(40, 40);
			this.rbSmallBlock.TabIndex = 31;
			this.rbSmallBlock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbHColumn
			// 
			this.rbHColumn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbHColumn.Image = ((System.Drawing.Image)(resources.GetObject("rbHColumn.Image")));
			this.rbHColumn.Location = new System.Drawing.Point(80, 0);
			this.rbHColumn.Name = "rbHColumn";
			this.rbHColumn.Size = new System.Drawing.Size(40, 40);
			this.rbHColumn.TabIndex = 30;
			this.rbHColumn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbVColumn
			// 
			this.rbVColumn.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbVColumn.Image = ((System.Drawing.Image)(resources.GetObject("rbVColumn.Image")));
			this.rbVColumn.Location = new System.Drawing.Point(40, 0);
			this.rbVColumn.Name = "rbVColumn";
			this.rbVColumn.Size = new System.Drawing.Size(40, 40);
			this.rbVColumn.TabIndex = 29;
			this.rbVColumn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbSingle
			// 
			this.rbSingle.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbSingle.Checked = true;
			this.rbSingle.Image = ((System.Drawing.Image)(resources.GetObject("rbSingle.Image")));
			this.rbSingle.Location = new System.Drawing.Point(0, 0);
			this.rbSingle.Name = "rbSingle";
			this.rbSingle.Size = new System.Drawing.Size(40, 40);
			this.rbSingle.TabIndex = 28;
			this.rbSingle.TabStop = true;
			this.rbSingle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbSelectedTile
			// 
			this.rbSelectedTile.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbSelectedTile.Image = ((System.Drawing.Image)(resources.GetObject("rbSelectedTile.Image")));
			this.rbSelectedTile.Location = new System.Drawing.Point(464, 680);
			this.rbSelectedTile.Name = "rbSelectedTile";
			this.rbSelectedTile.Size = new System.Drawing.Size(40, 40);
			this.rbSelectedTile.TabIndex = 32;
			// 
			// rbRandomTile
			// 
			this.rbRandomTile.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbRandomTile.Image = ((System.Drawing.Image)(resources.GetObject("rbRandomTile.Image")));
			this.rbRandomTile.Location = new System.Drawing.Point(504, 680);
			this.rbRandomTile.Name = "rbRandomTile";
			this.rbRandomTile.Size = new System.Drawing.Size(40, 40);
			this.rbRandomTile.TabIndex = 33;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label5.Location = new System.Drawing.Point(448, 776);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(312, 3);
			this.label5.TabIndex = 34;
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(560, 656);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.TabIndex = 36;
			this.label7.Text = "map-painting:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(456, 784);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(96, 16);
			this.label8.TabIndex = 37;
			this.label8.Text = "other placements";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbSelect
			// 
			this.rbSelect.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbSelect.Checked = true;
			this.rbSelect.Image = ((System.Drawing.Image)(resources.GetObject("rbSelect.Image")));
			this.rbSelect.Location = new System.Drawing.Point(488, 600);
			this.rbSelect.Name = "rbSelect";
			this.rbSelect.Size = new System.Drawing.Size(40, 40);
			this.rbSelect.TabIndex = 38;
			this.rbSelect.TabStop = true;
			// 
			// rbErase
			// 
			this.rbErase.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbErase.Image = ((System.Drawing.Image)(resources.GetObject("rbErase.Image")));
			this.rbErase.Location = new System.Drawing.Point(664, 680);
			this.rbErase.Name = "rbErase";
			this.rbErase.Size = new System.Drawing.Size(40, 40);
			this.rbErase.TabIndex = 39;
			// 
			// labErase
			// 
			this.labErase.Location = new System.Drawing.Point(720, 656);
			this.labErase.Name = "labErase";
			this.labErase.Size = new System.Drawing.Size(32, 24);
			this.labErase.TabIndex = 40;
			this.labErase.Text = "erase";
			this.labErase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labWithBrush
			// 
			this.labWithBrush.Location = new System.Drawing.Point(448, 728);
			this.labWithBrush.Name = "labWithBrush";
			this.labWithBrush.Size = new System.Drawing.Size(48, 40);
			this.labWithBrush.TabIndex = 41;
			this.labWithBrush.Text = "with brush";
			this.labWithBrush.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// objectivesPanel
			// 
			this.objectivesPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.objectivesPanel.Controls.Add(this.button1);
			this.objectivesPanel.Controls.Add(this.wayPointAddNumber);
			this.objectivesPanel.Controls.Add(this.butWayPointsClear);
			this.objectivesPanel.Controls.Add(this.wayPointsDescriptor);
			this.objectivesPanel.Controls.Add(this.maxRoamingDistance);
			this.objectivesPanel.Controls.Add(this.labWithMaxRoamDistance);
			this.objectivesPanel.Controls.Add(this.rbOrderExplore);
			this.objectivesPanel.Controls.Add(this.rbOrderPatrol);
			this.objectivesPanel.Controls.Add(this.rbOrderRoam);
			this.objectivesPanel.Controls.Add(this.rbOrderGuard);
			this.objectivesPanel.Controls.Add(this.rbOrderBlock);
			this.objectivesPanel.Controls.Add(this.labCharakterDetails);
			this.objectivesPanel.Controls.Add(this.relativeLevel);
			this.objectivesPanel.Controls.Add(this.label4);
			this.objectivesPanel.Controls.Add(this.teamSelectorCharakter);
			this.objectivesPanel.Controls.Add(this.labRelativeLevel);
			this.objectivesPanel.Location = new System.Drawing.Point(760, 600);
			this.objectivesPanel.Name = "objectivesPanel";
			this.objectivesPanel.Size = new System.Drawing.Size(328, 264);
			this.objectivesPanel.TabIndex = 42;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(245, 136);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(30, 30);
			this.button1.TabIndex = 73;
			this.button1.Text = "+";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// wayPointAddNumber
			// 
			this.wayPointAddNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wayPointAddNumber.Location = new System.Drawing.Point(275, 138);
			this.wayPointAddNumber.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.wayPointAddNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.wayPointAddNumber.Name = "wayPointAddNumber";
			this.wayPointAddNumber.Size = new System.Drawing.Size(40, 26);
			this.wayPointAddNumber.TabIndex = 72;
			this.wayPointAddNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.wayPointAddNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// butWayPointsClear
			// 
			this.butWayPointsClear.Location = new System.Drawing.Point(242, 176);
			this.butWayPointsClear.Name = "butWayPointsClear";
			this.butWayPointsClear.Size = new System.Drawing.Size(75, 23);
			this.butWayPointsClear.TabIndex = 71;
			this.butWayPointsClear.Text = "clear";
			this.butWayPointsClear.UseVisualStyleBackColor = true;
			this.butWayPointsClear.Click += new System.EventHandler(this.butWayPointsClear_Click);
			// 
			// wayPointsDescriptor
			// 
			this.wayPointsDescriptor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wayPointsDescriptor.Location = new System.Drawing.Point(40, 135);
			this.wayPointsDescriptor.Name = "wayPointsDescriptor";
			this.wayPointsDescriptor.ReadOnly = true;
			this.wayPointsDescriptor.Size = new System.Drawing.Size(196, 65);
			this.wayPointsDescriptor.TabIndex = 70;
			this.wayPointsDescriptor.Text = "use the buttons on the right to create a waypoint patrol route!";
			// 
			// maxRoamingDistance
			// 
			this.maxRoamingDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.maxRoamingDistance.Location = new System.Drawing.Point(155, 87);
			this.maxRoamingDistance.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.maxRoamingDistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.maxRoamingDistance.Name = "maxRoamingDistance";
			this.maxRoamingDistance.Size = new System.Drawing.Size(40, 20);
			this.maxRoamingDistance.TabIndex = 69;
			this.maxRoamingDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.maxRoamingDistance.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// labWithMaxRoamDistance
			// 
			this.labWithMaxRoamDistance.AutoSize = true;
			this.labWithMaxRoamDistance.Location = new System.Drawing.Point(38, 89);
			this.labWithMaxRoamDistance.Name = "labWithMaxRoamDistance";
			this.labWithMaxRoamDistance.Size = new System.Drawing.Size(111, 13);
			this.labWithMaxRoamDistance.TabIndex = 68;
			this.labWithMaxRoamDistance.Text = "max. roaming-distance";
			// 
			// rbOrderExplore
			// 
			this.rbOrderExplore.AutoSize = true;
			this.rbOrderExplore.Location = new System.Drawing.Point(12, 206);
			this.rbOrderExplore.Name = "rbOrderExplore";
			this.rbOrderExplore.Size = new System.Drawing.Size(59, 17);
			this.rbOrderExplore.TabIndex = 67;
			this.rbOrderExplore.Text = "explore";
			this.rbOrderExplore.UseVisualStyleBackColor = true;
			// 
			// rbOrderPatrol
			// 
			this.rbOrderPatrol.AutoSize = true;
			this.rbOrderPatrol.Location = new System.Drawing.Point(12, 112);
			this.rbOrderPatrol.Name = "rbOrderPatrol";
			this.rbOrderPatrol.Size = new System.Drawing.Size(51, 17);
			this.rbOrderPatrol.TabIndex = 66;
			this.rbOrderPatrol.Text = "patrol";
			this.rbOrderPatrol.UseVisualStyleBackColor = true;
			// 
			// rbOrderRoam
			// 
			this.rbOrderRoam.AutoSize = true;
			this.rbOrderRoam.Checked = true;
			this.rbOrderRoam.Location = new System.Drawing.Point(12, 68);
			this.rbOrderRoam.Name = "rbOrderRoam";
			this.rbOrderRoam.Size = new System.Drawing.Size(48, 17);
			this.rbOrderRoam.TabIndex = 65;
			this.rbOrderRoam.TabStop = true;
			this.rbOrderRoam.Text = "roam";
			this.rbOrderRoam.UseVisualStyleBackColor = true;
			// 
			// rbOrderGuard
			// 
			this.rbOrderGuard.AutoSize = true;
			this.rbOrderGuard.Location = new System.Drawing.Point(12, 47);
			this.rbOrderGuard.Name = "rbOrderGuard";
			this.rbOrderGuard.Size = new System.Drawing.Size(52, 17);
			this.rbOrderGuard.TabIndex = 64;
			this.rbOrderGuard.Text = "guard";
			this.rbOrderGuard.UseVisualStyleBackColor = true;
			// 
			// rbOrderBlock
			// 
			this.rbOrderBlock.AutoSize = true;
			this.rbOrderBlock.Location = new System.Drawing.Point(12, 27);
			this.rbOrderBlock.Name = "rbOrderBlock";
			this.rbOrderBlock.Size = new System.Drawing.Size(49, 17);
			this.rbOrderBlock.TabIndex = 63;
			this.rbOrderBlock.Text = "block";
			this.rbOrderBlock.UseVisualStyleBackColor = true;
			// 
			// labCharakterDetails
			// 
			this.labCharakterDetails.AutoSize = true;
			this.labCharakterDetails.Location = new System.Drawing.Point(93, 1);
			this.labCharakterDetails.Name = "labCharakterDetails";
			this.labCharakterDetails.Size = new System.Drawing.Size(137, 13);
			this.labCharakterDetails.TabIndex = 62;
			this.labCharakterDetails.Text = "charakter placement details:";
			// 
			// relativeLevel
			// 
			this.relativeLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.relativeLevel.Location = new System.Drawing.Point(243, 48);
			this.relativeLevel.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.relativeLevel.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
			this.relativeLevel.Name = "relativeLevel";
			this.relativeLevel.Size = new System.Drawing.Size(40, 20);
			this.relativeLevel.TabIndex = 61;
			this.relativeLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(181, 23);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 23);
			this.label4.TabIndex = 60;
			this.label4.Text = "for team:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// teamSelectorCharakter
			// 
			this.teamSelectorCharakter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.teamSelectorCharakter.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
			this.teamSelectorCharakter.Location = new System.Drawing.Point(243, 25);
			this.teamSelectorCharakter.Name = "teamSelectorCharakter";
			this.teamSelectorCharakter.Size = new System.Drawing.Size(40, 21);
			this.teamSelectorCharakter.TabIndex = 59;
			// 
			// labRelativeLevel
			// 
			this.labRelativeLevel.AutoSize = true;
			this.labRelativeLevel.Location = new System.Drawing.Point(183, 50);
			this.labRelativeLevel.Name = "labRelativeLevel";
			this.labRelativeLevel.Size = new System.Drawing.Size(54, 13);
			this.labRelativeLevel.TabIndex = 57;
			this.labRelativeLevel.Text = "with level:";
			this.labRelativeLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label1.Location = new System.Drawing.Point(448, 648);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 3);
			this.label1.TabIndex = 43;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(920, 192);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 16);
			this.label6.TabIndex = 44;
			this.label6.Text = "Team1 - Objectives:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(920, 280);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(128, 16);
			this.label9.TabIndex = 45;
			this.label9.Text = "Team2 - Objectives:";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(920, 368);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(128, 16);
			this.label10.TabIndex = 46;
			this.label10.Text = "Team3 - Objectives:";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(920, 456);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(128, 16);
			this.label14.TabIndex = 47;
			this.label14.Text = "Team4 - Objectives:";
			// 
			// butDeleteTeam1Objective
			// 
			this.butDeleteTeam1Objective.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butDeleteTeam1Objective.Image = ((System.Drawing.Image)(resources.GetObject("butDeleteTeam1Objective.Image")));
			this.butDeleteTeam1Objective.Location = new System.Drawing.Point(1054, 243);
			this.butDeleteTeam1Objective.Name = "butDeleteTeam1Objective";
			this.butDeleteTeam1Objective.Size = new System.Drawing.Size(36, 35);
			this.butDeleteTeam1Objective.TabIndex = 49;
			this.butDeleteTeam1Objective.Click += new System.EventHandler(this.butDeleteTeam1Objective_Click);
			// 
			// butDeleteTeam2Objective
			// 
			this.butDeleteTeam2Objective.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butDeleteTeam2Objective.Image = ((System.Drawing.Image)(resources.GetObject("butDeleteTeam2Objective.Image")));
			this.butDeleteTeam2Objective.Location = new System.Drawing.Point(1054, 330);
			this.butDeleteTeam2Objective.Name = "butDeleteTeam2Objective";
			this.butDeleteTeam2Objective.Size = new System.Drawing.Size(36, 35);
			this.butDeleteTeam2Objective.TabIndex = 50;
			this.butDeleteTeam2Objective.Click += new System.EventHandler(this.butDeleteTeam2Objective_Click);
			// 
			// butDeleteTeam3Objective
			// 
			this.butDeleteTeam3Objective.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butDeleteTeam3Objective.Image = ((System.Drawing.Image)(resources.GetObject("butDeleteTeam3Objective.Image")));
			this.butDeleteTeam3Objective.Location = new System.Drawing.Point(1056, 418);
			this.butDeleteTeam3Objective.Name = "butDeleteTeam3Objective";
			this.butDeleteTeam3Objective.Size = new System.Drawing.Size(34, 36);
			this.butDeleteTeam3Objective.TabIndex = 51;
			this.butDeleteTeam3Objective.Click += new System.EventHandler(this.butDeleteTeam3Objective_Click);
			// 
			// butDeleteTeam4Objective
			// 
			this.butDeleteTeam4Objective.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butDeleteTeam4Objective.Image = ((System.Drawing.Image)(resources.GetObject("butDeleteTeam4Objective.Image")));
			this.butDeleteTeam4Objective.Location = new System.Drawing.Point(1054, 507);
			this.butDeleteTeam4Objective.Name = "butDeleteTeam4Objective";
			this.butDeleteTeam4Objective.Size = new System.Drawing.Size(36, 36);
			this.butDeleteTeam4Objective.TabIndex = 52;
			this.butDeleteTeam4Objective.Click += new System.EventHandler(this.butDeleteTeam4Objective_Click);
			// 
			// rbEraseGraphicObject
			// 
			this.rbEraseGraphicObject.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbEraseGraphicObject.Image = ((System.Drawing.Image)(resources.GetObject("rbEraseGraphicObject.Image")));
			this.rbEraseGraphicObject.Location = new System.Drawing.Point(704, 680);
			this.rbEraseGraphicObject.Name = "rbEraseGraphicObject";
			this.rbEraseGraphicObject.Size = new System.Drawing.Size(40, 40);
			this.rbEraseGraphicObject.TabIndex = 53;
			this.rbEraseGraphicObject.CheckedChanged += new System.EventHandler(this.rbEraseGraphicObject_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.charaktersListBox);
			this.panel1.Location = new System.Drawing.Point(0, 512);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(160, 352);
			this.panel1.TabIndex = 54;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 176);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(160, 8);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.mapEventsListBox);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 184);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(160, 168);
			this.panel2.TabIndex = 0;
			// 
			// mapEventsListBox
			// 
			this.mapEventsListBox.Location = new System.Drawing.Point(0, 0);
			this.mapEventsListBox.Name = "mapEventsListBox";
			this.mapEventsListBox.Size = new System.Drawing.Size(160, 355);
			this.mapEventsListBox.TabIndex = 55;
			this.mapEventsListBox.SelectedIndexChanged += new System.EventHandler(this.mapEventsListBox_SelectedIndexChanged);
			// 
			// rbMapEvent
			// 
			this.rbMapEvent.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbMapEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbMapEvent.Location = new System.Drawing.Point(488, 811);
			this.rbMapEvent.Name = "rbMapEvent";
			this.rbMapEvent.Size = new System.Drawing.Size(40, 40);
			this.rbMapEvent.TabIndex = 55;
			this.rbMapEvent.Text = "map- event";
			this.rbMapEvent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbDecoLiving
			// 
			this.rbDecoLiving.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbDecoLiving.Image = ((System.Drawing.Image)(resources.GetObject("rbDecoLiving.Image")));
			this.rbDecoLiving.Location = new System.Drawing.Point(584, 680);
			this.rbDecoLiving.Name = "rbDecoLiving";
			this.rbDecoLiving.Size = new System.Drawing.Size(40, 40);
			this.rbDecoLiving.TabIndex = 56;
			// 
			// butUndo
			// 
			this.butUndo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butUndo.Location = new System.Drawing.Point(624, 600);
			this.butUndo.Name = "butUndo";
			this.butUndo.Size = new System.Drawing.Size(64, 40);
			this.butUndo.TabIndex = 59;
			this.butUndo.Text = "<- undo";
			this.butUndo.Click += new System.EventHandler(this.butUndo_Click);
			// 
			// butRedo
			// 
			this.butRedo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butRedo.Location = new System.Drawing.Point(688, 600);
			this.butRedo.Name = "butRedo";
			this.butRedo.Size = new System.Drawing.Size(64, 40);
			this.butRedo.TabIndex = 60;
			this.butRedo.Text = "redo ->";
			this.butRedo.Click += new System.EventHandler(this.butRedo_Click);
			// 
			// rbWayPoint
			// 
			this.rbWayPoint.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbWayPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbWayPoint.Location = new System.Drawing.Point(563, 784);
			this.rbWayPoint.Name = "rbWayPoint";
			this.rbWayPoint.Size = new System.Drawing.Size(40, 40);
			this.rbWayPoint.TabIndex = 61;
			this.rbWayPoint.Text = "way- point";
			this.rbWayPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// wayPointNumber
			// 
			this.wayPointNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wayPointNumber.Location = new System.Drawing.Point(609, 791);
			this.wayPointNumber.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.wayPointNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.wayPointNumber.Name = "wayPointNumber";
			this.wayPointNumber.Size = new System.Drawing.Size(40, 26);
			this.wayPointNumber.TabIndex = 62;
			this.wayPointNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.wayPointNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.wayPointNumber.ValueChanged += new System.EventHandler(this.wayPointNumber_ValueChanged);
			// 
			// butAddObjective1
			// 
			this.butAddObjective1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butAddObjective1.Location = new System.Drawing.Point(1054, 208);
			this.butAddObjective1.Name = "butAddObjective1";
			this.butAddObjective1.Size = new System.Drawing.Size(35, 36);
			this.butAddObjective1.TabIndex = 63;
			this.butAddObjective1.Text = "+";
			this.butAddObjective1.UseVisualStyleBackColor = true;
			this.butAddObjective1.Click += new System.EventHandler(this.butAddObjective1_Click);
			// 
			// butAddObjective2
			// 
			this.butAddObjective2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butAddObjective2.Location = new System.Drawing.Point(1055, 295);
			this.butAddObjective2.Name = "butAddObjective2";
			this.butAddObjective2.Size = new System.Drawing.Size(35, 36);
			this.butAddObjective2.TabIndex = 64;
			this.butAddObjective2.Text = "+";
			this.butAddObjective2.UseVisualStyleBackColor = true;
			this.butAddObjective2.Click += new System.EventHandler(this.butAddObjective2_Click);
			// 
			// butAddObjective3
			// 
			this.butAddObjective3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butAddObjective3.Location = new System.Drawing.Point(1056, 383);
			this.butAddObjective3.Name = "butAddObjective3";
			this.butAddObjective3.Size = new System.Drawing.Size(35, 36);
			this.butAddObjective3.TabIndex = 65;
			this.butAddObjective3.Text = "+";
			this.butAddObjective3.UseVisualStyleBackColor = true;
			this.butAddObjective3.Click += new System.EventHandler(this.butAddObjective3_Click);
			// 
			// butAddObjective4
			// 
			this.butAddObjective4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.butAddObjective4.Location = new System.Drawing.Point(1055, 472);
			this.butAddObjective4.Name = "butAddObjective4";
			this.butAddObjective4.Size = new System.Drawing.Size(35, 36);
			this.butAddObjective4.TabIndex = 66;
			this.butAddObjective4.Text = "+";
			this.butAddObjective4.UseVisualStyleBackColor = true;
			this.butAddObjective4.Click += new System.EventHandler(this.butAddObjective4_Click);
			// 
			// objectiveDescriptor
			// 
			this.objectiveDescriptor.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.objectiveDescriptor.Location = new System.Drawing.Point(920, 547);
			this.objectiveDescriptor.Name = "objectiveDescriptor";
			this.objectiveDescriptor.ReadOnly = true;
			this.objectiveDescriptor.Size = new System.Drawing.Size(168, 50);
			this.objectiveDescriptor.TabIndex = 67;
			this.objectiveDescriptor.TabStop = false;
			this.objectiveDescriptor.Text = "";
			// 
			// MapCreator
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 11);
			this.ClientSize = new System.Drawing.Size(1092, 866);
			this.Controls.Add(this.rbCharakter);
			this.Controls.Add(this.objectiveDescriptor);
			this.Controls.Add(this.butAddObjective4);
			this.Controls.Add(this.butAddObjective3);
			this.Controls.Add(this.butAddObjective2);
			this.Controls.Add(this.butAddObjective1);
			this.Controls.Add(this.wayPointNumber);
			this.Controls.Add(this.rbWayPoint);
			this.Controls.Add(this.butRedo);
			this.Controls.Add(this.butUndo);
			this.Controls.Add(this.rbDecoLiving);
			this.Controls.Add(this.rbMapEvent);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.rbEraseGraphicObject);
			this.Controls.Add(this.butDeleteTeam4Objective);
			this.Controls.Add(this.butDeleteTeam3Objective);
			this.Controls.Add(this.butDeleteTeam2Objective);
			this.Controls.Add(this.butDeleteTeam1Objective);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.objectivesPanel);
			this.Controls.Add(this.labWithBrush);
			this.Controls.Add(this.labErase);
			this.Controls.Add(this.rbErase);
			this.Controls.Add(this.rbSelect);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.rbRandomTile);
			this.Controls.Add(this.rbSelectedTile);
			this.Controls.Add(this.brushPanel);
			this.Controls.Add(this.rbStartCoordinate);
			this.Controls.Add(this.rbGraphicObject);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.teamSelectorStartCoord);
			this.Controls.Add(this.team4ObjectivesListBox);
			this.Controls.Add(this.team3ObjectivesListBox);
			this.Controls.Add(this.team2ObjectivesListBox);
			this.Controls.Add(this.team1ObjectivesListBox);
			this.Controls.Add(this.descriptor);
			this.Controls.Add(this.mapOverview);
			this.Controls.Add(this.tileTypesListBox);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(0, 5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MapCreator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MapCreator (when you are done, just exit!)";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MapCreator_KeyUp);
			this.brushPanel.ResumeLayout(false);
			this.objectivesPanel.ResumeLayout(false);
			this.objectivesPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.wayPointAddNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxRoamingDistance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.relativeLevel)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.wayPointNumber)).EndInit();
			this.ResumeLayout(false);

		}
		
		private void button10_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Stores the current map in slot next, marks it valid, advances next and invalidates the
		/// new slot. This drops any redo steps and, once the ring has wrapped, the oldest snapshot.
		/// Example with next = 1 after a show: slot 1 gets the edit, next becomes 2 and slot 2 is
		/// cleared.
		/// </summary>
		private void updateUndoBuffer(){
			undoBuffer[next] = copyTiles(dataSource.tiles);			
			validBuffer[next] = true;
			next = bound(next+1);
			validBuffer[next] = false;
			butUndo.Enabled = true;
			butRedo.Enabled = false;
		}

		/// <summary>
		/// Slot next-1 holds the current state, so one step back is slot next-2. Continuing the
		/// example with next = 2: slot 0 is valid, next becomes 1 and slot 0 is copied into the
		/// map. Slot bound(-1) at the end of the ring is invalid, so the undo button turns off
		/// because no older step remains. A copy is restored so later edits leave the stored
		/// snapshot as it was.
		/// </summary>
		private void performUndo(){			
			if(!validBuffer[bound(next-3)])	butUndo.Enabled = false;
			if(!validBuffer[bound(next-2)]) return;
			next = bound(next-1);
			dataSource.tiles=copyTiles((TileSaver[,])undoBuffer[bound(next-1)]);			
			butRedo.Enabled = true;
			mapPainter.repaint();
			updateOverview();
		}

		/// <summary>
		/// Wraps a ring index. A negative input is counted back from the end and any input at or past
		/// MAX_UNDOS maps to slot 0. Other values pass through unchanged.
		/// </summary>
		private int bound(int i){
			int ret;
			if(i<0){ret = i + Constants.MAX_UNDOS;}
			else if(i>=Constants.MAX_UNDOS){ret = 0;}
			else{ret = i;}

			return ret;
		}

		/// <summary>
		/// Redo works while slot next is valid; updateUndoBuffer and the show handler both leave
		/// the slot past the newest snapshot invalid. It copies that slot into the map, moves next
		/// forward and turns redo off when the following slot is invalid. Continuing the example
		/// with next = 1: slot 1 is restored, next becomes 2, and slot 2 is invalid so redo turns
		/// off.
		/// </summary>
		private void performRedo(){
			if(!validBuffer[next]) {
				butRedo.Enabled = false;
				return;
			}
			dataSource.tiles = copyTiles((TileSaver[,])undoBuffer[next]);
			mapPainter.repaint();
			updateOverview();
			butUndo.Enabled = true;
			next = bound(next+1);
			if(!validBuffer[next]) butRedo.Enabled = false;
		}
		
		/// <summary>
		/// Builds a new array of the same size holding each tile's clone() result, so the snapshot
		/// array is separate from the live one. Dimension 0 is x and dimension 1 is y throughout
		/// this form.
		/// </summary>
		private TileSaver[,] copyTiles(TileSaver[,] toCopy){
			TileSaver[,] newBuffer = new TileSaver[toCopy.GetLength(0),toCopy.GetLength(1)];
			for(int y = 0;y < toCopy.GetLength(1);y++){
				for(int x = 0;x < toCopy.GetLength(0);x++){
					newBuffer[x,y] = toCopy[x,y].clone();
				}
			}
			return newBuffer;
		}		

		/// <summary>
		/// Team is zero-based: 0 to 3 read the Team1 to Team4 lists, and any other value returns
		/// null. Each objective is returned as its clone(), so the caller gets its own objects
		/// while the list keeps the originals.
		/// </summary>
		public ObjectiveSaver[] getObjectives(byte team){
			ArrayList ret = new ArrayList();
			switch(team){
				case (byte)0:
					ret.AddRange(team1ObjectivesListBox.Items); break;
				case (byte)1:
					ret.AddRange(team2ObjectivesListBox.Items); break;
				case (byte)2:
					ret.AddRange(team3ObjectivesListBox.Items); break;
				case (byte)3:
					ret.AddRange(team4ObjectivesListBox.Items); break;
				default:
					return null;
			}
			ObjectiveSaver[] retArr = new ObjectiveSaver[ret.Count];
			for(int i = 0;i < ret.Count;i++){
				retArr[i] = ((ObjectiveSaver)ret[i]).clone();
			}
			return retArr;
		}

		/// <summary>
		/// Takes one undo snapshot of the map as it stands now. tileSelected records none itself,
		/// so an edit only becomes undoable once this runs.
		/// </summary>
		public void selectingEnded(){
			updateUndoBuffer();
		}

		/// <summary>
		/// Applies the checked tool at tile (x, y); the first checked button in the order below
		/// wins. Tile painting, graphic objects and both erase tools use getSelectedTiles and skip
		/// off-map coordinates. Deco livings, charakters, map events, start coordinates and
		/// waypoints affect only (x, y). Every branch that does not return early redraws the
		/// overview.
		/// </summary>
		public void tileSelected(short x, short y){
			if(rbSelect.Checked){			
				String debug = "At selection:\n\n";
				if(dataSource.tiles[x,y].tileType != null){
					debug = debug + "TileType:\n--------------\n" + dataSource.tiles[x,y].tileType.getDescription();
				}
				if(dataSource.tiles[x,y].mapEvent != null){
					debug = debug + "\n\n" + dataSource.tiles[x,y].mapEvent.getDescription()+"\n";
				}
				if(dataSource.tiles[x,y].decoLiving != null){
					debug = debug +"\n\nDecoLiving: "+dataSource.tiles[x,y].decoLiving;
				}
				if(dataSource.tiles[x,y].charakter != null){
					debug = debug + "\n\nCharakter of team "+(dataSource.tiles[x,y].charakterHereForTeam + 1)+"with level: "+dataSource.tiles[x,y].charakterRelativeLevel+"\n-------------------\n"+dataSource.tiles[x,y].charakter.getDescription(); 
				}
				descriptor.Text = debug;
			}
			else if(rbSelectedTile.Checked){
				// Both a tile type and one of its images must be chosen; the type comes from
				// tileTypesListBox and the image from boundPixShower.
				if(boundPixShower.getSelectedImage() == null || tileTypesListBox.SelectedIndex < 0){
					MessageBox.Show("please select an image first!");
					return;
				}				
				CoordinateSaver[] coords = getSelectedTiles(x,y);
				for(int i = 0;i < coords.Length;i++){
					if(!coordinateIsValid(coords[i])) continue;
					dataSource.tiles[coords[i].x,coords[i].y].tileType = (TileTypeSaver)dataSource.library.tileTypes[tileTypesListBox.SelectedIndex];
					dataSource.tiles[coords[i].x,coords[i].y].image = boundPixShower.getSelectedImage();
				}				
			}
			else if(rbRandomTile.Checked){
				if(tileTypesListBox.SelectedIndex < 0){
					MessageBox.Show("please select a tileType first!");
					return;
				}
				CoordinateSaver[] coords = getSelectedTiles(x,y);
				for(int i = 0;i < coords.Length;i++){
					if(!coordinateIsValid(coords[i])) continue;
					dataSource.tiles[coords[i].x,coords[i].y].tileType = (TileTypeSaver)dataSource.library.tileTypes[tileTypesListBox.SelectedIndex];
					// getAnyImage is asked once per tile, so a brush covering several tiles can
					// give them different images of the same type.
					dataSource.tiles[coords[i].x,coords[i].y].image = boundPixShower.getAnyImage();
				}
			}
			else if(rbGraphicObject.Checked){
				if(graphicObjectsShower.getSelectedIndex()< 0){
					MessageBox.Show("please select a grpahicObject first!");
					return;
				}
				CoordinateSaver[] coords = getSelectedTiles(x,y);
				for(int i = 0;i < coords.Length;i++){
					if(!coordinateIsValid(coords[i])) continue;
					dataSource.tiles[coords[i].x,coords[i].y].graphicObject = (GraphicObjectSaver)dataSource.library.graphicObjects[graphicObjectsShower.getSelectedIndex()];
				}
			}
			else if(rbDecoLiving.Checked){
				if(decoLivingsShower.getSelectedIndex() < 0){
					MessageBox.Show("please select decoLiving first!");
					return;
				}
				// Deco livings ignore the brush and go on the clicked tile only.
				dataSource.tiles[x,y].decoLiving = (DecoLivingSaver)dataSource.library.decoLivings[decoLivingsShower.getSelectedIndex()];
			}
			else if(rbErase.Checked){
				CoordinateSaver[] coords = getSelectedTiles(x,y);
				for(int i = 0;i < coords.Length;i++){
					if(!coordinateIsValid(coords[i])) continue;
					// Plain erase empties every field of the tile; the next branch keeps image and
					// tileType and clears only what sits on top.
					dataSource.tiles[coords[i].x,coords[i].y].image = null;
					dataSource.tiles[coords[i].x,coords[i].y].graphicObject = null;
					dataSource.tiles[coords[i].x,coords[i].y].tileType = null;
					dataSource.tiles[coords[i].x,coords[i].y].charakter = null;
					dataSource.tiles[coords[i].x,coords[i].y].mapEvent = null;
					dataSource.tiles[coords[i].x,coords[i].y].decoLiving = null;
				}
			}
			else if(rbEraseGraphicObject.Checked){
				CoordinateSaver[] coords = getSelectedTiles(x,y);
				for(int i = 0;i < coords.Length;i++){
					if(!coordinateIsValid(coords[i])) continue;
					dataSource.tiles[coords[i].x,coords[i].y].graphicObject = null;
					dataSource.tiles[coords[i].x,coords[i].y].charakter = null;
					dataSource.tiles[coords[i].x,coords[i].y].mapEvent = null;
					dataSource.tiles[coords[i].x,coords[i].y].decoLiving = null;
				}
			}
			else if(rbCharakter.Checked){
				// With no charakter selected, the click changes nothing.
				if(charaktersListBox.SelectedIndex < 0)return;
				// Team is the zero-based combo index; the select-tool description adds 1 when
				// showing it.
				dataSource.tiles[x,y].charakterHereForTeam = (byte)teamSelectorCharakter.SelectedIndex;
				dataSource.tiles[x,y].charakterRelativeLevel = (short)relativeLevel.Value;
				dataSource.tiles[x,y].charakter = (CharakterSaver)dataSource.library.charakters[charaktersListBox.SelectedIndex];
				OrderSaver order = new OrderSaver();
				// Order types: block 0, guard 1, roam 2, patrol 3, explore 4; midSelected maps
				// them back the same way.
				if(rbOrderBlock.Checked) order.orderType = (byte)0;
				else if(rbOrderGuard.Checked) order.orderType = (byte)1;
				else if(rbOrderRoam.Checked) order.orderType = (byte)2;
				else if(rbOrderPatrol.Checked) order.orderType = (byte)3;
				else if(rbOrderExplore.Checked) order.orderType = (byte)4;
				// The clicked tile becomes the order's pivot. The current waypoint list is copied
				// into a fresh byte array, so clearing wayPoints later leaves placed orders
				// unchanged.
				order.pivotPosition = new CoordinateSaver(x,y);
				order.roamMaxRange = (byte)maxRoamingDistance.Value;
				byte[] wayPointsArray = new byte[wayPoints.Count];
				for(int i = 0 ; i < wayPointsArray.Length ;i++){
					wayPointsArray[i] = (byte)wayPoints[i];
				}
				order.wayPoints = wayPointsArray;
				dataSource.tiles[x,y].orderSaver = order;
			}
			else if(rbStartCoordinate.Checked){
				// Start coordinates are indexed by the zero-based team from
				// teamSelectorStartCoord.
				dataSource.currentStartCoords[teamSelectorStartCoord.SelectedIndex] = new CoordinateSaver(x,y);
			}
			else if(rbWayPoint.Checked){
				// Waypoint numbers 1 to 255 are stored at index number - 1, so waypoint 1 fills
				// slot 0.
				dataSource.currentWayPoints[(int)wayPointNumber.Value-1] = new CoordinateSaver(x,y);
			}
			else if(rbMapEvent.Checked){
				if(mapEventsListBox.SelectedIndex < 0) return;
				dataSource.tiles[x,y].mapEvent = (MapEventSaver)dataSource.library.mapEvents[mapEventsListBox.SelectedIndex];
			}
			// Select mode also reaches this line, so the overview is redrawn even when nothing
			// changed.
			updateOverview();
		}

		/// <summary>
		/// Returns the brush footprint around (x, y), which may reach off the map; callers drop
		/// those coordinates with coordinateIsValid. Example with a horizontal column at (0, 5):
		/// (-1, 5), (0, 5) and (1, 5), of which only the last two are kept. Small and big blocks
		/// are the 3x3 and 5x5 squares centred on the tile, row by row. With no brush button
		/// checked, the single tile is returned.
		/// </summary>
		private CoordinateSaver[] getSelectedTiles(short x,short y){
			CoordinateSaver[] ret = new CoordinateSaver[1];
			ret[0] = new CoordinateSaver(x,y);
			if(rbSingle.Checked){
				return ret;
			}
			if(rbHColumn.Checked){
				ret = new CoordinateSaver[3];
				ret[0] = new CoordinateSaver((short)(x-1),y);
				ret[1] = new CoordinateSaver(x,y);
				ret[2] = new CoordinateSaver((short)(x+1),y);
				return ret;
			}
			if(rbVColumn.Checked){
				ret = new CoordinateSaver[3];
				ret[0] = new CoordinateSaver(x,(short)(y-1));
				ret[1] = new CoordinateSaver(x,y);
				ret[2] = new CoordinateSaver(x,(short)(y+1));
				return ret;
			}
			if(rbSmallBlock.Checked){
				ret = new CoordinateSaver[9];
				int count = 0;
				for(int yy = y-1;yy < y+2;yy++){
					for(int xx = x-1;xx < x+2;xx++){
						ret[count] = new CoordinateSaver((short)xx,(short)yy);
						count ++;
					}
				}
				return ret;
			}
			if(rbBigBlock.Checked){
				ret = new CoordinateSaver[25];
				int count = 0;
				for(int yy = y-2;yy < y+3;yy++){
					for(int xx = x-2;xx < x+3;xx++){
						ret[count] = new CoordinateSaver((short)xx,(short)yy);
						count ++;
					}
				}
				return ret;
			}
			// Fill collects every tile linked by edges to (x, y) that has the same image as (x,
			// y), or no image when (x, y) has none.
			if(rbFill.Checked){
				ArrayList foundCoords = new ArrayList();
				fillHelper(foundCoords,new CoordinateSaver(x,y),dataSource.tiles[x,y].image);
				ret = new CoordinateSaver[foundCoords.Count];
				for(int i = 0;i < foundCoords.Count;i++){
					ret[i] = (CoordinateSaver)foundCoords[i];
				}
				return ret;
			}
			return ret;
		}

		/// <summary>
		/// Recursive flood fill. A tile is rejected when it is off the map, when its image does not
		/// match toReplace (both null counts as a match) or when it is already in alreadyFound.
		/// Otherwise it is recorded, and its neighbours above, right, below and left are visited in
		/// that order. Recording before recursing stops the walk from cycling between neighbours.
		/// </summary>
		private void fillHelper(ArrayList alreadyFound,CoordinateSaver myCoord,GAPIimageSaver toReplace){			
			if(myCoord.x < 0 || myCoord.x >= dataSource.tiles.GetLength(0) || myCoord.y < 0 || myCoord.y >= dataSource.tiles.GetLength(1)) return;
			if(toReplace == null && dataSource.tiles[myCoord.x,myCoord.y].image != null) return;
			if(toReplace != null && (dataSource.tiles[myCoord.x,myCoord.y].image == null || !dataSource.tiles[myCoord.x,myCoord.y].image.equals(toReplace))) return;
			for(int i = 0; i < alreadyFound.Count; i++){
				if(myCoord.equals((CoordinateSaver)alreadyFound[i])) return;
			}
			alreadyFound.Add(myCoord);
			fillHelper(alreadyFound,new CoordinateSaver(myCoord.x,(short)(myCoord.y-1)),toReplace);
			fillHelper(alreadyFound,new CoordinateSaver((short)(myCoord.x+1),myCoord.y),toReplace);
			fillHelper(alreadyFound,new CoordinateSaver(myCoord.x,(short)(myCoord.y+1)),toReplace);
			fillHelper(alreadyFound,new CoordinateSaver((short)(myCoord.x-1),myCoord.y),toReplace);
		}

		/// <summary>
		/// True when the coordinate lies inside both dimensions of dataSource.tiles.
		/// </summary>
		private bool coordinateIsValid(CoordinateSaver coord){
			if(coord.x < 0 || coord.x >= dataSource.tiles.GetLength(0) || coord.y < 0 || coord.y >= dataSource.tiles.GetLength(1)) return false;
			return true;
		}
		
		/// <summary>
		/// Loads the chosen type's images into boundPixShower, preselects the first and shows the
		/// type's description; a cleared selection (index -1) is ignored.
		/// </summary>
		private void tileTypesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(tileTypesListBox.SelectedIndex < 0) return;
			boundPixShower.setImages(((TileTypeSaver)dataSource.library.tileTypes[tileTypesListBox.SelectedIndex]).boundImages);
			boundPixShower.setSelection(0);
			descriptor.Text = ((TileTypeSaver)dataSource.library.tileTypes[tileTypesListBox.SelectedIndex]).getDescription();
		}		

		/// <summary>
		/// Copies tile (x, y) into the side panels so the next placement reuses it: tile type and
		/// image, charakter with team, level and order settings, graphic object, map event and deco
		/// living. Each is looked up in the library by equality and selected only when found. The
		/// descriptor then gets the same text the select tool shows.
		/// </summary>
		public void midSelected(short x, short y){
			TileSaver specific = dataSource.tiles[x,y];
			int i;
			bool match = false;
			if(specific.tileType != null){
				for(i = 0;i < dataSource.library.tileTypes.Count;i++){
					if(((TileTypeSaver)dataSource.library.tileTypes[i]).equals(specific.tileType)){
						match = true;
						break;
					}
				}
				if(match){
					tileTypesListBox.SelectedIndex = i;
					boundPixShower.setImages(((TileTypeSaver)dataSource.library.tileTypes[i]).boundImages);
				}			
				match = false;
				// This search reads the tile's own type's boundImages, whether or not that type
				// was found in the library.
				for(i = 0;i < specific.tileType.boundImages.Count;i++){
					if(specific.image.equals((GAPIimageSaver)specific.tileType.boundImages[i])){
						match =true;
						break;
					}			
				}
				if(match){
					boundPixShower.setSelection(i);
				}
			}
			if(specific.charakter != null){
				match = false;
				for(i = 0;i < dataSource.library.charakters.Count;i++){
					if(specific.charakter.Equals(dataSource.library.charakters[i])){
						match = true;
						break;
					}
				}
				if(match){
					// When the index changes, this runs charaktersListBox_SelectedIndexChanged,
					// which checks rbCharakter, so loading a tile that has a charakter switches
					// the tool. The map-event selection below does the same with rbMapEvent.
					charaktersListBox.SelectedIndex = i;
				}
				teamSelectorCharakter.SelectedIndex = specific.charakterHereForTeam;
				relativeLevel.Text = ""+specific.charakterRelativeLevel;
				wayPoints.Clear();
				// The order's waypoint bytes replace the working route, so a charakter placed next
				// reuses it.
				wayPoints.AddRange(specific.orderSaver.wayPoints);
				updateWayPointDescriptor();
				maxRoamingDistance.Value = (decimal)specific.orderSaver.roamMaxRange;
				// Each order button is set from the stored type; a type outside 0 to 4 leaves all
				// five unchecked.
				rbOrderBlock.Checked = specific.orderSaver.orderType == (byte)0;
				rbOrderGuard.Checked = specific.orderSaver.orderType == (byte)1;
				rbOrderRoam.Checked = specific.orderSaver.orderType == (byte)2;
				rbOrderPatrol.Checked = specific.orderSaver.orderType == (byte)3;
				rbOrderExplore.Checked = specific.orderSaver.orderType == (byte)4;

			}
			if(specific.graphicObject != null){
				match = false;
				for(i = 0;i < dataSource.library.graphicObjects.Count;i++){
					if(specific.graphicObject.equals((GraphicObjectSaver)dataSource.library.graphicObjects[i])){
						match = true;
						break;
					}
				}
				if(match){
					graphicObjectsShower.setSelection(i);
				}

			}
			if(specific.mapEvent != null){
				match = false;
				for(i = 0;i < dataSource.library.mapEvents.Count;i++){
					if(specific.mapEvent.equals((MapEventSaver)dataSource.library.mapEvents[i])){
						match = true;
						break;
					}
				}
				if(match){
					mapEventsListBox.SelectedIndex = i;
				}
			}
			if(specific.decoLiving != null){
				match = false;
				for(i = 0;i < dataSource.library.decoLivings.Count;i++){
					if(specific.decoLiving.equals((DecoLivingSaver)dataSource.library.decoLivings[i])){
						match = true;
						break;
					}
				}
				if(match){
					decoLivingsShower.setSelection(i);
				}
			}

			String debug = "At selection:\n\n";
			if(dataSource.tiles[x,y].tileType != null){
				debug = debug + "TileType:\n--------------\n" + dataSource.tiles[x,y].tileType.getDescription();
			}
			if(dataSource.tiles[x,y].mapEvent != null){
				debug = debug + "\n\n" + dataSource.tiles[x,y].mapEvent.getDescription()+"\n";
			}
			if(dataSource.tiles[x,y].decoLiving != null){
				debug = debug +"\n\nDecoLiving: "+dataSource.tiles[x,y].decoLiving;
			}
			if(dataSource.tiles[x,y].charakter != null){
				debug = debug + "\n\nCharakter of team "+(dataSource.tiles[x,y].charakterHereForTeam + 1)+"with level: "+dataSource.tiles[x,y].charakterRelativeLevel+"\n-------------------\n"+dataSource.tiles[x,y].charakter.getDescription(); 
			}
			descriptor.Text = debug;
			
		}

		/// <summary>
		/// Clicking the overview label redraws it.
		/// </summary>
		private void label1_Click(object sender, System.EventArgs e)
		{
			updateOverview();
		}

		/// <summary>
		/// Draws one pixel per tile from the tile type's ARGB color, or black where a tile has no
		/// type, into a bitmap capped at 168 by 192 to fit the label. Larger maps show only their
		/// top-left part: a 100 x 300 map gives a 100 x 192 image of rows 0 to 191.
		/// </summary>
		private void updateOverview(){
			Bitmap bitmap = new Bitmap(Math.Min(168,dataSource.tiles.GetLength(0)),Math.Min(192,dataSource.tiles.GetLength(1)));
			for(int y = 0;y < bitmap.Height;y++){
				for(int x = 0;x < bitmap.Width;x++){
					if(dataSource.tiles[x,y].tileType != null){
						bitmap.SetPixel(x,y,Color.FromArgb(dataSource.tiles[x,y].tileType.color));
					}
					else{
						bitmap.SetPixel(x,y,Color.Black);
					}
				}
			}
			mapOverview.Image = bitmap;
		}

		/// <summary>
		/// Validation handler for a text box. Blank text, or text that fails to parse as a short
		/// (including values outside -32768 to 32767), becomes 0. Valid text is rewritten in plain
		/// form, so " 007 " becomes 7. Cancel is never set, so focus always moves on.
		/// </summary>
		private void checkShort(Object sender,CancelEventArgs e){
			String t = ((TextBox)sender).Text.Trim();
			if(t.Equals("")){
				((TextBox)sender).Text = "0";
				return;
			}		
			try{
				short toCast = Int16.Parse(t);
				((TextBox)sender).Text = ""+toCast;				
			}
			catch{
				((TextBox)sender).Text = "0";
				return;
			}
		}
		
		/// <summary>
		/// Like checkShort, but a parsed negative value is clamped, so -5 becomes 0.
		/// </summary>
		private void checkShortAndNotNegative(Object sender,CancelEventArgs e){
			String t = ((TextBox)sender).Text.Trim();
			if(t.Equals("")){
				((TextBox)sender).Text = "0";
				return;
			}		
			try{
				short toCast = Int16.Parse(t);
				if(toCast < 0) toCast = 0;
				((TextBox)sender).Text = ""+toCast;				
			}
			catch{
				((TextBox)sender).Text = "0";
				return;
			}

		}

		/// <summary>
		/// ObjectiveCreator gets the zero-based team, and only an OK result adds its
		/// ResultObjective to the Team1 list. The other three add buttons differ only in team and
		/// list.
		/// </summary>
		private void butAddObjective1_Click(object sender, System.EventArgs e)
		{
			ObjectiveCreator oc = new ObjectiveCreator((byte)0);
			if(oc.ShowDialog() != DialogResult.OK) return;
			team1ObjectivesListBox.Items.Add(oc.ResultObjective);
		}

		private void butAddObjective2_Click(object sender, System.EventArgs e)
		{
			ObjectiveCreator oc = new ObjectiveCreator((byte)1);
			if(oc.ShowDialog() != DialogResult.OK) return;
			team2ObjectivesListBox.Items.Add(oc.ResultObjective);
		}

		private void butAddObjective3_Click(object sender, System.EventArgs e)
		{
			ObjectiveCreator oc = new ObjectiveCreator((byte)2);
			if(oc.ShowDialog() != DialogResult.OK) return;
			team3ObjectivesListBox.Items.Add(oc.ResultObjective);
		}

		private void butAddObjective4_Click(object sender, System.EventArgs e)
		{
			ObjectiveCreator oc = new ObjectiveCreator((byte)3);
			if(oc.ShowDialog() != DialogResult.OK) return;
			team4ObjectivesListBox.Items.Add(oc.ResultObjective);
		}

		/// <summary>
		/// Removes the selected team 1 objective; with nothing selected the click does nothing. The
		/// other three delete buttons work the same way.
		/// </summary>
		private void butDeleteTeam1Objective_Click(object sender, System.EventArgs e)
		{
			if(team1ObjectivesListBox.SelectedIndex < 0) return;
			team1ObjectivesListBox.Items.RemoveAt(team1ObjectivesListBox.SelectedIndex);
		}

		private void butDeleteTeam2Objective_Click(object sender, System.EventArgs e)
		{
			if(team2ObjectivesListBox.SelectedIndex < 0) return;
			team2ObjectivesListBox.Items.RemoveAt(team2ObjectivesListBox.SelectedIndex);
		}

		private void butDeleteTeam3Objective_Click(object sender, System.EventArgs e)
		{
			if(team3ObjectivesListBox.SelectedIndex < 0) return;
			team3ObjectivesListBox.Items.RemoveAt(team3ObjectivesListBox.SelectedIndex);
		}

		private void butDeleteTeam4Objective_Click(object sender, System.EventArgs e)
		{
			if(team4ObjectivesListBox.SelectedIndex < 0) return;
			team4ObjectivesListBox.Items.RemoveAt(team4ObjectivesListBox.SelectedIndex);
		}

		/// <summary>
		/// Clears the selection in the other three lists so only one objective is selected at a
		/// time. The SelectedIndexChanged events this raises in those lists hit their below-zero
		/// check and return, so the handlers do not bounce between lists.
		/// </summary>
		private void team1ObjectivesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(team1ObjectivesListBox.SelectedIndex < 0) return;
			team2ObjectivesListBox.SelectedIndex = -1;
			team3ObjectivesListBox.SelectedIndex = -1;
			team4ObjectivesListBox.SelectedIndex = -1;
			updateObjectiveDesciptor((ObjectiveSaver)team1ObjectivesListBox.SelectedItem);
		}

		private void team2ObjectivesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(team2ObjectivesListBox.SelectedIndex < 0) return;
			team1ObjectivesListBox.SelectedIndex = -1;
			team3ObjectivesListBox.SelectedIndex = -1;
			team4ObjectivesListBox.SelectedIndex = -1;
			updateObjectiveDesciptor((ObjectiveSaver)team2ObjectivesListBox.SelectedItem);
		}

		private void team3ObjectivesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(team3ObjectivesListBox.SelectedIndex < 0) return;
			team1ObjectivesListBox.SelectedIndex = -1;
			team2ObjectivesListBox.SelectedIndex = -1;
			team4ObjectivesListBox.SelectedIndex = -1;
			updateObjectiveDesciptor((ObjectiveSaver)team3ObjectivesListBox.SelectedItem);
		}

		private void team4ObjectivesListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(team4ObjectivesListBox.SelectedIndex < 0) return;
			team1ObjectivesListBox.SelectedIndex = -1;
			team2ObjectivesListBox.SelectedIndex = -1;
			team3ObjectivesListBox.SelectedIndex = -1;
			updateObjectiveDesciptor((ObjectiveSaver)team4ObjectivesListBox.SelectedItem);
		}

		/// <summary>
		/// Shows the objective's short description under the lists.
		/// </summary>
		private void updateObjectiveDesciptor(ObjectiveSaver updateFrom){
			objectiveDescriptor.Text = updateFrom.getShortDescription();
		}

		private void rbEraseGraphicObject_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Picking a charakter switches to charakter placement and shows its description.
		/// </summary>
		private void charaktersListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(charaktersListBox.SelectedIndex < 0) return;
			rbCharakter.Checked = true;
			descriptor.Text = ((CharakterSaver)charaktersListBox.SelectedItem).getDescription();
		}

		/// <summary>
		/// Picking a map event switches to map-event placement and shows its description.
		/// </summary>
		private void mapEventsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(mapEventsListBox.SelectedIndex < 0) return;
			rbMapEvent.Checked = true;
			descriptor.Text = ((MapEventSaver)mapEventsListBox.SelectedItem).getDescription();
		}

		/// <summary>
		/// Choosing a tile image switches to the selected-tile tool, but leaves random-tile
		/// painting checked if it already was.
		/// </summary>
		private void boundPixShower_Click(object sender, System.EventArgs e)
		{
			if(boundPixShower.getSelectedIndex() < 0) return;
			if(rbSelectedTile.Checked || rbRandomTile.Checked) return;
			rbSelectedTile.Checked = true;
		}

		/// <summary>
		/// Choosing a graphic object switches to graphic-object placement.
		/// </summary>
		private void graphicObjectsShower_Click(object sender, System.EventArgs e)
		{
			if(graphicObjectsShower.getSelectedIndex() < 0) return;
			rbGraphicObject.Checked = true;
		}

		/// <summary>
		/// Choosing a deco living switches to deco-living placement.
		/// </summary>
		private void decoLivingsShower_Click(object sender, System.EventArgs e)
		{
			if(decoLivingsShower.getSelectedIndex() < 0) return;
			rbDecoLiving.Checked = true;
		}

		private void butUndo_Click(object sender, System.EventArgs e)
		{
			performUndo();
		}

		/// <summary>
		/// Keyboard counterpart of the undo and redo buttons: Ctrl+Z and Ctrl+Y call the same
		/// methods, so the button states stay in step.
		/// </summary>
		private void MapCreator_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.Control && e.KeyCode == Keys.Z){
				performUndo();
			}
			else if(e.Control && e.KeyCode == Keys.Y){
				performRedo();
			}
		}

		private void butRedo_Click(object sender, System.EventArgs e)
		{
			performRedo();
		}

		/// <summary>
		/// Empties the working route; orders already placed keep their own copies.
		/// </summary>
		private void butWayPointsClear_Click(object sender, System.EventArgs e)
		{
			wayPoints.Clear();
			updateWayPointDescriptor();
		}

		/// <summary>
		/// Appends the number from wayPointAddNumber; the same number may appear more than once.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			wayPoints.Add((byte)wayPointAddNumber.Value);
			updateWayPointDescriptor();
		}

		/// <summary>
		/// Shows the route in order, so waypoints 3 and 1 give &gt; 3 &gt; 1 &gt; , or a notice
		/// when the route is empty.
		/// </summary>
		private void updateWayPointDescriptor(){
			String t = "> ";
			if(wayPoints.Count > 0){
				for(int i = 0;i < wayPoints.Count;i++){
					t = t + (byte)wayPoints[i] + " > ";
				}
			}
			else {
				t = "- no waypoints set! -";
			}
			wayPointsDescriptor.Text = t;
		}

		/// <summary>
		/// Changing the waypoint number selects the waypoint tool, so the next click places that
		/// waypoint.
		/// </summary>
		private void wayPointNumber_ValueChanged(object sender, System.EventArgs e)
		{
			rbWayPoint.Checked = true;
		}

		/// <summary>
		/// Edits the double-clicked objective in an ObjectiveCreator seeded with it. On OK, the
		/// result replaces the item at the same index and the list is invalidated so its text is
		/// redrawn. The list is taken from sender, so the handler works for any list box it is
		/// attached to.
		/// </summary>
		private void team1ObjectivesListBox_DoubleClick(object sender, System.EventArgs e)
		{
			if(((ListBox)sender).SelectedIndex < 0) return;
			ListBox list = (ListBox)sender;
			ObjectiveCreator oc = new ObjectiveCreator((ObjectiveSaver)list.SelectedItem);
			if(oc.ShowDialog() != DialogResult.OK) return;
			list.Items[list.SelectedIndex] = oc.ResultObjective;
			list.Invalidate();
		}
	}
}
