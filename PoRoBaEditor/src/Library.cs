/*
 * Groups the editor's content collections, one ArrayList for each kind, into one serializable
 * object. addLibrary merges another library into this one by appending every entry of each of its
 * lists to the matching list here, keeping their order. The entries are added as the same object
 * references, and duplicates are not filtered, so merging the same library twice lists each of its
 * entries twice.
 */
using System;
using System.Collections;

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for Library.
	/// </summary>
	[Serializable]
	public class Library
	{
		public ArrayList actions;
		public ArrayList tempEffex;
		public ArrayList charakters;
		public ArrayList heroes;
		public ArrayList heroItems;
		public ArrayList heroAbilities;
		public ArrayList tileTypes;
		public ArrayList graphicObjects;
		public ArrayList decoLivings;
		public ArrayList mapEvents;
		public ArrayList maps;
		public ArrayList skins;
		public ArrayList campaigns;
		/// <summary>
		/// Every list starts empty rather than null, which addLibrary relies on when it reads Count
		/// on both libraries.
		/// </summary>
		public Library()
		{
			this.actions = new ArrayList();
			this.tempEffex = new ArrayList();
			this.charakters = new ArrayList();
			this.heroes = new ArrayList();
			this.heroItems = new ArrayList();
			this.heroAbilities = new ArrayList();
			this.tileTypes = new ArrayList();
			this.graphicObjects = new ArrayList();
			this.decoLivings = new ArrayList();
			this.mapEvents = new ArrayList();
			this.maps = new ArrayList();
			this.skins = new ArrayList();
			this.campaigns = new ArrayList();
		}
		/// <summary>
		/// toAdd itself is not changed; its lists keep the same entries after the call.
		/// </summary>
		public void addLibrary(Library toAdd)
		{
			for (int i=0; i<toAdd.actions.Count; i++)
			{
				this.actions.Add(toAdd.actions[i]);
			}
			for (int i=0; i<toAdd.tempEffex.Count; i++)
			{
				this.tempEffex.Add(toAdd.tempEffex[i]);
			}
			for (int i=0; i<toAdd.charakters.Count;i++)
			{
				this.charakters.Add(toAdd.charakters[i]);
			}
			for (int i=0; i<toAdd.heroes.Count; i++)
			{
				this.heroes.Add(toAdd.heroes[i]);
			}
			for (int i=0; i<toAdd.heroItems.Count; i++)
			{
				this.heroItems.Add(toAdd.heroItems[i]);
			}
			for (int i=0; i<toAdd.heroAbilities.Count; i++)
			{
				this.heroAbilities.Add(toAdd.heroAbilities[i]);
			}
			for (int i=0; i<toAdd.tileTypes.Count; i++)
			{
				this.tileTypes.Add(toAdd.tileTypes[i]);
			}
			for (int i=0; i<toAdd.graphicObjects.Count; i++)
			{
				this.graphicObjects.Add(toAdd.graphicObjects[i]);
			}
			for (int i=0; i<toAdd.decoLivings.Count; i++)
			{
				this.decoLivings.Add(toAdd.decoLivings[i]);
			}
			for (int i=0; i<toAdd.mapEvents.Count; i++)
			{
				this.mapEvents.Add(toAdd.mapEvents[i]);
			}
			for (int i=0; i<toAdd.maps.Count;i++)
			{
				this.maps.Add(toAdd.maps[i]);
			}
			for (int i=0; i<toAdd.skins.Count; i++)
			{
				this.skins.Add(toAdd.skins[i]);
			}
			for (int i=0; i<toAdd.campaigns.Count; i++)
			{
				this.campaigns.Add(toAdd.campaigns[i]);
			}
		}
	}
}
