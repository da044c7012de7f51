using System;
using System.Collections;

namespace JaltaTro
{
	/// <summary>
	/// a big map..
	/// </summary>
	public class Map
	{
		private Tile[,] tiles;
		private TileType[] tileTypes;
		private string name;
		private GAPIrichText briefing, deBriefing;

		//start on this tile!
		private Coordinate[] teamStartPositions;
		private byte[] optionalCharakterCount;
		//WayPoints - for findings paths
		private Coordinate[] wayPoints;

		//effects everybody gets (like: rain ..)
		private TemporaryEffect mapTempEffect;
		private enmActionTypes mapTempEffectType;

		// READ IN SAME ORDER THAN THEY ARE SAVED!
		private Objective[][] teamObjectives;

		/// <summary>
		/// constructor
		/// </summary>
		public Map( string name, GAPIrichText briefing, GAPIrichText debriefing, Tile[,] tiles, TileType[] tileTypes,
			Coordinate[] teamStartPoints, Coordinate[] wayPoints, byte[] optionalCharaktersCount, 
			TemporaryEffect mapTempEffect, enmActionTypes mapTempEffectType, Objective[] team0Objectives, 
			Objective[] team1Objectives, Objective[] team2Objectives, Objective[] team3Objectives )
		{
			//PREPARE
			this.name = name;
			this.briefing = briefing;
			this.deBriefing = debriefing;

			this.tiles = tiles;
			this.tileTypes = tileTypes;
			this.teamStartPositions = teamStartPoints;
			// Only the waypoints are copied. Tiles, tile types, start positions and counts stay
			// shared with the caller, so later edits to those arrays show up in this map.
			this.wayPoints = ( Coordinate[] )wayPoints.Clone();

			this.mapTempEffect = mapTempEffect;
			this.mapTempEffectType = mapTempEffectType;

			// Marked before any charakter gets a link to it in buildUp, so the map-wide effect
			// cannot be removed from a single charakter.
			if ( mapTempEffect != null )
			{
				this.mapTempEffect.Removable = false;
			}


			this.optionalCharakterCount = optionalCharaktersCount;
			this.teamObjectives = new Objective[ 4 ][];
			teamObjectives[ 0 ] = team0Objectives;
			teamObjectives[ 1 ] = team1Objectives;
			teamObjectives[ 2 ] = team2Objectives;
			teamObjectives[ 3 ] = team3Objectives;

			// Missing objective lists become empty arrays, so every per-team loop below can read
			// Length without a null check.
			if ( teamObjectives[ 0 ] == null )
			{
				teamObjectives[ 0 ] = new Objective[ 0 ];
			}
			if ( teamObjectives[ 1 ] == null )
			{
				teamObjectives[ 1 ] = new Objective[ 0 ];
			}
			if ( teamObjectives[ 2 ] == null )
			{
				teamObjectives[ 2 ] = new Objective[ 0 ];
			}
			if ( teamObjectives[ 3 ] == null )
			{
				teamObjectives[ 3 ] = new Objective[ 0 ];
			}
		}

		/// <summary>
		/// proceed all those events - as pos event, and additional charakters
		/// </summary>
		public void buildUp( Hero playerHero, Charakter[] team0Additionals, Charakter[] team1Additionals, Charakter[] team2Additionals, Charakter[] team3Additionals )
		{
			//check charakters - and put an tempeffect on it.. ( level rising ..)
			Coordinate coord;
			Charakter chara;
			// Rows are the outer loop and columns the inner one. Charakters that are already on
			// the map get the difficulty level delta. Allies are those whose OriginalTeam matches
			// the player hero's team; every other team gets the enemy delta.
			for ( int y = 0; y < tiles.GetLength( 1 ); y++ )
			{
				for ( int x = 0; x < tiles.GetLength( 0 ); x++ )
				{
					if ( tiles[ x, y ].charakter != null )
					{
						chara = tiles[ x, y ].charakter;

						if ( chara.OriginalTeam == playerHero.Team )
						{
							chara.setRelativeLevel( ( short ) ( chara.getRelativeLevel() + Constants.DIFFICULTY_ALLY_LEVEL_DELTAS[ ( int ) Constants.DIFFICULTY_LEVEL ] ) );
						}
						else
						{
							chara.setRelativeLevel( ( short ) ( chara.getRelativeLevel() + Constants.DIFFICULTY_ENEMY_LEVEL_DELTAS[ ( int ) Constants.DIFFICULTY_LEVEL ] ) );
						}
						chara.adjustToRelativeLevel();

						// Each charakter is bound to this map at its own tile coordinate before
						// any map effect is linked to it.
						chara.place( this, new Coordinate( x, y ) );

						if ( this.mapTempEffect != null )
						{
							chara.addTemporaryEffect( this.mapTempEffect.linkTo( this.mapTempEffectType, 0, chara ), this );
						}
					}
				}
			}

			//place my charakter on the map
			if ( this.optionalCharakterCount[ ( int ) playerHero.Team ] > 0 )
			{
				// Takes the first field that getSurroundingFields returns within range 5 of the
				// team's start. Indexing [0] throws if that search returns no field. The hero is
				// placed only when the map allows at least one optional charakter for the player's
				// team.
				coord = ( Coordinate ) Constants.reachTree.getSurroundingFields( this, this.teamStartPositions[ ( int ) playerHero.Team ], ( byte ) 5, true )[ 0 ];
				chara = playerHero.getLeveledCharakter();
				chara.place( this, coord );

				if ( mapTempEffect != null )
				{
					chara.addTemporaryEffect( mapTempEffect.linkTo( mapTempEffectType, 0, chara ), this );
				}

				// The tile is marked as taken here, before the additionals loop searches for
				// fields. Without this, the next search around the same start could return this
				// field again.
				this.tiles[ coord.X, coord.Y ].charakter = chara;
			}


			//place oss charakter on the map
			//Additional Heroes
			Charakter[][] addies = new Charakter[ 4 ][];
			addies[ 0 ] = team0Additionals;
			addies[ 1 ] = team1Additionals;
			addies[ 2 ] = team2Additionals;
			addies[ 3 ] = team3Additionals;
			for ( int team = 0; team < addies.GetLength( 0 ); team++ )
			{
				if ( addies[ team ] != null )
				{
					// Placement is capped by the map's optional count for the team. For example, 3
					// additionals with a count of 2 places only the first two. A null team list is
					// skipped.
					for ( int pos = 0; pos < Math.Min( addies[ team ].Length, this.optionalCharakterCount[ team ] ); pos++ )
					{
						// Searched again on every pass. The tile assignment below runs before the
						// next search, so each additional gets a different field near the start.
						coord = ( Coordinate ) Constants.reachTree.getSurroundingFields( this, this.teamStartPositions[ team ], ( byte ) 5, true )[ 0 ];
						// Clones are placed, so the caller's charakter objects keep their level
						// and position.
						chara = addies[ team ][ pos ].clone();

						//level up - forthermore if depending on team, like in ..:
						if ( chara.OriginalTeam == playerHero.Team )
						{
							chara.setRelativeLevel( ( short ) ( chara.getRelativeLevel() + Constants.DIFFICULTY_ALLY_LEVEL_DELTAS[ ( int ) Constants.DIFFICULTY_LEVEL ] ) );
						}
						else
						{
							chara.setRelativeLevel( ( short ) ( chara.getRelativeLevel() + Constants.DIFFICULTY_ENEMY_LEVEL_DELTAS[ ( int ) Constants.DIFFICULTY_LEVEL ] ) );
						}
						chara.adjustToRelativeLevel();
						chara.place( this, coord );
						this.tiles[ coord.X, coord.Y ].charakter = chara;

						if ( mapTempEffect != null )
						{
							chara.addTemporaryEffect( mapTempEffect.linkTo( mapTempEffectType, 0, chara ), this );
						}
					}
				}
			}

			//activate objectives..
			for ( int team = 0; team < teamObjectives.Length; team++ )
			{
				for ( int i = 0; i < teamObjectives[ team ].Length; i++ )
				{
					teamObjectives[ team ][ i ].buildUp( this );
				}
			}
		}

		/// <summary>
		/// Starts a looping animation on slot 0 for every deco living found on the tiles.
		/// </summary>
		public void startDecoLivings()
		{
			DecoLiving[] decos = this.getAllDecoLivings();
			foreach ( DecoLiving d in decos )
			{
				Animator.animateMe( d, 0, true );
			}
		}

		///<summary>
		/// returns an array with all charakters, which are placed on this map
		/// (not in order of their turns, or anything else.. ;)
		///</summary>
		public Charakter[] getAllCharakters()
		{
			// Row-major order, y outer and x inner. The result follows tile position, not turn
			// order.
			ArrayList charLiga = new ArrayList();
			for ( int y = 0; y < this.tiles.GetLength( 1 ); y++ )
			{
				for ( int x = 0; x < this.tiles.GetLength( 0 ); x++ )
				{
					if ( this.tiles[ x, y ].charakter != null )
					{
						charLiga.Add( tiles[ x, y ].charakter );
					}
				}
			}

			Charakter[] chura = new Charakter[ charLiga.Count ];
			for ( int i = 0; i < chura.Length; i++ )
			{
				chura[ i ] = ( Charakter ) charLiga[ i ];
			}
			return chura;
		}

		/// <summary>
		/// getAllMapEvents
		/// </summary>
		/// <returns>all map events, which are placed on board</returns>
		public MapEvent[] getAllMapEvents()
		{
			ArrayList mevnts = new ArrayList();
			for ( int y = 0; y < this.tiles.GetLength( 1 ); y++ )
			{
				for ( int x = 0; x < this.tiles.GetLength( 0 ); x++ )
				{
					if ( this.tiles[ x, y ].mapEvent != null )
					{
						mevnts.Add( tiles[ x, y ].mapEvent );
					}
				}
			}

			MapEvent[] map = new MapEvent[ mevnts.Count ];
			for ( int i = 0; i < map.Length; i++ )
			{
				map[ i ] = ( MapEvent ) mevnts[ i ];
			}
			return map;
		}

		/// <summary>
		/// getAllDecoLivings
		/// </summary>
		/// <returns>all decoLivings placed on board</returns>
		public DecoLiving[] getAllDecoLivings()
		{
			ArrayList dlivs = new ArrayList();
			for ( int y = 0; y < this.tiles.GetLength( 1 ); y++ )
			{
				for ( int x = 0; x < this.tiles.GetLength( 0 ); x++ )
				{
					if ( this.tiles[ x, y ].decoLiving != null )
					{
						dlivs.Add( tiles[ x, y ].decoLiving );
					}
				}
			}

			DecoLiving[] decos = new DecoLiving[ dlivs.Count ];
			for ( int i = 0; i < decos.Length; i++ )
			{
				decos[ i ] = ( DecoLiving ) dlivs[ i ];
			}
			return decos;
		}

		/// <summary>
		/// checkObjectives
		/// </summary>
		/// <param name="team"></param>
		/// <param name="allCharakters"></param>
		/// <param name="worldTime"></param>
		/// <returns></returns>
		public Objective checkObjectives( byte team, Charakter[] allCharakters, uint worldTime )
		{
			// Returns only the first objective whose test reports true on this call. Later
			// objectives are not tested until the next call, so a caller must loop to collect
			// several.
			Objective obj;
			for ( int i = 0; i < this.teamObjectives[ team ].Length; i++ )
			{
				obj = this.teamObjectives[ team ][ i ];
				if ( obj.testIfFinished( this, allCharakters, team, worldTime ) )
				{
					return obj;
				}
			}
			return null;
		}

		public bool checkAllObjectivesComplete( byte team )
		{
			// A team with no objectives never counts as complete.
			if ( this.teamObjectives[ team ].Length <= 0 )
			{
				return false;
			}

			bool retVal = true;
			Objective obj;
			for ( int i = 0; i < this.teamObjectives[ team ].Length; i++ )
			{
				obj = this.teamObjectives[ team ][ i ];
				// One accomplished objective marked sufficient ends the mission at once. Otherwise
				// every objective must be accomplished.
				if ( obj.Accomplished && obj.isSufficient() )
				{
					return true;
				}

				if ( ! obj.Accomplished )
				{
					retVal = false;
				}
			}

			return retVal;
		}

		/// <summary>
		/// getFinishedObjectives
		/// </summary>
		/// <param name="team">byte</param>
		/// <returns>an ArrayList containing all finished objectives</returns>
		public ArrayList getFinishedObjectives( byte team )
		{
			ArrayList finisheds = new ArrayList();
			for ( int i = 0; i < this.teamObjectives[ team ].Length; i++ )
			{
				if ( this.teamObjectives[ team ][ i ].Accomplished )
				{
					finisheds.Add( this.teamObjectives[ team ][ i ] );
				}
			}
			return finisheds;
		}

		/// <summary>
		/// getUnfinishedObjectives
		/// </summary>
		/// <param name="team">byte</param>
		/// <returns>an ArrayList containing all still unfinished objectives</returns>
		public ArrayList getUnfinishedObjectives( byte team )
		{
			ArrayList unfinisheds = new ArrayList();
			for ( int i = 0; i < this.teamObjectives[ team ].Length; i++ )
			{
				if ( !this.teamObjectives[ team ][ i ].Accomplished )
				{
					unfinisheds.Add( this.teamObjectives[ team ][ i ] );
				}
			}
			return unfinisheds;
		}

		public Objective[] getAllObjectives( byte team )
		{
			return this.teamObjectives[ team ];
		}

		/// <summary>
		/// setUnseen
		/// </summary>
		/// <param name="coords">arrayList, those contains the coordinates which are no longer seen</param>
		/// <param name="team"></param>
		public void setUnseen( ArrayList coords, byte team )
		{
			Coordinate coord;
			for ( int i = 0; i < coords.Count; i++ )
			{
				coord = ( Coordinate ) coords[ i ];
				if ( this.checkValidCoordinate( coord ) )
				{
					this.tiles[ coord.X, coord.Y ].seen[ team ]--;
				}
			}
		}

		/// <summary>
		/// setSeen
		/// </summary>
		/// <param name="coords">all Coordinates that will be marked as seen..</param>
		public void setSeen( ArrayList coords, byte team )
		{
			Coordinate coord;
			for ( int i = 0; i < coords.Count; i++ )
			{
				coord = ( Coordinate ) coords[ i ];
				if ( this.checkValidCoordinate( coord ) )
				{
					this.tiles[ coord.X, coord.Y ].seen[ team ]++;
					this.tiles[ coord.X, coord.Y ].visited[ team ] = true;
				}
			}
		}

		/// <summary>
		/// No bounds check, unlike the list overload. Out-of-range coordinates throw.
		/// </summary>
		public void setSeen( Coordinate coord, byte team )
		{
			this.tiles[ coord.X, coord.Y ].seen[ team ]++;
			this.tiles[ coord.X, coord.Y ].visited[ team ] = true;
		}

		public void setSeen( int x, int y, byte team )
		{
			this.tiles[ x, y ].seen[ team ]++;
			this.tiles[ x, y ].visited[ team ] = true;
		}

		/// <summary>
		/// Marks the tile as visited without adding a watcher, so it counts as revealed but not as
		/// currently seen.
		/// </summary>
		public void setVisited( Coordinate coord, byte team )
		{
			if ( !this.checkValidCoordinate( coord ) )
			{
				return;
			}
			this.tiles[ coord.X, coord.Y ].visited[ team ] = true;
		}

		public void setVisited( int x, int y, byte team )
		{
			this.tiles[ x, y ].visited[ team ] = true;
		}

		/// <summary>
		/// disableFoW -
		/// makes all tiles as seen..
		/// needs to be called for example when ai team 3 is player..
		/// </summary>
		public void disableFogOfWar()
		{
			for ( int y = 0; y < tiles.GetLength( 1 ); y++ )
			{
				for ( int x = 0; x < tiles.GetLength( 0 ); x++ )
				{
					setSeen( x, y, 0 );
					setSeen( x, y, 1 );
					setSeen( x, y, 2 );
					setSeen( x, y, 3 );
				}
			}
		}


		/// <summary>
		/// getBriefing
		/// </summary>
		/// <returns>the map briefing</returns>
		public GAPIrichText getBriefing()
		{
			return this.briefing;
		}

		/// <summary>
		/// getDeBriefing
		/// </summary>
		/// <returns>map debriefing (debrief to... erm... yes debrief)</returns>
		public GAPIrichText getDeBriefing()
		{
			return this.deBriefing;
		}

		/// <summary>
		/// getTilePic
		/// </summary>
		/// <param name="coord">coordinate where to get the pic from</param>
		/// <returns>a graphic packed in an gapiimage(contains the 16bit data as well as width and height..)</returns>
		public GAPIimage getTilePic( Coordinate coord )
		{
			if ( !checkValidCoordinate( coord ) )
			{
				return null;
			}

			return this.tiles[ coord.X, coord.Y ].pic;
		}

		/// <summary>
		/// getTilePic
		/// </summary>
		/// <param name="coord">coordinate x and y where to get the pic from</param>
		/// <returns>a graphic packed in an gapiimage(contains the 16bit data as well as width and height..)</returns>
		public GAPIimage getTilePic( int x, int y )
		{
			return this.tiles[ x , y ].pic;
		}


		/// <summary>
		/// getVisited - just a little bit o more speed..
		/// </summary>
		/// <param name="x,y"></param>
		/// <param name="team"></param>
		/// <returns></returns>
		public bool getVisited( int x, int y, byte team )
		{
			if ( !checkValidCoordinate( x, y ) )
			{
				return false;
			}
			return this.tiles[ x, y ].visited[ team ];
		}

		/// <summary>
		/// getVisited
		/// </summary>
		/// <param name="coord">position coordinate</param>
		/// <returns>true if called team for this team was visited</returns>
		public bool getVisited( Coordinate coord, byte team )
		{
			return this.tiles[ coord.X, coord.Y ].visited[ team ];
		}

		/// <summary>
		/// getSeen
		/// </summary>
		/// <param name="coord">Position</param>
		/// <returns>if position has a charakter - which is also seen in movement range and/or last turn..</returns>
		public bool getSeen( int x, int y, byte team )
		{
			// A tile counts as seen while at least one watcher of the team still covers it.
			return this.tiles[ x, y ].seen[ team ] > 0;
		}

		/// <summary>
		/// getSeen
		/// </summary>
		/// <param name="coord">Position</param>
		/// <returns>if position has a charakter - which is also seen in movement range and/or last turn..</returns>
		public bool getSeen( Coordinate coord, byte team )
		{
			return this.tiles[ coord.X, coord.Y ].seen[ team ] > 0;
		}

		/// <summary>
		/// getSeenCount
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="team"></param>
		/// <returns>the number of team's heroes which sees this tile..</returns>
		public byte getSeenCount( Coordinate coord, byte team )
		{
			return this.tiles[ coord.X, coord.Y ].seen[ team ];
		}

		/// <summary>
		/// all started one way - now it's time to develop the inverse (write -> read ..)
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		public Tile getTile( Coordinate coord )
		{
			return this.tiles[ coord.X, coord.Y ];
		}

		public Coordinate getStartCoordinate( byte team )
		{
			return teamStartPositions[ team ];
		}

		public Tile getTile( int x, int y )
		{
			return this.tiles[ x, y ];
		}

		/// <summary>
		/// getTileType - just perfomance ...
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		public TileType getTileType( Coordinate coord )
		{
			return this.tileTypes[ this.tiles[ coord.X, coord.Y ].tileTypeID ];
		}

		/// <summary>
		/// getTileType - just perfomance ...
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		public TileType getTileType( int x, int y )
		{
			return this.tileTypes[ this.tiles[ x, y ].tileTypeID ];
		}

		/// <summary>
		/// getGraphicObject
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		public GraphicObject getGraphicObject( Coordinate coord )
		{
			return this.tiles[ coord.X, coord.Y ].graphicObject;
		}

		/// <summary>
		/// getGraphicObject
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		public GraphicObject getGraphicObject( int x, int y )
		{
			return this.tiles[ x, y ].graphicObject;
		}

		/// <summary>
		/// getTrespassCost
		/// </summary>
		/// <param name="coord"></param>
		/// <returns>retrieves the walkCost of a Tile containing the square-based Coordinate</returns>
		public int getTrespassCost( Coordinate coord )
		{
			return this.tileTypes[ this.tiles[ coord.X, coord.Y ].tileTypeID ].trespassCost;
		}

		/// <summary>
		/// getWayPoint
		/// </summary>
		/// <param name="index"></param>
		/// <returns>Coordinate of a global map's wayPoint with given index</returns>
		public Coordinate getWayPoint( byte index )
		{
			return wayPoints[ index ];
		}

		/// <summary>
		/// setCharakter
		/// </summary>
		/// <param name="position"></param>
		/// <param name="charakter"></param>
		public void setCharakter( Coordinate position, Charakter charakter )
		{
			this.tiles[ position.X, position.Y ].charakter = charakter;
		}

		/// <summary>
		/// setCharakter
		/// </summary>
		/// <param name="x,y"></param>
		/// <param name="nuCharakter"></param>
		public void setCharakter( int x, int y, Charakter nuCharakter )
		{
			this.tiles[ x, y ].charakter = nuCharakter;
		}

		/// <summary>
		/// getMapEvent
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		public MapEvent getMapEvent( Coordinate position )
		{
			if ( !checkValidCoordinate( position ) )
			{
				return null;
			}
			return tiles[ position.X, position.Y ].mapEvent;
		}

		/// <summary>
		/// getMapEvent
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		public MapEvent getMapEvent( int posX, int posY )
		{
			if ( !checkValidCoordinate( posX, posY ) )
			{
				return null;
			}
			return tiles[ posX, posY ].mapEvent;
		}

		/// <summary>
		/// setMapEvent
		/// </summary>
		/// <param name="position"></param>
		/// <param name="mapEvent"></param>
		public void setMapEvent( Coordinate position, MapEvent mapEvent )
		{
			tiles[ position.X, position.Y ].mapEvent = mapEvent;
		}

		/// <summary>
		/// getDecoLiving
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		public DecoLiving getDecoLiving( Coordinate position )
		{
			if ( !checkValidCoordinate( position ) )
			{
				return null;
			}
			return tiles[ position.X, position.Y ].decoLiving;
		}

		/// <summary>
		/// getDecoLiving
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		public DecoLiving getDecoLiving( int x, int y )
		{
			if ( !checkValidCoordinate( x, y ) )
			{
				return null;
			}
			return tiles[ x, y ].decoLiving;
		}

		/// <summary>
		/// setDecoLiving
		/// </summary>
		/// <param name="position"></param>
		/// <param name="decoLiving"></param>
		public void setDecoLiving( Coordinate position, DecoLiving decoLiving )
		{
			if ( !checkValidCoordinate( position ) )
			{
				return;
			}
			tiles[ position.X, position.Y ].decoLiving = decoLiving;
		}

		/// <summary>
		/// getCharakterAt
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		public Charakter getCharakterAt( Coordinate coord )
		{
			if ( !checkValidCoordinate( coord ) )
			{
				return null;
			}
			return this.tiles[ coord.X, coord.Y ].charakter;
		}

		/// <summary>
		/// getCharakterAt
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		public Charakter getCharakterAt( int x, int y )
		{
			if ( !checkValidCoordinate( x, y ) )
			{
				return null;
			}
			return this.tiles[ x, y ].charakter;
		}

		/// <summary>
		/// getLowerRight
		/// ----
		/// begins with x and y = Width and Height respectively and is then walked through with decrement..
		/// </summary>
		/// <returns></returns>
		public Coordinate getLowerRight()
		{
			// Width and height, which lie one past the last valid index on each axis. For a 20x15
			// map this returns (20,15), and the last tile is (19,14).
			return new Coordinate( tiles.GetLength( 0 ), tiles.GetLength( 1 ) );
		}

		public byte getOptionalCharsCount( byte team )
		{
			// team is a byte, so only the upper bound can reject a value.
			if ( team < 0 || team > 3 )
			{
				return 0;
			}
			return optionalCharakterCount[ team ];
		}

		public bool isValidCoordinate( Coordinate toTest )
		{
			return checkValidCoordinate( toTest );
		}

		public bool isValidCoordinate( int x, int y )
		{
			return checkValidCoordinate( x, y );
		}

		/// <summary>
		/// getTileDescription
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public string getTileDescription( int x, int y )
		{
			return tileTypes[ getTile( x, y ).tileTypeID ].getDescription();
		}

		/// <summary>
		/// getRevealedTiles
		/// </summary>
		/// <param name="team"></param>
		/// <returns>number of all tiles seen by certain team</returns>
		public int getRevealedTiles( byte team )
		{
			// Counts visited tiles, not currently seen ones, so the number never drops when units
			// move away.
			int retVal = 0;
			for ( int y = 0; y < this.tiles.GetLength( 1 ); y++ )
			{
				for ( int x = 0; x < this.tiles.GetLength( 0 ); x++ )
				{
					if ( this.tiles[ x, y ].visited[ team ] )
						retVal++;
				}
			}
			return retVal;
		}


		//privates ..
		private bool checkValidCoordinate( Coordinate coord )
		{
			// Valid range is 0 to width-1 on X and 0 to height-1 on Y.
			if ( coord.X < 0 || coord.Y < 0 )
			{
				return false;
			}
			if ( coord.X >= tiles.GetLength( 0 ) || coord.Y >= tiles.GetLength( 1 ) )
			{
				return false;
			}
			return true;
		}

		private bool checkValidCoordinate( int x, int y )
		{
			if ( x < 0 || y < 0 || x >= tiles.GetLength( 0 ) || y >= tiles.GetLength( 1 ) )
			{
				return false;
			}
			return true;
		}

	}//end class Map


	/// <summary>
	/// Objective
	/// imgine an objective like kill all opponents :)
	/// </summary>
	public abstract class Objective
	{
		protected string description;
		protected string finishedMessage;
		protected Reward reward;
		protected bool hidden; //in rewards list, the reward is hidden until the objective is accomplished..
		protected bool sufficient;//alternative objective, complete?
		protected bool accomplished;

		///<summary>
		/// testIfFinished
		/// This method is called each turn and checks, if this objective is accomplished or not
		/// If it is a always accomplished objective, this event will only be evalnuated once..
		/// Infinite Recursion with Return Value .. might be a little bit confused :)
		/// </summary>
		public abstract bool testIfFinished( Map map, Charakter[] allChars, byte activeTeam, uint worldTime );

		public bool Accomplished
		{
			get { return accomplished; }
			set { accomplished = value; }
		}
		public abstract void buildUp( Map map ); 

		public string getDescription() { return this.description; }
		public string getFinishedMassage() { return this.finishedMessage; }
		public bool isSufficient() { return this.sufficient; }
		public bool isHidden() { return this.hidden; }

		public Reward getReward() { return this.reward; }
	}

	/// <summary>
	/// CharakterObjective
	/// </summary>
	public class CharakterObjective : Objective
	{
		private Charakter targetCharakter;
		private Coordinate moriturusPlace;

		public Charakter Moriturus
		{
			get { return targetCharakter; }
			set { targetCharakter = value; }
		}

		public CharakterObjective( string description, string finishedMessage, Reward reward, Coordinate moriturusStandsHere, bool sufficient, bool hidden )
		{
			this.description = description;
			this.finishedMessage = finishedMessage;
			this.moriturusPlace = moriturusStandsHere;
			this.reward = reward;
			this.sufficient = sufficient;
			this.hidden = hidden;
		}

		public override bool testIfFinished( Map map, Charakter[] allChars, byte activeTeam, uint worldTime )
		{
			//have to do this since the char might be removed oO
			if ( !this.accomplished && this.targetCharakter == null )
			{
				this.accomplished = true;
				return true;
			}
			if ( !this.accomplished && !this.targetCharakter.isLiving() )
			{
				this.accomplished = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// buildUp - if the char is not found, the objective counts as accomplished
		/// </summary>
		/// <param name="map"></param>
		public override void buildUp( Map map )
		{
			// The target is whoever stands on the given place when the map is built up, so this
			// must run after placement.
			this.targetCharakter = map.getCharakterAt( moriturusPlace );
			if ( this.targetCharakter == null )
			{
				Console.WriteLine( "That's bad hmmmkay! no moriturus found!" );
				this.accomplished = true;
			}
		}
	}
}
