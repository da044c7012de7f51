/*
 * A dialog that lets the user pick a tile type from a library for a transition over the tile type
 * named forThisTT. The constructor lists every library tile type except three kinds: the one with
 * that name, those that already have a transition over it, and those named in alreadyPlacedNames.
 * The first remaining entry is preselected. After the dialog closes, SelectedTileType gives the
 * last chosen entry, or null when the list was empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	/// <summary>
	/// Summary description for TileTypeSelector.
	/// </summary>
	public class TileTypeSelector : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butDone;
		private System.Windows.Forms.ListBox listBox1;
		private TileTypeSaver selected;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.butCancel = new System.Windows.Forms.Button();
			this.butDone = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.butCancel.BackColor = System.Drawing.Color.Brown;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(12, 335);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(130, 32);
			this.butCancel.TabIndex = 141;
			this.butCancel.Text = "cancel";
			this.butCancel.UseVisualStyleBackColor = false;
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butDone
			// 
			this.butDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butDone.BackColor = System.Drawing.Color.ForestGreen;
			this.butDone.Location = new System.Drawing.Point(190, 335);
			this.butDone.Name = "butDone";
			this.butDone.Size = new System.Drawing.Size(130, 32);
			this.butDone.TabIndex = 140;
			this.butDone.Text = "ok";
			this.butDone.UseVisualStyleBackColor = false;
			this.butDone.Click += new System.EventHandler(this.butDone_Click);
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(0, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(332, 316);
			this.listBox1.TabIndex = 142;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// TileTypeSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(332, 379);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butDone);
			this.Name = "TileTypeSelector";
			this.Text = "Select a TileType to transition over";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The value is not cleared on cancel, so callers should check DialogResult before using
		/// it.
		/// </summary>
		public TileTypeSaver SelectedTileType
		{
			get
			{
				return this.selected;
			}
		}
		
		public TileTypeSelector(Library lib, string forThisTT, ArrayList alreadyPlacedNames)
		{
			this.InitializeComponent();
			ArrayList allowedTileTypes = new ArrayList();
			//dissalow to move from forThisTT!
			for (int i=0; i<lib.tileTypes.Count;i++)
			{
				TileTypeSaver nextTT = (TileTypeSaver)lib.tileTypes[i];
				if (!forThisTT.Equals(nextTT.name))
				{
					//only if this tileType is not already involved in a transition over forThisTT
					bool alreadyInvolved = false;
					for (int j=0; j<nextTT.transitions.Count; j++)
					{
						if (forThisTT.Equals(((TransitionSaver)nextTT.transitions[j]).transitsOver))
						{
							alreadyInvolved=true;
							break;
						}
					}
					if (!alreadyInvolved)
					{
						allowedTileTypes.Add(nextTT);
					}
				}
			}
			for (int i=0; i<allowedTileTypes.Count; i++)
			{
				//only if not already placed!
				bool alreadyIn=false;
				for (int j=0; j<alreadyPlacedNames.Count; j++)
				{
					if ((((TileTypeSaver)allowedTileTypes[i]).name).Equals((string)alreadyPlacedNames[j]))
					{
						alreadyIn = true;
						break;
					}
				}
				if (!alreadyIn)
				{
					this.listBox1.Items.Add(allowedTileTypes[i]);
				}
			}
			// With no candidates, selected stays null, so pressing ok on an empty list yields
			// null.
			if (this.listBox1.Items.Count > 0)
			{
				this.listBox1.SelectedIndex = 0;
				this.selected = (TileTypeSaver)this.listBox1.Items[0];
			}
			else
			{
				selected = null;
			}
		}

		private void butDone_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected; returning early keeps the previous
			// choice instead of storing null.
			if (this.listBox1.SelectedIndex < 0)
			{
				return;
			}
			this.selected = (TileTypeSaver)this.listBox1.SelectedItem;
		}

	}
}
