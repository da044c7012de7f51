using System;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for MapEventSaver.
	/// </summary>
	[Serializable]
	public class MapEventSaver
	{
		public string name;
		public string description;
		public bool hidden;
		public GAPIimageSaver image;
		// if trespasable/showArea
        public bool showArea;		// has 2 different purposes (depending on the value of "executeAction")
		public bool seeThru;
		public byte range;
		public bool showForever;
		// if executable
		public bool executeAction;
		public ActionSaver action;
		// if creature
		public CharakterSaver charakter;
		public byte createForTeam;

		public short relativeLevel;
		public ushort pauseRounds;
		public bool random;		// absolute probability if true, or probability depending on the number of creatures on the map if false;

		//If the event should be run every round
		public bool executeOnStep;
		public bool onceOnly;
		//If the event should be run a defined time after map start
		public ushort startTime;
		public int endTime;


		public MapEventSaver()
		{
		}

		/// <summary>
		/// The fields written depend on the flags, and a reader must follow the same branches. With
		/// showArea set, only the range, seeThru and showForever fields follow it.
		/// </summary>
		public void export(BinaryWriter writeTo)
		{
			writeTo.Write(this.description);
			writeTo.Write(this.hidden);
			writeTo.Write(DataHandler.addGapiImage(this.image));
			writeTo.Write(this.showArea);
			if(this.showArea)		// what would be shown? event trespasable or its activation area
			{
				writeTo.Write(this.range);
				writeTo.Write(this.seeThru);
				writeTo.Write(this.showForever);
				return;
			}

			writeTo.Write(this.executeAction);
			if(this.executeAction)	// is action event
			{
				// The hit zone is temporarily replaced by the single cell (0,0) for export, then
				// restored. If export throws, the original hit zone is not restored.
				CoordinateSaver[] temp = this.action.hitZone;
				this.action.hitZone = new CoordinateSaver[] {new CoordinateSaver(0,0)};
				this.action.export(writeTo);
				this.action.hitZone = temp;
				writeTo.Write(this.range);
			}
			else					// is creature event
			{
				this.charakter.export(writeTo);
				writeTo.Write(this.createForTeam);
			}
			writeTo.Write(this.relativeLevel);
			writeTo.Write(this.pauseRounds);
			writeTo.Write(this.random);

			// Set if the event is going to executed every turn
			writeTo.Write(this.executeOnStep);
			// With executeOnStep set, only onceOnly is written. Otherwise startTime and endTime
			// are written instead.
			if(this.executeOnStep)
			{
				writeTo.Write(this.onceOnly);
			}
			else
			{
				writeTo.Write(this.startTime);
				writeTo.Write(this.endTime);
			}
		}

		public string getDescription()
		{
			string s = "";
			if(this.hidden)
				s+= "hidden ";
			else s+= "visible ";
			s+= "mapEvent \""+this.name+"\"\n";
			s+= this.description;
			return s;
		}

		public override string ToString()
		{
			return this.name;
		}

		/// <summary>
		/// Compares only a few fields, so events that differ in range, action or creature can still
		/// compare equal.
		/// </summary>
		public virtual bool equals(MapEventSaver toCompare)
		{
			return (this.name.Equals(toCompare.name) && this.description.Equals(toCompare.description) && this.hidden == toCompare.hidden && this.image.equals(toCompare.image) && this.executeAction == toCompare.executeAction && this.executeOnStep == toCompare.executeOnStep);
		}
	}
}
