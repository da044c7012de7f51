/*
 * Shows the abilities of the hero standing on a chosen map field, one at a time, inside a fixed
 * screen box. setInfo looks up the hero on the map and either resets or keeps the current ability
 * index. The scroll buttons move that index, and the use button hands the current ability to the
 * owning GameInputPanel. Each click updates enabled states and the description and then calls
 * paintToScreen; paintMe draws the ability name and a recharge bar over the background that the
 * owner repaints. Repaint and background requests from the child controls go to the same owner.
 */
using System;
using System.Drawing;

namespace JaltaTro.gui
{
	public class InfoBoxHero : JaltaTro.gapiControls.GapiControl, JaltaTro.gapiControls.IRepaintable
	{
		GameInputPanel daddy;
		Map map;

		GAPIFont bigFont;
		GAPIFont gFont;

		Hero hero;
		JaltaTro.gapiControls.PictureButton prevAbility;
		JaltaTro.gapiControls.PictureButton nextAbility;
		/// <summary>
		/// Index into hero.Abilities; it is kept in range by the enabled states of the scroll
		/// buttons, not by checks in the handlers.
		/// </summary>
		int currentAbilityIndex = 0;

		JaltaTro.gapiControls.GapiTextBox abilityDescriptor;
		JaltaTro.gapiControls.PictureButton useButton;

		/// <summary>
		/// Absolute screen rectangles used by paintMe; both lie inside absoluteBounds.
		/// </summary>
		Rectangle nameRectangle = new Rectangle(83, 256, 67, 16);
		Rectangle statusRectangle = new Rectangle(154, 254, 52, 16);

		public InfoBoxHero(GameInputPanel daddy, Map daMap)
		{
			this.daddy = daddy;
			this.map = daMap;

			gFont = SkinLoader.getFont(enmSkinFont.mediumFont);
			bigFont = SkinLoader.getFont(enmSkinFont.mediumFont);
			this.Bounds = new Rectangle(62, 12, 14 + 100 + 6 + 20 + 6, 67);
			// Same 146-pixel-wide box as Bounds, 240 pixels lower in screen coordinates; each
			// button likewise gets a relative and an absolute rectangle, e.g. (2,2) and (64,254).
			this.absoluteBounds = new Rectangle(62, 252, 14 + 100 + 6 + 20 + 6, 67);
			
			this.prevAbility = new JaltaTro.gapiControls.PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:scrollUp"),
				(GAPIimage)RessourceManager.getRessource("Image:scrollUp_pressed"),
				new Rectangle(2, 2, 14, 25),
				this, new Rectangle(64, 254, 14, 25)); 
			this.prevAbility.setText("");
			// Both scroll buttons start disabled until setInfo finds a hero.
			this.prevAbility.Enabled = false;
			this.prevAbility.Click += new EventHandler(prevAbility_Click);

			this.nextAbility = new JaltaTro.gapiControls.PictureButton(
				(GAPIimage)RessourceManager.getRessource("Image:scrollDown"),
				(GAPIimage)RessourceManager.getRessource("Image:scrollDown_pressed"),
				new Rectangle(2, 40, 14, 25),
				this, new Rectangle(64, 292, 14, 25)); 
			this.nextAbility.setText("");
			this.nextAbility.Enabled = false;
			this.nextAbility.Click += new EventHandler(nextAbility_Click);

			
			this.abilityDescriptor = new JaltaTro.gapiControls.GapiTextBox(
				new Rectangle(20, 20, 103, 44),
				new Rectangle(80, 272, 103, 44)
				);
			this.abilityDescriptor.setText("");
			this.abilityDescriptor.TextFont = gFont;
			this.abilityDescriptor.TextColor = SkinLoader.getTextColor();
			this.abilityDescriptor.DrawTextCentered = true;
			this.abilityDescriptor.Parent = this;

			this.useButton = new JaltaTro.gapiControls.PictureButton(
				SkinLoader.getPic(enmSkinImage.btnAct2).getRotatedBy90(true),
				SkinLoader.getPic(enmSkinImage.btnAct1Pressed).getRotatedBy90(true),
				new Rectangle(123, 27, 20, 30),
				this, new Rectangle(185, 281, 20, 30)); 
			useButton.setText("use");
			useButton.Enabled = false;
			useButton.Click += new EventHandler(useButton_Click);
		}

		private void useButton_Click(object sender, EventArgs e)
		{
			// The enabled state is read again after the call, so it reflects whatever useAbility
			// did to RestRecovery.
			daddy.useAbility(hero.Abilities[currentAbilityIndex]);
			this.useButton.Enabled = 
				(hero.Abilities[currentAbilityIndex].RestRecovery <= 0);
			this.paintToScreen();
		}

		private void nextAbility_Click(object sender, EventArgs e)
		{
			currentAbilityIndex++;
			// Disables next at the last ability, e.g. with three abilities after moving from 1 to
			// 2 (2 >= 3 - 1).
			if(currentAbilityIndex >= hero.Abilities.Length - 1)
			{
				this.nextAbility.Enabled = false;
			}
			this.prevAbility.Enabled = true;
			this.useButton.Enabled = 
				(hero.Abilities[currentAbilityIndex].RestRecovery <= 0);
			this.abilityDescriptor.setText(
				hero.Abilities[currentAbilityIndex].getDescription()
				);
			this.paintToScreen();
		}

		private void prevAbility_Click(object sender, EventArgs e)
		{
			currentAbilityIndex--;
			// Disables prev once the first ability is reached.
			if(currentAbilityIndex <= 0)
			{
				this.prevAbility.Enabled = false;
			}
			this.nextAbility.Enabled = true;
			this.useButton.Enabled = 
				(hero.Abilities[currentAbilityIndex].RestRecovery <= 0);
			this.abilityDescriptor.setText(
				hero.Abilities[currentAbilityIndex].getDescription()
				);
			this.paintToScreen();
		}
		
		public void setInfo(Coordinate coord)
		{
			JaltaTro.Charakter charAt = map.getCharakterAt(coord);
			// The is test is false for null, so an empty field falls through to the clearing
			// branch.
			if(charAt is Hero)
			{
				// For the same hero the index is kept, so the ability being viewed stays selected.
				if((Hero)charAt != hero)
				{
					// it is a new hero!
					hero = (Hero)charAt;
					currentAbilityIndex = 0;
					// Next is useful only with at least two abilities.
					nextAbility.Enabled = (hero.Abilities.Length > 1);
					prevAbility.Enabled = false;
				}
				
				// Description and use state are refreshed on every call, including for the same
				// hero, so a changed RestRecovery shows up.
				if(hero.Abilities.Length > 0) 
				{
					abilityDescriptor.setText(
						hero.Abilities[currentAbilityIndex].getDescription()
						);
					this.useButton.Enabled = 
						(hero.Abilities[currentAbilityIndex].RestRecovery <= 0);
				}
				else
				{
					abilityDescriptor.setText(
						"You will find abilities in here later in the game!"
						);
					this.useButton.Enabled = false;
				}
				return;
			}
			// Not a hero: everything is cleared, so paintMe draws only the border; setInfo itself
			// does not repaint.
			hero = null;
			nextAbility.Enabled = false;
			prevAbility.Enabled = false;
			abilityDescriptor.setText(
				""
				);
			useButton.Enabled = false;
			return;
		}

		protected override void paintMe()
		{
			// The owner repaints this area first, so text and bar are drawn over fresh background.
			this.daddy.repaint(this.absoluteBounds);
			// Guards against no hero and against an empty Abilities array, where index 0 would be
			// out of range.
			if(hero != null && currentAbilityIndex < hero.Abilities.Length
				&& currentAbilityIndex >= 0)
			{
				HeroAbility ability = hero.Abilities[currentAbilityIndex];

				// write name
				GAPIwrap.drawStringReliefed(ability.Name, bigFont, 
					nameRectangle.X, nameRectangle.Y, nameRectangle);
				
				// The name is drawn twice: relief first, then solid white on top.
				GAPIwrap.drawString(ability.Name, bigFont, 
					GAPIcolor.White.Color, BlendFunctions.solid,
					nameRectangle.X, nameRectangle.Y, nameRectangle);
					
				// paint the charge status
				
				GAPIwrap.fillRectangle(GAPIcolor.Black.Color, BlendFunctions.darker,
					this.statusRectangle);

				if(ability.RestRecovery <= 0)
				{
					// it is ready
					GAPIwrap.fillRectangle(GAPIcolor.DarkGreen.Color, BlendFunctions.blend,
						new Rectangle(statusRectangle.X + 1, statusRectangle.Y + 1, 
						statusRectangle.Width - 2, statusRectangle.Height - 2));
					GAPIwrap.drawStringCentered("ready", 
						gFont, GAPIcolor.White, BlendFunctions.solid,
						this.statusRectangle);
				}
				else
				{
					// it is recharging
					float ratio = 
						(float)(ability.RecoveryTime - ability.RestRecovery) 
						/ (float)ability.RecoveryTime;
					// ratio is the recovered fraction; e.g. RecoveryTime 4 and RestRecovery 1 give
					// 0.75, filling (int)(0.75 * 50) = 37 of the 50 inner pixels.
					GAPIwrap.fillRectangle(GAPIcolor.DarkGreen.Color, BlendFunctions.blend,
						new Rectangle(statusRectangle.X + 1, statusRectangle.Y + 1, 
						(int)(ratio * (statusRectangle.Width - 2)), statusRectangle.Height - 2));
					GAPIwrap.drawStringCentered("ready in " + ability.RestRecovery, 
						gFont, GAPIcolor.White, BlendFunctions.solid,
						this.statusRectangle);
				}
			}
			
			// paint border
			GAPIwrap.drawRectangle(GAPIcolor.Gray.Color, this.absoluteBounds);
		}
		
		/// <summary>
		/// Forwarded to the owner, so child controls repaint through the same panel.
		/// </summary>
		public void repaint(Rectangle thisArea)
		{
			this.daddy.repaint(thisArea);
		}
		
		public bool isStatic()
		{
			return true;
		}
		
		public GAPIimage getBackgroundFor(Rectangle rect)
		{
			return this.daddy.getBackgroundFor(rect);
		}
	}
}
