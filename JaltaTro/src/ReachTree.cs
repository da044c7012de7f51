/*
 * Computes sets of map fields around a position: fields an action can reach, fields seen within a
 * range, and diamond-shaped rings of neighbours. The constructor builds a fixed tree of relative
 * offsets, all in one octant (0 <= x <= y); each root-to-leaf path is a chain of offsets walked
 * outward from the origin. getReachableFields and getSeenFields walk every root child under eight
 * sign and swap transforms so all directions are covered. A path stops at the range limit, at the
 * map edge or at a blocking field, and absolute coordinates are collected into a list that starts
 * with the start field. getSurroundingFields does not use the tree and lists rings by Manhattan
 * distance directly.
 */
using System;
using System.Collections;

namespace JaltaTro
{
	public class ReachTree
	{
		
		/// <summary>
		/// Origin offset (0,0); it is never visited itself, only its children (0,1) and (1,1) and
		/// their subtrees.
		/// </summary>
		private ReachNode root;
		
		/// <summary>
		/// Children are addressed by insertion index, so the order of addNode calls matters: the
		/// straight chain (0,1)..(0,20) is built first, so index 0 follows it, and each branch
		/// added to a node later becomes index 1. Reordering these calls would send the later gSN
		/// paths to different nodes.
		/// </summary>
		public ReachTree()
		{
			ReachNode prev = null;
			//build the reachableFields-Tree
			root = new ReachNode(new Coordinate(0,0));
			// The same offset can occur on several paths, e.g. (1,10) under both (0,7) and (0,5);
			// the traversals filter such repeats out of the result.
			root.addNode(new ReachNode(new Coordinate(0,1)));
			prev = root.gSN(0);
			//level 2
			prev.addNode(new ReachNode(new Coordinate(0,2)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,3)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,4)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,5)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,6)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,7)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,8)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,9)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,10)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,12)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,13)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,14)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,15)));
			
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,16)));
			
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,17)));
			
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,18)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,19)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(0,20)));
			//n
			prev = root.gSN(0).gSN(0).gSN(0).gSN(0).gSN(0).gSN(0).gSN(0);//gl
			prev.addNode(new ReachNode(new Coordinate(1,10)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(1,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,12)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,13)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,14)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,15)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,16)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,17)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,18)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,19)));
			//n
			prev = root.gSN(0).gSN(0).gSN(0).gSN(0).gSN(0); //gl
			prev.addNode(new ReachNode(new Coordinate(1,7)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(1,8)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,9)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,10)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,12)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,13)));

			// (2,15) is a child of (1,13), so this path changes column and x still stays at or
			// below y.
			prev = prev.gSN(0);//s
			prev.addNode(new ReachNode(new Coordinate(2,15)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,16)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,17)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,18)));
			//n
			prev = root.gSN(0).gSN(0).gSN(0);//gl
			prev.addNode(new ReachNode(new Coordinate(1,5)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(1,6)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,7)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,8)));
	
			prev = prev.gSN(0);//s
			prev.addNode(new ReachNode(new Coordinate(2,9)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,10)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,12)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,13)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,14)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,15)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,16)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,17)));
			//n
			prev = root.gSN(0).gSN(0);//gl
			prev.addNode(new ReachNode(new Coordinate(1,3)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(1,4)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,5)));
	
			prev = prev.gSN(0);//s
			prev.addNode(new ReachNode(new Coordinate(2,6)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,7)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,8)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,9)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,10)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,12)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,13)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,14)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,14)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,15)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,16)));
			//n
			prev = root.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,2)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(1,3)));
			
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(1,4)));
	
			prev = prev.gSN(0);//s
			prev.addNode(new ReachNode(new Coordinate(2,5)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,6)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,7)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,8)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,9)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,10)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,12)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,13)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,14)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,15)));
			//s
			prev = root.gSN(0).gSN(1).gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,4)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(2,5)));
			
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,6)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,7)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,8)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,10)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,12)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,13)));
	
			// prev is not advanced here, so (6,13) becomes a second child of (5,12) next to
			// (5,13), and gSN(1) then follows that fork.
			prev.addNode(new ReachNode(new Coordinate(6,13)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(6,14)));
			//root
			root.addNode(new ReachNode(new Coordinate(1,1)));
			//~n, e
			prev = root.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(1,2)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,3)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(2,4)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,5)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,6)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,7)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,8)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,9)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,10)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(6,10)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(6,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(6,12)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(7,12)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(7,13)));
			//~s,e
			prev = root.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(2,2)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(2,3)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,4)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(3,5)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,5)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,6)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,7)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,8)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(6,8)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(6,9)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(7,10)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(7,11)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(8,11)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(8,12)));
			//~e
			prev = root.gSN(1).gSN(1);
			prev.addNode(new ReachNode(new Coordinate(3,3)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(3,4)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,4)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(4,5)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(5,6)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(6,7)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(6,8)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(7,8)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(7,9)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(8,9)));

			// prev is still (7,9), so (9,10) is a second child beside (8,9); gSN(0) then continues
			// from (8,9).
			prev.addNode(new ReachNode(new Coordinate(9,10)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(8,10)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(9,11)));
			//n, e
			prev = root.gSN(1).gSN(1).gSN(1);
			prev.addNode(new ReachNode(new Coordinate(4,4)));
	
			prev = prev.gSN(1);
			prev.addNode(new ReachNode(new Coordinate(5,5)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(6,6)));
	
			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(7,7)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(8,8)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(9,9)));

			prev = prev.gSN(0);
			prev.addNode(new ReachNode(new Coordinate(10,10)));

		}

		/// <summary>
		/// Returns a List containing all the Coordinates of reachable fields
		/// excluding obstacles (but considering Characters!), including the 
		/// start Coordinate!
		/// </summary>
		/// <param name="map">The Map to consider (obstacles)</param>
		/// <param name="start">the start Coordinate</param>
		/// <param name="action">the action giving the range and what it ignores</param>
		/// <returns>Returns an  ArrayList of Coordinates</returns>
		public ArrayList getReachableFields(Map map, Coordinate start, Action action)
		{			
			// The start field goes in first, so it is returned even when every direction is
			// blocked; no offset in the tree is (0,0), so it is not added again.
			ArrayList reachableFields = new ArrayList(10);
			reachableFields.Add(start);
			// Each root child is walked eight times, once per combination of negating x, negating
			// y and swapping, which maps the 0 <= x <= y octant onto all eight octants. For
			// example (1,3) yields (1,3), (1,-3), (-1,3), (-1,-3), (3,1), (3,-1), (-3,1), (-3,-1).
			// Offsets on an axis or on the diagonal come out the same under several transforms,
			// e.g. (0,3) and its x-negated form; the duplicate check in gRFHelp absorbs these.
			for(int i = 0; i < root.subNodes.Count; i++)
			{
				gRFHelp(root.gSN(i), reachableFields, map, start, action, 
					false, false, false);
				gRFHelp(root.gSN(i), reachableFields, map, start, action, 
					false, true, false);
				gRFHelp(root.gSN(i), reachableFields, map, start, action, 
					true, false, false);
				gRFHelp(root.gSN(i), reachableFields, map, start, action, 
					true, true, false);
				gRFHelp(root.gSN(i), reachableFields, map, start, action, 
					false, false, true);
				gRFHelp(root.gSN(i), reachableFields, map, start, action, 
					false, true, true);
				gRFHelp(root.gSN(i), reachableFields, map, start, action, 
					true, false, true);
				gRFHelp(root.gSN(i), reachableFields, map, start, action, 
					true, true, true);

			}
			return reachableFields;
		}//end of getReachableFields
		
		/// <summary>
		/// Recursive depth-first walk of one subtree under one transform; every early return skips
		/// the node and all of its descendants.
		/// </summary>
		private void gRFHelp(ReachNode node, ArrayList found, Map map, Coordinate start, 
			Action action, bool xNegative, bool yNegative, bool xySwitch)
		{
			int relX = node.relCoord.X;
			int relY = node.relCoord.Y;

			// Offsets are non-negative, so relX + relY is the Manhattan distance from start and
			// the transforms do not change it; e.g. offset (2,5) is skipped for a range of 6,
			// since 7 > 6.
			if((relX + relY) > action.getRange())
			{
				return;
			}
			
			// Negation is applied before the swap, giving the eight combinations passed in by
			// getReachableFields.
			if(xNegative) relX = -relX;
			if(yNegative) relY = -relY;
			if(xySwitch)
			{
				int temp = relX;
				relX = relY;
				relY = temp;
			}
			int newX = relX + start.X;
			int newY = relY + start.Y;

			//check for validCoordinate
			if(newX < 0 || newY < 0 || newX >= map.getLowerRight().X 
				|| newY >= map.getLowerRight().Y)
			{
				// getLowerRight() serves as an exclusive bound; leaving the map also cuts off the
				// rest of this path.
				return;
			}
			//check for reachableField already found
			bool inFound = false;
			// Linear scan by value, because found holds separate Coordinate objects; the cost
			// therefore grows with the square of the number of fields. A repeat is not added
			// again, but its descendants are still visited.
			for(int i = 0; i < found.Count; i++)
			{
				if(newX == ((Coordinate)found[i]).X)
					if(newY == ((Coordinate)found[i]).Y)
					{
						inFound = true;
						break;
					}
			}

			//check for obstacle GraphicObject
			if(!action.getIgnoresLandscape() && map.getGraphicObject(newX, newY) != null)
			{
				// Unless the action ignores landscape, a field holding a graphic object is neither
				// added nor passed through.
				return;
			}
			
			//everything is Okay, newCoord is reachable.
			if(!inFound) found.Add(new Coordinate(newX, newY));

			//check for Charakter on field
			if(!action.getIgnoresCharakters() && map.getCharakterAt(newX, newY) != null)
			{
				// An occupied field was already added above but ends the path, so a character can
				// be reached yet blocks the fields behind it, unless the action ignores
				// characters.
				return;
			}

			//traversing down the tree
			for(int i = 0; i < node.subNodes.Count; i++)
			{
				// Children inherit the same transform flags, so a whole path stays in one octant.
				gRFHelp((ReachNode)node.gSN(i), found, map, start, action, 
					xNegative, yNegative, xySwitch);
			}
		}

		//introduced range limited by trespass cost
		public ArrayList getSurroundingFields(Map map, Coordinate position, byte range, 
			int maxTrespassCost)
		{
			// Only free fields are fetched (freesOnly true); those whose trespass cost exceeds
			// maxTrespassCost are then dropped, and the ring order is kept.
			ArrayList list = this.getSurroundingFields(map, position, range, true);
			ArrayList notTooExpensive = new ArrayList(list.Count);
			for(int i = 0; i < list.Count; i++)
			{
				if(map.getTrespassCost(((Coordinate)list[i])) <= maxTrespassCost )
					notTooExpensive.Add(list[i]);
			}
			return notTooExpensive;
		}

		/// <summary>
		/// Lists the centre, then rings at Manhattan distance 1 to range, each as four edges of i
		/// fields; without filtering this gives 1 + 2*range*(range+1) entries, e.g. 13 for range 2.
		/// With freesOnly false, fields off the map are included as well.
		/// </summary>
		public ArrayList getSurroundingFields(Map map, Coordinate position, byte range, bool freesOnly)
		{
			ArrayList toReturn = new ArrayList(12);
			// current is a cursor that is moved around each ring.
			Coordinate current = position.clone();
			int j;
			
			//center field
			if(!freesOnly || freeCoordinate(current, map))
				toReturn.Add(current);
			
			//circle in the leftsided NE direction
			for(int i = 1; i <= range; i++)
			{
				// Each edge starts on one corner of the diamond and takes i steps toward the next
				// corner, stopping before it, so each corner is produced once. For i = 1 around
				// (5,5): (5,4), (6,5), (5,6), (4,5).
				current.X = position.X;
				current.Y = position.Y - i;
				
				//direction S
				for(j = 0; j < i; j ++,
					current.X = current.X + 1,
					current.Y = current.Y + 1)
					if(!freesOnly || freeCoordinate(current, map))
					toReturn.Add(current.clone());

				//direction W
				current.X = position.X + i;
				current.Y = position.Y;
				// The step expressions run after each body, so the corner itself is tested first;
				// entries are added as clones because current keeps moving.
				for(j = 0; j < i; j ++,
					current.X = current.X - 1,
					current.Y = current.Y + 1)
					if(!freesOnly || freeCoordinate(current, map))
					toReturn.Add(current.clone());

				//direction N
				current.X = position.X;
				current.Y = position.Y + i;
				for(j = 0; j < i; j ++,
					current.X = current.X - 1,
					current.Y = current.Y - 1)
					if(!freesOnly || freeCoordinate(current, map))
					toReturn.Add(current.clone());

				//direction E
				current.X = position.X - i;
				current.Y = position.Y;
				for(j = 0; j < i; j ++,
					current.X = current.X + 1,
					current.Y = current.Y - 1)
					if(!freesOnly || freeCoordinate(current, map))
					toReturn.Add(current.clone());
			}

			return toReturn;
		}//end of getSurroundingFields

		/// <summary>
		/// Validity is checked first and &amp;&amp; short-circuits, so the character and object
		/// lookups run only for coordinates on the map.
		/// </summary>
		private bool freeCoordinate(Coordinate coord, Map map)
		{
			return (map.isValidCoordinate(coord) && map.getCharakterAt(coord) == null
				&& map.getGraphicObject(coord) == null);
		}//end of freeCoordinat

		////////////////			
		//  getSeenFields
		////////////////
		public ArrayList getSeenFields(Map map, Coordinate start, byte range)
		{			
			// Same eight-transform walk as getReachableFields, but the range comes straight from
			// the caller and nothing is ignored.
			ArrayList seening = new ArrayList(15);
			seening.Add(start);
			for(int i = 0; i < root.subNodes.Count; i++)
			{
				gSFHelp(root.gSN(i), seening, map, start, range, 
					false, false, false);
				gSFHelp(root.gSN(i), seening, map, start, range, 
					false, true, false);
				gSFHelp(root.gSN(i), seening, map, start, range, 
					true, false, false);
				gSFHelp(root.gSN(i), seening, map, start, range, 
					true, true, false);
				gSFHelp(root.gSN(i), seening, map, start, range, 
					false, false, true);
				gSFHelp(root.gSN(i), seening, map, start, range, 
					false, true, true);
				gSFHelp(root.gSN(i), seening, map, start, range, 
					true, false, true);
				gSFHelp(root.gSN(i), seening, map, start, range, 
					true, true, true);

			}
			return seening;
		}//end of getSeenFields
		
		private void gSFHelp(ReachNode node, ArrayList seen, Map map, Coordinate start, 
			byte range, bool xNegative, bool yNegative, bool xySwitch)
		{
			int relX = node.relCoord.X;
			int relY = node.relCoord.Y;

			// Same Manhattan-distance cut as in gRFHelp.
			if((relX + relY) > range)
			{
				return;
			}
			
			if(xNegative) relX = -relX;
			if(yNegative) relY = -relY;
			if(xySwitch)
			{
				int temp = relX;
				relX = relY;
				relY = temp;
			}
			int newX = relX + start.X;
			int newY = relY + start.Y;

			//check for validCoordinate
			if(newX < 0 || newY < 0 || newX >= map.getLowerRight().X 
				|| newY >= map.getLowerRight().Y)
			{
				return;
			}
			//check for reachableField already found
			bool inFound = false;
			for(int i = 0; i < seen.Count; i++)
			{
				if(newX == ((Coordinate)seen[i]).X)
					if(newY == ((Coordinate)seen[i]).Y)
					{
						inFound = true;
						break;
					}
			}
			
			// Unlike gRFHelp, the field is recorded before the obstacle check, so a blocking
			// object or character is itself seen.
			if(!inFound) seen.Add(new Coordinate(newX, newY));

			//check for obstacle
			//GraphicObject or Character found -> end reached!
			if(map.getGraphicObject(newX, newY) != null || map.getCharakterAt(newX, newY) != null)
			{
				// Any object or character ends the line of sight behind it.
				return;
			}
			
			//traversing down the tree
			for(int i = 0; i < node.subNodes.Count; i++)
			{
				gSFHelp((ReachNode)node.gSN(i), seen, map, start, range, 
					xNegative, yNegative, xySwitch);
			}
		}//end of gSFHelp
		////////////
		//  helper
		///////////

		private class ReachNode
		{
			/// <summary>
			/// Offset from the start field in the 0 &lt;= x &lt;= y octant, before any transform.
			/// </summary>
			public Coordinate relCoord;
			/// <summary>
			/// Children in insertion order; gSN indexes into this list.
			/// </summary>
			public ArrayList subNodes;

			public ReachNode(Coordinate relCoord)
			{
				this.relCoord = relCoord;
				subNodes = new ArrayList(2);
			}

			public void addNode(ReachNode toAdd)
			{
				subNodes.Add(toAdd);
			}
			public ReachNode gSN(int index)
			{
				// ArrayList throws ArgumentOutOfRangeException when no child exists at the index.
				return (ReachNode)subNodes[index];
			}
		}
	
	}
}
