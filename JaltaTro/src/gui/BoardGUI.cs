using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;


namespace JaltaTro.gui
{
	/// <summary>
	/// Die BoardGUI malt das Spielfeld und registriert Klicks sowie Touches
	/// sie lehnt sich an die Windowsform-Control an und hat eine ganze Masse Rechenaufwand
	/// um ihre effekte zu berechnen
	/// Die BoardGUI verwendet reichlich animation und braucht daher auch einen thread
	/// um ihren Zeichenprozess zu verwaltem
	/// </summary>
	public class BoardGUI :Control, IAnimatable
	{
		#region Aufzählungstypen
		//bewegungszustände mit dem Ziehen der Tiles
		private enum DragType:byte{None,CharDirectInit, CharDirection, Scroll, OnMenuButton, OnNextChars};
		//Zustände der Graphik
		private enum DisplayState :byte {normal, showMovement, showActionSourceGE, showActionProjectile, showActionTargetGE, showDying}
		//Verwaltung der Glowausgabe
		private enum GlowState:byte{none, glowMove, glowSingleImage, glowPath};
		#endregion
		#region Datenstrukturen
		// Ergebnisanzeige nach Schlagwechseln und Zauber
		// Einzelknoten
		private class ResultTagNode : IAnimatable
		{
			#region Constructors
			/// <summary>
			/// konstruktor für nicht getroffene Felder
			/// </summary>
			/// <param name="missedHere">Das Feld, auf das dananeben geschlagen wurde</param>
			public ResultTagNode(Coordinate missedHere)
			{
				// Each tag registers itself with the animator on channel 1 as soon as it is
				// created. Its countdown therefore starts at construction, not at the first paint.
				writeTHIS = WhatToWrite.missed;
				where = missedHere;
				Animator.animateMe(this, 1, false);
			}
			/// <summary>
			/// Konstruktor für Zielauswahl ohne Ziel
			/// </summary>
			/// <param name="here">Das Feld, das nicht als Ziel geeignet war</param>
			/// <param name="noTarget">dummy, wird nicht ausgewertet</param>
			public ResultTagNode(Coordinate here, bool noTarget)
			{
				writeTHIS = WhatToWrite.noTarget;
				where = here;
				Animator.animateMe(this, 1, false);
			}
			/// <summary>
			/// Konstruktor für das Anzeigen normaler Treffer
			/// </summary>
			/// <param name="here">Das Feld, das getroffen wurde</param>
			/// <param name="damage">schaden oder -1 falls nichts angezeigt werden soll</param>
			/// <param name="heal">heilung oder -1, falls nichts angezeigt werden soll</param>
			/// <param name="teName">name des temporären effektes, falls es einen gab, sonst der leere String</param>
			/// <param name="criticalHit">soll der schaden als kritischer Treffer angezeigt werden</param>
			public ResultTagNode(Coordinate here, int damage, int heal, string teName, bool criticalHit)
			{
				if (criticalHit)
					writeTHIS = WhatToWrite.criticalHit;
				else 
					writeTHIS = WhatToWrite.normalHit;
				where = here;
				this.damage = damage;
				this.heal = heal;
				this.teName = teName;
				Animator.animateMe(this, 1, false);
			}
			#endregion
			#region Fields
			static public Rectangle paintRectangle = new Rectangle(0, 0, 240, 240);
			static GAPIcolor[] noTargetColors = new GAPIcolor[] {GAPIcolor.LightGray, GAPIcolor.Gray, GAPIcolor.DarkGray};
			static GAPIcolor[] missedColors = new GAPIcolor[] {GAPIcolor.LightViolet, GAPIcolor.Violet, GAPIcolor.DarkViolet};
			static GAPIcolor[] damageColors = new GAPIcolor[] {GAPIcolor.LightRed, GAPIcolor.Red, GAPIcolor.Brown};
			static GAPIcolor[] healColors = new GAPIcolor[] {GAPIcolor.LightGreen, GAPIcolor.Green, GAPIcolor.DarkGreen};
			static GAPIcolor[] teColors = new GAPIcolor[] {GAPIcolor.LightBlue,GAPIcolor.Blue, GAPIcolor.DarkBlue};
			short restCycles = Constants.RESULT_DISPLAY_ROUNDS;
			private Coordinate where;
			private int damage = -1;
			private int heal = -1;
			private string teName = "";
			private WhatToWrite writeTHIS;
			enum WhatToWrite : byte {missed, noTarget, normalHit, criticalHit}
			public ResultTagNode next;
			#endregion
			#region Property
			/// <summary>
			/// A tag is expired once it has used up all RESULT_DISPLAY_ROUNDS ticks. drawResultTags
			/// relies on this to prune the list.
			/// </summary>
			public bool Expired
			{
				get
				{
					return (restCycles <= 0);
				}
			}
			#endregion
			#region Methods

			public void paintYourself(Coordinate storedUL, Coordinate storedOffset)
			{
				int paintX,paintY;
				//welche storedColor wird genommen
				int colorIndex =((Constants.RESULT_DISPLAY_ROUNDS-restCycles) * teColors.Length/ Constants.RESULT_DISPLAY_ROUNDS);
				switch (writeTHIS) 
				{
					case WhatToWrite.noTarget:
						paintX=(where.X - storedUL.X)*Constants.TILE_PIXELS_H + Constants.TILE_PIXELS_H/2 - interfaceFont.measureString("x").Width/2- storedOffset.X;
						paintY=(where.Y - storedUL.Y)*Constants.TILE_PIXELS_V + Constants.TILE_PIXELS_V/2 - interfaceFont.getHeight()/2 - storedOffset.Y;
						paintY-=colorIndex;
						GAPIwrap.drawString("X", interfaceFont, noTargetColors[colorIndex].Color, BlendFunctions.solid, paintX, paintY, paintRectangle);
						break;
					case WhatToWrite.missed:
						paintX=(where.X - storedUL.X)*Constants.TILE_PIXELS_H + Constants.TILE_PIXELS_H/2 - interfaceFont.measureString("missed").Width / 2- storedOffset.X;
						paintY=(where.Y - storedUL.Y)*Constants.TILE_PIXELS_V + Constants.TILE_PIXELS_V/2 - interfaceFont.getHeight()/2 - storedOffset.Y;
						paintY-=colorIndex;
						GAPIwrap.drawString("missed", interfaceFont, missedColors[colorIndex].Color, BlendFunctions.solid, paintX, paintY, paintRectangle);
						break;
					case WhatToWrite.normalHit:
					case WhatToWrite.criticalHit:
						// A value of -1 means "show nothing". Zero is shown as 0, so callers turn
						// zero into -1 when it should stay hidden.
						if (damage >=0 ) 
						{
							paintX=(where.X - storedUL.X)*Constants.TILE_PIXELS_H + Constants.TILE_PIXELS_H/2 - interfaceFont.measureString(""+damage).Width / 2- storedOffset.X;
							// Damage sits one and a half font heights above the tile centre, heal
							// is centred, and the effect name sits below. This keeps all three
							// readable when one hit reports several values.
							paintY=(where.Y - storedUL.Y)*Constants.TILE_PIXELS_V + Constants.TILE_PIXELS_V/2 - 3*interfaceFont.getHeight()/2 - storedOffset.Y;
							paintY-=colorIndex;
							// A critical hit gets an extra copy offset by one pixel right and one
							// up, drawn underneath as a shadow.
							if (writeTHIS == WhatToWrite.criticalHit) 
								GAPIwrap.drawString(""+damage, interfaceFont, GAPIcolor.DynRed.Color, BlendFunctions.solid, paintX+1, paintY-1, paintRectangle);
							GAPIwrap.drawString(""+damage, interfaceFont, damageColors[colorIndex].Color, BlendFunctions.solid, paintX, paintY, paintRectangle);
						}
						if (heal >= 0) 
						{
							paintX=(where.X - storedUL.X)*Constants.TILE_PIXELS_H + Constants.TILE_PIXELS_H/2 - interfaceFont.measureString(""+heal).Width / 2- storedOffset.X;
							paintY=(where.Y - storedUL.Y)*Constants.TILE_PIXELS_V + Constants.TILE_PIXELS_V/2 - interfaceFont.getHeight()/2 - storedOffset.Y;
							paintY-=colorIndex;
							GAPIwrap.drawString(""+heal, interfaceFont, healColors[colorIndex].Color, BlendFunctions.solid, paintX, paintY, paintRectangle);
						}
						// The empty string means there is no temporary effect name to draw.
						if (!teName.Equals("")) 
						{
							paintX=(where.X - storedUL.X)*Constants.TILE_PIXELS_H + Constants.TILE_PIXELS_H/2 - interfaceFont.measureString(teName).Width/2- storedOffset.X;
							paintY=(where.Y - storedUL.Y)*Constants.TILE_PIXELS_V + Constants.TILE_PIXELS_V/2 + interfaceFont.getHeight()/2 - storedOffset.Y;
							paintY-=colorIndex;
							GAPIwrap.drawString(teName, interfaceFont, teColors[colorIndex].Color, BlendFunctions.solid, paintX, paintY, paintRectangle);
						}
						break;
				}

			}
			/// <summary>
			/// texte dürfen nur eine begrenzte Zeit angezeigt werden
			/// </summary>
			public void update()
			{
				// This is called once per animator tick on channel 1. The node stops its own
				// animation at zero, and Expired then lets the board unlink it.
				restCycles -- ;
				if (restCycles <= 0) 
					Animator.stopMyAnimation(this, 1);
			}
			#endregion
		}
		
		// Ressourcenverwaltung
		#endregion
	
		#region Fields

		private MasterGUI masterGUI;  //referenz auf MasterGUI

		private GlowState glowState = GlowState.none;      //welches Leuchten wird angezeigt
		private string toolTipText = ""; //zeige einen Tooltip mit diesem Text, falls er nicht leer ist
		private DisplayState displayState = DisplayState.normal; //welcher Spielstand wird angezeigt

		//Graphikwaffel
		private static GAPIFont interfaceFont;
		private GAPIimage moveGlowImage;
		private GAPIimage act1GlowImage;
		private GAPIimage act2GlowImage;
		private GAPIimage bothGlowImage;
		private GAPIimage pathGlowImage;
		private GAPIimage targetsGlowImage;
		private GAPIimage hitAreaGlowImage;
		private GAPIimage selectionCursor;
		private GAPIimage activeCharCursor;
		private GAPIimage menuImage;
		private GAPIimage snookImage;
		private ushort restToolTipTime; //jedes mal wurde ein Timer gestartet, der den Tooltip 
		//wieder ausblendet, dadurch hat es sehr viele Indirektionen

		//Zeichenbereich und Balken der nächsten Charaktere
		private static Rectangle paintRectangle = new Rectangle(0, 0, 240, 240);
		private static ushort NEXT_BARS_X = 237;
		private static byte NEXT_BARS_WIDTH = 3;
		private static byte NEXT_BARS_HEIGHT = (byte)(200 / Constants.NEXT_CHARS_NUMBER - 1);
		private sbyte activatedNextBar = -1; //welcher Balken ist gerade angewählt



		//Displaystuktur
		private Map map;                    // die Map natürlich, die angezeigt wird
		private Coordinate upperLeft;       //Startkoordinaten der Darstellung in Tiles
		private Coordinate offset;			//Offset in Pixeln zum Startpunkt
		private Charakter activeChar;		//der aktive Charakter und sein Richtungstriangle
		private Charakter[] nextChars;
		private ArrayList glows = new System.Collections.ArrayList(1); //welche felder sollen glowen
		private ArrayList possibilities = new System.Collections.ArrayList(1); //welche möglichkeiten gibt es auf den Glowfeldern
		private Coordinate selectedCoordinate; //welcher Punkt ist über einen Klick selektiert worden?
		private GAPIimage glowImage;
		private ArrayList[] objectiveChars;

		//Pfadanzeige, falls das Leuchten über einen Pfad läuft
		private short pathCost; 

		//Thread für das Animation-Zeichnen
		private Thread paintThread;
		private bool painting;
		private bool paintPause; //muss angehalten werden
		private int paintTime; //zur berechnung von animationen

		//Scroll object
		private bool dragging;				//wird das Board gescrollt
		private Coordinate mouseDownPixel;  //pixelkoordinate zum Maus down
		private Coordinate prevMouseDown;   //vorherige pixelkoordinate zum Maus Down (zur Float-Geschwindigkeitsbestimmung)
		private Coordinate movementVector;  //bewegungsvektor für FLOAT
		private DragType dragType;			//muss von außen abgeholt werden, ist einfach so
		private static byte DRAG_THRESHOLD = 5;    //welche Distanz muss getravellt werden, damit es als
		//verschieben gezählt wird
		//objektträger für das leuchten eines möglichen zieles
		private Charakter whoToMove;		//welcher charakter soll für den movieanzeige verschoben werden
		private short xOffset, yOffset;		//offsettes für die Movieanzeuge

		//dyingObjekt
		private Particulator dyingParticulator;
		private Charakter dyingChar;

		//ResponseObject for enemy actions
		private ActionResultReporter reporter;
		private GraphicEffect currentEffect;
		private GAPIimage projectile;
		private FPint projXOffset,  projYOffset;
		// Result List
		private ResultTagNode resultTags;
		#endregion
		#region Constructors

		/// <summary>
		/// der konstruktor nimmt die map und das masterCommand-referenzobjekt
		/// die map wird von masterCommand erfragt, damit sie angezeigt werden kann
		/// </summary>
		/// <param name="masterGUI"></param>
		/// <param name="map"></param>
		/// <param name="firstCenter"></param>
		public BoardGUI(MasterGUI masterGUI, Map map, Coordinate firstCenter) 
		{
			this.masterGUI = masterGUI;
			// The size is one tile less than the displayed tile count on each axis. The extra row
			// and column cover partial tiles while scrolling.
			Bounds = new System.Drawing.Rectangle(0, 0, Constants.TILE_PIXELS_H * (Constants.DISPLAYED_TILES_H-1), Constants.TILE_PIXELS_V * (Constants.DISPLAYED_TILES_V-1));

			// die Boardgui IST das Board also ist sie ein Kind des Boards
			Parent = masterGUI;
			this.map = map;
			objectiveChars = new ArrayList[4];
			for (int i=0; i < objectiveChars.Length; i++)
				objectiveChars[i] = new ArrayList(2);
			computeObjectiveChars();

			// Bilder holen 
			interfaceFont = SkinLoader.getFont(enmSkinFont.bigFont);
			menuImage = SkinLoader.getPic(enmSkinImage.btnMenu);
			snookImage = SkinLoader.getPic(enmSkinImage.snook);

			moveGlowImage = SkinLoader.getPic(enmSkinImage.glowMove);
			act1GlowImage = SkinLoader.getPic(enmSkinImage.glowAct1);
			act2GlowImage = SkinLoader.getPic(enmSkinImage.glowAct2);
			bothGlowImage = SkinLoader.getPic(enmSkinImage.glowBoth);
			pathGlowImage = SkinLoader.getPic(enmSkinImage.glowPath);
			targetsGlowImage = SkinLoader.getPic(enmSkinImage.glowPossibleTargets);
			hitAreaGlowImage = SkinLoader.getPic(enmSkinImage.glowHitZone);
			glowImage = bothGlowImage;

			activeCharCursor = SkinLoader.getPic(enmSkinImage.cursorActiveCharakter);
			activeCharCursor.Animated = true;
			activeCharCursor.Delay = 1;

			selectionCursor = SkinLoader.getPic(enmSkinImage.cursorSelection);
			selectionCursor.Animated = true;
			selectionCursor.Delay = 0;

			selectedCoordinate=new Coordinate(-1, -1);
			//display vom Anfang an zentrieren
			this.centerTo(firstCenter);
		}
		#endregion

		#region Methoden
		/// <summary>
		/// löst den paintthread aus
		/// </summary>
		public void start() 
		{
			painting =true;
			paintThread = new Thread(new ThreadStart(paintLoop));
			paintThread.Start();
			paintTime = Environment.TickCount;
			// Registers on animator channel 0. Dispose stops that same channel.
			Animator.animateMe(this, 0, true); //animate floating!
		}

		/// <summary>
		/// tötet den paintThread
		/// </summary>
		public void stop()
		{
			painting = false;
		}

		/// <summary>
		/// muss aufgerufen werden vor Paintarbeiten
		/// </summary>
		public void pause()
		{
			paintPause = true;
		}
		/// <summary>
		/// nach pause muss aufgerufen werden
		/// </summary>
		public void resume()
		{
			paintPause = false;
		}
		/// <summary>
		/// wird vom paintthread ausgeführt
		/// </summary>
		private void paintLoop()
		{
			while (painting == true)
			{
				if (paintPause) //sonst verrkackt das board beim zeichnen von 
				{              
					// Members
					Thread.Sleep(80);
				}
				else
				{

					paintBoard();
					Thread.Sleep(20);
				}
			}

		}

		/// <summary>
		/// wenn die map verändert wird muss die map neu gesetzt werden
		/// </summary>
		/// <param name="newMap"></param>
		public void setNewMap(Map newMap) 
		{
			map = newMap;
			computeObjectiveChars();
		}
		/// <summary>
		/// wenn der aktive Charakter hiermit dem Board veränderte stats finden kann
		/// </summary>
		/// <param name="nuActiveChar"></param>
		public void setActiveChar(Charakter nuActiveChar) 
		{
			activeChar = nuActiveChar;
			if (nuActiveChar != null) 
			{
				// An own unit is always centred and selected. An enemy unit is only centred when
				// the active team can see it.
				if (nuActiveChar.Team == MasterGUI.ActiveTeam) 
				{
					this.centerTo(nuActiveChar.getPosition());
					selectedCoordinate = nuActiveChar.getPosition();
				}
				else 
				{
					if (map.getSeen(nuActiveChar.getPosition(), MasterGUI.ActiveTeam))
						this.centerTo(nuActiveChar.getPosition());
				}
			} 
			else 
				selectedCoordinate = new Coordinate(-1, -1);
		}

		/// <summary>
		/// zeigt die nächsten charas jeweils in ihrer
		/// farbe in einem schmalen balken an
		/// </summary>
		/// <param name="nextChars">charalist</param>
		public void setNextCharakters(Charakter[] nextChars)
		{
			this.nextChars = nextChars;
		}

		/// <summary>
		/// der Starter der anzeige eines den Schlagwechsel-Effekts
		/// </summary>
		/// <param name="reporter"></param>
		public void showStartRound(StartRoundReporter reporter)
		{
			// Visibility is checked against the active team, not the round starter's own team.
			if (map.getSeen(reporter.roundStarter.getPosition(), MasterGUI.ActiveTeam) == false)
				// das interessiert den MasterGUI wohl nicht
				return;

			ResultTagNode newNode= null;
			int heal = 0, damage = 0, hpChange;
			// Negative regeneration counts as damage, so one start-of-round tag can show damage
			// and heal together.
			if (reporter.regeneratedHP >0) 
				heal = reporter.regeneratedHP;
			else if (reporter.regeneratedHP <0)
				damage = -reporter.regeneratedHP;

			for (int i=0; i < reporter.temporaryEffexReporter.Count; i++) 
			{
				hpChange = ((TemporaryEffectReporter)reporter.temporaryEffexReporter[i]).hpChange;
				// An hpChange of exactly 0 lands in the damage branch but adds nothing.
				if (hpChange > 0) 
					heal += hpChange;
				else 
					damage += -hpChange;
			}
			string teName ="";
			// Only effects that are removed after executing are listed, each as "-Name" on its own
			// line. The lines build the text drawn below the tile.
			for (int i=0; i < reporter.temporaryEffexReporter.Count; i++) 
				if (((TemporaryEffectReporter)reporter.temporaryEffexReporter[i]).removedAfterExecution) 
					teName += "-" + ((TemporaryEffectReporter)reporter.temporaryEffexReporter[i]).executedTempEffect.Name + "\n";

			// Zero totals become -1 so the tag hides them instead of drawing a 0.
			if (damage == 0) // /wir wollen die 0 nicht anzeigen
				damage = -1;
			if (heal == 0) 
				heal = -1;

			newNode =new ResultTagNode(reporter.roundStarter.getPosition(), damage, heal, teName, false);
			// Pushing at the head keeps the list ordered newest first, which the pruning in
			// drawResultTags depends on.
			newNode.next = resultTags;
			resultTags = newNode;
		}
		/// <summary>
		/// der Starter der anzeige eines aktions-effektes 
		/// </summary>
		/// <param name="reporter"></param>
		public void showAction(ActionResultReporter reporter)
		{
			this.reporter = reporter;
			// The paint thread only sleeps while paintPause is set. This method draws every frame
			// itself on the calling thread, so both must not paint at once.
			paintPause = true;

			// Without a valid source the source pose and the projectile are skipped, and only the
			// target effect plays.
			if (map.isValidCoordinate(reporter.source)) 
			{
				//Wenn keine Attacke sondern eine Heilaktion, dann von der Pose
				currentEffect = reporter.executedAction.getInitiatorGEffect();
				// Animated is turned off and the effect rewound so that each loop step advances
				// exactly one frame through proceedAnimation.
				currentEffect.getEffect().Animated= false;
				currentEffect.getEffect().rewind();
				displayState = DisplayState.showActionSourceGE;
				for (int i=0; i < currentEffect.getEffect().AnimationSteps; i++) 
				{
					paintBoard();
					currentEffect.getEffect().proceedAnimation();
					System.Threading.Thread.Sleep((int)Constants.ANIMATOR_SLEEP);
				}
				// wenn irgendwie nötig Attacke zeigen
				if (reporter.source.equals(reporter.target) == false) 
				{
					displayState = DisplayState.showActionProjectile;
					//wir errechnen einen Bewegungsvektor vom Start zum Ziel 
					int deltaX, deltaY;
					deltaX = reporter.target.X - reporter.source.X;
					deltaY = reporter.target.Y - reporter.source.Y;
					// The arctangent gives the flight angle. The extra quarter turn matches the
					// projectile picture's own resting orientation.
					projectile = reporter.executedAction.getProjectile().getRotatedPic(FPint.arctan(deltaY, deltaX)+FPint.PI_HALF);
					FPint adder;
					float multiplier;
					// This scales the tile delta to PROJECTILE_SPEED pixels per frame. For delta
					// (3,4) the length is 5, so each frame adds 0.6*speed in x and 0.8*speed in y.
					multiplier = (float)(Constants.PROJECTILE_SPEED/Math.Sqrt((double)(deltaX*deltaX + deltaY*deltaY)));
					adder = new FPint(deltaX*multiplier);
					FPint vertAdder = new FPint (deltaY*multiplier);
					projXOffset=(FPint)0;
					projYOffset=(FPint)0;
					// The loop ends as soon as either axis passes the full pixel distance to the
					// target. The last frame can therefore overshoot by up to one step.
					while (Math.Abs((int)projXOffset) <= Math.Abs(deltaX*Constants.TILE_PIXELS_H) && Math.Abs((int)projYOffset) <= Math.Abs(deltaY*Constants.TILE_PIXELS_V))
					{
						paintBoard();
						projXOffset +=adder;
						projYOffset +=vertAdder;
						Thread.Sleep((int)Constants.ANIMATOR_SLEEP);
					}
				} // zeige nicht von Source nach Target, sonder nur Target
			} // malgebiss überspringen falls kein Platzierungsgebiss vorhanden
			// anzeigen auf dem Ziel
			currentEffect = reporter.executedAction.getTargetGEffect();
			currentEffect.getEffect().Animated= false;
			currentEffect.getEffect().rewind();
			displayState = DisplayState.showActionTargetGE;
			for (int i=0; i < currentEffect.getEffect().AnimationSteps; i++) 
			{
				paintBoard();
				currentEffect.getEffect().proceedAnimation();
				
				// The target effect uses a fixed 30 ms per frame, unlike the source effect, which
				// uses ANIMATOR_SLEEP.
				Thread.Sleep(30);
			}
			// Anzeigen der Ergebnisse
			//dazu die aktion auspacken
			ResultTagNode newNode = null;
			int damage, heal, scanY;
			string teName="";
			if (reporter.executedAction.hasTemporaryEffect())
				teName = reporter.executedAction.getTempEffect().Name;
			for (int i=0; i < reporter.hitFields.Length; i++) 
			{
				//für alle getroffenen Felder tags auftragen
				//sichtbar?
				if (map.getSeen(reporter.hitFields[i], MasterGUI.ActiveTeam)) 
				{
					//misses bekommen keine anzeige bei den effekten sondern bereits bei der angriffswahl
					if (reporter.hitType[i] == HitType.MISSED) 
						newNode = new ResultTagNode(reporter.hitFields[i]);
					//wenn es keinen treffer gab, von dem schaden ableiten, dann ignorieren
					else if (reporter.hitType[i] == HitType.NO_ENEMIES || reporter.hitType[i] == HitType.NO_TEAMMATES) 
						newNode = new ResultTagNode(reporter.hitFields[i], true);
							//normale treffer in angriff und heal typen splatten
					else  
					{
						damage = -1;
						heal = -1;
						if (reporter.executedAction.hasAttack()) 
						{
							damage= 0;
							// The damage for each hit field comes in four parts, and the tag shows
							// their sum.
							for (scanY = 0; scanY < 4; scanY++) 
								damage += reporter.damage[i][scanY];
						}
						if (reporter.executedAction.hasHpHealing() ||
							reporter.executedAction.hasSpHealing())
						{
							heal = 0;
							// HP and SP healing are added into one shown number.
							heal = reporter.hpHealing[i] + reporter.spHealing[i];
						}
						if (reporter.executedAction.hasTemporaryEffect())
						{
							if (reporter.tempEffect[i].hpChange > 0) 
							{
								 // The -1 "hide" value is lifted to 0 before the effect amount is
								 // added, so the sum is not off by one.
								 if (heal <= -1)
									 heal = 0;
								heal+= reporter.tempEffect[i].hpChange;
							} 
							else 
							{
								// Same as for heal: -1 becomes 0 before the negated effect damage
								// is added.
								if (damage <= -1)
									damage = 0;
								damage+= -(reporter.tempEffect[i].hpChange);
							}
						}
						
						// in anderen anzeig-states werden die knoten automatisch allmählich
						// ausgeblendet
						newNode = new ResultTagNode(reporter.hitFields[i],
							damage, heal, teName,
							reporter.hitType[i] == HitType.CRITICAL_HIT);
					} // normale schäden splatten
					// newNode is always set here, because every branch of the hit-type test above
					// assigns it.
					newNode.next = resultTags;
					resultTags = newNode;
				}// sichtbarkeit
			} //scanne über ergebnisse

			// zurücksetzen auf Normalmodus
			
			displayState = DisplayState.normal;
			// Normal mode is restored before the paint thread is released, so it never draws a
			// half-finished action state.
			paintPause = false;
		}
		/// <summary>
		/// der Starter der animation des bewegungsvorganges
		/// </summary>
		/// <param name="who">der bewegende charakter</param>
		/// <param name="to">der zielpunkt (1 tile von derzeitiger position entfernt)</param>
		public void showMovement(Charakter who, Coordinate to )
		{
			paintPause = true;
			displayState = DisplayState.showMovement;
			
			whoToMove = who;
			xOffset = 0;
			yOffset = 0;

			// Each frame moves MOVEMENT_SPEED pixels per tile of difference. "to" must be a
			// neighbouring tile.
			short realXOffset = (short)((to.X - who.getPosition().X) * Constants.MOVEMENT_SPEED);
			short realYOffset = (short)((to.Y - who.getPosition().Y) * Constants.MOVEMENT_SPEED);
			// The frame count makes the total exactly one tile. With 24-pixel tiles and speed 4
			// there are 6 frames of 4 px each. If the tile size is not divisible by the speed, the
			// walk falls short by the remainder.
			for (int i = 0, numberOfFrames = Constants.TILE_PIXELS_H / Constants.MOVEMENT_SPEED; i < numberOfFrames; i++) 
			{
				xOffset += realXOffset;
				yOffset +=realYOffset;
				paintBoard();
				Thread.Sleep(30);
			}
			
			displayState = DisplayState.normal;
			paintPause = false;
		}
		public void showDying(Charakter whoDied)
		{
			if (map.getSeen(whoDied.getPosition(), MasterGUI.ActiveTeam) == false)
				return;
			// The view is centred before the Particulator is built, because its start pixels are
			// computed from upperLeft.
			if (isVisible(whoDied.getPosition()) ==false)
				this.centerTo(whoDied.getPosition());
			dyingChar = whoDied;
			dyingParticulator = new Particulator(whoDied.getPic(), 
				(whoDied.getPosition().X - upperLeft.X)*Constants.TILE_PIXELS_H, 
				(whoDied.getPosition().Y - upperLeft.Y)*Constants.TILE_PIXELS_V,
				ParticleEffectType.random,
				(FPint)Constants.randomizer.Next(2,6));
			// Next(0,2) yields 0 or 1, so half the deaths fade to black and half to white.
			if (Constants.randomizer.Next(0,2) >= 1)
				dyingParticulator.BlackensOut =true;
			else
				dyingParticulator.WhitensOut = true;
			dyingParticulator.Gravity =(FPint)0.2f;
			// Next(-4,4) returns -4 to 3, so the wind is slightly biased to the left.
			dyingParticulator.Wind = (FPint)Constants.randomizer.Next(-4, 4);
			dyingParticulator.HorizontalAcceleration =(FPint)0.6f;
			paintPause = true;
			displayState = DisplayState.showDying;
			//animation laufen lassen
			for (int i=0; i < 20; i++) 
			{
				dyingParticulator.update();
				paintBoard();
				Thread.Sleep(20);
			}
			
			displayState = DisplayState.normal;
			paintPause = false;
		}
		/// <summary>
		/// zeige einen tooltip mit einem mitgegebenen informationstext
		/// </summary>
		/// <param name="nuToolTip">der tooltip</param>
		public void showToolTip(string nuToolTip)
		{
			// The text is wrapped to the control width. It stays visible for TOOL_TIP_FRAMES
			// painted frames, counted down in drawOverlay.
			toolTipText= interfaceFont.restructText(nuToolTip, Width, true);
			restToolTipTime = Constants.TOOL_TIP_FRAMES;
		}


		/// <summary>
		/// zeigt die möglichen bewegungsfelder und deren mögliche aktionen
		/// </summary>
		/// <param name="coordsToGlow_possibilities">an der Stelle 0 ist die Movelist
		/// an der stelle 1 die Möglichkeiten</param>
		public void glowMove(ArrayList[] coordsToGlow_possibilities)
		{
			glowState=GlowState.glowMove;
			// Index 0 holds the coordinates and index 1 holds a byte code per coordinate. The two
			// lists are read in parallel by drawGlows.
			this.possibilities =coordsToGlow_possibilities[1];
			this.glows = coordsToGlow_possibilities[0];
		}

		/// <summary>
		/// zeigt einen pfad von o nach glowender
		/// Kosten optional
		/// </summary>
		/// <param name="coordsToGlow"></param>
		/// <param name="apCost"></param>
		public void glowPath(ArrayList coordsToGlow, int apCost)
		{
			glowState =GlowState.glowPath;
			glowImage = pathGlowImage;
			glows = coordsToGlow;
			// The cost is drawn as "-cost" on the first path field.
			pathCost = (short)apCost;
		}

		/// <summary>
		/// zeigt die möglichen zielfelder für eine aktion an
		/// </summary>
		/// <param name="coordsToGlow"></param>
		public void glowPossibleTargets(ArrayList coordsToGlow)
		{
			glowState = GlowState.glowSingleImage;
			glowImage = targetsGlowImage;
			glows = coordsToGlow;
		}



		/// <summary>
		/// zeigt das gesamtgebiet an, auf das sich die aktion ausdehnt
		/// wenn die aktion punktförmig ist, wird sie mit den Zielfeldern angezeigt.
		/// wenn die aktion nicht punktförmig ist, werden beide angezeigt
		/// </summary>
		/// <param name="targetCoords">der gesamte Wirkbereich</param>
		public void glowTargetArea(Coordinate[] targetCoords)
		{
			// The array is wrapped so that all glow modes share the ArrayList field.
			ArrayList list = new ArrayList(targetCoords);
			glowState = GlowState.glowSingleImage;
			glowImage = hitAreaGlowImage;
			glows = list;
		}
        
		/// <summary>
		/// schaltet das Glowing aus
		/// </summary>
		public void unglow()
		{
			// The glow lists are kept, so the next glow call replaces them.
			glowState = GlowState.none;
		}



		/// <summary>
		/// malt das board auf den screen
		/// wird vom paint thread gemacht und auch von der onpaint-methode
		/// </summary>
		private void paintBoard()
		{
			this.floatMove();
			// lokale Felder anschauen, um nicht 
			//syncronisations nötig zu machen
			Coordinate storedUL;
			Coordinate storedOffset;
			// upperLeft and offset are copied under the same lock that scrolling and centering
			// take. The whole frame then uses one consistent position even if the UI thread
			// scrolls meanwhile.
			lock (this) 
			{
				storedUL = upperLeft.clone();
				storedOffset = offset.clone();
			}
			// The draw order gives the layering: tiles, glows, active cursor, units, selection
			// cursor, action effects, result tags, overlay.
			drawTiles(storedUL, storedOffset);
			drawGlows(storedUL, storedOffset);
			drawActiveCursor(storedUL, storedOffset);
			drawCharakters(storedUL, storedOffset);
			drawSelectionCursor(storedUL, storedOffset);
			drawActionReporter(storedUL, storedOffset);
			drawResultTags(storedUL, storedOffset);
			drawOverlay();
			// Every drawing call above only renders into the buffer; this call puts the frame on
			// screen.
			GAPIwrap.drawingDone(paintRectangle);
		}

		/// <summary>
		/// verwendet eine ganze menge floatingparameter 
		/// und die actions des users, um das board floaten zu lassen
		/// </summary>
		private void floatMove() 
		{
			// With FLOAT_PAN off, momentum is ignored and the board only moves while it is
			// dragged.
			if (Constants.FLOAT_PAN == false)
				return; //nur wenn float_pan an die action macht
			lock(this) 
			{
				offset.X += movementVector.X;
				offset.Y += movementVector.Y;
				// Carries whole tiles from the pixel offset into upperLeft. Afterwards the offset
				// is in [0, tile size) on each axis.
				while (offset.X <0) 
				{ 
					offset.X+= Constants.TILE_PIXELS_H;
					upperLeft.X -=1;
				}
				while (offset.Y<0) 
				{
					offset.Y+= Constants.TILE_PIXELS_V;
					upperLeft.Y -=1;
				}
				while (offset.X >= Constants.TILE_PIXELS_H) 
				{
					offset.X -= Constants.TILE_PIXELS_H;
					upperLeft.X +=1;
				}
				while (offset.Y >= Constants.TILE_PIXELS_V) 
				{
					offset.Y -= Constants.TILE_PIXELS_V;
					upperLeft.Y +=1;
				}

				//soll das flaoten aufgehalten werden (float_bounce)
				if (upperLeft.X < 0) 
				{
					upperLeft.X =0;
					offset.X =0;
					movementVector.X = -(int) (movementVector.X * Constants.FLOAT_BOUNCE_ATTENUATION);
				}
				else if (upperLeft.X + Constants.DISPLAYED_TILES_H > map.getLowerRight().X) 
				{
					// At the right and bottom edge the offset is set to a full tile, the same
					// resting position that centerTo uses there.
					offset.X = Constants.TILE_PIXELS_H;
					upperLeft.X = map.getLowerRight().X - Constants.DISPLAYED_TILES_H;
					movementVector.X = -(int) (movementVector.X * Constants.FLOAT_BOUNCE_ATTENUATION);
				}
				if (upperLeft.Y < 0) 
				{
					upperLeft.Y =0;
					offset.Y =0;
					movementVector.Y = -(int) (movementVector.Y * Constants.FLOAT_BOUNCE_ATTENUATION);
				}
				else if (upperLeft.Y + Constants.DISPLAYED_TILES_V > map.getLowerRight().Y) 
				{
					offset.Y = Constants.TILE_PIXELS_V;
					upperLeft.Y = map.getLowerRight().Y - Constants.DISPLAYED_TILES_V;
					movementVector.Y = -(int) (movementVector.Y * Constants.FLOAT_BOUNCE_ATTENUATION);
				}
				// flotten bremsen
				movementVector.X = (int)(movementVector.X * Constants.FLOAT_ATTENUATION);
				movementVector.Y = (int)(movementVector.Y * Constants.FLOAT_ATTENUATION);

			}

		}


		/// <summary>
		/// zeichnet die Landschaft
		/// </summary>
		private void drawTiles(Coordinate storedUL, Coordinate storedOffset)
		{
			// values for painting
			int scanX, scanY;
			//coordinates for retrieving

			Coordinate getCoord;
			GraphicObject glow;
			
			// render map
			int myY = storedUL.Y;
			scanY = -storedOffset.Y;
			for(int row = 0; row<Constants.DISPLAYED_TILES_H; row++, scanY+=Constants.TILE_PIXELS_V, myY+=1) 
			{
				getCoord =new Coordinate(storedUL.X, myY);
				scanX = -storedOffset.X;
				for (int col = 0; col<Constants.DISPLAYED_TILES_V; col++, scanX+=Constants.TILE_PIXELS_H, getCoord.X +=1)
				{
					// Tiles never visited are filled black. Visited but unseen tiles show only the
					// first animation frame of their picture, covered by the unseen shade.
					if (map.getVisited(getCoord.X, getCoord.Y, MasterGUI.ActiveTeam)) 
					{
						if (map.getSeen(getCoord.X, getCoord.Y, MasterGUI.ActiveTeam))
						{
							GAPIwrap.drawPic(map.getTilePic(getCoord.X, getCoord.Y), scanX, scanY, false, paintRectangle);
							// malen der sprites
							MapEvent spriteEvent = map.getMapEvent(getCoord.X, getCoord.Y);
							if (spriteEvent != null && spriteEvent.isHidden(MasterGUI.ActiveTeam) ==false)
								GAPIwrap.drawPic(spriteEvent.Image, scanX, scanY, true, paintRectangle);
							// Zeichnen der nicht empfindlichen
							if (map.getDecoLiving(getCoord.X, getCoord.Y) != null)
								map.getDecoLiving(getCoord.X, getCoord.Y).drawYourself(storedUL, storedOffset, MasterGUI.ActiveTeam);
							
							glow = map.getGraphicObject(getCoord.X, getCoord.Y);
							// objekt wird gezeigt
							if (glow != null)
								GAPIwrap.drawPic(glow.getPic(), scanX, scanY, true, paintRectangle);
						}
						else 
						{ //nicht sichtbar, aber besucht
							// zeichne unseen tile
							GAPIwrap.drawPic(map.getTilePic(getCoord.X, getCoord.Y).FirstImage, scanX, scanY, false, paintRectangle);
							// malen der sprites
							MapEvent spriteEvent = map.getMapEvent(getCoord.X, getCoord.Y);
							if (spriteEvent != null && spriteEvent.isHidden(MasterGUI.ActiveTeam) ==false)
								GAPIwrap.drawPic(spriteEvent.Image, scanX, scanY, true, paintRectangle);
							glow = map.getGraphicObject(getCoord.X, getCoord.Y);
							// objekt wird gezeigt
							if (glow != null)
								GAPIwrap.drawPic(glow.getPic().FirstImage, scanX, scanY, true, paintRectangle);
							GAPIwrap.drawUnseenTile(scanX, scanY);
						}	

					}
					else 
					{ // never visited, dann schwarz bitte
						int dummyWidth = (int)Constants.TILE_PIXELS_H;
						int dummyHeight = (int)Constants.TILE_PIXELS_V;
						// prüfe auf overdraw-overflow
						Rectangle fillRect = new Rectangle(scanX, scanY, dummyWidth, dummyHeight);
						if(scanX<0) 
							fillRect.X=0;
						if(scanY<0) 
							fillRect.Y=0;
						if (scanX+Constants.TILE_PIXELS_H>=paintRectangle.Width) 
							fillRect.Width = paintRectangle.Width-scanX;
						if (scanY+Constants.TILE_PIXELS_V>=paintRectangle.Height) 
							fillRect.Height = paintRectangle.Height-scanY;
						if (fillRect.Width >0 && fillRect.Height >0)
						
							GAPIwrap.fillRectangle((ushort)0, fillRect);
					}// ende sonst darstellung

				} // ende scanX
			} // ende scanY
		}

		/// <summary>
		/// zeichnet alle charaktere die auf dem Feld stehen und
		/// noch leben
		/// </summary>
		/// <param name="storedUL"></param>
		/// <param name="storedOffset"></param>
		private void drawCharakters(Coordinate storedUL, Coordinate storedOffset)
		{
			// values for painting
			int scanX, scanY;
			//coordinates for retrieving
			Charakter getObject;
			
			// render map
			int myY = storedUL.Y;
			scanY = -offset.Y;
			for(int row = 0; row<Constants.DISPLAYED_TILES_H; row++, scanY+=Constants.TILE_PIXELS_V, myY+=1) 
			{
				int myX = storedUL.X;
				scanX = -offset.X;
				for (int col = 0; col<Constants.DISPLAYED_TILES_V; col++, scanX+=Constants.TILE_PIXELS_H, myX +=1)
				{
					// anzeige des objectes und zeichnen
					getObject = map.getCharakterAt(myX, myY);

					if (getObject!=null && map.getSeen(myX, myY, MasterGUI.ActiveTeam)) 
					{
						// During a move animation the moving unit is drawn at the animated offset
						// and without shadow or frame.
						if (displayState == DisplayState.showMovement && whoToMove == getObject)
							GAPIwrap.drawPic(getObject.getPic(), scanX+xOffset, scanY+yOffset, true, paintRectangle);
						else 
						{ //Objektschatten
							if (Constants.DRAW_TEAM_SHADOW) 
							{
								// A unit that is a visible objective "moriturus" of its team gets
								// the DYM team colour as its shadow instead of the plain team
								// colour.
								bool flagedMoriturus = false;
								for (int i = 0; i < objectiveChars[(int)getObject.Team].Count; i++) 
								{
									if (((CharakterObjective)objectiveChars[(int)getObject.Team][i]).Moriturus == getObject) 
									{
										flagedMoriturus = true;
										break;
									}
								}
								if (flagedMoriturus == true)
									GAPIwrap.drawMask(Constants.TEAM_COLORS_DYM[(int)getObject.Team].Color,getObject.getPic(), scanX+1, scanY+1);
								else
									GAPIwrap.drawMask(Constants.TEAM_COLORS[(int)getObject.Team].Color,getObject.getPic(), scanX+1, scanY+1);
							}
							GAPIwrap.drawPic(getObject.getPic(), scanX, scanY, true, paintRectangle);
							// Units of other teams get a frame in their team colour.
							if (getObject.Team != MasterGUI.ActiveTeam)
								GAPIwrap.drawRectangle(Constants.TEAM_COLORS_DYM[(int)(getObject.Team)].Color, scanX, scanY, (int)Constants.TILE_PIXELS_H, (int)Constants.TILE_PIXELS_V, paintRectangle);
						}
					}
				} // ende scanX
			} // ende scanY


		}




		/// <summary>
		/// zeichnet die Glowfelder je nach glowingmodus
		/// </summary>
		private void drawGlows(Coordinate storedUL, Coordinate storedOffset)
		{
			if (glowState == GlowState.none) 
				return;
			Coordinate paintPos;
			if (glowState == GlowState.glowMove) 
			{
				// One entry or none means only the unit's own field, so nothing is drawn.
				if (glows.Count <=1) //sonst scheinen die action auch zu existieren
					return;
				GAPIimage theGlowImage=null;
				for(int i=0;i<possibilities.Count;i++) 
				{
					// The possibilities list can be longer than the coordinate list. Drawing stops
					// at the shorter one.
					if (glows.Count <= i)
						// to avoid crashes in rare occasions
						return;
					paintPos = (Coordinate)(glows[i]);
					if (isVisible(paintPos) && map.getSeen(paintPos, MasterGUI.ActiveTeam)) 
					{
						// Codes: 0 move only, 1 first action, 2 second action, 3 both.
						switch ((byte)possibilities[i]) 
						{
							case 0 : theGlowImage = moveGlowImage; break;
							case 1 : theGlowImage = act1GlowImage; break;
							case 2 : theGlowImage = act2GlowImage; break;
							case 3 : theGlowImage = bothGlowImage; break;
						}
						GAPIwrap.drawGlow(theGlowImage, 
							(paintPos.X - storedUL.X)*Constants.TILE_PIXELS_H- offset.X, 
							(paintPos.Y - storedUL.Y)*Constants.TILE_PIXELS_V - offset.Y);
					}
				}
			}
			else 
			{
				for(int i=0;i<glows.Count;i++) 
				{
					paintPos = (Coordinate)(glows[i]);
					if (isVisible(paintPos)) 
						GAPIwrap.drawGlow(glowImage, 
							(paintPos.X - storedUL.X)*Constants.TILE_PIXELS_H- offset.X, 
							(paintPos.Y - storedUL.Y)*Constants.TILE_PIXELS_V - offset.Y);
				}

				// The path cost is written on the first field of the list, the start of the path.
				if (glowState ==GlowState.glowPath) 
				{
					paintPos = (Coordinate)(glows[0]);
					Size size = interfaceFont.measureString("-"+pathCost);
					GAPIwrap.drawString("-"+pathCost, interfaceFont, GAPIcolor.DynGray.Color, BlendFunctions.blend, 
						(paintPos.X - storedUL.X)*Constants.TILE_PIXELS_H + Constants.TILE_PIXELS_H/2 - size.Width/2- offset.X, 
						(paintPos.Y - storedUL.Y)*Constants.TILE_PIXELS_V + Constants.TILE_PIXELS_V/2 - size.Height/2 - offset.Y,
						paintRectangle);
				}
			}

		}
		/// <summary>
		/// zeigt den aktiven Mauscursor auf dem gerade eventuell aktivem Später
		/// </summary>
		private void drawActiveCursor(Coordinate storedUL, Coordinate storedOffset) 
		{
			if (activeChar != null && map.getSeen(activeChar.getPosition(), MasterGUI.ActiveTeam)) 
			{
				// anzeige des aktiven Spielers mit cursorimage
				Coordinate paintPos = activeChar.getPosition();
				// The active cursor sits 3 pixels up and left of the tile, and follows the unit's
				// offset during a move.
				if (displayState == DisplayState.showMovement ) 
					// in animation mit offsettes anzeigen
					GAPIwrap.drawMask(Constants.TEAM_COLORS_DYM[(int)activeChar.Team].Color, activeCharCursor, 
						(paintPos.X - storedUL.X)*Constants.TILE_PIXELS_H +xOffset -3 - offset.X, 
						(paintPos.Y - storedUL.Y)*Constants.TILE_PIXELS_V +yOffset - 3 - offset.Y, 
						BlendFunctions.blend,paintRectangle);
				else 
					GAPIwrap.drawMask(Constants.TEAM_COLORS_DYM[(int)activeChar.Team].Color, activeCharCursor, 
						(paintPos.X - storedUL.X)*Constants.TILE_PIXELS_H  -3 - offset.X, 
						(paintPos.Y - storedUL.Y)*Constants.TILE_PIXELS_V  - 3 - offset.Y,
						BlendFunctions.blend,paintRectangle);


					
			}
		}
		/// <summary>
		/// zeichnet den cursor auf ein ausgewähltes feld
		/// </summary>
		private void drawSelectionCursor(Coordinate storedUL, Coordinate storedOffset)
		{
			// Coordinate (-1,-1) means no selection. The cursor is then placed outside the view to
			// the upper left.
			GAPIwrap.drawMask(GAPIcolor.Rainbow.Color,selectionCursor, 
				(selectedCoordinate.X - storedUL.X)*Constants.TILE_PIXELS_H - 3 -offset.X, 
				(selectedCoordinate.Y - storedUL.Y)*Constants.TILE_PIXELS_V - 3 -offset.Y, 
				BlendFunctions.add, paintRectangle);
		}
		/// <summary>
		/// zeichnet die sachen, die die aktion besuchern
		/// bzw. auch die die sterben...
		/// </summary>
		private void drawActionReporter(Coordinate storedUL, Coordinate storedOffset) 
		{
			switch(displayState) 
			{
				case DisplayState.showActionSourceGE:
					// wird nur gezeigt, wenn der source sichtbar ist
					if (isVisible(reporter.source)) 
						GAPIwrap.drawPic(currentEffect.getEffect(), 
							(reporter.source.X - storedUL.X)*Constants.TILE_PIXELS_H- offset.X, 
							(reporter.source.Y - storedUL.Y)*Constants.TILE_PIXELS_V- offset.Y, 
							true, paintRectangle);
					break;
				case DisplayState.showActionProjectile: 
					GAPIwrap.drawPic(projectile,
						(reporter.source.X - storedUL.X)*Constants.TILE_PIXELS_H+(int)projXOffset- offset.X, 
						(reporter.source.Y - storedUL.Y)*Constants.TILE_PIXELS_V + (int)projYOffset- offset.Y, 
						true, paintRectangle);
					break;
				case DisplayState.showActionTargetGE:
					// Some effects are shown on the whole attacked area, others only on hit
					// fields.
					if (currentEffect.showOnNonTargets()) 
					{
						for (int i=0; i < reporter.attackedArea.Length; i++) 
						{
							//für alle paint-felder die ebenen zeichnen, die visible sind;
							if (isVisible(reporter.attackedArea[i]) && map.getSeen(reporter.attackedArea[i], MasterGUI.ActiveTeam))
								GAPIwrap.drawPic(currentEffect.getEffect(), 
									(reporter.attackedArea[i].X - storedUL.X)*Constants.TILE_PIXELS_H- offset.X, 
									(reporter.attackedArea[i].Y - storedUL.Y)*Constants.TILE_PIXELS_V- offset.Y,
									true, paintRectangle);	
						}
					}
					else 
					{ // ganz normale SeedOrganisations
						// sieht sehen, das nur die zielfelder...
						for (int i = 0; i<reporter.hitFields.Length; i++) 
						{
							// zeige bei NO_ENEMIES und NO_TEAMMATES-felder gar nichts :)
							if (currentEffect.showOnNonAffected()
								|| reporter.hitType[i] == HitType.CRITICAL_HIT
								|| reporter.hitType[i] == HitType.NORMAL_HIT ) 
							{
								//für alle paint-felder die ebenen zeichnen, die visible sind;
								if (isVisible(reporter.hitFields[i]) && map.getSeen(reporter.hitFields[i], MasterGUI.ActiveTeam))
									GAPIwrap.drawPic(currentEffect.getEffect(), 
										(reporter.hitFields[i].X - storedUL.X)*Constants.TILE_PIXELS_H- offset.X, 
										(reporter.hitFields[i].Y - storedUL.Y)*Constants.TILE_PIXELS_V- offset.Y,
										true, paintRectangle);
							}
						}// ende koordinatendurchlauf
					} // ende sonsanzeige
					break;
				case DisplayState.showDying:
					//partikel anzeigen
					GAPIwrap.drawParticulator(dyingParticulator);
					break;
			}
		}

		/// <summary>
		/// zeichnet die resultate des letzten angriffs oder z
		/// der zauberaktion
		/// </summary>
		private void drawResultTags(Coordinate storedUL, Coordinate storedOffset)
		{
			// falls vorher null, dann werden die lemente eins weiterruegefreohrt
			if (resultTags != null && resultTags.Expired) 
			{
				// Returning here skips one frame of drawing. The whole list goes because every
				// older node has expired as well.
				resultTags = null;
				return;
			}

				// New tags are pushed at the head, so each node is younger than the one after it
				// and expires no later. That is why an expired head drops the whole list, and why
				// cutting at the first expired successor also drops everything older behind it.
				for(ResultTagNode actual = resultTags;actual !=null;actual=actual.next) 
				{
					actual.paintYourself(storedUL, storedOffset);
					// Unlinking happens while painting, so the expired tail disappears in the same
					// frame it is noticed.
					if (actual.next !=null && actual.next.Expired)
						actual.next =null;
				}

		}

		/// <summary>
		/// zeichnet ein overlay über das boraord
		/// </summary>
		private void drawOverlay()
		{
			GAPIwrap.drawPic(snookImage, 0, 230, true);

			// zeichne menu button
			GAPIwrap.drawPic(menuImage, (ushort)(240 - menuImage.Width), 0, true);
            
			// zeichne nxt chars bars
			ushort curHeight = 40;

			if (nextChars != null) 
			{
				for (int i=0; i < nextChars.Length; i++) 
				{
					// The selected bar gets a highlight 2 pixels further left, under the
					// team-coloured bar.
					if (i == activatedNextBar) 
						GAPIwrap.fillRectangle(GAPIcolor.YellowWhite.Color, BlendFunctions.solid, (ushort)(NEXT_BARS_X-2), curHeight, NEXT_BARS_WIDTH, NEXT_BARS_HEIGHT);
					GAPIwrap.fillRectangle(Constants.TEAM_COLORS[(int)nextChars[i].Team].Color, BlendFunctions.add, NEXT_BARS_X, curHeight, NEXT_BARS_WIDTH, NEXT_BARS_HEIGHT);
					curHeight += (ushort)(NEXT_BARS_HEIGHT + 1);
				}
			}
			
			// zeichne tool tip
			if (restToolTipTime > 0) 
			{
				Rectangle drawRect = new Rectangle(0, 0, 240, interfaceFont.measureString(toolTipText).Height+10);
				GAPIwrap.fillRectangle(GAPIcolor.Black.Color, BlendFunctions.darker, drawRect);
				GAPIwrap.drawStringCentered(toolTipText, interfaceFont, GAPIcolor.White, BlendFunctions.invert, drawRect);
				// The tooltip counts down once per painted frame, so its duration depends on the
				// frame rate.
				restToolTipTime -- ;
			}
			
			//zeichnen von Objektiv-Informationen
			if (activeChar != null) 
			{
				Objective[] possibleObjs = map.getAllObjectives(activeChar.Team);
				int minRestTime=-1;
				// teile alle personen in listen der objectives ein
				for (int i=0; i < possibleObjs.Length; i++) 
				{
					if (possibleObjs[i] is TimeObjective) 
					{
						int restTime = ((TimeObjective)possibleObjs[i]).getRestTime();
                            
						// zeitmessungschaltung
						if (restTime >= 0 && (minRestTime < 0 || restTime < minRestTime))
							minRestTime = restTime;
					}
				}
				if (minRestTime >=0) 
					GAPIwrap.drawStringReliefed(""+minRestTime, interfaceFont, 2, paintRectangle.Bottom-15, paintRectangle);
			}
			
			
		}


		#endregion
	
		#region Events
		/// <summary>
		/// wenn die Maus auf den Schirm geklickt wird
		/// dann geht es los ;)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e) 
		{
			// mouse toggling
			dragging = true;
			// A new touch stops any float that is still moving.
			movementVector = new Coordinate();
			if (displayState == DisplayState.normal) 
			{
				if (onMenuButton(e.X, e.Y))
					dragType = DragType.OnMenuButton;
				else if (e.X >= NEXT_BARS_X) 
				{
					dragType = DragType.OnNextChars;
					// This inverts the bar layout from drawOverlay. With NEXT_CHARS_NUMBER = 10
					// the bar height is 200/10-1 = 19 and the pitch 20, so y = 85 gives (85-40)/20
					// = bar 2.
					activatedNextBar = (sbyte)((e.Y - 40)/(NEXT_BARS_HEIGHT+1));
					if (nextChars == null || activatedNextBar < 0 || activatedNextBar >= nextChars.Length) 
					{
						activatedNextBar = -1;
						return;
					}

					// neu zentrieren auf dem zu zeigenden Char
					Coordinate gotoHere = nextChars[activatedNextBar].getPosition();
					selectedCoordinate =gotoHere;
					if (isVisible(gotoHere) ==false)
						centerTo(gotoHere);
					//daran arbeiten dass masterGUI das Zeug auch anzeigt
					masterGUI.setSelectedCoordinate(gotoHere);
				}
				else
				{
					mouseDownPixel = new Coordinate(e.X, e.Y);
					prevMouseDown = mouseDownPixel.clone();
					//prüfe ob mit dem mauscursor über dem aktiven charakter geklickt wird
					if (activeChar != null && pixel2Tile(e.X, e.Y).equals(activeChar.getPosition())) 
						dragType = DragType.CharDirectInit;
				}
			}// ende in normalmodus
		}

		/// <summary>
		/// wenn die Maus losgelassen wird
		/// dann wird es beendet ;)
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e) 
		{
			//mouse no longer draging
			dragging = false;
			if (displayState == DisplayState.normal)
			{
				// Touches that never passed the threshold count as a click on the tile under the
				// release point.
				if (dragType == DragType.None || dragType == DragType.CharDirectInit) 
				{
					// letztens war es ein Klick
					// welches tile?
					Coordinate clickPos = pixel2Tile(e.X, e.Y);
					selectedCoordinate = clickPos;
					masterGUI.clickedOnTile(clickPos);
				}
				else if (dragType == DragType.OnMenuButton && onMenuButton(e.X, e.Y)) 
				{
					masterGUI.showMenu();
				}
				else if (dragType == DragType.OnNextChars) 
				{
					activatedNextBar = -1;
				}
				else
				{

					// Releases the paint thread that OnMouseMove paused when scrolling began.
					paintPause = false;
					if (Constants.FLOAT_PAN) 
					{
						// The fling speed comes from the last two move samples, scaled by
						// FLOAT_START_GAIN. A slow final movement below FLOAT_THRESHOLD gives no
						// float.
						if (prevMouseDown.distanceTo(mouseDownPixel) >= Constants.FLOAT_THRESHOLD) 
						{
							movementVector.X = (int)((mouseDownPixel.X -prevMouseDown.X) * Constants.FLOAT_START_GAIN);
							movementVector.Y =(int)((mouseDownPixel.Y - prevMouseDown.Y) * Constants.FLOAT_START_GAIN);
						}
					}

				}
				// unabhängig vom satte, sind wir im no mehr scroll modus
				dragType = DragType.None;

			} // ist normaler Modus
		}
	
		/// <summary>
		/// wenn irgendwelche tasten gedrückt würden
		/// dann kämen sie her
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e) 
		{
		}

		/// <summary>
		/// registriert die maustbewegungen
		/// un veranlasst, das System
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e) 
		{
			if (dragging == false)
				return;
			if (displayState == DisplayState.normal) 
			{
				// wenn Scrollen angesagt war 
				// und ein zweiter punkt auf dem display gewählt worden ist
				// die drag_Schwelle überprüfen
				if ((byte)dragType < (byte)DragType.CharDirectInit 
					|| dragType == DragType.CharDirectInit) 
				{
					//except for moving, or when initating moving
					if (Math.Abs(e.X - mouseDownPixel.X) > DRAG_THRESHOLD ||
						Math.Abs(e.Y - mouseDownPixel.Y) > DRAG_THRESHOLD) 
					{
						// scroll gemode aktivieren
						if (dragType == DragType.None) 
						{
							// The start point is reset when scrolling begins, so the board does
							// not jump by the threshold distance.
							mouseDownPixel.X = e.X;
							mouseDownPixel.Y = e.Y;
							// While scrolling, the paint thread is paused and this handler draws
							// each frame itself.
							paintPause = true;
							dragType = DragType.Scroll;
						}
						else if (dragType == DragType.CharDirectInit) 
						{
							//char direction
							dragType = DragType.CharDirection;
						}
					}
				} // über dem Mauszeiger liegt kein viewchar
				else if (dragType == DragType.Scroll)
				{
					lock(this) 
					{
						// The same tile carry and edge clamp as in floatMove, but without bounce
						// because there is no momentum while dragging.
						offset.X += (int)((e.X-mouseDownPixel.X) * Constants.PANNING_SPEED_FACTOR);
						offset.Y += (int)((e.Y-mouseDownPixel.Y) * Constants.PANNING_SPEED_FACTOR);
						while (offset.X <0) 
						{ 
							offset.X+= Constants.TILE_PIXELS_H;
							upperLeft.X -=1;
						}
						while (offset.Y<0) 
						{
							offset.Y+= Constants.TILE_PIXELS_V;
							upperLeft.Y -=1;
						}
						while (offset.X >= Constants.TILE_PIXELS_H) 
						{
							offset.X -= Constants.TILE_PIXELS_H;
							upperLeft.X +=1;
						}
						while (offset.Y >= Constants.TILE_PIXELS_V) 
						{
							offset.Y -= Constants.TILE_PIXELS_V;
							upperLeft.Y +=1;
						}
						if (upperLeft.X < 0) 
						{
							upperLeft.X =0;
							offset.X =0;
						}
						else if (upperLeft.X + Constants.DISPLAYED_TILES_H > map.getLowerRight().X) 
						{
							offset.X = Constants.TILE_PIXELS_H;
							upperLeft.X = map.getLowerRight().X - Constants.DISPLAYED_TILES_H;
						}
						if (upperLeft.Y < 0) 
						{
							upperLeft.Y =0;
							offset.Y =0;
						}
						else if (upperLeft.Y + Constants.DISPLAYED_TILES_V > map.getLowerRight().Y) 
						{
							offset.Y = Constants.TILE_PIXELS_V;
							upperLeft.Y = map.getLowerRight().Y - Constants.DISPLAYED_TILES_V;
						}
					}
					// The previous sample is kept for the fling speed computed on release.
					prevMouseDown = mouseDownPixel.clone();
					mouseDownPixel = new Coordinate(e.X, e.Y);
					paintBoard();
				}
				// im Directionmodus wird die neue Blickrichtung berechnet
				else if (dragType == DragType.CharDirection) 
				{
					// The turn direction is measured from the touch-down point, not from the
					// unit's screen position.
					masterGUI.charTurnedTo(mouseDownPixel.directionTo(new Coordinate(e.X, e.Y)));
				}
				//im NextCharsmodus wird geschaut ob direkt auf den nächsten chars schon geglitscht wird
				else if (dragType == DragType.OnNextChars)
				{
					// Leaving the board area cancels the bar selection.
					if (paintRectangle.Contains(e.X, e.Y) == false) 
					{
						activatedNextBar = -1;
						return;
					}
					int newBar =  (e.Y - 40)/(NEXT_BARS_HEIGHT+1);
					// Centering only happens when the finger moves onto a different bar, not on
					// every move event.
					if (newBar != activatedNextBar) 
					{
						activatedNextBar = (sbyte)newBar;
						if (nextChars == null || newBar < 0 || newBar >= nextChars.Length) 
						{
							activatedNextBar = -1;
							return;
						}
						// neu zentrieren auf dem zu zeigenden Char
						Coordinate gotoHere = nextChars[newBar].getPosition();
						if (isVisible(gotoHere) ==false)
							this.centerTo(gotoHere);
						selectedCoordinate =gotoHere;

						//daran arbeiten dass masterGUI das Zeug auch anzeigt
						masterGUI.setSelectedCoordinate(gotoHere);
					}

				}//scrollbar modus
			}//normaler modes
		}
		#endregion
		#region Overrides
		/// <summary>
		/// beim Schließen kommt der thread zum tropfen
		/// es wird dann noch 100 ms gewartet!
		/// !! aufruf von dispose möglichst nicht von dem paintthread aus!!
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The paint loop checks this flag between frames. Waiting 100 ms outlasts its longest
			// sleep of 80 ms plus one frame.
			painting = false;
			Animator.stopMyAnimation(this, 0);
			System.Threading.Thread.Sleep(100); // sicherstellen dass der Thread tot ist
			base.Dispose( disposing );
		}
		#endregion

		#region Animator
		void IAnimatable.update()
		{
			// kostet nichts!!!
		}
		#endregion
		#region Helper
		/// <summary>
		/// The lists are rebuilt for all 4 teams from visible character objectives. They decide the
		/// shadow colour in drawCharakters.
		/// </summary>
		void computeObjectiveChars() 
		{
			//zähle anzahl der charaktere in einem team
			for (byte i = 0; i < 4; i++) 
			{
				objectiveChars[i].Clear();
				Objective[] objs = map.getAllObjectives(i);
				for (int j=0; j < objs.Length; j++)
					if(objs[j].isHidden() == false && objs[j] is CharakterObjective) 
						objectiveChars[i].Add ((CharakterObjective)objs[j]);


			}
		}
		/// <summary>
		/// gibt für die pixel koordinaten die aktuelle koordinates zurück
		/// </summary>
		/// <param name="pixelX"></param>
		/// <param name="pixelY"></param>
		private Coordinate pixel2Tile(int pixelX, int pixelY) 
		{
			// Pixels are shifted by the scroll offset before dividing. With 24-pixel tiles, offset
			// 5 and pixel 30: (30+5)/24 = 1 tile right of upperLeft.
			return new Coordinate((pixelX+offset.X)/Constants.TILE_PIXELS_H 
				+ upperLeft.X,
				(pixelY+offset.Y)/Constants.TILE_PIXELS_V
				+ upperLeft.Y);
		}
		/// <summary>
		/// pixel2Tile verwendet ein koordinatenobjekt
		/// </summary>
		/// <param name="pixelCoord"></param>
		private Coordinate pixel2Tile(Coordinate pixelCoord) 
		{
			return new Coordinate((pixelCoord.X + offset.X)/Constants.TILE_PIXELS_H 
				+ upperLeft.X,
				(pixelCoord.Y + offset.Y)/Constants.TILE_PIXELS_V
				+ upperLeft.Y);
		}

		public void centerTo(Coordinate coord) 
		{
			int movementX=coord.X, movementY =coord.Y, newXOffset = 0, newYOffset=0;
			//als erstes mittelpunkt finden
			movementX -= Constants.DISPLAYED_TILES_H/2;
			movementY -= Constants.DISPLAYED_TILES_V/2;
			//zuerst die beiden linken ueberprufen
			if (movementX <0) 
				movementX = 0;
			if (movementX > this.map.getLowerRight().X- Constants.DISPLAYED_TILES_H) 
			{
				movementX = map.getLowerRight().X - Constants.DISPLAYED_TILES_H;
				newXOffset = Constants.TILE_PIXELS_H;
			}
			if (movementY <0) 
				movementY = 0;
			if (movementY > map.getLowerRight().Y - Constants.DISPLAYED_TILES_V) 
			{
				movementY = map.getLowerRight().Y - Constants.DISPLAYED_TILES_V;
				newYOffset = Constants.TILE_PIXELS_V;
			}
			lock (this) 
			{
				upperLeft.X = movementX;
				upperLeft.Y = movementY;
				// Centering cancels any float so the view stays on the target.
				this.movementVector = new Coordinate();
				offset = new Coordinate(newXOffset, newYOffset);
			}
		}
		/// <summary>
		/// interrupt der paintschleife. vorallem für die leuchtgraphiken gedacht
		/// </summary>
		public void paintImmediatly()
		{
			// This only draws while the paint thread is paused. Otherwise the next loop frame
			// shows the change anyway.
			if (paintPause) 
				paintBoard();
		}
		/// <summary>
		/// ist der punkt auf dem Display?
		/// </summary>
		/// <param name="toTest"></param>
		/// <returns></returns>
		private bool isVisible(Coordinate toTest) 
		{
			// The bounds are half-open: upperLeft is included and upperLeft + DISPLAYED_TILES is
			// not.
			return(toTest.X >= upperLeft.X && toTest.X < upperLeft.X+Constants.DISPLAYED_TILES_H 
				&& toTest.Y >= upperLeft.Y && toTest.Y < upperLeft.Y+Constants.DISPLAYED_TILES_V);
		}
		private bool onMenuButton(int pixelX, int pixelY) 
		{
			// A hit needs a non-transparent pixel of the button picture. The pixel index is the
			// column within the button plus the row times its width.
			return (pixelX > (240-menuImage.Width) && pixelY < menuImage.Height &&
				menuImage.Image[pixelX-240+menuImage.Width + pixelY * menuImage.Width] != Constants.TRANSP_COLOR);

		}
		#endregion
		#region unwanted Control methods
		/// <summary>
		/// All drawing goes through paintBoard, so these handlers stay empty and the control itself
		/// draws nothing.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) 
		{
		}
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		} 
		#endregion
	}
}
