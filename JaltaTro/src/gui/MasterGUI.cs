using System.Drawing;
using System.Windows.Forms;
using JaltaTro.gapiControls;

namespace JaltaTro.gui
{
    /// <summary>
    /// Die Schnittstelle zwischen Spiel und GUI, und des Main-Menus (?).
    /// 
    /// </summary>
    public class MasterGUI : Control
    {
        //Das aktuelle Spiel und die aktuell verwendete Karte
        private Game game;
        /// <summary>
        /// Replaced by setNewMap; coordinate checks, visibility tests and target glows in this
        /// class all read this field.
        /// </summary>
        private Map map;

        //dialoge
        private GameDialog menu;
        private CharakterDetailDialog charDetailDialog;

        //einige Variablen, die den Zustand der GUI beschreiben..
        //finished ist für eine Runde am Zug - eher ein Notbehelf, ja.
        private bool finished;

        //manche interaktionen sind nur relativ (Bewegen-Aktion)
        // -> die koordinaten können hier gespeichert werden
        private Coordinate lastClickedOn;

        //eine einscheidung ist noch getroffen worden..
        private byte requestedAction;

        //welche eintscheidungen sind noch zu treffen
        private InteractionState state;

        //das logging wird hier gesteuert..
        private Logger logger;

        //die drei nachfolgenden "Sub"-GUI-Klassen sind für die eigentlichen
        //"Hauptfenster" verantwortlich: Karte, Buttons, InfoView etc.PB
        private BoardGUI boardGUI;
        private GameInputPanel inputPanel;
        
        /// <summary>
        /// Static, so ActiveTeam and ActiveCharakter can be read without a MasterGUI reference, and
        /// a newly built MasterGUI overwrites them.
        /// </summary>
        private static byte activeTeam;

        private static Charakter activeChar;
        /// returns the charakter currently displayed as active one
        /// 
        /// returns the charakter currently displayed as active one.
        /// 
        /// @since v0.2
        /// @version v0.2.1 more detailled info not here, but in inputPanel
        public static Charakter ActiveCharakter 
        {
            get { return activeChar; }
        }

        public static byte ActiveTeam
        {
            get { return activeTeam; }
        }

        /// MasterGUI constructor
        /// 
        /// creating a new Game Panel with a given parent object
        /// 
        /// @since v0.2
        /// @version v0.2.1 shows the current map title
        public MasterGUI(Control parent, Game game, Map map, byte playerTeam, Coordinate firstCenter)
        {
            // The control covers the whole screen.
            this.Bounds = new Rectangle(0, 0, Constants.OVERALL_SCREEN_WIDTH, Constants.OVERALL_SCREEN_HEIGHT);
            this.Parent = parent;

            this.game = game;
            this.map = map;

            activeTeam = playerTeam;

            //zuerst BoardGUI, denn die inputPanels liesst ja auch info über die gui aus dem boardGUI
            boardGUI = new BoardGUI(this, map, firstCenter);
            
            // The logger must exist before the menu, because GameDialog receives it.
            logger = new Logger(map);
            menu = new GameDialog(game, map, logger);

            charDetailDialog = new CharakterDetailDialog();

            inputPanel = new GameInputPanel(this ,SkinLoader.getPic( enmSkinImage.Background), map, playerTeam, boardGUI);
            // The input panel is painted once before the board starts running.
            inputPanel.paintToScreen();

            // The board is started only after every part it works with has been created.
            boardGUI.start();

            this.BringToFront();
        }

        /// MasterGUI::setActiveCharakter(Charakter)
        /// 
        /// Sets the Charakter currently acting to charakter
        /// 
        /// @since v0.2
        /// @version v0.2.1 correctly sets the nextCharsBar and the inputPanels charakter
        public void setActiveCharakter(Charakter charakter)
        {
            // The static field is set first, then the board, the next-charakters bar and the input
            // panel are told about the same charakter.
            activeChar = charakter;
            boardGUI.setActiveChar(charakter);
            boardGUI.setNextCharakters(game.getNextCharakters(Constants.NEXT_CHARS_NUMBER, activeTeam));
            inputPanel.setActiveCharakter(charakter);
        }

        /// MasterGUI::setActiveTeam(byte)
        /// 
        /// sets the Team, that has to choose input currently (PlayByMail-Masters may have to change between different teams)
        public void setActiveTeam(byte team)
        {
            // An unchanged team returns early and leaves the input panel as it is.
            if (activeTeam == team) return;

            activeTeam = team;
            inputPanel.setActiveTeam(team);
        }

        /// MasterGUI::letMove(Charakter)
        /// 
        /// let the Charakter charakter have control until he dies or ends his round
        /// 
        /// @since v0.2
        public void letMove(Charakter charakter)
        {
            // Blocks the caller and pumps window messages until finished is set. Click handlers
            // run inside this loop, and finished is set by endTurn, endPainting, quitting through
            // the menu or the charakter dying.
            setActiveCharakter(charakter);

            // Reset only after setActiveCharakter, so a stale true from the last turn cannot end
            // this one at once.
            finished = false;

            while (!finished)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /******* STIMULII ******/
        /// MasterGUI::showStartRound(StartRoundReporter)
        /// 
        /// Shows the game-applied dots on unburnable tiles
        /// 
        /// @since v0.2
        public void showStartRound(StartRoundReporter startRoundReporter)
        {
            logger.addEntries(startRoundReporter);
            boardGUI.showStartRound(startRoundReporter);
        }

        /// MasterGUI::showAction(ActionResultReporter)
        /// 
        /// Shows the Reports of an ActionResultReporter
        /// 
        /// @since v0.2
        /// @version v0.2.3 updates the map of the inputPanel and the nextCharakters bar
        public void showAction(ActionResultReporter reporter)
        {
            logger.addEntries(reporter);
            boardGUI.showAction(reporter);
            inputPanel.updateMap();
            boardGUI.setNextCharakters(game.getNextCharakters(Constants.NEXT_CHARS_NUMBER, activeTeam));
        }

        public void updateNextCharsBar()
        {
            boardGUI.setNextCharakters(game.getNextCharakters(Constants.NEXT_CHARS_NUMBER, activeTeam));
        }

        /// MasterGUI::showMovement
        /// 
        /// shows the Movement of Charakter who to position to.
        /// charakter is assumed to have moved already.
        /// 
        /// @since v0.2
        /// @version v0.1.3 clears the active Charakters info-panel
        public void showMovement(Charakter who, Coordinate to)
        {
            // While a move is awaiting confirmation, the active charakter's info panel is
            // refreshed.
            if (state == InteractionState.moveConfirmation)
            {
                inputPanel.updateActiveChar();
            }

            // The move is animated only if both the start and end tiles are seen by the active
            // team. Otherwise nothing is drawn.
            if (map.getSeen(who.getPosition(), activeTeam)
                && map.getSeen(to, activeTeam))
            {
                boardGUI.showMovement(who, to);
            }
            
        }
        /// MasterGUI::moveFinisehd
        /// 
        /// called when the an autonomous movement has finished. It is fully processed, but has to be shown
        /// right now.
        /// 
        /// @since v0.2
        public void moveFinished(Charakter who)
        {
            inputPanel.updateMap();
            boardGUI.setNextCharakters(game.getNextCharakters(Constants.NEXT_CHARS_NUMBER, activeTeam));
        }

        /// MasterGUI::showDying(Charakter whoDied)
        /// 
        /// just a wrapper for logger and BoardGUI
        /// 
        /// @since v0.2
        /// @version v0.2.1 doesnt update the map of the inputPanel anymore - should be handled by the game via
        /// scripted movement-call
        public void showDying(Charakter whoDied)
        {
            logger.addEntries(whoDied);
            boardGUI.showDying(whoDied);
        }

        /// MasterGUI::showObjectiveFinished(Objective finished)
        /// 
        /// Shows a dialog to indicate that a mission objective was completed.
        /// 
        /// @since v0.2
        public void showObjectiveFinished(Objective finished)
        {
            // The board is paused while the modal dialog is open and resumed afterwards. The input
            // panel is then repainted because the dialog covered it.
            boardGUI.pause();

            DialogResult dialogResult = new ConfirmationDialog("objective finished", finished.getFinishedMassage()).ShowDialog();

            boardGUI.resume();
            inputPanel.invokePaintToScreen();   //necessary as ..mind says..
        }

        public void showMapFinished(byte winningTeam)
        {
            // The board is stopped, not paused, and is never resumed here.
            boardGUI.stop();

            //dim the screen
            for(int i=0; i<6; i++){
                GAPIwrap.darkenScreen(1);
                System.Threading.Thread.Sleep(50);
                GAPIwrap.drawingDone();
            }

            //then show an [YOU WON|YOU LOST]
            GAPIFont _font = SkinLoader.getFont(enmSkinFont.bigFont);

            // The result is judged against the team shown as active. Every other winner shows "YOU
            // LOST".
            if (winningTeam == activeTeam)
            {
                Size _size = _font.measureString("YOU WON");

                // Band around the centred text, from 10 px above it to 10 px below it. For a text
                // height of 30 it starts at (320-30)/2-10 = 135 and is 50 px high.
                GAPIwrap.fillRectangle(0, BlendFunctions.darker, 0, (ushort)((320 - _size.Height) / 2 - 10), 240, (ushort)(_size.Height + 20));
                // The coloured pass is offset one pixel up and left of the relief pass below it.
                GAPIwrap.drawString("YOU WON", _font, GAPIcolor.Yellow.Color, BlendFunctions.solid, -1 + (240 - _size.Width) / 2, -1 + (320 - _size.Height) / 2, new Rectangle(0, 0, 240, 320));
                GAPIwrap.drawStringReliefed("YOU WON", _font, (240 - _size.Width) / 2, (320 - _size.Height) / 2, new Rectangle(0, 0, 240, 320));
            }
            else
            {
                Size _size = _font.measureString("YOU LOST");

                GAPIwrap.fillRectangle(0, BlendFunctions.darker, 0, (ushort)((320 - _size.Height) / 2 - 10), 240, (ushort)(_size.Height + 20));
                GAPIwrap.drawString("YOU LOST", _font, GAPIcolor.Red.Color, BlendFunctions.solid, -1 + (240 - _size.Width) / 2, -1 + (320 - _size.Height) / 2, new Rectangle(0, 0, 240, 320));
                GAPIwrap.drawStringReliefed("YOU LOST", _font, (240 - _size.Width) / 2, (320 - _size.Height) / 2, new Rectangle(0, 0, 240, 320));
            }

            

            GAPIwrap.drawingDone();
            // Holds the result on screen for 2 s on this thread before the fade.
            System.Threading.Thread.Sleep(2000);
            
            //and finally fade to black..
            GAPIwrap.fadeToBlack();
        }

        public void endPainting()
        {
            // Stopping the board and setting finished also releases the letMove loop.
            boardGUI.stop();
            finished = true;
        }

        /// MasterGUI::showERROR(string)
        /// 
        /// Shows a dialog to indicate any possible errors
        /// 
        /// @since v0.2
        public void showERROR(string errorText)
        {
            boardGUI.pause();

            DialogResult dialogResult = new ConfirmationDialog("ERROR", errorText).ShowDialog();

            boardGUI.resume();
            inputPanel.paintToScreen();
        }

        /// MasterGUI::setNewMap(Map)
        /// 
        /// Sets a new map (used for scripting and editing - maybe also load game)
        /// 
        /// @since v0.2
        public void setNewMap(Map newMap)
        {
            this.map = newMap;
            boardGUI.setNewMap(newMap);

            // The old active charakter is cleared with the map. The next-charakters bar is
            // recomputed for the new map.
            setActiveCharakter(null);
        }

        /******* INTERACTION *******/
        /// MasterGUI::clickedOnTile(Coordinate)
        /// 
        /// Let the GUI decide what part of the interaction is kept with this click
        /// 
        /// @since v0.2
        public void clickedOnTile(Coordinate clicked)
        {
            // Clicks outside the map are ignored in every state.
            if (!map.isValidCoordinate(clicked))
            {
                return;
            }

            switch (state)
            {
                //Don't let the user interact with the game... very, very simple
                case InteractionState.nothing:
                    // With no input expected, a click only selects a tile. Another seen
                    // charakter's reachable targets are glowed, otherwise the glow is cleared.
                    inputPanel.setSelectedCoord(clicked);
                    //glow their targets if is usable
                    if(map.getSeen(clicked, activeTeam) && map.getCharakterAt(clicked) != null && map.getCharakterAt(clicked) != activeChar)
                    {
                        //sometimes this is been called multiple times, so tiles arent unglowd
                        boardGUI.unglow();

                        System.Collections.ArrayList[] _glowList = map.getCharakterAt(clicked).getPotentialLegalTargets(map);
                        boardGUI.glowMove(_glowList);
                    }
                    else{
                        boardGUI.unglow();
                    }
                    return;

                //requested target-select for movement
                case InteractionState.moveTargetSelection:
                    // Only reachable tiles lead to confirmation. Any other click just updates the
                    // selection and stays in target selection.
                    if (activeChar.canMoveTo(clicked))
                    {
                        lastClickedOn = clicked;
                        state = InteractionState.moveConfirmation;
                        // The second argument is the AP the path costs: with 8 AP and 3 left at
                        // the target it is 5.
                        boardGUI.glowPath(activeChar.getPathTo(clicked), activeChar.ActionPoints - activeChar.getRestAPat(clicked));
                    }
                    
                    //show selected coordinate
                    inputPanel.setSelectedCoord(clicked);

                    return;

                //second click on coordinate targeted for "move" indicates movement
                case InteractionState.moveConfirmation:
                    // A move happens only when the same tile is clicked twice in a row. A
                    // different tile drops back to target selection.
                    if (clicked.equals(lastClickedOn))
                    {
                        boardGUI.unglow();

                        // A negative X means the charakter did not move, so the view is not
                        // recentred.
                        Coordinate oldPosition = game.moveMe(activeChar, clicked);
                        
                        if (oldPosition.X >= 0)                     // moveMe returns the old position on success
                        {
                            boardGUI.centerTo(oldPosition);
                        }

                        // Targets are glowed again from the new position, so several moves can
                        // follow in one turn.
                        boardGUI.glowMove(activeChar.getLegalTargets(map));

                        // A charakter that dies while moving ends the turn.
                        if (!activeChar.isLiving()) {
                            finished = true;
                        }

                        inputPanel.updateActiveChar();
                        state = InteractionState.moveTargetSelection;
                    }
                    else
                    {
                        state = InteractionState.moveTargetSelection;

                        boardGUI.glowMove(activeChar.getLegalTargets(map));
                        inputPanel.setSelectedCoord(clicked);
                    }

                    return;

                //requested target-select for action request
                case InteractionState.actionTargetSelection:
                    
                    // Only valid targets lead to confirmation and glow the hit area for the stored
                    // requestedAction.
                    if (activeChar.isValidActionTarget(map, clicked, requestedAction))
                    {
                        lastClickedOn = clicked;
                        state = InteractionState.actionConfirmation;
                        boardGUI.glowTargetArea(
                            activeChar.getAction(requestedAction).getHitCoords(map, activeChar.getPosition(), clicked)
                            );
                    }
                              
                    //show selected coordinate
                    inputPanel.setSelectedCoord(clicked);

                    return;

                case InteractionState.actionConfirmation:
                    //second click on target-coordinate within same action performs this one then..
                    if (clicked.equals(lastClickedOn)) {

                        game.executeAction(activeChar, clicked, activeChar.getAction(requestedAction));

                        if (!activeChar.isLiving())
                        {
                            finished = true;
                        }

                        inputPanel.updateActiveChar();

                        //the action may have been switch, because this one was used up (consumable == true && action.usesLeft == 0)
                        if (state == InteractionState.actionConfirmation) {
                            state = InteractionState.actionTargetSelection;
                            boardGUI.glowPossibleTargets(activeChar.getLegalTargets(map, requestedAction));
                        }
                    }
                    else
                    {
                        state = InteractionState.actionTargetSelection;
                        boardGUI.glowPossibleTargets(activeChar.getLegalTargets(map, requestedAction));
                        inputPanel.setSelectedCoord(clicked);
                    }
                    return;
            }
        }

        /// method called by the InputPanel to indicate that the menu should be shown
        public void showMenu()               {
            boardGUI.pause();

            menu.ActiveTeam = activeTeam;
            menu.ShowDialog();

            // Only OK and QuitToMenu are handled. The board is resumed only for OK.
            GameDialog.GameDialogResult res = menu.MyDialogResult;
            switch(res){
                case GameDialog.GameDialogResult.OK:
                    boardGUI.resume();
	                inputPanel.paintToScreen();
                    break;

                case GameDialog.GameDialogResult.QuitToMenu:
                    // Set before saving and stopping, so the letMove loop exits once this handler
                    // returns.
                    finished = true;
                    //having saved the map at round-beginning might end up silly, so save now..
                    Saver.saveGame(Constants.AUTO_SAVE_FILE_NAME);
                    game.stopGame();
                    break;
            }
        }

        //update to newly clicked coords
        public void setSelectedCoordinate(Coordinate nuSelection)
        {
            inputPanel.setSelectedCoord(nuSelection);
        }


        /// method that is called by the inputPanel rotating the character
        /// 
        /// This method should normally do nothing, but in one case: If there is an event on the new target tile,
        /// the script might request the turning to another direction. Then the boardGUI is scrolled so that the charakter
        /// can be seen in that direction that the script requests, and a direction change might occur.
        public void charTurnedTo(Direction nuDirection)
        {
            game.turnCharakterTo(activeChar, nuDirection);
        }

        public void endTurn()
        {
            boardGUI.unglow();
            state = InteractionState.nothing;
            this.finished = true;
        }

        public void executeAbility(HeroAbility toExecute)
        {
            // Throws InvalidCastException if the active charakter is not a Hero.
            game.executeHeroAbility((Hero)activeChar, toExecute);
        }

        public void showToolTip(string nuToolTip)
        {
            boardGUI.showToolTip(nuToolTip);
        }

        public void showCharakterDialog(Charakter forThisCharakter)
        {
            boardGUI.pause();

            charDetailDialog.prepareForDisplay(forThisCharakter, activeTeam);
            charDetailDialog.ShowDialog();

            boardGUI.resume();
            inputPanel.paintToScreen();
        }

        /// MasterGUI::switchToMoveInput
        /// 
        /// switch the inputPanel and boardGUI so that he expects input like a move-request
        /// 
        /// @since v0.2.1
        public void switchToMoveInput()
        {
            // Requires an active charakter. After setNewMap it is null until the next
            // setActiveCharakter.
            this.state = InteractionState.moveTargetSelection;
            boardGUI.glowMove(activeChar.getLegalTargets(map));
        }

        /// MasterGUI::switchToNoInput
        /// 
        /// switch the inputPanel and boardGUI so that he expects no input at all
        /// 
        /// @since v0.2.1
        public void switchToNoInput()
        {
            this.state = InteractionState.nothing;
            boardGUI.unglow();
        }

        public void switchToActionInput(byte actionNumber)
        {
            // Stored for the target check and the execution on the confirming click.
            this.requestedAction = actionNumber;
            this.state = InteractionState.actionTargetSelection;
            boardGUI.glowPossibleTargets(activeChar.getLegalTargets(map, actionNumber));
        }

        /// MasterGUI::centerTo(Coordinate)
        /// 
        /// when a script wants to make the boardGUI center to another coordinate
        /// 
        /// @since v0.2
        public void centerTo(Coordinate nuCenter)
        {
            boardGUI.centerTo(nuCenter);
        }

        //die moeglichen Zustaende der Interaktion
        private enum InteractionState : byte
        {
            /// <summary>
            /// nothing means clicks only select tiles. Each selection state is followed by its
            /// confirmation state.
            /// </summary>
            nothing = 0,
            moveTargetSelection = 1,
            moveConfirmation = 2,
            actionTargetSelection = 3,
            actionConfirmation = 4
        }
    }
}
