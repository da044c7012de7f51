/*
 * Describes a living decoration by a name plus four stand images and four move images. equals
 * compares the name and the images pair by pair. export writes, for each image, the value
 * DataHandler.addGapiImage returns, with stand images before move images. checkForCorrectness
 * reports unset images.
 */
using System;
using System.IO;

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for DecoLivingSaver.
	/// </summary>
	[Serializable]
	public class DecoLivingSaver
	{
		public string name;
		public GAPIimageSaver[] standImages;
		public GAPIimageSaver[] moveImages;
		public DecoLivingSaver()
		{
			this.standImages = new GAPIimageSaver[4];
			this.moveImages = new GAPIimageSaver[4];
		}
		public bool equals(DecoLivingSaver toCompare)
		{
			if (this.name != toCompare.name)
			{
				return false;
			}
			// The loop bound comes from standImages and is used for both arrays, so both need the
			// same length, as the constructor sets up.
			for (int i=0; i<this.standImages.Length;i++)
			{
				if (!this.standImages[i].equals(toCompare.standImages[i]))
				{
					return false;
				}
				if (!this.moveImages[i].equals(toCompare.moveImages[i]))
				{
					return false;
				}
			}
			return true;
		}
		public void export(BinaryWriter writeTo)
		{
			//standPic
			for (int i=0; i<4; i++)
			{
				writeTo.Write(DataHandler.addGapiImage(this.standImages[i]));
			}
			//movePic
			for (int i=0; i<4; i++)
			{
				writeTo.Write(DataHandler.addGapiImage(this.moveImages[i]));
			}
		}
		/// <summary>
		/// Gives at most one message per array, however many images are missing; an empty result
		/// means every image is set.
		/// </summary>
		public string checkForCorrectness()
		{
			string retVal = "";
			for (int i=0; i<this.standImages.Length; i++)
			{
				if (this.standImages[i] == null)
				{
					retVal += "not all standImages set!\n";
					break;
				}
			}
			for (int i=0; i<this.moveImages.Length; i++)
			{
				if (this.moveImages[i] == null)
				{
					retVal += "not all moveImages set!\n";
					break;
				}
			}
			return retVal;
		}
		public override string ToString()
		{
			return this.name;
		}
	}
}
