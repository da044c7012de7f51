/*
 * Holds the editable settings of one character action: costs, range and hit zone, attack, healing
 * and temporary-effect data, and three images. checkForCorrectness collects problems as
 * newline-separated messages, getDescription builds a readable text report that includes an 11 by
 * 11 hit-zone grid, and export writes the fields in a fixed order to a BinaryWriter. The
 * constructor fills strings and arrays so that the check and the report work on a fresh object.
 * The images stay null, though, so export needs all three images assigned first, and it also needs
 * tempEffect whenever hasTemporaryEffect is set.
 */
namespace PoRoBaEditor
{
    using System;
    using System.IO;

    /// <summary>
    /// These objects contain all necessary informations to make 
    /// a Character performing a certain action.
    /// </summary>
    [Serializable()]
    public class ActionSaver
    {
        // general
        public string name;
        public string description;

        // measurements of needed resources
        public short apCost;
        public short spCost;

        // measurements of range
        public byte range;
        /// <summary>
        /// Offsets of the affected cells; export stores their count in a single byte ahead of the
        /// coordinate records.
        /// </summary>
        public CoordinateSaver[] hitZone;
        public bool ignoresCharakters;
        public bool ignoresLandscape;

        // measurements of interaction with other charakters
        public bool hitsEnemies;
        public bool hitsTeamMates;

        // if it attacks
        public bool attacks;
        public byte attackType;
        public short attackPoints;
        /// <summary>
        /// Stored in tenths of a percent: getDescription divides by 10.0, so 125 is shown as 12.5
        /// %.
        /// </summary>
        public short criticalHitPossibility;
        /// <summary>
        /// Four entries indexed 0 to 3, which getDescription labels as blunt, sharp, elemental and
        /// magic damage.
        /// </summary>
        public ushort[] minDamages;
        public ushort[] maxDamages;

        // if it heals
        public bool heals;
        public short minHpHealing;
        public short maxHpHealing;
        public short minSpHealing;
        public short maxSpHealing;

        // if it creates temporary effects
        public bool removesTempEffex;
        public bool hasTemporaryEffect;

        // measurements of attack with temporary effects
        public byte teAttackType;  // how is it executed
        public TemporaryEffectSaver tempEffect; // if it is a temp.-effect

        // the images this action uses
        public GAPIimageSaver initiatorEffect;
        public bool onNonTargets;
        public bool onNonAffected;
        public GAPIimageSaver targetEffect;
        public GAPIimageSaver projectile;

        /// <summary>
        /// for the import-Functions
        /// </summary>
        public ActionSaver()
        {
            this.name = "";
            this.description = "";
            // Exactly four elements are needed, because checkForCorrectness, getDescription and
            // export index positions 0 to 3 without checking the length.
            this.minDamages = new ushort[4];
            this.maxDamages = new ushort[4];
            // Empty rather than null, so the Length checks and loops in the other methods run
            // without a null test.
            this.hitZone = new CoordinateSaver[0];
            this.tempEffect = null;
        }

        /// <summary>
        /// checks if all necessary measurements are set
        /// </summary>
        /// <returns></returns>
        public string checkForCorrectness()
        {
            string error = "";

            // Equals is called on the strings themselves, so name and description must not be
            // null; the constructor sets both to "".
            if (this.name.Equals(""))
                error += "no name set\n";
            if (this.description.Equals(""))
                error += "no description set\n";
            if (this.hitZone.Length <= 0)
                error += "hit-zone is empty\n";
            // Only the maximum values are tested, so min 5 with max 0 in every slot still counts
            // as no damage.
            if (this.attacks &&
                this.maxDamages[0] == 0 &&
                this.maxDamages[1] == 0 &&
                this.maxDamages[2] == 0 &&
                this.maxDamages[3] == 0)
                error += "attacking, but no damage assigned\n";
            // An action that only removes temporary effects passes this check even when both
            // healing maxima are zero.
            if (this.heals &&
                this.maxHpHealing == 0 &&
                this.maxSpHealing == 0 &&
                !this.removesTempEffex)
                error += "healing, but no healing-amount set\n";
            if (this.hasTemporaryEffect && this.tempEffect == null)
                error += "no temporary effect to execute set\n";
            // All three images are required, matching export, which sets the size of each image
            // and registers it.
            if (initiatorEffect == null ||
                this.targetEffect == null ||
                this.projectile == null)
                error += "not all images set\n";
            // An empty result means every check passed; otherwise each problem is one line.
            return error;
        }

        /// <summary>
        /// for combobox-symbol-needs
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.name;
        }

        /// <summary>
        /// creates a description of the saveplace
        /// for testing purposes
        /// </summary>
        /// <returns></returns>
        public string getDescription()
        {
            bool isHitzone = false;
            string temp = "Action:  \"" + this.name + "\"\nDescription:\n    " + this.description +
                "\n\napCost:\t\t\t" + this.apCost + "\nspCost:\t\t\t" + this.spCost +
                "\nrange:\t\t\t" + this.range + "\nattackPoints:\t\t" + this.attackPoints +
                "\n'criticalHit'-Possibility:\t" + (this.criticalHitPossibility / 10.0f) + 
                "  %" +"\nshoots through Landscape:\t" + this.ignoresLandscape + "\nshoots through Charakters:\t" +
                this.ignoresCharakters +"\nhits enemies:\t\t" + this.hitsEnemies + "\nhits team-mates:\t\t" +
                this.hitsTeamMates + "\n\nHitZone:\n";
            // The outer loop walks Y from -5 to 5, so each text line is one row. Only hit-zone
            // cells inside this range appear in the grid.
            for (int countY = -5; countY < 6; countY++)
            {
                temp +="    ";
                for (int countX = -5; countX < 6; countX++)
                {
                    isHitzone = false;
                    // Linear search of the hit zone for the current cell, comparing with
                    // CoordinateSaver.equals; "><" marks a hit cell and "__" an empty one.
                    for (int hitzoneCount = 0; hitzoneCount < this.hitZone.Length; hitzoneCount++)
                    {
                        if (this.hitZone[hitzoneCount].equals(new CoordinateSaver((short)countX, (short)countY)))
                        {
                            isHitzone = true;
                            break;
                        }
                    }
                    if (isHitzone)
                        temp += "><";
                    else
                        temp += "__";
                }
                temp += "\n";
            }
            if (this.attacks)
                temp += "\nattack-damage:\t\tyes" +
                    "\nblunt:\t\t" + this.minDamages[0] + "  -  " + this.maxDamages[0] + "  hp" +
                    "\nsharp:\t\t" + this.minDamages[1] + "  -  " + this.maxDamages[1] + "  hp" +
                    "\nelemental:\t" + this.minDamages[2] + "  -  " + this.maxDamages[2] + "  hp" +
                    "\nmagic:\t\t" + this.minDamages[3] + "  -  " + this.maxDamages[3] + "  hp" +
                    "\n";
            if (this.heals)
                temp += "\nheals:\t\tyes" +
                    "\nhp-healing:\t" + this.minHpHealing + " - " + this.maxHpHealing + " hp" +
                    "\nsp-healing:\t" + this.minSpHealing + " - " + this.maxSpHealing + " sp" +
                    "\nremoves TemporaryEffects:\t" + this.removesTempEffex + "\n";
            if (this.hasTemporaryEffect)
                temp += "\nhas temp.-effect:\t\t" + this.hasTemporaryEffect +
                    "\ntype of effect:\t\t" + Constants.atmIndexToString(this.teAttackType) +
                    "\n\n__Temporary Effect__\n" + this.tempEffect.getDescription();
            return temp;
        }

        /// <summary>
        /// exports the action into the location
        /// the BinaryWriter indicates
        /// </summary>
        /// <param name="writeTo"></param>
        public void export(BinaryWriter writeTo)
        {
            writeTo.Write(this.name);
            writeTo.Write(this.description);
            writeTo.Write(this.apCost);
            writeTo.Write(this.spCost);
            writeTo.Write(this.range);
            writeTo.Write(this.ignoresCharakters);
            writeTo.Write(this.ignoresLandscape);
            // The count comes first, so a reader knows how many coordinate records follow.
            writeTo.Write((byte)this.hitZone.Length);
            for (int count = 0; count < this.hitZone.Length; count++)
            {
                this.hitZone[count].export(writeTo);
            }
            writeTo.Write(this.hitsEnemies);
            writeTo.Write(this.hitsTeamMates);
            // attackPoints and criticalHitPossibility are written whether or not the action
            // attacks.
            writeTo.Write(this.attackPoints);
            writeTo.Write(this.criticalHitPossibility);
            // Each optional block starts with a bool flag, and its fields follow only when the
            // flag is true. The blocks come in the order attack, temporary effect, heal, which
            // differs from the field order, and a reader has to follow it.
            if (this.attacks)
            {
                writeTo.Write((bool)true);
                for (int count = 0; count < 4; count++)
                {
                    writeTo.Write(this.minDamages[count]);
                    // The written maximum is raised to the minimum when it is smaller: min 8 and
                    // max 3 is written as 8, 8. The object's own arrays stay unchanged.
                    if (this.maxDamages[count] < this.minDamages[count])
                        writeTo.Write(this.minDamages[count]);
                    else
                        writeTo.Write(this.maxDamages[count]);
                }
            }
            else
                writeTo.Write((bool)false);

            if (this.hasTemporaryEffect)
            {
                writeTo.Write((bool)true);
                // The effect type is written ahead of the effect's own data.
                writeTo.Write(this.teAttackType);
                this.tempEffect.export(writeTo);
            }
            else
                writeTo.Write((bool)false);

            if (this.heals)
            {
                writeTo.Write((bool)true);
                writeTo.Write(this.minHpHealing);
                writeTo.Write(this.maxHpHealing);
                writeTo.Write(this.minSpHealing);
                writeTo.Write(this.maxSpHealing);
                // The remove-effects flag is written only inside the heal block, so it is lost
                // when heals is false.
                writeTo.Write(this.removesTempEffex);
            }
            else
                writeTo.Write((bool)false);

            // The width and height are overwritten on the stored image object itself, not on a
            // copy, before it is registered.
            this.initiatorEffect.Width = Constants.TILE_SIZE;
            this.initiatorEffect.Height = Constants.TILE_SIZE;
            // Only the value returned by DataHandler.addGapiImage is written here, not the image
            // data.
            writeTo.Write(DataHandler.addGapiImage(this.initiatorEffect));

            // Both flags are placed between the initiator image value and the target image value.
            writeTo.Write(this.onNonTargets);
            writeTo.Write(this.onNonAffected);

            this.targetEffect.Width = Constants.TILE_SIZE;
            this.targetEffect.Height = Constants.TILE_SIZE;
            writeTo.Write(DataHandler.addGapiImage(this.targetEffect));

            this.projectile.Width = Constants.TILE_SIZE;
            this.projectile.Height = Constants.TILE_SIZE;
            writeTo.Write(DataHandler.addGapiImage(this.projectile));
        }
    }
}
