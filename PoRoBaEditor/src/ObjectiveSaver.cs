using System;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// One objective of a team on a map. type: 0 kill the charakter at moriturusPlace, 1 kill the
	/// team morituriTeam, 2 reach the waypoint goalWayPoint, 3 survive surviveTime world-tix.
	/// </summary>
	[Serializable]
	public class ObjectiveSaver
	{
		public byte type;
		public byte team;
		public byte morituriTeam;
		public CoordinateSaver moriturusPlace;
		public byte goalWayPoint;
		public int surviveTime;
		public bool sufficient;
		public bool hidden;
		public string description;
		public string finishedMessage;
		public RewardSaver reward;

		public ObjectiveSaver()
		{
			this.moriturusPlace = new CoordinateSaver(0, 0);
			this.description = "";
			this.finishedMessage = "";
			this.reward = new RewardSaver();
		}

		public ObjectiveSaver clone()
		{
			ObjectiveSaver retVal = (ObjectiveSaver)this.MemberwiseClone();
			retVal.moriturusPlace = this.moriturusPlace.clone();
			retVal.reward = this.reward.clone();
			return retVal;
		}

		public override string ToString()
		{
			return this.description;
		}

		public string getShortDescription()
		{
			string retVal;
			if(type == 0)
				retVal = "kill the charakter at " + moriturusPlace.toString();
			else if(type == 1)
				retVal = "kill team " + (morituriTeam + 1);
			else if(type == 2)
				retVal = "reach waypoint " + (goalWayPoint + 1);
			else
				retVal = "survive " + surviveTime + " world-tix";
			return retVal + " (team " + (team + 1) + ")"
				+ (sufficient ? "\nsufficient" : "")
				+ (hidden ? "\nhidden" : "")
				+ "\n\n" + description
				+ "\n\nwhen accomplished: " + finishedMessage;
		}

		/// <summary>
		/// The layout the game's Loader reads: type, description, finished message, reward,
		/// sufficient, hidden, then the target of the type.
		/// </summary>
		public void export(BinaryWriter writeTo)
		{
			writeTo.Write(type);
			writeTo.Write(description);
			writeTo.Write(finishedMessage);
			reward.export(writeTo);
			writeTo.Write(sufficient);
			writeTo.Write(hidden);
			if(type == 0)
				moriturusPlace.export(writeTo);
			else if(type == 1)
				writeTo.Write(morituriTeam);
			else if(type == 2){
				writeTo.Write(goalWayPoint);
				writeTo.Write(team);
			}
			else
				writeTo.Write(surviveTime);
		}
	}
}
