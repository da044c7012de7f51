/*
 * Modal dialog that lists the library's temporary effects, shows the description of the
 * highlighted one and reports the user's choice through DialogResult. "Take the selected" stays
 * disabled until an entry is highlighted and returns OK; "Take none" returns No and cancel returns
 * Cancel. After the dialog closes, the caller reads getTempEffect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PoRoBaEditor {
	public class TempEffectChooser : Form {
		private System.Windows.Forms.ListBox allEffex;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butTakeNone;
		private System.Windows.Forms.Button butDone;
		private System.Windows.Forms.RichTextBox descriptor;
		private System.ComponentModel.Container components = null;

		public TempEffectChooser(Library lib) {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			// The list holds the library's objects themselves, so getTempEffect hands back the
			// same instance; each entry is shown by its ToString.
			for (int i=0; i<lib.tempEffex.Count; i++) {
				this.allEffex.Items.Add(lib.tempEffex[i]);
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.allEffex = new System.Windows.Forms.ListBox();
			this.butCancel = new System.Windows.Forms.Button();
			this.butTakeNone = new System.Windows.Forms.Button();
			this.butDone = new System.Windows.Forms.Button();
			this.descriptor = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// allEffex
			// 
			this.allEffex.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.allEffex.Location = new System.Drawing.Point(8, 8);
			this.allEffex.Name = "allEffex";
			this.allEffex.Size = new System.Drawing.Size(144, 433);
			this.allEffex.TabIndex = 127;
			this.allEffex.SelectedIndexChanged += new System.EventHandler(this.allEffex_SelectedIndexChanged);
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.Color.Brown;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(8, 456);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(144, 32);
			this.butCancel.TabIndex = 141;
			this.butCancel.Text = "cancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butTakeNone
			// 
			this.butTakeNone.BackColor = System.Drawing.Color.SkyBlue;
			this.butTakeNone.Location = new System.Drawing.Point(192, 456);
			this.butTakeNone.Name = "butTakeNone";
			this.butTakeNone.Size = new System.Drawing.Size(144, 32);
			this.butTakeNone.TabIndex = 140;
			this.butTakeNone.Text = "Take none";
			this.butTakeNone.Click += new System.EventHandler(this.butTakeNone_Click);
			// 
			// butDone
			// 
			this.butDone.BackColor = System.Drawing.Color.ForestGreen;
			this.butDone.Enabled = false;
			this.butDone.Location = new System.Drawing.Point(352, 456);
			this.butDone.Name = "butDone";
			this.butDone.Size = new System.Drawing.Size(144, 32);
			this.butDone.TabIndex = 142;
			this.butDone.Text = "Take the selected";
			this.butDone.Click += new System.EventHandler(this.butDone_Click);
			// 
			// descriptor
			// 
			this.descriptor.BackColor = System.Drawing.SystemColors.Control;
			this.descriptor.Location = new System.Drawing.Point(160, 8);
			this.descriptor.Name = "descriptor";
			this.descriptor.ReadOnly = true;
			this.descriptor.Size = new System.Drawing.Size(336, 432);
			this.descriptor.TabIndex = 143;
			this.descriptor.Text = "";
			// 
			// TempEffectChooser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 494);
			this.ControlBox = false;
			this.Controls.Add(this.descriptor);
			this.Controls.Add(this.butDone);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butTakeNone);
			this.Controls.Add(this.allEffex);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "TempEffectChooser";
			this.Text = "Select an effect:";
			this.ResumeLayout(false);
		}
		#endregion

		void allEffex_SelectedIndexChanged(object sender, EventArgs e) {
			if (this.allEffex.SelectedIndex >= 0) {
				this.butDone.Enabled = true;
				// Every listed item must be a TemporaryEffectSaver for this cast.
				descriptor.Text = ((TemporaryEffectSaver) this.allEffex.SelectedItem).getDescription();
				}
		}

		public TemporaryEffectSaver getTempEffect() {
			// Returns null only when no entry is highlighted; it does not check which button
			// closed the dialog.
			if (this.allEffex.SelectedIndex<0) return null;
			return (TemporaryEffectSaver) this.allEffex.SelectedItem;
		}

		void butDone_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
			Close();
		}

		void butTakeNone_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.No;
			Close();
		}

		void butCancel_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
