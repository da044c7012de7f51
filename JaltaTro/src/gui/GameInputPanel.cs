/*
 * Runs the 240x80 control strip at the bottom of the game screen: a column of command buttons on
 * the right switches masterGUI between move, action and no input, and a row of small tab buttons
 * chooses which info box fills the rest of the strip. activeInfoBox tracks the box that is
 * currently a child, and makeActiveBox swaps it. Outside code pushes state in through
 * setActiveCharakter, setSelectedCoord, updateMap and updateActiveChar. These enable and check
 * tabs according to what playerTeam has visited and sees at selectedCoordinate. The info boxes are
 * built with this panel as owner, and several public methods relay their requests to masterGUI.
 */
using System;
using System.Drawing;
using JaltaTro.gui;
using JaltaTro.gapiControls;

namespace JaltaTro.gui
{
	public class GameInputPanel : GapiControl, IRepaintable
	{
		private MasterGUI masterGUI;
		private GAPIimage backGround;
		private Map map;
		/// <summary>
		/// The tile the info tabs describe; only setSelectedCoord sets it, and updateMap and the
		/// map event tab reuse it.
		/// </summary>
		private Coordinate selectedCoordinate;
		/// <summary>
		/// Null when the last charakter passed to setActiveCharakter belonged to another team; the
		/// action and hero handlers read it without a check, and setActiveCharakter disables their
		/// buttons in that case.
		/// </summary>
		private Charakter activeChar;
		/// <summary>
		/// Team whose visited and seen flags decide what the tabs may show; it changes through
		/// setActiveTeam.
		/// </summary>
		private byte playerTeam;
		private ActiveCharPanel activeCharPanel;

		private StateButton btnMove;
		private StateButton btnAct1;
		private StateButton btnAct2;
		private PictureButton btnEndTurn;

		private StateButton btnInfoTile;
		private InfoBoxTile tileBox;
		private StateButton btnInfoChar;
		private InfoBoxCharakter charBox;
		private StateButton btnMapEvent;
		private InfoBoxMapEvent mapEventBox;
		private StateButton btnInfoAction;
		private InfoBoxAction actionBox;
		private StateButton btnInfoHero;
		private InfoBoxHero heroBox;
		private StateButton btnMiniMap;
		private InfoBoxMiniMap miniMapBox;

		/// <summary>
		/// The info box currently added to Controls; it is compared by reference to decide whether
		/// a refresh only repaints it or swaps a new box in.
		/// </summary>
		private GapiControl activeInfoBox;

		public GameInputPanel(MasterGUI masterGUI, GAPIimage backGround, Map map, byte playerTeam, BoardGUI boardGUI)
		{
			this.masterGUI = masterGUI;
			this.backGround = backGround;
			this.map = map;
			this.playerTeam = playerTeam;
			this.Bounds = new Rectangle(0,240,240,80);
			// absoluteBounds copies Bounds; repaint and getBackgroundFor use it to translate
			// between screen and background coordinates.
			absoluteBounds = Bounds;

			activeCharPanel = new ActiveCharPanel( this );

			//assign all of the buttons
			btnMove = new StateButton( SkinLoader.getPic( enmSkinImage.btnMove ), SkinLoader.getPic( enmSkinImage.btnMovePressed ), new Rectangle(210,240,30,20) );
			btnMove.Bounds = new Rectangle(210,0,30,20);
			btnMove.TextFont = SkinLoader.getFont( enmSkinFont.mediumFont );
			btnMove.Parent = this;
			btnMove.setText("move");
			btnMove.PressedChanged+=new PressedChangedHandler(btnMove_PressedChanged);

			btnAct1 = new StateButton( SkinLoader.getPic( enmSkinImage.btnAct1 ), SkinLoader.getPic( enmSkinImage.btnAct1Pressed ), new Rectangle(210,260,30,20) );
			btnAct1.TextFont = SkinLoader.getFont( enmSkinFont.mediumFont );
			btnAct1.Bounds = new Rectangle(210,20,30,20);
			btnAct1.Parent = this;
			btnAct1.setText("");
			btnAct1.UseOverlayImage = true;
			btnAct1.PressedChanged+=new PressedChangedHandler(btnAct1_PressedChanged);

			btnAct2 = new StateButton( SkinLoader.getPic( enmSkinImage.btnAct2 ), SkinLoader.getPic( enmSkinImage.btnAct2Pressed ), new Rectangle(210,280,30,20) );
			btnAct2.Bounds = new Rectangle(210,40,30,20);
			btnAct2.TextFont = SkinLoader.getFont( enmSkinFont.mediumFont );
			btnAct2.Parent = this;
			btnAct2.setText("");
			btnAct2.UseOverlayImage = true;
			btnAct2.PressedChanged+=new PressedChangedHandler(btnAct2_PressedChanged);

			// PictureButton takes the panel-relative rectangle, its parent and the screen
			// rectangle (y 60 + 240 = 300) in one call instead of setting Bounds and Parent
			// afterwards.
			btnEndTurn = new PictureButton( SkinLoader.getPic( enmSkinImage.btnEndTurn ), SkinLoader.getPic( enmSkinImage.btnEndTurnPressed ), new Rectangle(210,60,30,20), this, new Rectangle(210,300,30,20));
			btnEndTurn.TextFont = SkinLoader.getFont( enmSkinFont.mediumFont );
			btnEndTurn.setText("DONE");
			btnEndTurn.TextBlendFunction = BlendFunctions.solid;
			btnEndTurn.TextColor = GAPIcolor.LightRed;
			btnEndTurn.PressedTextColor = GAPIcolor.Yellow;
			btnEndTurn.Click+=new EventHandler(btnEndTurn_Click);

			// The six tab buttons share these two images and are laid out 24 pixels apart from x
			// 63 to x 183, each 23 wide.
			GAPIimage picUp = SkinLoader.getPic( enmSkinImage.btnMini );
			GAPIimage picDown = SkinLoader.getPic( enmSkinImage.btnMiniPressed );

			btnInfoTile = new StateButton( picUp, picDown, new Rectangle(63,240,23,12));
			btnInfoTile.Bounds = new Rectangle(63,0,23,12);
			btnInfoTile.setText("t");
			btnInfoTile.UnpressedColor = SkinLoader.getTextColor();
			btnInfoTile.Parent = this;
			btnInfoTile.PressedChanged+=new PressedChangedHandler(btnInfoTile_PressedChanged);

			btnInfoChar = new StateButton( picUp, picDown, new Rectangle(87,240,23,12));
			btnInfoChar.Bounds = new Rectangle(87,0,23,12);
			btnInfoChar.setText("c");
			btnInfoChar.UnpressedColor = SkinLoader.getTextColor();
			btnInfoChar.Parent = this;
			btnInfoChar.PressedChanged+=new PressedChangedHandler(btnInfoChar_PressedChanged);

			btnMapEvent = new StateButton( picUp, picDown, new Rectangle(111,240,23,12));
			btnMapEvent.Bounds = new Rectangle(111,0,23,12);
			btnMapEvent.setText("me");
			btnMapEvent.UnpressedColor = SkinLoader.getTextColor();
			btnMapEvent.Parent = this;
			btnMapEvent.PressedChanged+=new PressedChangedHandler(btnMapEvent_PressedChanged);

			btnInfoAction = new StateButton( picUp, picDown, new Rectangle(135,240,23,12));
			btnInfoAction.Bounds = new Rectangle(135,0,23,12);
			btnInfoAction.setText("?");
			btnInfoAction.UnpressedColor = SkinLoader.getTextColor();
			btnInfoAction.Parent = this;
			// The action tab starts disabled; only showActionBox enables it.
			btnInfoAction.Enabled = false;
			btnInfoAction.PressedChanged+=new PressedChangedHandler(btnInfoAction_PressedChanged);

			btnMiniMap = new StateButton( picUp, picDown, new Rectangle(159,240,23,12));
			btnMiniMap.Bounds = new Rectangle(159,0,23,12);
			btnMiniMap.setText("m");
			btnMiniMap.UnpressedColor = SkinLoader.getTextColor();
			btnMiniMap.Parent = this;
			btnMiniMap.PressedChanged+=new PressedChangedHandler(btnMiniMap_PressedChanged);

			btnInfoHero = new StateButton( picUp, picDown, new Rectangle(183,240,23,12));
			btnInfoHero.Bounds = new Rectangle(183,0,23,12);
			btnInfoHero.setText("h");
			btnInfoHero.UnpressedColor = SkinLoader.getTextColor();
			btnInfoHero.Parent = this;
			// The hero tab starts disabled; setActiveCharakter enables it when a Hero becomes
			// active.
			btnInfoHero.Enabled = false;
			btnInfoHero.PressedChanged+=new PressedChangedHandler(btnInfoHero_PressedChanged);

			//init the infobox
			tileBox = new InfoBoxTile(this, map);
			charBox = new InfoBoxCharakter(this, map);
			actionBox = new InfoBoxAction(this);
			mapEventBox = new InfoBoxMapEvent(this);
			miniMapBox = new InfoBoxMiniMap(this, map, playerTeam, boardGUI);
			heroBox =new InfoBoxHero(this, map);

			// The panel starts on the tile tab: tileBox is the only info box added as a child,
			// matching activeInfoBox. The panel joins masterGUI last, once every child exists.
			btnInfoTile.Checked = true;
			tileBox.Parent = this;
			activeInfoBox = tileBox;
			this.Parent = masterGUI;
		}

		protected override void paintMe()
		{
			// Draws the whole background at the panel's left edge and screen y; the cast requires
			// Y to fit in a ushort.
			GAPIwrap.drawPic( backGround, 0, (ushort)absoluteBounds.Y );
		}

		/// <summary>
		/// A player-team charakter becomes active: both boxes show its tile, each action button
		/// gets that action's projectile image and is enabled per canPerformAction, and the hero
		/// tab follows whether it is a Hero; setSelectedCoord then sets the tabs for its tile. Any
		/// other team clears activeChar and blanks the boxes and action buttons. Both paths repaint
		/// the action buttons and pass activeChar, null for a foreign charakter, to
		/// activeCharPanel.
		/// </summary>
		public void setActiveCharakter(Charakter nuCharak)
		{
			if( nuCharak.Team == playerTeam )
			{
				this.activeChar = nuCharak;
				tileBox.setInfo(nuCharak.getPosition());
				charBox.setInfo(nuCharak.getPosition());

				//set the action icons
				btnAct1.OverlayImage = activeChar.getAction( 0 ).getProjectile();
				btnAct1.Enabled = activeChar.canPerformAction( 0 );
				btnAct2.OverlayImage = activeChar.getAction( 1 ).getProjectile();
				btnAct2.Enabled = activeChar.canPerformAction( 1 );

				//if a hero, then set the hero button
				if( nuCharak is Hero )
				{
					btnInfoHero.Enabled = true;
					btnInfoHero.paintToScreen();
				}
				else
				{
					if( btnInfoHero.Enabled )  //( de-actvate hero button if needed )
					{
						btnInfoHero.Enabled = false;
						btnInfoHero.paintToScreen();
					}
				}
				
				//select the active char's position
				setSelectedCoord( nuCharak.getPosition() );
			}
			else
			{
				this.activeChar = null;
				//enemy char; clear the tile and char info
				tileBox.setInfo( new Coordinate(-1,-1) );
				charBox.setInfo( new Coordinate(-1,-1) );

				//hide the action buttons
				btnAct1.setText("");
				btnAct1.Enabled = false;
				btnAct1.OverlayImage = null;
				btnAct2.setText("");
				btnAct2.Enabled = false;
				btnAct2.OverlayImage = null;

				//no hero is active, so de-activate the hero button
				if( btnInfoHero.Enabled )
				{
					btnInfoHero.Enabled = false;
					btnInfoHero.paintToScreen();
				}
			}
			btnAct1.paintToScreen();
			btnAct2.paintToScreen();
			activeCharPanel.setActiveCharakter( activeChar );
		}

		public void setActiveTeam(byte nuTeam)
		{
			if( playerTeam == nuTeam )  return;   //( nothing to do )
			// The minimap gets the new team before playerTeam changes and is redrawn only when it
			// is the visible tab; the other boxes keep their content until the next selection or
			// updateMap.
			miniMapBox.setPlayerTeam( nuTeam );
			if( activeInfoBox == miniMapBox )
			{
				miniMapBox.updateMap();
			}
			playerTeam = nuTeam;
		}

		/// <summary>
		/// Tabs follow three cases. An unvisited tile blanks both boxes, disables the map event tab
		/// and forces the tile tab. A visited tile with a seen charakter switches to the char tab.
		/// Any other visited tile uses the tile tab. The map event tab is enabled only when an
		/// event exists there and isHidden is false for playerTeam. Every path ends with the
		/// minimap tab unchecked and the action tab disabled and unchecked.
		/// </summary>
		public void setSelectedCoord(Coordinate toShow)
		{
			this.selectedCoordinate = toShow;

			if( !map.getVisited( toShow, playerTeam) )
			{//unseen area: blank tile info; tileBox is active
				btnMapEvent.Enabled = false;
				btnMapEvent.paintToScreen();
				tileBox.setInfo( new Coordinate(-1,-1));
				charBox.setInfo( new Coordinate(-1,-1));
				// If the tile tab is already checked, its box is only repainted and no swap
				// happens.
				if( !btnInfoTile.Checked ) //disable char; enable tiles)
				{
					btnInfoTile.Checked = true;
					// The char tab's Checked flag is cleared here only if that tab was enabled.
					if( btnInfoChar.Enabled )
					{
						btnInfoChar.Enabled = false;
						btnInfoChar.Checked = false;
					}
					makeActiveBox( tileBox );
				}
				else{
					tileBox.paintToScreen();
				}
			}
			else
			{//seen before
				tileBox.setInfo(toShow);
				charBox.setInfo(toShow);

				if( map.getSeen( toShow, playerTeam) && map.getCharakterAt(toShow )!= null )
				{//near the char - show tiles and charSTats
					btnInfoChar.Enabled = true;
					btnInfoChar.Checked = true;
					btnInfoTile.Checked = false;
					btnMiniMap.Checked = false;
					btnInfoHero.Checked = false;
					makeActiveBox( charBox );					
				}
				else
				{//not near char
					btnInfoChar.Enabled = false;
					if( !btnInfoChar.Checked ) btnInfoChar.paintToScreen();
					btnInfoTile.Checked = true;
					btnInfoChar.Checked = false;
					btnMiniMap.Checked = false;
					btnInfoHero.Checked = false;
					makeActiveBox( tileBox );

				}

				//mapEvent
				if( map.getMapEvent( toShow ) != null 
					&& !map.getMapEvent(toShow).isHidden( playerTeam ))
				{
					btnMapEvent.Checked = false;
					btnMapEvent.Enabled = true;
					btnMapEvent.paintToScreen();
				}
				else
				{
					btnMapEvent.Enabled = false;
					btnMapEvent.paintToScreen();
				}
			}
			btnMiniMap.Checked = false;
			btnInfoAction.Enabled = false;
			btnInfoAction.Checked = false;
		}

		/// <summary>
		/// Re-reads the map for the unchanged selectedCoordinate, refreshes both boxes and changes
		/// the char tab only on a state change. An enabled char tab with no seen charakter is
		/// disabled and falls back to the tile box if it was showing. A newly seen charakter with a
		/// disabled tab switches to the char box. Otherwise the char box is just repainted if
		/// current. The map event tab is left as it is.
		/// </summary>
		public void updateMap()
		{
			if( !map.getVisited( selectedCoordinate, playerTeam) )
			{//unseen area: blank tile info
				tileBox.setInfo( new Coordinate(-1,-1));
				charBox.setInfo( new Coordinate(-1,-1));
			}
			else
			{//seen before
				tileBox.setInfo( selectedCoordinate );
				charBox.setInfo( selectedCoordinate );
			}

			if( ( map.getCharakterAt( selectedCoordinate ) == null || !map.getSeen( selectedCoordinate, playerTeam ) ) && btnInfoChar.Enabled )
			{//no seen char - disable; charTab is current	
				btnInfoChar.Enabled = false;
				if( !btnInfoChar.Checked ) btnInfoChar.paintToScreen();
				btnInfoChar.Checked = false;
				if( activeInfoBox == charBox )
				{
					makeActiveBox( tileBox );
				}
			}
			else if( map.getSeen( selectedCoordinate, playerTeam ) && map.getCharakterAt( selectedCoordinate ) != null && !btnInfoChar.Enabled )
			{
				btnInfoTile.Checked = false;
				btnInfoChar.Enabled = true;
				btnInfoChar.Checked = true;
				btnInfoAction.Checked = false;
				btnInfoHero.Checked = false;
				makeActiveBox( charBox );					
			}
			else if( activeInfoBox == charBox )
			{
				charBox.paintToScreen();
			}
			if( activeInfoBox == miniMapBox )
			{
				miniMapBox.updateMap();
			}
		}

		/// <summary>
		/// Each action button is re-enabled or disabled per canPerformAction and repainted only
		/// when that flag changed. A checked action whose button just became disabled is unchecked,
		/// and masterGUI returns to no input. The char box is refreshed only while it shows the
		/// active charakter's own tile, and activeCharPanel.updateBars runs even when no player
		/// charakter is active.
		/// </summary>
		public void updateActiveChar()
		{ //check activeChar
			if( activeChar != null )
			{
				bool nuEnabled = activeChar.canPerformAction( 0 );
				if( btnAct1.Enabled != nuEnabled )
				{
					btnAct1.Enabled = nuEnabled;
					btnAct1.paintToScreen();
				}
				
				nuEnabled = activeChar.canPerformAction( 1 );
				if( btnAct2.Enabled != nuEnabled )
				{
					btnAct2.Enabled = nuEnabled;
					btnAct2.paintToScreen();
				}

				//AP was decreased, so cancel attacks (if using them)
				if( btnAct1.Checked && !btnAct1.Enabled ) 
				{
					btnAct1.Checked = false;
					masterGUI.switchToNoInput();
				}
				if( btnAct2.Checked && !btnAct2.Enabled )
				{
					btnAct2.Checked = false;
					masterGUI.switchToNoInput();
				}

				//charakter panel updateInfo
				if( activeInfoBox == charBox )
				{
					if( activeChar.getPosition().equals(selectedCoordinate))
					{
						charBox.setInfo( selectedCoordinate );
						charBox.paintToScreen();
					}
				}
			}
			activeCharPanel.updateBars();
		}

		/// <summary>
		/// Relays so the info boxes, which are built with this panel as owner, can reach masterGUI.
		/// </summary>
		public void centerTo(Coordinate nuCenter)
		{
			masterGUI.centerTo( nuCenter );
		}

		public void useAbility(HeroAbility toExecute)
		{
			masterGUI.executeAbility( toExecute );
		}

		public void showCharakterDetailDialog(Charakter nuActiveCharakter)
		{
			masterGUI.showCharakterDialog(nuActiveCharakter);
		}
		
		public void showToolTip(string nuToolTip)
		{
			masterGUI.showToolTip( nuToolTip );
		}

		/// <summary>
		/// Makes the action tab the only checked tab; this is the only place that enables
		/// btnInfoAction.
		/// </summary>
		public void showActionBox(Action toShow)
		{
			btnInfoTile.Checked = false;
			btnInfoChar.Checked = false;
			btnInfoAction.Enabled = true;
			btnInfoAction.Checked = true;
			btnMapEvent.Checked = false;
			btnMiniMap.Checked = false;
			btnInfoHero.Checked = false;

			actionBox.setInfo( toShow );
			makeActiveBox( actionBox);
		}
		
		public void repaint(Rectangle thisArea)
		{
			GAPIwrap.drawPic( backGround, absoluteBounds.X, absoluteBounds.Y,false,thisArea);
		}

		public bool isStatic()
		{
			return true;
		}

		/// <summary>
		/// Translates a screen rectangle into background coordinates by subtracting the panel's
		/// position; with the panel at (0,240), rect (10,250,20,10) maps to the background part
		/// (10,10,20,10).
		/// </summary>
		public GAPIimage getBackgroundFor(Rectangle rect)
		{
			return backGround.getPartPic( new Rectangle( rect.X-absoluteBounds.X, rect.Y-absoluteBounds.Y,
				rect.Width,rect.Height) );
		}

		/// <summary>
		/// Move and the two action buttons form one exclusive group: checking one unchecks the
		/// other two before masterGUI switches input, and unchecking returns to no input.
		/// </summary>
		private void btnMove_PressedChanged()
		{
			if( btnMove.Checked )
			{ //actTab
				btnAct1.Checked = false;
				btnAct2.Checked = false;
				masterGUI.switchToMoveInput();
			}
			else
			{
				masterGUI.switchToNoInput();
			}
		}

		private void btnAct1_PressedChanged()
		{
			if( btnAct1.Checked )
			{ //actTab
				btnMove.Checked = false;
				btnAct2.Checked = false;
				masterGUI.switchToActionInput( 0 );
				// activeChar must be non-null here; setActiveCharakter disables this button
				// whenever it clears activeChar.
				showActionBox( activeChar.getAction(0) );
			}
			else
			{
				masterGUI.switchToNoInput();
			}
		}

		private void btnAct2_PressedChanged()
		{
			if( btnAct2.Checked )
			{ //actTab
				btnMove.Checked = false;
				btnAct1.Checked = false;
				masterGUI.switchToActionInput( 1 );
				showActionBox( activeChar.getAction(1) );
			}
			else
			{
				masterGUI.switchToNoInput();
			}
		}

		private void btnEndTurn_Click(object sender, EventArgs e)
		{
			// The input buttons are cleared before masterGUI.endTurn so that no input mode stays
			// selected when the turn ends.
			btnMove.Checked = false;
			btnAct1.Checked = false;
			btnAct2.Checked = false;
			masterGUI.endTurn();
		}

		/// <summary>
		/// The tab handlers share a pattern: a click that unchecks the current tab is undone by
		/// checking it again, so a tab cannot be turned off by clicking. A newly checked tab
		/// unchecks the others, and its box becomes active.
		/// </summary>
		private void btnInfoTile_PressedChanged()
		{
		   if( !btnInfoTile.Checked )
		   {
			   btnInfoTile.Checked = true;
		   }
		   else
		   {//make tile the current tab
			   btnInfoChar.Checked = false;
			   // Leaving for the tile tab also disables the action tab, which only showActionBox
			   // enables again.
			   btnInfoAction.Enabled = false;
			   btnInfoAction.Checked = false;
			   btnMapEvent.Checked = false;
			   btnMiniMap.Checked = false;
			   btnInfoHero.Checked = false;
			   makeActiveBox( tileBox );
		   }
		}

		private void btnInfoChar_PressedChanged()
		{
			if( !btnInfoChar.Checked )
			{
				btnInfoChar.Checked = true;
			}
			else
			{//make char the current tab
				btnInfoTile.Checked = false;
				btnInfoAction.Enabled = false;
				btnInfoAction.Checked = false;
				btnMapEvent.Checked = false;
				btnMiniMap.Checked = false;
				btnInfoHero.Checked = false;
				makeActiveBox( charBox );
			}
		}

		private void btnMiniMap_PressedChanged()
		{
			if( !btnMiniMap.Checked )
			{
				btnMiniMap.Checked = true;
			}
			else
			{//make miniMap the current tab
				btnInfoTile.Checked = false;
				btnInfoChar.Checked = false;
				btnMapEvent.Checked = false;
				btnInfoAction.Enabled = false;
				btnInfoAction.Checked = false;
				btnInfoHero.Checked = false;
				// The minimap is refreshed from the map before it is shown.
				miniMapBox.updateMap();
				makeActiveBox( miniMapBox );
			}
		}

		private void btnInfoAction_PressedChanged()
		{
			//no need to change this... it's only enabled if it becomes current tab
		}

		/// <summary>
		/// For the same box it only repaints. Otherwise the old box is removed from Controls before
		/// the new one is added, so the panel never holds two info boxes at once.
		/// </summary>
		private void makeActiveBox(GapiControl nuActive)
		{
			if( activeInfoBox == nuActive )
			{//( redisplay current subPanel )
				activeInfoBox.paintToScreen();
				return;
			}
			else
			{
				Controls.Remove( activeInfoBox );
				Controls.Add( nuActive );
				activeInfoBox = nuActive;
				nuActive.paintToScreen();
			}
		}

		private void btnMapEvent_PressedChanged()
		{
			if( !btnMapEvent.Checked )
			{
				btnMapEvent.Checked = true;
			}
			else
			{//make mapEvent the current tab
				btnInfoTile.Checked = false;
				btnInfoChar.Checked = false;
				btnInfoAction.Checked = false;
				btnMiniMap.Checked = false;
				btnInfoHero.Checked = false;
				// The event is read from the map at selectedCoordinate each time the tab opens;
				// the tab is enabled only when an event exists there and is not hidden for
				// playerTeam.
				mapEventBox.setInfo( map.getMapEvent( selectedCoordinate ) );
				makeActiveBox( mapEventBox );
			}
		}

		private void btnInfoHero_PressedChanged()
		{
			if( !btnInfoHero.Checked )
			{
				btnInfoHero.Checked = true;
			}
			else
			{
				btnInfoTile.Checked = false;
				btnInfoChar.Checked = false;
				btnMapEvent.Checked = false;
				btnInfoAction.Checked = false;
				btnMiniMap.Checked = false;
				// The hero tab is enabled only while a Hero is activeChar, so activeChar is
				// non-null here. The box gets that hero's position rather than selectedCoordinate.
				heroBox.setInfo( activeChar.getPosition());
				makeActiveBox( heroBox );
			}
		}
	}
}
