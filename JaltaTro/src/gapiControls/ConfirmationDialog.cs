/*
 * Borderless confirmation form with a caption, a message, and an ok button, a cancel button or
 * both. myInit, shared by all three constructors, lays the parts out in a 210x200 box centered on
 * a 240x320 screen. Each button sets DialogResult and closes the form. The IRepaintable members
 * are placeholders: the dialog reports itself static, supplies no background and repaints nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace JaltaTro.gapiControls
{
	/// <summary>
	/// Summary description for ConfirmationDialog.
	/// </summary>
	public class ConfirmationDialog : Form, IRepaintable
	{
		/// <summary>
		/// Selects which buttons myInit creates; the constructors without this argument use both.
		/// </summary>
		public enum ConfirmationDialogButtons:byte{ok=0, cancel=1, both=2};
		protected System.Windows.Forms.Label captionBox;
		protected System.Windows.Forms.Label textBox;
		protected System.Windows.Forms.Button okButton;
		protected System.Windows.Forms.Button cancelButton;

		public ConfirmationDialog(string text)
		{
			this.myInit("", text, ConfirmationDialogButtons.both);
		}
		public ConfirmationDialog(string caption, string text)
		{
			this.myInit(caption, text, ConfirmationDialogButtons.both);
		}
		public ConfirmationDialog(string caption, string text, ConfirmationDialogButtons buttons)
		{
			this.myInit(caption, text, buttons);
		}

		private void myInit(string caption, string text, ConfirmationDialogButtons buttons)
		{
			base.MaximizeBox=false;
			base.ControlBox=false;
			base.FormBorderStyle=FormBorderStyle.None;
			base.MinimizeBox=false;


			// 240/2-210/2 = 15 and 320/2-200/2 = 60, so the box spans x 15..224 and y 60..259.
			// Inside it, the caption takes rows 1-19, the message rows 20-179 and the buttons rows
			// 180-198.
			this.Bounds=new Rectangle(240/2-210/2, 320/2-200/2, 210, 200);
			captionBox=new Label();
			captionBox.Bounds=new Rectangle(1, 1, 210-2, 19);
			captionBox.Text=caption;
			captionBox.TextAlign=ContentAlignment.MiddleCenter;
			captionBox.BorderStyle=BorderStyle.FixedSingle;
			captionBox.Parent=this;
			textBox=new Label();
			textBox.Bounds=new Rectangle(5, 20, 210-10, 160);
			textBox.Text=text;
			textBox.TextAlign=ContentAlignment.MiddleCenter;
			textBox.BorderStyle=BorderStyle.Fixed3D;
			textBox.Parent=this;

			// Only the chosen buttons are created, so okButton or cancelButton stays null in the
			// single-button modes.
			if(buttons==ConfirmationDialogButtons.ok)
			{
				okButton=new Button();
				okButton.Bounds=new Rectangle(1, 180, 210-2, 19);
				okButton.Text="ok";
				okButton.Click+=new EventHandler(okButton_Click);
				okButton.Parent=this;
			}
			else if(buttons==ConfirmationDialogButtons.cancel)
			{
				cancelButton=new Button();
				cancelButton.Bounds=new Rectangle(1, 180, 210-2, 19);
				cancelButton.Text="cancel";
				cancelButton.Click+=new EventHandler(cancelButton_Click);
				cancelButton.Parent=this;
			}
			else //both
			{
				// In the two-button layout, ok takes the right half (x 105, width 104) and cancel
				// the left half (x 1, width 104).
				okButton=new Button();
				okButton.Bounds=new Rectangle(210/2, 180, 210/2-1, 19);
				okButton.Text="ok";
				okButton.Click+=new EventHandler(okButton_Click);
				okButton.Parent=this;

				cancelButton=new Button();
				cancelButton.Bounds=new Rectangle(1, 180, 210/2-1, 19);
				cancelButton.Text="cancel";
				cancelButton.Click+=new EventHandler(cancelButton_Click);
				cancelButton.Parent=this;
			}
		}

		public void setCaption(string nuCaption)
		{
			this.captionBox.Text=nuCaption;
		}

		public void setText(string nuMessage)
		{
			this.textBox.Text=nuMessage;
		}

		public bool isStatic()
		{
			return(true);
		}

		public GAPIimage getBackgroundFor(Rectangle rect)
		{
			return(null);
		}

		public void repaint(Rectangle rect)
		{

		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close lets the caller of ShowDialog read which button
			// ended the dialog.
			this.DialogResult=DialogResult.OK;
			this.Close();			
		}
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();			
		}
	}
}
