/*
 * Shared enums and one delegate used across the game: skin image and font indices, action damage
 * kinds, hero item slots, resistance levels, facing directions, hit outcomes, item effect kinds
 * and particle layouts.
 */
namespace JaltaTro
{
    #region general


    /// <summary>
    /// Combines a 16-bit source colour value and a 16-bit target colour value into one result
    /// value.
    /// </summary>
    public delegate ushort BlendFunction(ushort sourceRGB, ushort targetRGB);

    #endregion
    #region PoRoBa


    /// <summary>
    /// a list of all image types used in the skin file .dat
    /// </summary>
    public enum enmSkinImage : int
    {
        /// <summary>
        /// Values count up from 0 in declaration order, so inserting or moving a member shifts
        /// every later index.
        /// </summary>
        Background,         //backround image
        snook,              //backround image of the snookbar
        btnMenu,
        btnMove,
        btnAct1,
        btnAct2,
        btnEndTurn,
        btnMovePressed,
        btnAct1Pressed,
        btnAct2Pressed,
        btnEndTurnPressed,
        btnMini,
        btnMiniPressed,
        glowMove,
        glowAct1,
        glowAct2,
        glowBoth,
        glowPossibleTargets,
        glowHitZone,
        glowPath,
        cursorActiveCharakter,
        cursorSelection
    }

    /// <summary>
    /// a list of all font types used in the skin file .dat
    /// </summary>
    public enum enmSkinFont : int
    {
        /// <summary>
        /// The same ordering rule applies here: smallFont is 0 and bigFont is 2.
        /// </summary>
        smallFont,
        mediumFont,
        bigFont
    }

    /// <summary>
    /// Four kinds with byte values from blunt at 0 to magic at 3.
    /// </summary>
    public enum enmActionTypes : byte { blunt, sharp, elemental, magic }

	#endregion


    #region Equipment

    public enum HeroItemType : byte { armor, shield, weapon, helmet}

    #endregion

    #region map related stuff

    /// <summary>
    /// Byte values run 0 to 4 in declared order, from noDefence to immune.
    /// </summary>
    public enum Resistency : byte { noDefence, weak, normal, strong, immune }

    #endregion


    #region game control

    /// <summary>
    /// 0=up
    /// 1=right
    /// 2=down
    /// 3=left
    /// </summary>
    public enum Direction : sbyte { none = -1, up = 0, right = 1, down = 2, left = 3 }

    #endregion

    #region collision detection ...


    public enum HitType : byte {MISSED, NO_TEAMMATES, NO_ENEMIES, NORMAL_HIT, CRITICAL_HIT}

	#endregion
    
    /// <summary>
    /// Byte values follow declaration order, from range at 0 to magicDefChange at 22.
    /// </summary>
    public enum ItemEffect : byte {range, attackPoints, duration, criticalHitChange, bluntDamageChange, sharpDamageChange,
                                    elementalDamageChange, magicDamageChange, hpHealChange, spHealChange, maxHPChange,
                                    armorChange, evasionChange, maxSPChange, maxAPChange, speedChange, seeRange, hpRegChange,
                                    spRegChange, bluntDefChange, sharpDefChange, elementalDefChange, magicDefChange}

    public enum ParticleEffectType : byte {linear, round, random}


}
