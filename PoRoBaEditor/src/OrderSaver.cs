/*
 * Holds a unit's order data and writes it as binary: order type, pivot coordinate, roam range,
 * waypoint count, then the waypoints.
 */
using System;

namespace PoRoBaEditor {
	/// <summary>
	/// Object for order-data of a unit.
	/// </summary>
	[Serializable()]
	public class OrderSaver {
		public byte orderType;
		public CoordinateSaver pivotPosition;
		public byte roamMaxRange = 3;
		public byte[] wayPoints;
		public OrderSaver() {
		}

		internal void export(System.IO.BinaryWriter writeTo) {
			writeTo.Write(orderType);
			pivotPosition.export(writeTo);
			writeTo.Write(roamMaxRange);
			// The count is cast to a byte, so more than 255 waypoints would wrap.
			writeTo.Write((byte)wayPoints.Length);
			for (int i = 0;i < wayPoints.Length;i++) {
				// Each stored waypoint is written one lower; for example, 5 is written as 4.
				writeTo.Write((byte)(wayPoints[i]-1));
			}
		}
		
	}
}
