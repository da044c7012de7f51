using System;
using System.IO;
using System.Collections;

namespace PoRoBaEditor{

	[Serializable]
	public class MapSaver{

		public string name; // set via constructor 

		public GAPIrichTextSaver briefing,debriefing;
		public TileSaver[,] tiles;
		public CoordinateSaver[] startCoordinates;
		public CoordinateSaver[] wayPoints;
		// team1objectives: the player's team objectives
		public ArrayList team1Objectives;
		public ArrayList team2Objectives;
		public ArrayList team3Objectives;
		public ArrayList team4Objectives;
		public byte team1OptionalCharaks;
		public byte team2OptionalCharaks;
		public byte team3OptionalCharaks;
		public byte team4OptionalCharaks;
		// backstab and sideattack factor are used for the fight calculation: if at 100% the fightChance will be multiplied by 0.025,
		// the smaller the factor the smaller the multipliment is
		public ushort backstabFactor=50,sideattackFactor=25;
		public bool hasFogOfWar;
		
		// crithit stuff
		public ushort crithitArmor,crithitDamage=12;

		// map effect
		public TemporaryEffectSaver mapTempEffect;
		public byte mapTempEffectType;

		public MapSaver(){
			name="";
			briefing=new GAPIrichTextSaver();
			debriefing=new GAPIrichTextSaver();
			team1Objectives=new ArrayList();
			team2Objectives=new ArrayList();
			team3Objectives=new ArrayList();
			team4Objectives=new ArrayList();
		}

		public override string ToString(){

			return name;
		}

		public string getDescription(){

			return 
				"Name: "+this.name
				+"\nBriefing:\n"+briefing
				+"\n\nDebriefing:\n"+debriefing
				+"\n\nFogOfWar: "+this.hasFogOfWar
				+"\nmapTempEffect: "+(this.mapTempEffect!=null)
				+"\nmapTempEffectType: "+Constants.atmIndexToString(mapTempEffectType)
				+"\nOptional charakters (team 1): "+this.team1OptionalCharaks
				+"\nOptional charakters (team 2): "+this.team2OptionalCharaks
				+"\nOptional charakters (team 3): "+this.team3OptionalCharaks
				+"\nOptional charakters (team 4): "+this.team4OptionalCharaks
				+"\nBackstab|sideattack factors: "+this.backstabFactor/10+"."+this.backstabFactor%10+"|"+this.sideattackFactor/10+"."+this.sideattackFactor%10
				+"\nCritHit: Armor factor:  "+this.crithitArmor/10+"."+this.crithitArmor%10
				+"\nCritHit: Damage factor:  "+this.crithitDamage/10+"."+this.crithitDamage%10
				+"\n";
		}

		/// <summary>
		/// Very rudimentary method for creatorwise map check off.
		/// </summary>
		/// <returns></returns>
		public string checkForCorrectness(){

			string toReturn="";

			bool terminate=false;

			// check if all tiles have been defined
			for(int j=0;j<tiles.GetLength(1)&&!terminate;j++){
				for(int i=0;i<tiles.GetLength(0);i++){
					if(tiles[i,j].tileType==null){
						terminate=true;
						toReturn+="- there are undefined tiles\n";
						break;
					}
				}
			}

			// check the charakter-objectives: if there is no charakter placed at the Objective-target, the charakter-objective fails -> show error message
			for(int i=0;i<this.team1Objectives.Count;i++){

				// Only team 1 objectives of type 0 are checked; their target coordinates must lie
				// inside tiles or indexing throws.
				if(((ObjectiveSaver)team1Objectives[i]).type==0 &&
					this.tiles[(int)((ObjectiveSaver)team1Objectives[i]).moriturusPlace.x,(int)((ObjectiveSaver)team1Objectives[i]).moriturusPlace.y].charakter==null

				){
					toReturn+="- There was no charakter at the target of one Charakter-Objective";

				}

			}

			if(this.briefing==null)
				toReturn+="- no briefing set\n";
			if(this.debriefing==null)
				toReturn+="- no debriefing set\n";

			if(this.team1Objectives.Count==0 && this.team2Objectives.Count==0 && this.team3Objectives.Count==0 && this.team4Objectives.Count==0)
				toReturn+="no objectives set!";

			return toReturn;

		}

		public void export(BinaryWriter writeTo){

			// writes the exact length of the MapSaver to the writer, to allow for exact file-splitting

			string filePath="_mapCrea.tmp";

			BinaryWriter lengthTestWriter=new BinaryWriter(File.Create(filePath));

			this.writeContent(lengthTestWriter);

			// The length is read from the stream, so the writer's buffered bytes must be flushed
			// first or the prefix comes out short.
			lengthTestWriter.Flush(); // there may be data left inside the writers buffers
			long mapLength=lengthTestWriter.BaseStream.Length;

			lengthTestWriter.Close();
			File.Delete(filePath);

			// The length is narrowed to int; both passes must emit identical bytes, so
			// writeContent must not change state between calls.
			writeTo.Write((int)mapLength);

			// Note that DataHandler.addGapiImage runs in both passes; the second call returns
			// indices already added by the first.
			this.writeContent(writeTo);

		}

		/// <summary>
		/// Layout order is fixed: size, name, texts, tile types, tiles, objectives, starts,
		/// optional counts, 256 waypoints, effect, fog, characters, events, decos, factors. A
		/// reader must follow the same order.
		/// </summary>
		private void writeContent(BinaryWriter writeTo){

			// Sizes are written as short, so dimensions above 32767 wrap.
			writeTo.Write((short)tiles.GetLength(0));
			writeTo.Write((short)tiles.GetLength(1));

			writeTo.Write(this.name);

			this.briefing.export(writeTo);
			this.debriefing.export(writeTo);

			// split the tiles into tileType-arraylist, charakter-Arraylist 
			// for the MapBuilderApplication-tileType information extraction

			TileTypeSaver tempTileType;
			CharakterSaver tempcharakter;
			bool allreadyThere;

			ArrayList tileTypeKeeper=new ArrayList();
			ArrayList charakterKeeper=new ArrayList();
			ArrayList charakterCoordinateKeeper=new ArrayList();
			ArrayList charakterLevelKeeper=new ArrayList();
			ArrayList charakterTeamKeeper=new ArrayList();
			ArrayList charakterOrderKeeper=new ArrayList();
			ArrayList mapEffectKeeper=new ArrayList();
			ArrayList mapEffectCoordinateKeeper=new ArrayList();
			
			ArrayList decoKeeper=new ArrayList();
			ArrayList decoCoordinateKeeper=new ArrayList();

			// Scans row by row (j outer, i inner); tile types are collected in first-seen order,
			// and that order defines the indices written per tile below.
			for(int j=0;j<tiles.GetLength(1);j++){

				for(int i=0;i<tiles.GetLength(0);i++){
					// take the tileType
					tempTileType=this.tiles[i,j].tileType;

					allreadyThere=false;

					for(int k=0;k<tileTypeKeeper.Count;k++){

						// Uses Equals on the tile type, so a null tileType throws here;
						// checkForCorrectness reports undefined tiles beforehand.
						if(tempTileType.Equals(tileTypeKeeper[k])){

							allreadyThere=true;

							break; // we found the tileType

						}

					}

					if(!allreadyThere){ // the tileType is not there: take it
						tileTypeKeeper.Add(tempTileType);
					}

					// get the charakter
					tempcharakter=tiles[i,j].charakter;

					if(tempcharakter!=null){ // charakter is there
						charakterKeeper.Add(tempcharakter);
						// Coordinates are narrowed to short; the five character lists stay
						// parallel by sharing one index.
						charakterCoordinateKeeper.Add(new CoordinateSaver((short)i,(short)j));
						charakterTeamKeeper.Add(this.tiles[i,j].charakterHereForTeam);
						charakterLevelKeeper.Add(this.tiles[i,j].charakterRelativeLevel);
						charakterOrderKeeper.Add(this.tiles[i,j].orderSaver);
					}

					// check if there is a mapEevent on there
					if(tiles[i,j].mapEvent!=null){
						mapEffectCoordinateKeeper.Add(new CoordinateSaver((short)i,(short)j));
						mapEffectKeeper.Add(tiles[i,j].mapEvent);
					}
					// check if there is a deco living on there
					if(this.tiles[i,j].decoLiving!=null){

						decoCoordinateKeeper.Add(new CoordinateSaver((short)i,(short)j));
						decoKeeper.Add(this.tiles[i,j].decoLiving);

					}

				} // inner for-loop

			} // outer for-loop

		

			// TileType
			writeTo.Write((short)tileTypeKeeper.Count);

			for(int i=0;i<tileTypeKeeper.Count;i++){
				((TileTypeSaver)tileTypeKeeper[i]).export(writeTo);
			}


			// Tiles
			for(int j=0;j<tiles.GetLength(1);j++){
				
				for(int i=0;i<tiles.GetLength(0);i++){

					// IndexOf uses the same Equals as the dedup scan above, so the type is always
					// found.
					writeTo.Write((short)tileTypeKeeper.IndexOf(this.tiles[i,j].tileType));
					// Stores a shared image index rather than pixel data; the images themselves go
					// into the data file written by DataHandler.export.
					writeTo.Write(DataHandler.addGapiImage(this.tiles[i,j].image));

					if(this.tiles[i,j].graphicObject!=null){
						writeTo.Write(true);
						this.tiles[i,j].graphicObject.export(writeTo);
					}else
						writeTo.Write(false);
				
				}
			
			}


			// Objectives
			// write the number of objectives to define the painter_thread-ArrayList's size
			writeTo.Write((byte)team1Objectives.Count);
			for(int i=0;i<team1Objectives.Count;i++){
				((ObjectiveSaver)team1Objectives[i]).export(writeTo);
			}
			writeTo.Write((byte)team2Objectives.Count);
			for(int i=0;i<team2Objectives.Count;i++){
				((ObjectiveSaver)team2Objectives[i]).export(writeTo);
			}
			writeTo.Write((byte)team3Objectives.Count);
			for(int i=0;i<team3Objectives.Count;i++){
				((ObjectiveSaver)team3Objectives[i]).export(writeTo);
			}
			writeTo.Write((byte)team4Objectives.Count);
			for(int i=0;i<team4Objectives.Count;i++){
				((ObjectiveSaver)team4Objectives[i]).export(writeTo);
			}


			// start coordinates
			for(int i=0;i<4;i++){
				startCoordinates[i].export(writeTo);
			}

			writeTo.Write(team1OptionalCharaks);
			writeTo.Write(team2OptionalCharaks);
			writeTo.Write(team3OptionalCharaks);
			writeTo.Write(team4OptionalCharaks);

			// waypoints
			for(int i=0;i<256;i++){
				wayPoints[i].export(writeTo);
			}

			
			// map temp effect
			writeTo.Write(this.mapTempEffect!=null);
			if(this.mapTempEffect!=null){
				this.mapTempEffect.export(writeTo);
				writeTo.Write(this.mapTempEffectType);
			}

			writeTo.Write(this.hasFogOfWar);

			// Charakter placement
			writeTo.Write((short)charakterKeeper.Count);
			for(int i=0;i<charakterKeeper.Count;i++){
				((CharakterSaver)charakterKeeper[i]).export(writeTo);
				// Unboxes the team value to byte; this throws unless the tile stored a byte.
				writeTo.Write((byte)charakterTeamKeeper[i]);
				((CoordinateSaver)charakterCoordinateKeeper[i]).export(writeTo);
				// the charakterLevelKeeper contains the relative charakter level
				writeTo.Write((short)charakterLevelKeeper[i]);
				((OrderSaver)charakterOrderKeeper[i]).export(writeTo);
			}

			// MapEffect placement
			writeTo.Write((ushort)mapEffectKeeper.Count);
			for(int i=0;i<mapEffectKeeper.Count;i++){
				((MapEventSaver)mapEffectKeeper[i]).export(writeTo);
				((CoordinateSaver)mapEffectCoordinateKeeper[i]).export(writeTo);
			}
			// DecoLiving placement
			writeTo.Write((ushort)decoKeeper.Count);
			for(int i=0;i<decoKeeper.Count;i++){
				((DecoLivingSaver)decoKeeper[i]).export(writeTo);
				((CoordinateSaver)decoCoordinateKeeper[i]).export(writeTo);

			}

			writeTo.Write(this.backstabFactor);
			writeTo.Write(this.sideattackFactor);
			writeTo.Write(this.crithitArmor);
			writeTo.Write(this.crithitDamage);
		}

	}

}
