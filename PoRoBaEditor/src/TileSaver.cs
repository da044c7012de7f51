using System;

namespace PoRoBaEditor
{
	/// <summary>
	/// One square of a map: its tile type and image, and what stands on it.
	/// </summary>
	[Serializable]
	public class TileSaver
	{
		public TileTypeSaver tileType;
		public GAPIimageSaver image;
		public GraphicObjectSaver graphicObject;
		public DecoLivingSaver decoLiving;
		public MapEventSaver mapEvent;
		public CharakterSaver charakter;
		/// <summary>
		/// 0-based team of the charakter, its level relative to the campaign, and its orders.
		/// </summary>
		public byte charakterHereForTeam;
		public short charakterRelativeLevel;
		public OrderSaver orderSaver;

		/// <summary>
		/// A new square that refers to the same library entries.
		/// </summary>
		public TileSaver clone()
		{
			return (TileSaver)this.MemberwiseClone();
		}

		public string getDescription()
		{
			string description = "";
			if(tileType != null)
				description += "TileType:\n--------------\n" + tileType.getDescription();
			if(mapEvent != null)
				description += "\n\n" + mapEvent.getDescription() + "\n";
			if(decoLiving != null)
				description += "\n\nDecoLiving: " + decoLiving;
			if(charakter != null)
				description += "\n\nCharakter of team " + (charakterHereForTeam + 1) + " with level: " + charakterRelativeLevel + "\n-------------------\n" + charakter.getDescription();
			return description;
		}
	}
}
