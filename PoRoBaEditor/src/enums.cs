/*
 * Declares the byte-sized item effect, hero item type and resistance enums, two parameterless
 * change-notification delegates, and the enums whose values index SkinSaver's image and font
 * arrays.
 */
namespace PoRoBaEditor
{
	public enum ItemEffect : byte
	{
		range,
		attackPoints,
		duration,
		criticalHitChange,
		bluntDamageChange,
		sharpDamageChange,
		elementalDamageChange,
		magicDamageChange,
		hpHealChange,
		spHealChange,
		maxHPChange,
		armorChange,
		evasionChange,
		maxSPChange,
		maxAPChange,
		speedChange,
		seeRange,
		hpRegChange,
		spRegChange,
		bluntDefChange,
		sharpDefChange,
		elementalDefChange,
		magicDefChange		
	}

	public enum HeroItemType : byte
	{
		armor,
		shield,
		weapon,
		helmet
	}

	public enum Resistency : byte	
	{
		noDefence,
		weak,
		normal,
		strong,
		immune
	}

    public delegate void HitZoneChangedHandler();
    public delegate void PixChangedHandler();

    /// <summary>
    /// Its 22 members match the 22 image slots SkinSaver allocates. Each member's value is its
    /// array index, and its name is the string checkForCompleteness returns when that image is
    /// missing.
    /// </summary>
    public enum enmSkinImage
    {
        Background, snook, 
        btnMenu, btnMove, btnAct1, btnAct2, btnEndTurn,
        btnMovePressed , btnAct1Pressed , btnAct2Pressed , btnEndTurnPressed , btnMini , btnMiniPressed,
        glowMove, glowAct1, glowAct2, glowBoth, glowPossibleTargets, glowHitZone, glowPath, 
        cursorActiveCharakter, cursorSelection
    }

    public enum enmSkinFont
    // in this order for saving
    {
        smallFont, mediumFont, bigFont
    }
}
