/*
 * Asks the user for a line or block of text: the constructors place a caption label, a text box
 * and cancel/ok buttons at fixed positions, setText presets the box and getText reads it back.
 * Each button stores OK or Cancel in DialogResult before closing, so the caller can tell which one
 * was pressed. The IRepaintable members report a static control that has no background image and
 * draws nothing itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaltaTro.gapiControls
{
	public class TextInputDialog : Form, IRepaintable
	{
		protected GAPIimage backGround;
		protected TextBox inputBox;
		protected Button okButton;
		protected Button cancelButton;
		protected bool fileNames;

		public bool FileNamesOnly
		{
			get
			{
				return fileNames;
			}
			set
			{
				this.fileNames = value;
			}
		}

		/// <summary>
		/// Forwards straight to the text box's Multiline flag, so line feeds can be allowed or
		/// refused after construction.
		/// </summary>
		public bool AllowLineFeed
		{
			get
			{
				return inputBox.Multiline;
			}
			set
			{
				inputBox.Multiline = value;
			}
		}
		public TextInputDialog()
		{
			myInit( "enter text below!");
		}
		
		public TextInputDialog(string caption)
		{
			myInit( caption);
		}

		private void myInit(string caption)
		{
			this.MaximizeBox = false;
			this.ControlBox = false;
			this.Bounds = new Rectangle(15,60,210,200);
			this.Location = new Point(15,60);

			// The caption is shown above the input box.
			Label captionLabel = new Label();
			captionLabel.Text = caption;
			captionLabel.Bounds = new Rectangle(5,0,200,20);
			captionLabel.Parent = this;

			inputBox = new TextBox();
			inputBox.Bounds = new Rectangle(5,20,200,79);
			inputBox.Parent = this;
			inputBox.Text = "";
			inputBox.BorderStyle = BorderStyle.Fixed3D;

			//the two buttons
			okButton = new Button();
			okButton.Text = "ok";
			// Cancel and ok share the bottom row: cancel at x 1 and ok at x 105, each 104 pixels
			// wide, together filling the 210-wide form.
			okButton.Bounds = new Rectangle(105,180,104, 19);
			okButton.Parent = this;
			okButton.Click+=new EventHandler(okButton_Click);

			cancelButton = new Button();
			cancelButton.Text = "cancel";
			cancelButton.Bounds = new Rectangle(1,180,104, 19);
			cancelButton.Parent = this;
			cancelButton.Click+=new EventHandler(cancelButton_Click);
		}

		public void setText(string text)
		{
			inputBox.Text = text;
		}
		
		public string getText()
		{
			return inputBox.Text;
		}

		public bool isStatic()
		{
			return true;
		}

		public GAPIimage getBackgroundFor(Rectangle rect)
		{
			return null;
		}
		
		public void repaint(Rectangle rect)
		{
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

	}
}
