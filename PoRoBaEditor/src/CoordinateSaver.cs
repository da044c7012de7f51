/*
 * Holds a serializable pair of short x,y values with a value copy, "(x, y)" text, field-wise
 * equality, and export writing x then y as two 16-bit values.
 */
using System;
using System.IO;

namespace PoRoBaEditor {
	/// <summary>
	/// Makes x,y pairs savable
	/// </summary>
	[Serializable()]
	public class CoordinateSaver {
		public short x;
		public short y;

		public CoordinateSaver(short x, short y) {
			this.x = x;
			this.y = y;
		}

		public CoordinateSaver clone() {
			return new CoordinateSaver(x, y);
		}

		public String toString() {
			return "(" + x + ", " + y + ")";
		}

		public bool equals(CoordinateSaver toCompare) {
			return x == toCompare.x && y == toCompare.y;
		}

		public void export(BinaryWriter writeTo) {
			writeTo.Write(x);
			writeTo.Write(y);
		}

	}
}
