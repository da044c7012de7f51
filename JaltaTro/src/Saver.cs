/*
 * Writes game data to disk in two formats. saveConstants writes the settings held in Constants as
 * a plain text file of KEY=value lines. saveGame writes the campaign held in the static
 * CampaignToSave field to a binary file, so that field must be set first. The binary layout is a
 * fixed sequence of fields with counts written in front of lists, and the private save helpers
 * nest into one another (hero, then character, then action, then temporary effect). Any reader has
 * to consume the fields in exactly this order.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;

namespace JaltaTro
{
	/// <summary>
	/// This class writes games that are saved by the user into files and games that the player already has into
	/// hard disk storage.
	/// </summary>
	public class Saver
	{
		/// <summary>
		/// The only source of campaign data for saveGame. It stays set between calls until it is
		/// replaced.
		/// </summary>
		private static JaltaTro.Campaign daCampaign;

		public static JaltaTro.Campaign CampaignToSave
		{
			set
			{
				daCampaign=value;
			}
			get
			{
				return daCampaign;
			}
		}

		/// <summary>
		/// This method writes the configuration saved.
		/// </summary>
		public static void saveConstants()
		{
			// The old file is deleted before AppendAllText, so the result is always a freshly
			// written file and never an appended one.
			if (File.Exists(Constants.CONSTANTS_FILE_NAME)) File.Delete(Constants.CONSTANTS_FILE_NAME);
			StringBuilder constBuilder=new StringBuilder();
			constBuilder.AppendLine("PoRoBa-Config FILE");
			// Lines starting with "*" after the header line are comment lines in this format.
			constBuilder.AppendLine("* This is the PoRoBa config-file.");
			constBuilder.AppendLine("* You may change this file manually - if you know what you are doing.");
			constBuilder.AppendLine("* If you messed it up, just delete the file and you new one with");
			constBuilder.AppendLine("* default values will be created!");
			constBuilder.AppendLine("*");
			constBuilder.AppendLine("DIFFICULTY="+Constants.DIFFICULTY_LEVEL);
			// Booleans are stored as 1 or 0.
			if (Constants.SHOW_INTRO)
                constBuilder.AppendLine("SHOW_INTRO=1");
			else
                constBuilder.AppendLine("SHOW_INTRO=0");
			if (Constants.FLOAT_PAN)
                constBuilder.AppendLine("USE_FLOATING=1");
			else
                constBuilder.AppendLine("USE_FLOATING=0");

			if (Constants.AUTO_QUIT_SAVE)
                constBuilder.AppendLine("AUTO_QUIT_SAVE=1");
			else
                constBuilder.AppendLine("AUTO_QUIT_SAVE=0");

			if (Constants.DRAW_TEAM_SHADOW)
                constBuilder.AppendLine("SHOW_TEAM_SHADOW=1");
			else
                constBuilder.AppendLine("SHOW_TEAM_SHADOW=0");

			// Each array entry gets its own numbered key, so a three-entry array writes
			// ANIMATION_SPEED0 to ANIMATION_SPEED2.
			for (int i=0;i<Constants.ANIMATOR_SLEEPS.Length;i++)
                constBuilder.AppendLine("ANIMATION_SPEED"+i+"="+Constants.ANIMATOR_SLEEPS[i]);

			for (int i=0;i<Constants.MOVEMENT_SPEEDS.Length;i++)
                constBuilder.AppendLine("MOVEMENT_SPEED"+i+"="+Constants.MOVEMENT_SPEEDS[i]);

			for (int i=0;i<Constants.PROJECTLE_SPEEDS.Length;i++)
                constBuilder.AppendLine("PROJECTILE_SPEED"+i+"="+Constants.PROJECTLE_SPEEDS[i]);

			constBuilder.AppendLine("CHOSEN_ANIMATION_SPEED="+Constants.ANIMATOR_SLEEP);
			constBuilder.AppendLine("CHOSEN_MOVEMENT_SPEED="+Constants.MOVEMENT_SPEED);
			constBuilder.AppendLine("CHOSEN_PROJECTILE_SPEED="+Constants.PROJECTILE_SPEED);
			constBuilder.AppendLine("RESULT_DISPLAY_ROUNDS="+Constants.RESULT_DISPLAY_ROUNDS);

			File.AppendAllText(Constants.CONSTANTS_FILE_NAME, constBuilder.ToString());
		}

		/// <summary>
		/// This method writes a game into a file
		/// </summary>
		public static bool saveGame(string fileName)
		{
			// Returns false when any write throws and true otherwise. A name without the .pos
			// extension gets it added, so "slot1" becomes "slot1.pos".
			if (!fileName.EndsWith(".pos")) fileName+=".pos";

			Stream file=null;
			BinaryWriter writer=null;

			try
			{
				// FileMode.Create empties any existing file of the same name. If an exception
				// happens later, the file is left partly written.
				file=File.Open(Loader.getGameRootDirectory()+"\\saves\\"+fileName,FileMode.Create);
				writer=new BinaryWriter(file);
				
				// BinaryWriter writes strings with a length prefix, so each string field is
				// self-delimiting.
				writer.Write("PoRoBa-SaveGame");
				
				writer.Write(Constants.VERSION_NUMBER);
				// These header fields come before the hero data, which lets a save list be shown
				// from the first few fields alone.
				writer.Write(DateTime.Now.Ticks);

				writer.Write(daCampaign.PlayTime);
				writer.Write(daCampaign.Name);
				writer.Write(daCampaign.FileName);

				writer.Write(daCampaign.SelectedHero.Name);
				Hero hero=daCampaign.SelectedHero;
				// Stores the sum of the selected hero's four current talent levels as one ushort.
				writer.Write((ushort)(hero.getTalentLevels(Hero.HeroTalent.power)+hero.getTalentLevels(Hero.HeroTalent.concentrate)
					+hero.getTalentLevels(Hero.HeroTalent.dexterity)+hero.getTalentLevels(Hero.HeroTalent.robustness)));
				writer.Write(daCampaign.ActiveMapNumber);

				saveHero(daCampaign.SelectedHero,writer);

				// List counts are written as a byte, which keeps only the low 8 bits of the
				// length.
				writer.Write((byte)daCampaign.PossibleActions.Length);
				for (int i=0;i<daCampaign.PossibleActions.Length;i++) saveAction(daCampaign.PossibleActions[i],writer);

				writer.Write((byte)daCampaign.AllCompanions.Length);
				for (int i=0;i<daCampaign.AllCompanions.Length;i++)
				{
					saveCharakter(daCampaign.AllCompanions[i],writer);
					// Each companion record is followed directly by its remaining promotions.
					writer.Write(daCampaign.AllCompanions[i].RestPromotions);
				}

				writer.Write((byte)daCampaign.PossibleAbilities.Length);
				for (int i=0;i<daCampaign.PossibleAbilities.Length;i++) saveHeroAbility(daCampaign.PossibleAbilities[i],writer);

				writer.Write((byte)daCampaign.PossibleItems.Length);
				for (int i=0;i<daCampaign.PossibleItems.Length;i++) saveItem(daCampaign.PossibleItems[i],writer);

				writer.Write((ushort)daCampaign.RestTalentPoints);
				writer.Write((ushort)daCampaign.RestPromotions);
				writer.Write((ushort)daCampaign.RestEnhancements);

				// A false flag ends the file here. A true flag is followed by the full state of
				// the running map.
				if (daCampaign.RunningGame==null)
				{
					writer.Write(false);
				}
				else
				{
					writer.Write(true);

					Map theMap=daCampaign.ActiveMap;

					saveMapReporter(daCampaign.RunningGame.getMapReporter(),writer);
					writer.Write(daCampaign.RunningGame.WorldTicks);
				
					ArrayList charakters=new ArrayList(20);
					ArrayList mapEvents=new ArrayList(15);
				
					byte currentStoredMapData;
				
					// The map is walked row by row, with rows up to but not including the lower
					// right Y and columns up to but not including X. This order also fixes the
					// order of the collected characters and events.
					for (int i=0;i<theMap.getLowerRight().Y;i++)
					{
						for (int j=0;j<theMap.getLowerRight().X;j++)
						{
							currentStoredMapData=0;
						
							// Bit k of the cell byte is set when team k has visited the cell, so a
							// cell seen by teams 0 and 2 stores 1+4=5.
							if (theMap.getVisited(j,i,(byte)0)) currentStoredMapData++;
							if (theMap.getVisited(j,i,(byte)1)) currentStoredMapData+=2;
							if (theMap.getVisited(j,i,(byte)2)) currentStoredMapData+=4;
							if (theMap.getVisited(j,i,(byte)3)) currentStoredMapData+=8;

							writer.Write(currentStoredMapData);

							if (theMap.getCharakterAt(j,i)!=null) charakters.Add(theMap.getCharakterAt(j,i));
							if (theMap.getMapEvent(j,i)!=null) mapEvents.Add(theMap.getMapEvent(j,i));
						}
					}

					writer.Write((ushort)charakters.Count);
					for (int i=0;i<charakters.Count;i++)
					{
						// A flag tells the reader whether a full hero record or a plain character
						// record follows.
						writer.Write(charakters[i] is Hero);
						if (charakters[i] is Hero)
						{
							saveHero((Hero)charakters[i],writer);
							HeroAbility[] currentAbs=((Hero)charakters[i]).Abilities;
							// No count is written for these ability timers, so a reader has to
							// take the number from the ability list in the hero record just above.
							for (int j=0;j<currentAbs.Length;j++)
							{
								writer.Write(currentAbs[j].RestRecovery);
								writer.Write(currentAbs[j].WearOffTime);
							}
						}
						else saveCharakter((Charakter)charakters[i],writer);
					
						Charakter thisChara=(Charakter)charakters[i];

						// The fields from here on are written for every character, hero or not.
						writer.Write(thisChara.OriginalTeam);
						saveCoordinate(thisChara.getPosition(),writer);
						writer.Write((byte)thisChara.LookingTo);
						writer.Write(thisChara.RestLiveTime);

						writer.Write((byte)thisChara.getLinkedTempEffects().Count);
						for (int j=0;j<thisChara.getLinkedTempEffects().Count;j++)
						{
							TemporaryEffect writeMe=(TemporaryEffect)thisChara.getLinkedTempEffects()[j];
							saveTemporaryEffect(writeMe,writer);
							// Progress is stored after each effect's full definition, so the
							// effect can be rebuilt and resumed.
							writer.Write(writeMe.RoundsDone);
						}

						writer.Write((ushort)thisChara.HP);
						writer.Write((ushort)thisChara.SP);
						writer.Write((ushort)thisChara.ActionPoints);

						writer.Write((byte)thisChara.Ganglyon.Orders);
						saveCoordinate(thisChara.Ganglyon.PivotPosition,writer);
						writer.Write(thisChara.Ganglyon.RoamMaxRange);
						// A null waypoint array is stored with the same zero count as an empty
						// one.
						if (thisChara.Ganglyon.WayPoints==null)
						{
							writer.Write((byte)0);
						}
						else
						{
							writer.Write((byte)thisChara.Ganglyon.WayPoints.Length);
							for (int j=0;j<thisChara.Ganglyon.WayPoints.Length;j++) writer.Write(thisChara.Ganglyon.WayPoints[j]);
						}
						saveCoordinate(thisChara.Ganglyon.WarningPosition,writer);
						writer.Write((byte)thisChara.Ganglyon.NextWayPointIndex);
					}	
					
					writer.Write((ushort)mapEvents.Count);
					for (int i=0;i<mapEvents.Count;i++)
					{
						saveCoordinate(((MapEvent)mapEvents[i]).Coord,writer);
						currentStoredMapData=0;
						// Here a set bit means the event is not hidden from that team, which is
						// the reverse of asking whether it is hidden.
						if (!((MapEvent)mapEvents[i]).isHidden((byte)0)) currentStoredMapData++;
						if (!((MapEvent)mapEvents[i]).isHidden((byte)1)) currentStoredMapData+=2;
						if (!((MapEvent)mapEvents[i]).isHidden((byte)2)) currentStoredMapData+=4;
						if (!((MapEvent)mapEvents[i]).isHidden((byte)3)) currentStoredMapData+=8;
						writer.Write(currentStoredMapData);
						writer.Write(((MapEvent)mapEvents[i]).Activated);
						writer.Write(((MapEvent)mapEvents[i]).RestDelay);
						if (((MapEvent)mapEvents[i]).SeenBefore==null)
						{
							writer.Write((byte)0);
						}
						else
						{
							writer.Write((byte)((MapEvent)mapEvents[i]).SeenBefore.Count);
							for (int j=0;j<((MapEvent)mapEvents[i]).SeenBefore.Count;j++) saveCoordinate((Coordinate)((MapEvent)mapEvents[i]).SeenBefore[j],writer);
						}
					}

					// No objective counts are written, so a reader has to walk the same per-team
					// objective lists of the map in the same order.
					for (byte i=0;i<4;i++)
					{
						Objective[] currentObjs=theMap.getAllObjectives(i);
						for (int j=0;j<currentObjs.Length;j++)
						{
							writer.Write(currentObjs[j].Accomplished);
							// Character objectives also store the target's current position.
							if (currentObjs[j] is CharakterObjective) saveCoordinate(((CharakterObjective)currentObjs[j]).Moriturus.getPosition(),writer);
						}
					}
					// The position of the character whose turn it is closes the file.
					saveCoordinate(daCampaign.RunningGame.CurrentCharakter.getPosition(),writer);
				}
			}
			catch (Exception e)
			{
				// The error only reaches the console, and the caller just gets false.
				Console.WriteLine(e.Message+" damn!");
				return false;
			}
			finally
			{
				try
				{
					// Errors while closing are swallowed, including the null writer left behind
					// when File.Open itself failed.
					writer.Close();
					file.Close();
				}
				catch {}
			}

			return true;
		}

		/// <summary>
		/// Writes the played time and remaining quick saves, then for each of the four teams its
		/// five counters in turn, so the values are grouped by team and not by counter.
		/// </summary>
		private static void saveMapReporter(MapReporter toSave, BinaryWriter writer)
		{
			writer.Write(toSave.playedTime);
			writer.Write((short)toSave.quickSafesLeft);
			for (int i=0;i<4;i++)
			{
				writer.Write(toSave.executedMoves[i]);
				writer.Write(toSave.executedActions[i]);
				writer.Write(toSave.executedAbilities[i]);
				writer.Write(toSave.causedDamage[i]);
				writer.Write(toSave.healedHPs[i]);
			}
		}

		/// <summary>
		/// Writes the base stats that items change through their Original properties, then the four
		/// resistances as bytes, both actions, the AI settings, and finally image indices: four
		/// standing, four moving, four hurt and one detail picture.
		/// </summary>
		private static void saveCharakter(Charakter toStore, BinaryWriter writer)
		{
			int i=0;

			writer.Write(toStore.Name);

			writer.Write(toStore.OriginalSeeRange);
			writer.Write(toStore.SeesThrough);
			writer.Write((ushort)toStore.OriginalMaxHP);
			writer.Write((ushort)toStore.OriginalTurnDelay);
			writer.Write((ushort)toStore.OriginalMaxAP);
			writer.Write((ushort)toStore.OriginalMaxSP);
			writer.Write((ushort)toStore.OriginalEvasionPoints);
			writer.Write((ushort)toStore.OriginalBasicArmor);
			for (i=0;i<4;i++) writer.Write((byte)toStore.getAllResistencies()[i]);
			writer.Write((float)toStore.OriginalHpRegRate);
			writer.Write((float)toStore.OriginalSpRegRate);

			saveAction(toStore.getAction(0),writer);
			saveAction(toStore.getAction(1),writer);

			saveGanglyon(toStore.Ganglyon,writer);

			for (i=0;i<4;i++) writer.Write(toStore.getMapStandPix()[i].ExtractorIndex);
			for (i=0;i<4;i++) writer.Write(toStore.getMovePix()[i].ExtractorIndex);
			for (i=0;i<4;i++) writer.Write(toStore.getGotHurtPix()[i].ExtractorIndex);
			writer.Write(toStore.getDetailPic().ExtractorIndex);
		}

		/// <summary>
		/// The four weighting factors are multiplied by ten and truncated to ushort, so only one
		/// decimal place survives and 0.75 is stored as 7.
		/// </summary>
		private static void saveGanglyon(Ganglyon toStore, BinaryWriter writer)
		{
			writer.Write(toStore.Warnable);
			writer.Write(toStore.Warns);
			writer.Write(toStore.FleeBorder);
			writer.Write(toStore.MaxActionRange);
			writer.Write((ushort)(toStore.Egoism*10));
			writer.Write((ushort)(toStore.Comradeship*10));
			writer.Write((ushort)(toStore.Fierceness*10));
			writer.Write((ushort)(toStore.ObjectiveFactor*10));
		}

		/// <summary>
		/// Maximum talent levels are written first and current levels second, both in the order
		/// robustness, dexterity, concentrate, power. The shared character record follows, then the
		/// detail picture index again, then abilities and items.
		/// </summary>
		private static void saveHero(Hero toStore, BinaryWriter writer)
		{
			writer.Write(toStore.Name);
			writer.Write(toStore.Description);
			writer.Write((byte)toStore.MaxAbilityNumber);
			writer.Write(toStore.getMaxTalentLevels(Hero.HeroTalent.robustness));
			writer.Write(toStore.getMaxTalentLevels(Hero.HeroTalent.dexterity));
			writer.Write(toStore.getMaxTalentLevels(Hero.HeroTalent.concentrate));
			writer.Write(toStore.getMaxTalentLevels(Hero.HeroTalent.power));
			writer.Write(toStore.getTalentLevels(Hero.HeroTalent.robustness));
			writer.Write(toStore.getTalentLevels(Hero.HeroTalent.dexterity));
			writer.Write(toStore.getTalentLevels(Hero.HeroTalent.concentrate));
			writer.Write(toStore.getTalentLevels(Hero.HeroTalent.power));
			saveCharakter(toStore,writer);
			writer.Write(toStore.getDetailPic().ExtractorIndex);
			writer.Write((byte)toStore.Abilities.Length);
			for (int i=0;i<toStore.Abilities.Length;i++) saveHeroAbility(toStore.Abilities[i],writer);
			writer.Write((byte)toStore.Items.Length);
			for (int i=0;i<toStore.Items.Length;i++) saveItem(toStore.Items[i],writer);
		}
		
		/// <summary>
		/// Images are stored as extractor indices rather than pixel data.
		/// </summary>
		private static void saveItem(HeroItem toStore, BinaryWriter writer)
		{
			writer.Write(toStore.Name);
			writer.Write(toStore.Description);
			writer.Write((byte)toStore.Type);
			writer.Write(toStore.Image.ExtractorIndex);
			writer.Write((byte)toStore.Virtues.Length);
			for (int i=0;i<toStore.Virtues.Length;i++) saveItemVirtue(toStore.Virtues[i],writer);
		}

		/// <summary>
		/// The effect is written as a byte and the amount as a signed 16-bit value, then the
		/// remaining enhancement count.
		/// </summary>
		private static void saveItemVirtue(HeroItemVirtue toStore, BinaryWriter writer)
		{
			writer.Write((byte)toStore.itemEffect);
			writer.Write(toStore.amount);
			writer.Write(toStore.enhancables);
		}

		/// <summary>
		/// Optional sections (attack damages, temporary effect, healing) each begin with a bool
		/// flag and are written only when it is true.
		/// </summary>
		private static void saveAction(Action toStore, BinaryWriter writer)
		{
			int i;

			writer.Write(toStore.getName());
			writer.Write(toStore.getDescription());
			writer.Write((short)toStore.getApCost());
			writer.Write((short)toStore.getSpCost());
			writer.Write(toStore.getRange());
			writer.Write(toStore.getIgnoresCharakters());
			writer.Write(toStore.getIgnoresLandscape());
			Coordinate[] currendHitZone=toStore.getRelativeHitZone();
			writer.Write((byte)currendHitZone.Length);
			for (byte j=0;j<currendHitZone.Length;j++) saveCoordinate(currendHitZone[j],writer);
			writer.Write(toStore.getHitsEnemies());
			writer.Write(toStore.getHitsTeamMates());
			writer.Write((short)toStore.getAttackPoints());
			writer.Write((short)toStore.getCriticalHitPossibility());
			writer.Write(toStore.hasAttack());
			if (toStore.hasAttack())
			{
				// One minimum and maximum damage pair is written for each of the four damage
				// types, in pairs.
				for (i=0;i<4;i++)
				{
					writer.Write(toStore.getMinDamages()[i]);
					writer.Write(toStore.getMaxDamages()[i]);
				}
			}
			writer.Write(toStore.hasTemporaryEffect());
			if (toStore.hasTemporaryEffect())
			{
				writer.Write((byte)toStore.getTempEffectType());
				saveTemporaryEffect(toStore.getTempEffect(),writer);
			}
			// A single flag covers both healing kinds, so all four heal values are written even
			// when only one kind is present.
			bool hasHealings=toStore.hasHpHealing() || toStore.hasSpHealing();
			writer.Write(hasHealings);
			if (hasHealings)
			{
				writer.Write((short)toStore.getMinHpHeal());
				writer.Write((short)toStore.getMaxHpHeal());
				writer.Write((short)toStore.getMinSpHeal());
				writer.Write((short)toStore.getMaxSpHeal());
				writer.Write(toStore.getRemovesTempEffex());
			}
			writer.Write(toStore.getInitiatorGEffect().getEffect().ExtractorIndex);

			writer.Write(toStore.getTargetGEffect().showOnNonTargets());
			writer.Write(toStore.getTargetGEffect().showOnNonAffected());			
			writer.Write(toStore.getTargetGEffect().getEffect().ExtractorIndex);
			writer.Write(toStore.getProjectile().ExtractorIndex);
		}

		/// <summary>
		/// The regeneration changes are stored as floats. Every other field is written with its own
		/// property type.
		/// </summary>
		private static void saveTemporaryEffect(TemporaryEffect toStore, BinaryWriter writer)
		{
			writer.Write(toStore.Name);
			writer.Write(toStore.Description);
			writer.Write(toStore.Duration);
			writer.Write(toStore.HpRoundChange);
			writer.Write(toStore.SpRoundChange);
			writer.Write(toStore.ChangeTeam);
			writer.Write(toStore.ArmorChange);
			writer.Write(toStore.EvasionPointsChange);
			writer.Write(toStore.MaxHpChange);
			writer.Write(toStore.MaxSpChange);
			writer.Write(toStore.MaxApChange);
			writer.Write(toStore.SpeedChange);
			writer.Write(toStore.SeeRangeChange);
			writer.Write((float)toStore.HpRegChange);
			writer.Write((float)toStore.SpRegChange);
		}

		/// <summary>
		/// A tag byte picks the variant: 0 for far seeing, 1 for summoning, 2 for an action. Far
		/// seeing is checked first, so it wins if both far seeing and summoning are set.
		/// </summary>
		private static void saveHeroAbility(HeroAbility toStore, BinaryWriter writer)
		{			
			writer.Write(toStore.Name);
			writer.Write(toStore.Description);
			writer.Write(toStore.InitiatorEffect.ExtractorIndex);
			writer.Write(toStore.RecoveryTime);

			if (toStore.FarSeeing)
			{
				writer.Write((byte)0);
				writer.Write(toStore.Range);
				writer.Write(toStore.Duration);
				writer.Write(toStore.SeeThrough);
			}
			else if (toStore.Summoning)
			{
				writer.Write((byte)1);
				writer.Write(toStore.Duration);
				writer.Write(toStore.SummonedNumber);
				// The summoned unit is stored as a complete character definition.
				saveCharakter(toStore.SummonedCharakter,writer);
			}
			else
			{
				writer.Write((byte)2);
				writer.Write(toStore.Range);
				saveAction(toStore.ActionToUnleash,writer);
			}
		}

		/// <summary>
		/// Each coordinate takes four bytes, with X and Y each cast to a 16-bit short.
		/// </summary>
		private static void saveCoordinate(Coordinate toStore, BinaryWriter writer)
		{
			writer.Write((short)toStore.X);
			writer.Write((short)toStore.Y);
		}
	}
}
