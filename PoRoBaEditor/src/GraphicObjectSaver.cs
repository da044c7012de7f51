/*
 * Wraps one tile-sized image. Comparison and export are delegated to the held GAPIimageSaver.
 */
using System;
using System.IO;

namespace PoRoBaEditor
{
	[Serializable]
	public class GraphicObjectSaver
	{
		public GAPIimageSaver pic;

		public GraphicObjectSaver(GAPIimageSaver pic)
		{
			this.pic=pic;
		}

		public GraphicObjectSaver(string[] picPaths)
		{
			pic = new GAPIimageSaver((int)Constants.TILE_SIZE, (int)Constants.TILE_SIZE, picPaths);
		}

		public bool equals(GraphicObjectSaver toCompare)
		{
			return this.pic.equals(toCompare.pic);
		}

		public void export(BinaryWriter writeTo)
		{
			// Overwrites the held image's own size before writing, so the TILE_SIZE dimensions
			// stay on it after export.
			this.pic.Width =(int) Constants.TILE_SIZE;
			this.pic.Height=(int) Constants.TILE_SIZE;
			writeTo.Write(DataHandler.addGapiImage(this.pic));
		}
	}
}
