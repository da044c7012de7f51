/*
 * Reads game settings from a text file into Constants, and builds campaigns, maps and saved games
 * from binary streams, all through static methods. Each binary reader takes its object's fields in
 * one fixed order and calls smaller readers for nested parts such as characters, actions, effects
 * and rich text. The stream layout is defined only by this sequence of reads, so changing any one
 * read shifts every read after it. loadSaveGame joins the pieces: it opens the named campaign
 * file, lets loadCampaign read the header, passes earlier maps with skipMap, builds the current
 * map with loadMap, and then reads the saved live state over that map. loadCampaign and loadMap
 * also overwrite global gain and combat factors in Constants, and loadMap reports progress through
 * the static keepInformed receiver when one is set.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace JaltaTro
{
	public class Loader
	{
		/// <summary>
		/// Applies settings from the constants text file to Constants. It returns without changes
		/// when the file is missing or its first line is not exactly the expected header. Each
		/// later line has the form "key = value", split at the first '=' with both sides trimmed,
		/// so "DIFFICULTY = 2" gives key "DIFFICULTY" and value "2".
		/// </summary>
		public static void loadConstants()
		{
			if(!File.Exists(Constants.CONSTANTS_FILE_NAME)) return;

			StreamReader sr = null;
			try
			{
				sr = File.OpenText(Constants.CONSTANTS_FILE_NAME);
				if(!"PoRoBa-Config FILE".Equals(sr.ReadLine()))
				{
					return;
				}
				string line;
				// Reading stops at end of file or at the first empty line, so settings after a
				// blank line are never applied.
				while((line = sr.ReadLine()) != null && line.Length > 0)
				{
					// Lines starting with '*' and lines without '=' are skipped.
					if(line.StartsWith("*") || !line.Contains("="))
					{
						continue;
					}
					else
					{
						string type = line.Substring(0, line.IndexOf("=")).Trim();
						string value = line.Substring(line.IndexOf("=") + 1).Trim();
						constantsLoadHelper(type, value);
					}
				}
			}
			catch(IOException)
			{
			}
			finally
			{
				// The finally block closes the reader on every path, including the early return on
				// a wrong header and an IOException. Settings applied before an IOException are
				// kept.
				if(sr != null)
				{
					sr.Close();
				}
			}
		}

		/// <summary>
		/// Matches the key case-insensitively under the current culture and stores the parsed
		/// value. A failed parse, such as "abc" or an overflow like "300" for a byte, is swallowed
		/// by the empty catch, so that line is ignored and the earlier value stays. Unknown keys
		/// change nothing.
		/// </summary>
		private static void constantsLoadHelper(string type, string value)
		{
			try
			{
				if(type.Equals("SHOW_INTRO", StringComparison.CurrentCultureIgnoreCase))
				{
					// These flags are true for any value other than exactly "0", so "1", "yes" and
					// even "false" all turn them on.
					Constants.SHOW_INTRO = value != "0";
				}
				else if(type.Equals("USE_FLOATING", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.FLOAT_PAN = value != "0";
				}
				else if(type.Equals("SHOW_TEAM_SHADOW", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.DRAW_TEAM_SHADOW = value != "0";
				}
				else if(type.Equals("AUTO_QUIT_SAVE", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.AUTO_QUIT_SAVE = value != "0";
				}
				else if(type.Equals("DIFFICULTY", StringComparison.CurrentCultureIgnoreCase))
				{
					// A level at or above the length of DIFFICULTY_ALLY_LEVEL_DELTAS is clamped
					// just below. For example, with four entries a stored 7 becomes 3.
					Constants.DIFFICULTY_LEVEL = byte.Parse(value);
				}

				// This check runs after every key, not only DIFFICULTY, and it heads the else-if
				// chain, so when the level is out of range the clamp takes the branch and the
				// animation, movement, projectile and result-round keys on that line are not
				// applied. The clamp sets the level to the highest one, length - 1.
				if(Constants.DIFFICULTY_LEVEL >= Constants.DIFFICULTY_ALLY_LEVEL_DELTAS.Length)
				{
					Constants.DIFFICULTY_LEVEL = (byte)(Constants.DIFFICULTY_ALLY_LEVEL_DELTAS.Length - 1);
				}
				else if(type.Equals("ANIMATION_SPEED0", StringComparison.CurrentCultureIgnoreCase))
				{
					// Each numbered key writes one slot of its array. The CHOSEN_ keys set a
					// separate single field instead of an array slot.
					Constants.ANIMATOR_SLEEPS[0] = short.Parse(value);
				}
				else if(type.Equals("ANIMATION_SPEED1", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.ANIMATOR_SLEEPS[1] = short.Parse(value);
				}
				else if(type.Equals("ANIMATION_SPEED2", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.ANIMATOR_SLEEPS[2] = short.Parse(value);
				}
				else if(type.Equals("ANIMATION_SPEED3", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.ANIMATOR_SLEEPS[3] = short.Parse(value);
				}
				else if(type.Equals("ANIMATION_SPEED4", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.ANIMATOR_SLEEPS[4] = short.Parse(value);
				}
				else if(type.Equals("CHOSEN_ANIMATION_SPEED", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.ANIMATOR_SLEEP = short.Parse(value);
				}
				else if(type.Equals("MOVEMENT_SPEED0", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.MOVEMENT_SPEEDS[0] = ushort.Parse(value);
				}
				else if(type.Equals("MOVEMENT_SPEED1", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.MOVEMENT_SPEEDS[1] = ushort.Parse(value);
				}
				else if(type.Equals("MOVEMENT_SPEED2", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.MOVEMENT_SPEEDS[2] = ushort.Parse(value);
				}
				else if(type.Equals("MOVEMENT_SPEED3", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.MOVEMENT_SPEEDS[3] = ushort.Parse(value);
				}
				else if(type.Equals("MOVEMENT_SPEED4", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.MOVEMENT_SPEEDS[4] = ushort.Parse(value);
				}
				else if(type.Equals("CHOSEN_MOVEMENT_SPEED", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.MOVEMENT_SPEED = ushort.Parse(value);
				}
				else if(type.Equals("PROJECTILE_SPEED0", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.PROJECTLE_SPEEDS[0] = ushort.Parse(value);
				}
				else if(type.Equals("PROJECTILE_SPEED1", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.PROJECTLE_SPEEDS[1] = ushort.Parse(value);
				}
				else if(type.Equals("PROJECTILE_SPEED2", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.PROJECTLE_SPEEDS[2] = ushort.Parse(value);
				}
				else if(type.Equals("PROJECTILE_SPEED3", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.PROJECTLE_SPEEDS[3] = ushort.Parse(value);
				}
				else if(type.Equals("PROJECTILE_SPEED4", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.PROJECTLE_SPEEDS[4] = ushort.Parse(value);
				}
				else if(type.Equals("CHOSEN_PROJECTILE_SPEED", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.PROJECTILE_SPEED = ushort.Parse(value);
				}
				else if(type.Equals("RESULT_DISPLAY_ROUNDS", StringComparison.CurrentCultureIgnoreCase))
				{
					Constants.RESULT_DISPLAY_ROUNDS = byte.Parse(value);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Takes the folder of the executing assembly's first module and makes sure it ends in a
		/// backslash. For example, a module at C:\Game\game.exe gives C:\Game\.
		/// </summary>
		public static string getGameRootDirectory()
		{
			Assembly program = Assembly.GetExecutingAssembly();
			string pathname = program.GetModules()[0].FullyQualifiedName;
			string rootDir = Path.GetDirectoryName(pathname);
			if(!rootDir.EndsWith("\\"))
			{
				rootDir += "\\";
			}
			return rootDir;
		}

		public static string getCampaignsDirectory()
		{
			// Adds the campaign folder name and a backslash to the game root. loadSaveGame appends
			// the campaign file name and ".cam" to this path.
			return getGameRootDirectory() + Constants.DIRECTORY_CAMPAIGN + "\\";
		}

		/// <summary>
		/// Reads the same first three fields that loadCampaign reads (version byte, name, info
		/// text) and returns name and info as a two-element array. It returns null on a version
		/// mismatch or any read error. The reader is left after whatever was consumed.
		/// </summary>
		public static string[] getCampaignTeaser(BinaryReader reader)
		{
			string[] teaser = new string[2];
			try
			{
				byte version = reader.ReadByte();
				if(version != Constants.VERSION_NUMBER)
				{
					return null;
				}
				teaser[0] = reader.ReadString();
				teaser[1] = reader.ReadString();
				return teaser;
			}
			catch
			{
				return null;
			}
		}
		
		/// <summary>
		/// Progress receiver shared by all loads. loadMap calls it only when it is not null.
		/// </summary>
		public static IProgressReceiver keepInformed;
		/// <summary>
		/// Reads a campaign file header up to and including the handicap byte. This leaves the
		/// reader at the first map, which is where loadSaveGame starts skipping maps. Any exception
		/// is written to the console and null is returned. Constants fields assigned before the
		/// failure keep their new values.
		/// </summary>
		public static Campaign loadCampaign(BinaryReader reader)
		{
			try
			{
				byte version = reader.ReadByte();
				if(version != Constants.VERSION_NUMBER)
				{
					throw new Exception("invalid version");
				}
				string campName = reader.ReadString();
				string campInfo = reader.ReadString();
				GAPIrichText campBrief = loadRichText(reader, Constants.CAMP_BRIEF_WIDTH);
				GAPIrichText campDebrief = loadRichText(reader, Constants.CAMP_BRIEF_WIDTH);

				// Every list count is a single byte, so each list holds at most 255 entries.
				Hero[] AllHeroes = new Hero[reader.ReadByte()];
				for(byte i = 0; i < AllHeroes.Length; i++)
				{
					AllHeroes[i] = loadHero(reader);
				}

				Action[] AllActions = new Action[reader.ReadByte()];
				for(byte i = 0; i < AllActions.Length; i++)
				{
					AllActions[i] = loadAction(reader);
				}

				Charakter[] AllCompanions = new Charakter[reader.ReadByte()];
				for(byte i = 0; i < AllCompanions.Length; i++)
				{
					AllCompanions[i] = loadCharakter(reader);
					// In the stream, each companion is followed by its signed relative level and a
					// byte of remaining promotions.
					AllCompanions[i].setRelativeLevel(reader.ReadSByte());
					AllCompanions[i].RestPromotions = reader.ReadByte();
				}

				byte playerTeam = reader.ReadByte();
				byte restTalentPoints = reader.ReadByte();
				byte restPromotions = reader.ReadByte();
				byte restEnhancements = reader.ReadByte();

				// The team is applied only here because it follows the companion list in the
				// stream.
				for(byte i = 0; i < AllHeroes.Length; i++)
				{
					AllHeroes[i].setOriginalTeam(playerTeam);
				}
				for(byte i = 0; i < AllCompanions.Length; i++)
				{
					AllCompanions[i].setOriginalTeam(playerTeam);
				}
				
				// When the flag is false, the follower model stays an empty string.
				string follModel = "";
				if(reader.ReadBoolean())
				{
					follModel = reader.ReadString();
				}

				// Constants
				Constants.GENERAL_LEVEL_GAIN = 1 + reader.ReadUInt16() / 100f;
				// This gain and the one on the line above are stored as a percentage added to 1: a
				// stored 25 gives 1.25, and 0 gives 1.
				Constants.AP_LEVEL_GAIN = 1 + reader.ReadUInt16() / 100f;
				Constants.SP_LEVEL_GAIN = 1 + reader.ReadUInt16() / 100f;
				Constants.SEE_RANGE_LEVEL_GAIN = 1 + reader.ReadUInt16() / 100f;
				Constants.HERO_TALENT_GENERAL_LEVELS = reader.ReadByte();
				Constants.HERO_TALENT_TALENT_LEVELS = reader.ReadByte();
				// The enhancement gain is the plain percentage as a fraction, with no 1 added: 50
				// gives 0.5.
				Constants.ENHANCEMENT_GAIN = reader.ReadUInt16() / 100f;
				// Exactly four effect type names are read, overwriting the first four entries of
				// the shared array.
				for(int i = 0; i < 4; i++)
				{
					Constants.EFFECT_TYPE_NAMES[i] = reader.ReadString();
				}
				// The companions are levelled with the gains of this campaign, read just above.
				for(byte i = 0; i < AllCompanions.Length; i++)
				{
					AllCompanions[i].adjustToRelativeLevel();
				}
	
				// The handicap is the last field of the header. The map data follows it directly.
				byte handicap = reader.ReadByte();

				Campaign result = new Campaign(campName, campInfo, campBrief,campDebrief,
					AllHeroes, AllActions, AllCompanions, playerTeam, handicap, follModel);
				result.RestTalentPoints = restTalentPoints;
				result.RestPromotions = restPromotions;
				result.RestEnhancements = restEnhancements;
				return result;
			}
			catch(Exception e)
			{
				Console.WriteLine("CampaignLoader: Bad things while loading happened: " + e.ToString());
				
				return null;
			}
		}

		/// <summary>
		/// Rebuilds a running game from a save. The save stores only the campaign file name and map
		/// index, so the campaign file must still be in the campaigns folder: the map is reloaded
		/// from it, then the live state is read over it. Header fields used only by the teaser are
		/// read and dropped to keep the stream in step. Returns null when the campaign or its map
		/// can't be read from the campaign file.
		/// </summary>
		public static Campaign loadSaveGame(BinaryReader reader)
		{
			reader.ReadString();
			reader.ReadByte();
			// From this Int64 on, the header has the same order that loadSaveGameTeaser reads:
			// time stamp, play time, campaign name, campaign file name, hero name, hero level and
			// map number.
			reader.ReadInt64();
			int totalPlayTime = reader.ReadInt32();
			reader.ReadString();
			string campFileName = reader.ReadString();
			reader.ReadString();
			reader.ReadUInt16();	// hero level
			byte currentMapNumber = reader.ReadByte();
			// File.OpenRead throws when the campaign file is missing or can't be opened, and
			// nothing here catches it. In that case the caller gets an exception instead of null.
			BinaryReader mapReader = new BinaryReader(File.OpenRead(
				getCampaignsDirectory() + campFileName + ".cam"));
			// loadCampaign returns null on failure, and so does this method then.
			Campaign result = loadCampaign(mapReader);
			if(result == null)
			{
				mapReader.Close();
				return null;
			}
			result.ActiveMapNumber = currentMapNumber;
			result.PlayTime = totalPlayTime;
			// Skipping depends on each map in the campaign file starting with its byte length. For
			// example, map index 2 skips maps 0 and 1 before loading.
			for(int i = 0; i < currentMapNumber; i++)
			{
				skipMap(mapReader);
			}
			result.ActiveMap = loadMap(mapReader);
			// The campaign file is closed before the null check, so it is closed whether or not
			// the map loaded.
			mapReader.Close();
			if(result.ActiveMap == null)
			{
				return null;
			}

			// Everything from here on comes from the save stream, starting with the selected hero,
			// then actions, companions, abilities and items.
			result.SelectedHero = loadHero(reader);
			byte lvl1 = reader.ReadByte();
			Action[] AllActions = new Action[lvl1];
			for(int i = 0; i < lvl1; i++)
			{
				AllActions[i] = loadAction(reader);
			}
			result.PossibleActions = AllActions;
			
			byte lvl2 = reader.ReadByte();
			Charakter[] companions = new Charakter[lvl2];
			for(int i = 0; i < lvl2; i++)
			{
				companions[i] = loadCharakter(reader);
				// In a save, each companion carries an Int16 of remaining promotions, while the
				// campaign header stores a byte.
				companions[i].RestPromotions = reader.ReadInt16();
			}
			result.AllCompanions = companions;
			
			byte lvl3 = reader.ReadByte();
			HeroAbility[] abilities = new HeroAbility[lvl3];
			for(int i = 0; i < lvl3; i++)
			{
				abilities[i] = loadAbility(reader);
			}
			result.PossibleAbilities = abilities;

			byte lvl4 = reader.ReadByte();
			HeroItem[] items = new HeroItem[lvl4];
			for(int i = 0; i < lvl4; i++)
			{
				items[i] = loadItem(reader);
			}
			result.PossibleItems = items;

			// In a save these three counters are UInt16, while the campaign header stores them as
			// single bytes.
			result.RestTalentPoints = reader.ReadUInt16();
			result.RestPromotions = reader.ReadUInt16();
			result.RestEnhancements = reader.ReadUInt16();

			// When this flag is false, the campaign is returned with the map as loaded from the
			// campaign file, and no RunningGame is built here.
			if(reader.ReadBoolean())
			{
				MapReporter rep = loadMapReporter(reader);

				// The tick count is read here to keep stream order. It is handed to the Game only
				// at the end, once the Game exists.
				uint ticks = reader.ReadUInt32();
				byte bitField;
				// There is one byte per tile, stored row by row. Bit k marks the tile as visited
				// for team k, so 5 (binary 0101) marks teams 0 and 2, and 0 marks none.
				for(int y = 0; y < result.ActiveMap.getLowerRight().Y; y++)
				{
					for(int x = 0; x < result.ActiveMap.getLowerRight().X; x++)
					{
						bitField = reader.ReadByte();
						if((bitField & 1) != 0)
						{
							result.ActiveMap.setVisited(x,y,(byte)0);
						}
						if((bitField & 2) != 0)
						{
							result.ActiveMap.setVisited(x,y,(byte)1);
						}
						if((bitField & 4) != 0)
						{
							result.ActiveMap.setVisited(x,y,(byte)2);
						}
						if((bitField & 8) != 0)
						{
							result.ActiveMap.setVisited(x,y,(byte)3);
						}
						// Each tile's character is cleared, dropping the characters that loadMap
						// placed from the campaign file. The save's own characters are placed
						// next.
						result.ActiveMap.setCharakter(x,y,null);
					}
				}

				ushort count = reader.ReadUInt16();
				Charakter ch;
				HeroAbility[] hAbilities;
				for(int i = 0; i < count; i++)
				{
					// True means a hero. Heroes also carry, for each of their abilities in
					// Abilities order, a recovery count and a wear-off time.
					if(reader.ReadBoolean())
					{
						ch = loadHero(reader);
						hAbilities = ((Hero)ch).Abilities;
						for(int j = 0; j < hAbilities.Length; j++)
						{
							hAbilities[j].RestRecovery = reader.ReadInt16();
							hAbilities[j].WearOffTime = reader.ReadUInt32();
						}
					}
					else
					{
						ch = loadCharakter(reader);
					}
					ch.setOriginalTeam(reader.ReadByte());
					ch.place(result.ActiveMap, new Coordinate(
						reader.ReadInt16(), reader.ReadInt16()));
					// The byte is read as signed before the enum cast, so 255 becomes Direction
					// value -1.
					ch.LookingTo = (Direction)(sbyte)reader.ReadByte();
					result.ActiveMap.setCharakter(ch.getPosition(), ch);
					ch.RestLiveTime = reader.ReadInt32();
					byte effectCount = reader.ReadByte();
					TemporaryEffect ef;
					for(int j = 0; j < effectCount; j++)
					{
						ef = loadTemporaryEffect(reader);
						// Each effect is linked to its character and its rounds-done value
						// restored before it is added to the map.
						ef.LinkedTo = ch;
						ef.RoundsDone = reader.ReadInt16();
						ch.addTemporaryEffect(ef, result.ActiveMap);
					}
					ch.HP = reader.ReadUInt16();
					ch.SP = reader.ReadUInt16();
					ch.ActionPoints = reader.ReadUInt16();
					Ganglyon.OrderType ot = (Ganglyon.OrderType)reader.ReadByte();
					Coordinate c = new Coordinate(reader.ReadInt16(), reader.ReadInt16());
					byte specialAttr = reader.ReadByte();
					byte[] dir = new byte[reader.ReadByte()];
					for(int j = 0; j < dir.Length; j++)
					{
						dir[j] = reader.ReadByte();
					}
					ch.giveOrders(ot, c, specialAttr, dir);
					// These two are assigned after giveOrders, so the saved warning position and
					// waypoint index are the last values written.
					ch.Ganglyon.WarningPosition = new Coordinate(
						reader.ReadInt16(), reader.ReadInt16());
					ch.Ganglyon.NextWayPointIndex = reader.ReadByte();
				}
				// This copy starts with every event from the campaign map. Each event named in the
				// save is removed from the copy, and any left over afterwards is deleted from the
				// map below, so only saved events remain.
				ArrayList mapEvents = new ArrayList(
					result.ActiveMap.getAllMapEvents());
				MapEvent ev;
				count = reader.ReadUInt16();
				for(int i = 0; i < count; i++)
				{
					ev = result.ActiveMap.getMapEvent(
						reader.ReadInt16(), reader.ReadInt16());
					mapEvents.Remove(ev);
					// This uses the same bit layout as the tiles: bit k unhides the event for team
					// k.
					bitField = reader.ReadByte();
					if((bitField & 1) != 0)
					{
						ev.setUnHidden(0);
					}
					if((bitField & 2) != 0)
					{
						ev.setUnHidden(1);
					}
					if((bitField & 4) != 0)
					{
						ev.setUnHidden(2);
					}
					if((bitField & 8) != 0)
					{
						ev.setUnHidden(3);
					}
					ev.Activated = reader.ReadBoolean();
					ev.RestDelay = reader.ReadInt16();
					Coordinate[] seenBefore = new Coordinate[reader.ReadByte()];
					for(int j = 0; j < seenBefore.Length; j++)
					{
						seenBefore[j] = new Coordinate(
							reader.ReadInt16(), reader.ReadInt16());
					}
					ev.SeenBefore = new ArrayList(seenBefore);
				}
				for(int i = 0; i < mapEvents.Count; i++)
				{
					result.ActiveMap.setMapEvent(
						((MapEvent)mapEvents[i]).Coord, null);
				}

				Objective[] objs;
				// Objectives are matched by position, team by team from 0 to 3. The save must
				// therefore list them in the same order and number as the map does.
				for(byte team = 0; team < 4; team++)
				{
					objs = result.ActiveMap.getAllObjectives(team);
					for(int i = 0; i < objs.Length; i++)
					{
						objs[i].Accomplished = reader.ReadBoolean();
						// The target is found by its saved coordinate among the characters placed
						// above, so characters must be restored before objectives.
						if(objs[i] is CharakterObjective)
						{
							((CharakterObjective)objs[i]).Moriturus =
								result.ActiveMap.getCharakterAt(
								reader.ReadInt16(), reader.ReadInt16());
						}
						if(objs[i] is TileObjective)
						{
							((TileObjective)objs[i]).buildUp(result.ActiveMap);
						}
					}
				}
				
				// Game building here:
				bool[] playableTeams = new bool[4]{false,false,false,false};
				// Only the player's team is playable. PlayerTeam must be 0 to 3 to index this
				// four-slot array.
				playableTeams[result.PlayerTeam] = true;
				result.RunningGame = new Game(result.ActiveMap, playableTeams);
				// The starting character is found by coordinate on the restored map.
				result.RunningGame.StartCharakter = result.ActiveMap.getCharakterAt(
					reader.ReadInt16(), reader.ReadInt16());
				result.RunningGame.WorldTicks = ticks;
				result.RunningGame.setMapReporter(rep);
			}
			return result;
		}

		/// <summary>
		/// Reads the save header from the time stamp on, skipping the leading string and byte that
		/// loadSaveGame reads first.
		/// </summary>
		public static SaveTeaser loadSaveGameTeaser(BinaryReader reader)
		{
			SaveTeaser result = new SaveTeaser();
			result.dateTicks = reader.ReadInt64();
			result.playTime = reader.ReadInt32();
			result.campaignName = reader.ReadString();
			result.campaignFileName = reader.ReadString();
			result.heroName = reader.ReadString();
			result.heroLevel = reader.ReadUInt16();
			result.mapNumber = reader.ReadByte();

			return result;
		}

		/// <summary>
		/// Reads a 32-bit byte count and skips that many bytes, so the reader lands at the start of
		/// the next map without building anything.
		/// </summary>
		public static void skipMap(BinaryReader reader)
		{
			int mapBytesLength= reader.ReadInt32();
			reader.ReadBytes(mapBytesLength);
		}

		/// <summary>
		/// The statistics are stored team by team. For each of four teams, the stream holds moves,
		/// actions, abilities, damage and healing as Int32 values.
		/// </summary>
		public static MapReporter loadMapReporter(BinaryReader reader)
		{
			MapReporter rep = new MapReporter();
			rep.playedTime = reader.ReadInt32();
			rep.quickSafesLeft = reader.ReadInt16();
			for(int i = 0; i < 4; i++)
			{
				rep.executedMoves[i] = reader.ReadInt32();
				rep.executedActions[i] = reader.ReadInt32();
				rep.executedAbilities[i] = reader.ReadInt32();
				rep.causedDamage[i] = reader.ReadInt32();
				rep.healedHPs[i] = reader.ReadInt32();
			}
			return rep;
		}
		
		/// <summary>
		/// Reads one map in stream order and reports progress between 0 and 0.9 when a receiver is
		/// set. On any error it only logs the message and returns null. It also overwrites global
		/// combat factors in Constants.
		/// </summary>
		public static Map loadMap(BinaryReader reader)
		{
			// skipMap reads this same leading 32-bit position as the map's byte count.
			uint mapIDChechsum= reader.ReadUInt32();

			Map result = null;

			short mapSizeX, mapSizeY, tileTypeCount, charakterCount,
				transitionCountPerCategory;
			ushort eventCount, decoCount;
			string mapName = "";
			GAPIrichText mapBriefing, mapDebriefing;
			Objective[] allObjsteamed = null;
			Objective[] allObjsteamRed = null;
			Objective[] allObjsteamBlue = null;
			Objective[] allObjsteamGreen = null;
			TileType[] allTypes = null;
			Tile[,] allTiles = null;
			Charakter[] allCharakters = null;
			MapEvent[] allEvents = null;
			TemporaryEffect mapEffect = null;
			Coordinate[] winDispCoords = null;
			// There are always 256 start coordinates, and all of them are read from the stream
			// further down.
			Coordinate[] allSCs = new Coordinate[256];

			try
			{		
				// loadMapProperties
				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.0f, "loading Briefing");
				}
				mapSizeX = reader.ReadInt16();
				mapSizeY = reader.ReadInt16();
				mapName = reader.ReadString();
				mapBriefing = loadRichText(reader, Constants.MAP_BRIEF_WIDTH);
				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.1f, "loading Debriefing");
				}
				mapDebriefing = loadRichText(reader, Constants.MAP_BRIEF_WIDTH);

				// Tiles
				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.2f, "loading TileTypes");
				}
				tileTypeCount = reader.ReadInt16();
				// create TileTypes
				allTypes = new TileType[tileTypeCount];
				for(short i = 0; i < tileTypeCount; i++)
				{
					string name = reader.ReadString();
					short moveCosts = reader.ReadInt16();
					short defenseBonus = reader.ReadInt16();
					short evasionBonus = reader.ReadInt16();
					System.Drawing.Color region = System.Drawing.Color.FromArgb(
						reader.ReadInt32());
					// The transition count is one byte, so a tile type has at most 255
					// transitions.
					transitionCountPerCategory = reader.ReadByte();
					TileType.Transition[] transitions = new
						TileType.Transition[transitionCountPerCategory];
					for(byte n = 0; n < transitionCountPerCategory; n++)
					{
						transitions[n] = loadTransition(reader);
					}
					allTypes[i] = new TileType(name, moveCosts, defenseBonus,
						evasionBonus, region, transitions);
				}
				// The array is indexed [x, y], while the stream stores tiles row by row with y
				// outer and x inner.
				allTiles = new Tile[mapSizeX,mapSizeY];
				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.3f, "loading Tiles");
				}
				short lookUpIndex;
				GAPIimage bottomGraphic, overlay;
				GraphicObject trimmings;
				// create the Tiles
				for(short j = 0; j < mapSizeY; j++)
				{
					for(short i = 0; i < mapSizeX; i++)
					{
						// Each tile holds a type index and a picture id, followed by a flag and,
						// if the flag is set, an overlay picture id.
						lookUpIndex = reader.ReadInt16();
						bottomGraphic = DataExtractor.getPic(
							reader.ReadUInt16());
						bottomGraphic.Delay = Constants.ANIMATION_DELAY_TILE;
						if(reader.ReadBoolean())
						{
							overlay = DataExtractor.getPic(
								reader.ReadUInt16());
							overlay.Delay = Constants.ANIMATION_DELAY_GRAPHIC_OBJECT;
							trimmings = new GraphicObject(overlay);
						}
						else
						{
							trimmings = null;
						}
						allTiles[i,j] = new Tile(lookUpIndex,bottomGraphic,trimmings);
					}
				}
				
				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.4f, "creating transitions");
				}
				// now determine the Transitions
				TransitionBuilder.buildTransitions(allTiles, allTypes);

				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.6f, "loading MapProperties");
				}
				// Four objective lists are read in fixed order and passed to Map in that same
				// order.
				allObjsteamed = loadObjectives(reader);
				allObjsteamRed = loadObjectives(reader);
				allObjsteamBlue = loadObjectives(reader);
				allObjsteamGreen = loadObjectives(reader);

				winDispCoords = new Coordinate[4];
				for(int i = 0; i < 4; i++)
				{
					winDispCoords[i] = new Coordinate(reader.ReadInt16(), reader.ReadInt16());
				}
				byte[] limitation = new byte[4];
				for(int i = 0; i < 4; i++)
				{
					limitation[i] = reader.ReadByte();
				}
				for(int i = 0; i < 256; i++)
				{
					allSCs[i] = new Coordinate(reader.ReadInt16(), reader.ReadInt16());
				}
				enmActionTypes mapEffectType = enmActionTypes.magic;
				// Without a map effect, the effect stays null and its type keeps the default of
				// magic.
				if(reader.ReadBoolean())
				{
					mapEffect = loadTemporaryEffect(reader);
					mapEffectType = (enmActionTypes)reader.ReadByte();
				}
				// create the Map
				result = new Map(
					mapName, mapBriefing, mapDebriefing, allTiles, allTypes,
					winDispCoords,allSCs, limitation,
					mapEffect, mapEffectType, allObjsteamed,
					allObjsteamRed, allObjsteamBlue, allObjsteamGreen);

				// A false flag turns fog of war off for this map.
				if(!reader.ReadBoolean())
				{
					result.disableFogOfWar();
				}

				// loadCharakters
				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.7f, "loading Charakters");
				}
				charakterCount = reader.ReadInt16();
				allCharakters = new Charakter[charakterCount];

				for(short i = 0; i < charakterCount; i++)
				{
					allCharakters[i] = loadCharakter(reader);
					allCharakters[i].setOriginalTeam(reader.ReadByte());
					Coordinate initPos = new Coordinate(reader.ReadInt16(), reader.ReadInt16());
					// Here the relative level is an Int16, while campaign companions store an
					// SByte.
					allCharakters[i].setRelativeLevel(reader.ReadInt16());
					Ganglyon.OrderType ordOT = (Ganglyon.OrderType)reader.ReadByte();
					Coordinate ordCoor = new Coordinate(reader.ReadInt16(), reader.ReadInt16());
					byte ordSpecialAtt = reader.ReadByte();
					byte[] ordDirections = new byte[reader.ReadByte()];
					for(int j = 0; j < ordDirections.Length; j++)
					{
						ordDirections[j] = reader.ReadByte();
					}
					allCharakters[i].giveOrders(ordOT, ordCoor, ordSpecialAtt, ordDirections);					
					// The character is placed at its initial position only after its orders are
					// given.
					result.setCharakter(initPos, allCharakters[i]);
				}

				// loadMapEvents
				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.8f, "loading MapEvents");
				}
				eventCount = reader.ReadUInt16();
				allEvents = new MapEvent[eventCount];
				for(int i = 0; i < eventCount; i++)
				{
					allEvents[i] = loadMapEvent(reader);
					result.setMapEvent(allEvents[i].Coord, allEvents[i]);
				}

				// loadDecorationLiving
				if(keepInformed != null)
				{
					keepInformed.receiveStatusReport(0.9f, "loading Decorations");
				}
				decoCount = reader.ReadUInt16();
				{	// local scope
					for(int i = 0; i < decoCount; i++)
					{
						// Each decoration is placed on the map and also registered by its
						// position.
						DecoLiving temp = loadDecoLiving(reader);
						temp.place(result);
						result.setDecoLiving(temp.Position,temp);
					}
				}
				// The four combat factors are stored in tenths: 15 gives 1.5, and 10 gives 1.0.
				// They are global and apply to all combat after this map loads.
				Constants.BACKSTAB_FACTOR = reader.ReadUInt16() / 10f;
				Constants.SIDEATTACK_FACTOR = reader.ReadUInt16() / 10f;
				Constants.CRITICAL_HIT_ARMOR_FACTOR = reader.ReadUInt16() / 10f;
				Constants.CRITICAL_HIT_DAMAGE_FACTOR = reader.ReadUInt16() / 10f;
				// Forces a garbage collection once the large temporary arrays of the load are no
				// longer needed.
				System.GC.Collect();
			}
			catch(Exception e)
			{
				// Only the exception message is printed, and the partly built map is dropped by
				// returning null.
				System.Console.WriteLine("Map: Bad things happened while loading");
				System.Console.WriteLine(e.Message);
				result = null;
			}
			System.GC.Collect();
			return result;
		}

		/*******************************
		 *	Helps we creating a new Hero which was saved within a saved game
		 */
		private static Hero loadHero(BinaryReader reader)
		{	
			// The stream holds name, info, a byte later cast to sbyte (200 becomes -56), four
			// maximum talent levels and four current ones, then the base character, picture id,
			// abilities and items. Both talent groups follow the order robustness, dexterity,
			// concentrate, power.
			string heroName = reader.ReadString();
			string heroInfo = reader.ReadString();
			byte sqc = reader.ReadByte();
			sbyte tBiL = reader.ReadSByte();
			sbyte tBiE = reader.ReadSByte();
			sbyte tBiK = reader.ReadSByte();
			sbyte tBiM = reader.ReadSByte();
			sbyte tCL = reader.ReadSByte();
			sbyte tCE = reader.ReadSByte();
			sbyte tCK = reader.ReadSByte();
			sbyte tCM = reader.ReadSByte();
			
			Charakter backBone = loadCharakter(reader);
			
			GAPIimage graph = DataExtractor.getPic(reader.ReadUInt16());
			
			HeroAbility[] heroAbilities = new HeroAbility[reader.ReadByte()];
			for(int i = 0; i < heroAbilities.Length; i++)
			{
				heroAbilities[i] = loadAbility(reader);
			}

			HeroItem[] heroItems = new HeroItem[reader.ReadByte()];
			for(int i = 0; i < heroItems.Length; i++)
			{
				heroItems[i] = loadItem(reader);
			}

			Hero result = new Hero(backBone,heroName,heroInfo,graph,heroAbilities,
					(sbyte)sqc, heroItems);
			result.setMaxTalentLevels(Hero.HeroTalent.robustness, tBiL);
			result.setMaxTalentLevels(Hero.HeroTalent.dexterity, tBiE);
			result.setMaxTalentLevels(Hero.HeroTalent.concentrate, tBiK);
			result.setMaxTalentLevels(Hero.HeroTalent.power, tBiM);
			result.setTalentLevels(Hero.HeroTalent.robustness, tCL);
			result.setTalentLevels(Hero.HeroTalent.dexterity, tCE);
			result.setTalentLevels(Hero.HeroTalent.concentrate, tCK);
			result.setTalentLevels(Hero.HeroTalent.power, tCM);

			return result;
		}

		/*******************************
		 *	Helps we creating a new HeroAbility which was saved within a saved game
		 */
		private static HeroAbility loadAbility(BinaryReader reader)
		{
			// loadAbility
			string name = reader.ReadString();
			string info = reader.ReadString();
			GAPIimage graph = DataExtractor.getPic(reader.ReadUInt16());
			ushort range  = reader.ReadUInt16();
			// The type byte picks one of three layouts: 0 is a spell, 1 a summoning, and any other
			// value the third layout.
			byte type = reader.ReadByte();

			HeroAbility result;
			if(type == 0)	// Hero the AbilityEffect is a Spell
			{
				byte effectNumber  = reader.ReadByte();
				ushort hPCost = reader.ReadUInt16();
				bool signKnown = reader.ReadBoolean();

				result =new HeroAbility(name, info,graph,range,effectNumber, hPCost,
						signKnown);
			}
			else if(type == 1)	// Hero the AbilityEffect is a summonning
			{
				// The summoning layout stores the cost before the effect byte, while the spell
				// layout stores the effect byte first. Each constructor call follows its own
				// order.
				ushort hPCost = reader.ReadUInt16();
				byte effNo = reader.ReadByte();
				Charakter companion = loadCharakter(reader);

				result = new HeroAbility(name, info,graph, range,hPCost,effNo,companion);
			}
			else	// effectType == 2, ability
			{
				byte abilityType  = reader.ReadByte();
				Action action = loadAction(reader);

				result = new HeroAbility(name, info,graph,range,abilityType, action);
			}
			return result;
		}

		/*******************************
		 *	Helps we creating a new HeroItem which was saved within a saved game
		 */
		private static HeroItem loadItem(BinaryReader reader)
		{
			string name = reader.ReadString();
			string info = reader.ReadString();
			HeroItemType hit = (HeroItemType)reader.ReadByte();
			GAPIimage graph = DataExtractor.getPic(reader.ReadUInt16());
			// Virtues are counted by one byte, and each one is three fields: effect, amount and
			// enhancables.
			HeroItemVirtue[] virtues = new HeroItemVirtue[reader.ReadByte()];
			for(int i = 0; i < virtues.Length; i++)
			{
				virtues[i] = loadHeroItemVirtue(reader);
			}
			return new HeroItem(name, info, hit, graph, virtues);
		}

		private static HeroItemVirtue loadHeroItemVirtue(BinaryReader reader)
		{
			HeroItemVirtue result = new HeroItemVirtue();
			result.itemEffect = (ItemEffect)reader.ReadByte();
			result.amount = reader.ReadInt16();
			result.enhancables = reader.ReadByte();
			return result;
		}

		/*******************************
		 *	Helps we creating a new TileType.Transition which was saved within a saved game
		 */
		private static TileType.Transition loadTransition(BinaryReader reader)
		{
			string regionSelector = reader.ReadString();
			byte gradientCount= reader.ReadByte();
			// Each gradient is stored as a UInt16 id and looked up through DataExtractor.
			byte[][,] grads = new byte[gradientCount][,];

			for(int i = 0; i < gradientCount; i++)
			{
				grads[i] = DataExtractor.getGradient(
					reader.ReadUInt16());
			}
			return new TileType.Transition(regionSelector, grads);
		}

		/*******************************
		 *	Helps we creating new Objectives which was saved within a saved game
		 */
		private static Objective[] loadObjectives(BinaryReader reader)
		{
			byte type;
			string title, briefing;
			Reward reward;
			bool hidden, optional;
			// Every objective starts with a shared header (type, title, briefing, reward, hidden,
			// optional), followed by fields for its type.
			byte objContainerCount = reader.ReadByte();
			Objective[] result = new Objective[objContainerCount];
			for(int i = 0; i < objContainerCount; i++)
			{
				type = reader.ReadByte();
				title = reader.ReadString();
				briefing = reader.ReadString();
				reward = loadReward(reader);
				hidden = reader.ReadBoolean();
				optional = reader.ReadBoolean();
				// A type outside 0 to 3 leaves that slot null and reads no type-specific fields.
				switch(type)
				{
					case 0:	// charakter kill
						result[i] = new CharakterObjective(title, briefing, reward,
							new Coordinate(reader.ReadInt16(),reader.ReadInt16()),
							hidden, optional);
						break;

					case 1:	// team kill
						result[i] = new KillTeamObjective(title, briefing, reward,
							reader.ReadByte(), hidden, optional);
						break;

					case 2:	// tile
						result[i] = new TileObjective(title, briefing, reward,
							reader.ReadByte(), reader.ReadByte(), hidden, optional);
						break;

					case 3:	// time
						result[i] = new TimeObjective(title, briefing, reward,
							reader.ReadInt32(), hidden, optional);
						break;
				}
			}
			return result;
		}

		/*******************************
		 *	Helps we creating a new Charakters which was saved within a saved game
		 */
		private static Charakter loadCharakter(BinaryReader reader)
		{
			// A character is stored as name, level, flying flag, six UInt16 stats, four resistance
			// bytes, two Single spawn values, two actions and its Ganglyon, then 13 picture ids.
			string name = reader.ReadString();
			byte level = reader.ReadByte();
			bool isFlying = reader.ReadBoolean();
			ushort maxHP = reader.ReadUInt16();
			ushort maxSP = reader.ReadUInt16();
			ushort maxAP = reader.ReadUInt16();
			ushort sight = reader.ReadUInt16();
			ushort robustness = reader.ReadUInt16();
			ushort dexterity = reader.ReadUInt16();
			Resistency[] res = new Resistency[4];
			res[0] = (Resistency)reader.ReadByte();
			res[1] = (Resistency)reader.ReadByte();
			res[2] = (Resistency)reader.ReadByte();
			res[3] = (Resistency)reader.ReadByte();
			float spawnX = reader.ReadSingle();
			float spawnY = reader.ReadSingle();

			Action priAction = loadAction(reader);
			Action secAction = loadAction(reader);

			Ganglyon bym = loadGanglyon(reader);

			// The picture ids are four idle, four walk and four attack images, one per direction,
			// followed by one death image.
			GAPIimage[] idle = new GAPIimage[4];
			for(int i = 0; i < 4; i++)
			{
				idle[i] = DataExtractor.getPic(reader.ReadUInt16());
			}
			GAPIimage[] walk = new GAPIimage[4];
			for(int i = 0; i < 4; i++)
			{
				walk[i] = DataExtractor.getPic(reader.ReadUInt16());
			}
			GAPIimage[] attack = new GAPIimage[4];
			for(int i = 0; i < 4; i++)
			{
				attack[i] = DataExtractor.getPic(reader.ReadUInt16());
			}
			GAPIimage die = DataExtractor.getPic(reader.ReadUInt16());

			Charakter result = new Charakter(name, level,
				isFlying, maxHP, maxSP, maxAP, sight, robustness, dexterity,
				res, spawnX, spawnY, priAction, secAction, idle, walk, attack, die, bym);
			return result;
		}

		/*******************************
		 *	Helps we creating a new Ganglyon which was saved within a saved game
		 */
		private static Ganglyon loadGanglyon(BinaryReader r)
		{
			// C# evaluates arguments left to right, so the stream holds two booleans, two bytes,
			// then four UInt16 values in tenths, where 25 gives 2.5.
			Ganglyon result= new Ganglyon(
				r.ReadBoolean(),
				r.ReadBoolean(),
				r.ReadByte(), r.ReadByte(),
				r.ReadUInt16() / 10f, r.ReadUInt16() / 10f,
				r.ReadUInt16() / 10f, r.ReadUInt16() / 10f);
			return result;
		}

		/// <summary>
		/// These tags only pick a MapEvent constructor inside loadMapEvent. They are not stored in
		/// the stream but derived from the flag booleans read there.
		/// </summary>
		private const byte EvTypeStay = 0;
		private const byte EvTypeTripWire = 1;
		private const byte EvTypeSwitch = 2;
		private const byte EvTypeButton = 3;

		/*******************************
		 *	Helps we creating a new MapEvent which was saved within a saved game
		 */
		private static MapEvent loadMapEvent(BinaryReader r)
		{
			Coordinate c;
			ushort rA = 0, dmU = 0;
			short w = 0;
			byte sMUC = 0, pTM = 3;
			int dmInt;
			uint dmUint = uint.MaxValue;
			bool rBI = false, rBF = false, dmB = false, dmB2;
			bool rBE = false;
			object dmO = null;
			MapEvent result;
			byte eventType = EvTypeStay;
			string dmS = r.ReadString();
			bool dePlacURA = r.ReadBoolean();

			GAPIimage selImage= DataExtractor.getPic(r.ReadUInt16());

			// A true flag selects the tripwire layout: a byte and two booleans.
			if(r.ReadBoolean())	// tripwire, decorationEvent
			{
				sMUC = r.ReadByte();
				rBI = r.ReadBoolean();
				rBE = r.ReadBoolean();
				eventType = EvTypeTripWire;
			}
			else
			{
				// With a trap action, a byte follows the action and pTM keeps its default of 3.
				// Otherwise a character and a team byte follow, and sMUC stays 0.
				if(r.ReadBoolean())	// action is trap action
				{
					dmO = loadAction(r);
					sMUC = r.ReadByte();
				}
				else
				{
					dmO = loadCharakter(r);
					pTM = r.ReadByte();
				}
				w = r.ReadInt16();
				dmU = r.ReadUInt16();
				rBF = r.ReadBoolean();
				dmB2 = r.ReadBoolean();
				if(dmB2)	// is switch
				{
					dmB = r.ReadBoolean();
					eventType = EvTypeSwitch;
				}
				else	// is button
				{
					rA = r.ReadUInt16();
					dmInt = r.ReadInt32();
					// Non-positive values become int.MaxValue: 0 and -5 both give 2147483647,
					// while 30 stays 30.
					if(dmInt < 1)
					{
						dmUint = int.MaxValue;
					}
					else
					{
						dmUint = (uint)dmInt;
					}
					eventType = EvTypeButton;
				}
			}
			// The event's coordinate comes last for every layout.
			c = new Coordinate(r.ReadInt16(), r.ReadInt16());
			switch(eventType)
			{
				case EvTypeTripWire:
					result = new MapEvent(c, dmS, selImage, dePlacURA, rBI, rBE, sMUC);
					break;
				case EvTypeSwitch:
					result = new MapEvent(c, dmS, selImage, dePlacURA, dmU, rBF, dmB, dmO,
						sMUC, pTM,w);
					break;
				case EvTypeButton:
					result = new MapEvent(c, dmS, selImage, dePlacURA, rA,
						dmUint, dmU, rBF, dmO, sMUC, pTM,w);
					break;
				default:
					result = new MapEvent();
					break;
			}
			return result;
		}

		/*******************************
		 *	Helps we creating a new DecoLiving which was saved within a saved game
		 */
		private static DecoLiving loadDecoLiving(BinaryReader r)
		{
			// A decoration is eight picture ids (four idle, four change), followed by its
			// coordinate.
			GAPIimage[] idle = new GAPIimage[4];
			GAPIimage[] change = new GAPIimage[4];
			idle[0] = DataExtractor.getPic(r.ReadUInt16());
			idle[1] = DataExtractor.getPic(r.ReadUInt16());
			idle[2] = DataExtractor.getPic(r.ReadUInt16());
			idle[3] = DataExtractor.getPic(r.ReadUInt16());
			change[0] = DataExtractor.getPic(r.ReadUInt16());
			change[1] = DataExtractor.getPic(r.ReadUInt16());
			change[2] = DataExtractor.getPic(r.ReadUInt16());
			change[3] = DataExtractor.getPic(r.ReadUInt16());
			Coordinate c = new Coordinate(r.ReadInt16(), r.ReadInt16());
			DecoLiving result = new DecoLiving(c, idle, change);
			return result;
		}

		/*
		 *	Loads an Action, doesn't care about whether it was saved on it's own or
		 *	being part of another object
		 */
		private static Action loadAction(BinaryReader r)
		{
			string name = r.ReadString();
			string info = r.ReadString();
			short hPDmg = r.ReadInt16();
			short sPDmg = r.ReadInt16();
			byte range = r.ReadByte();
			bool isMagic = r.ReadBoolean();
			bool isDead = r.ReadBoolean();
			byte count = r.ReadByte();
			Coordinate[] targetable = new Coordinate[count];
			for(byte i = 0; i < count; i++)
			{
				targetable[i] = new Coordinate(r.ReadInt16(), r.ReadInt16());
			}
			bool requireHorizontal = r.ReadBoolean();
			bool requireVertical = r.ReadBoolean();
			short moveCost = r.ReadInt16();
			short actionPointCost = r.ReadInt16();
			// Damage and costs are read as Int16 and cast to ushort, so a stored -1 becomes 65535
			// in the default unchecked context.
			Action result = new Action(name, info, (ushort)hPDmg, (ushort)sPDmg,
				range, isMagic, isDead, targetable,
				requireHorizontal, requireVertical,
				(ushort)moveCost, (ushort)actionPointCost);
			ushort[] atLo, atHi;
			// Each optional part is guarded by its own boolean. The attack stores four low and
			// high pairs, one pair per index.
			if(r.ReadBoolean())	// has attack
			{
				atLo = new ushort[4];
				atHi = new ushort[4];
				for(int i = 0; i < 4; i++)
				{
					atLo[i] = r.ReadUInt16();
					atHi[i] = r.ReadUInt16();
				}
				result.setAttack(atLo,atHi);
			}

			// causes temporary state
			if(r.ReadBoolean())
			{
				enmActionTypes type = (enmActionTypes)r.ReadByte();
				result.setTemporaryEffect(type, loadTemporaryEffect(r));
			}
			// has healing
			if(r.ReadBoolean())
			{
				// Healing stores four Int16 values and a self-heal flag, all cast to ushort like
				// the damage values.
				short heal0 = r.ReadInt16();
				short heal1 = r.ReadInt16();
				short heal2 = r.ReadInt16();
				short heal3 = r.ReadInt16();
				bool selfHeals = r.ReadBoolean();
				result.setHealing((ushort)heal0, (ushort)heal1, (ushort)heal2, (ushort)heal3,
					selfHeals);
			}
			result.setInitiatorGEffect(new GraphicEffect(
				DataExtractor.getPic(r.ReadUInt16()),false, false));
			// The target effect's two flags come before its picture id. The initiator effect's
			// flags are always false.
			bool gREF = r.ReadBoolean();
			bool gREFS = r.ReadBoolean();
			result.setTargetGEffect(new GraphicEffect(
				DataExtractor.getPic(r.ReadUInt16()), gREF, gREFS));
			result.setProjectile(DataExtractor.getPic(r.ReadUInt16()));
			return result;
		}

		/*******************************
		 *	Helps we creating a new TemporaryEffect which was saved within a saved game
		 */
		private static TemporaryEffect loadTemporaryEffect(BinaryReader r)
		{
			// Because arguments are evaluated left to right, the layout is two strings, a UInt16,
			// two Int16, a boolean, seven Int16 and two Single values.
			TemporaryEffect result = new TemporaryEffect(r.ReadString(), r.ReadString(), r.ReadUInt16(),
				r.ReadInt16(), r.ReadInt16(), r.ReadBoolean(), r.ReadInt16(), r.ReadInt16(),
				r.ReadInt16(), r.ReadInt16(), r.ReadInt16(), r.ReadInt16(), r.ReadInt16(), r.ReadSingle(),
				r.ReadSingle());
			return result;
		}

		/*******************************
		 *	Just a Helper Method
		 */
		private static Reward loadReward(BinaryReader reader)
		{
			sbyte hPPlus = reader.ReadSByte();
			sbyte sPPlus = reader.ReadSByte();
			sbyte apPlus = reader.ReadSByte();
			sbyte svrPlus = reader.ReadSByte();
			Charakter[] companions = new Charakter[reader.ReadByte()];
			for(int i = 0; i < companions.Length; i++)
			{
				companions[i] = loadCharakter(reader);
				companions[i].setRelativeLevel(reader.ReadSByte());
				// The companion is levelled at once, using the level-gain constants that are
				// current at load time.
				companions[i].adjustToRelativeLevel();
				companions[i].RestPromotions = reader.ReadByte();
			}
			// Actions, abilities and items each follow with a one-byte count.
			Action[] actions = new Action[reader.ReadByte()];
			for(int i = 0; i < actions.Length; i++)
			{
				actions[i] = loadAction(reader);
			}
			HeroAbility[] abilities = new HeroAbility[reader.ReadByte()];
			for(int i = 0; i < abilities.Length; i++)
			{
				abilities[i] = loadAbility(reader);
			}
			HeroItem[] items = new HeroItem[reader.ReadByte()];
			for(int i = 0; i < items.Length; i++)
			{
				items[i] = loadItem(reader);
			}
			return new Reward(hPPlus,sPPlus,apPlus,svrPlus,companions,actions,abilities,items);
		}

		/*******************************
		 *	Just a Helper Method
		 */
		private static GAPIrichText loadRichText(BinaryReader reader, int width)
		{
			int i;
			string text = reader.ReadString();
			int count = (int)reader.ReadUInt16();
			GAPIimage[] images = new GAPIimage[count];
			i = 0;
			for(; i < count; i++)
			{
				images[i] = DataExtractor.getPic(reader.ReadUInt16());
			}
			// The stream order is images, fonts, colors, each a UInt16 count of UInt16 ids. The
			// constructor takes fonts, colors and then images.
			count = (int)reader.ReadUInt16();
			GAPIFont[] fonts = new GAPIFont[count];
			i = 0;
			for(; i < count; i++)
			{
				fonts[i] = DataExtractor.getFont(reader.ReadUInt16());
			}
			count = (int)reader.ReadUInt16();
			GAPIcolor[] colors = new GAPIcolor[count];
			i = 0;
			for(; i < count; i++)
			{
				colors[i] = DataExtractor.getColor(reader.ReadUInt16());
			}
			return new GAPIrichText(text, width, fonts, colors, images);
		}
	}
}
