/*
 * Pairs an image with a random start delay of 0 to 4, which is written onto the image's StartDelay
 * each time getPic returns it.
 */
namespace JaltaTro
{
	/// <summary>
	/// Summary description for GraphicObject.
	/// </summary>
	public class GraphicObject
	{
		private GAPIimage pic;

		private byte imageOffset;

		public GraphicObject(GAPIimage pic)
		{
			this.pic = pic;
			this.imageOffset = (byte)Constants.randomizer.Next(0, 5);
		}
		public GAPIimage getPic()
		{
			this.pic.StartDelay = this.imageOffset;
			return this.pic;
		}
	}
}
