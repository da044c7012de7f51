/*
 * Windows Forms window for checking FPint arithmetic by hand: the user types two decimal numbers,
 * picks +, -, * or / and presses compute, and the form shows both operands after conversion to
 * FPint plus the FPint result. InitializeComponent builds the layout in code and wires the button
 * to the click handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaltaTro
{
	public class MathTester : Form
	{
		
		private TextBox operandA;
		private RadioButton radioPlus;
		private RadioButton radioMinus;
		private RadioButton radioProduct;
		private RadioButton radioQuotient;
		private TextBox operandB;
		private TextBox resultBox;
		private Label labelResult;
		private TextBox aConverted;
		private TextBox bConverted;
		private Button computeButton;
		
		public MathTester()
		{
			InitializeComponent();		
		}
		
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.operandA = new TextBox();
			this.radioPlus = new RadioButton();
			this.radioMinus = new RadioButton();
			this.radioProduct = new RadioButton();
			this.radioQuotient = new RadioButton();
			this.operandB = new TextBox();
			this.resultBox = new TextBox();
			this.labelResult = new Label();
			this.aConverted = new TextBox();
			this.bConverted = new TextBox();
			this.computeButton = new Button();
			//
			// operandA
			//
			operandA.Location = new System.Drawing.Point(8, 16);
			operandA.Size = new System.Drawing.Size(72, 20);
			operandA.Text = "0.0";
			//
			// radioPlus
			//
			radioPlus.Checked = true;
			radioPlus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
			radioPlus.Location = new System.Drawing.Point(104, 6);
			radioPlus.Size = new Size(40, 20);
			radioPlus.Text = "+";
			//
			// radioMinus
			//
			radioMinus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
			radioMinus.Location = new System.Drawing.Point(104, 24);
			radioMinus.Size = new Size(40, 20);
			radioMinus.Text = "-";
			//
			// radioProduct
			//
			radioProduct.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
			radioProduct.Location = new System.Drawing.Point(104, 42);
			radioProduct.Size = new System.Drawing.Size(40, 20);
			radioProduct.Text = "*";
			//
			// radioQuotient
			//
			radioQuotient.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
			radioQuotient.Location = new System.Drawing.Point(104, 60);
			radioQuotient.Size = new Size(40, 20);
			radioQuotient.Text = "/";
			//
			// operandB
			//
			operandB.Location = new System.Drawing.Point(144, 16);
			operandB.Size = new System.Drawing.Size(72, 20);
			operandB.Text = "0.0";
			//
			// resultBox
			//
			resultBox.Location = new System.Drawing.Point(144, 96);
			resultBox.Size = new System.Drawing.Size(72, 20);
			resultBox.Text = "";
			//
			// labelResult
			//
			labelResult.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
			labelResult.Location = new System.Drawing.Point(112, 96);
			labelResult.Size = new System.Drawing.Size(32, 16);
			labelResult.Text = "=";
			labelResult.TextAlign = ContentAlignment.TopCenter;
			//
			// aConverted
			//
			aConverted.Location = new System.Drawing.Point(8, 35);
			aConverted.ReadOnly = true;
			aConverted.Size = new System.Drawing.Size(88, 20);
			aConverted.Text = "converted:";
			//
			// bConverted
			//
			bConverted.Location = new System.Drawing.Point(144, 35);
			bConverted.ReadOnly = true;
			bConverted.Size = new System.Drawing.Size(88, 20);
			bConverted.Text = "converted:";
			//
			// computeButton
			//
			computeButton.Location = new System.Drawing.Point(8, 96);
			computeButton.Size = new System.Drawing.Size(64, 56);
			computeButton.Text = "compute";
			computeButton.Click += new System.EventHandler(this.computeButton_Click);
			//
			// MathTester
			//
			ClientSize = new System.Drawing.Size(240, 300);
			Controls.Add(this.computeButton);
			Controls.Add(this.bConverted);
			Controls.Add(this.aConverted);
			Controls.Add(this.labelResult);
			Controls.Add(this.resultBox);
			Controls.Add(this.operandB);
			Controls.Add(this.radioQuotient);
			Controls.Add(this.radioProduct);
			Controls.Add(this.radioMinus);
			Controls.Add(this.radioPlus);
			Controls.Add(this.operandA);
			Text = "MathTester";
		}
		
		/// <summary>
		/// Parses both boxes with float.TryParse; text that is not a number is reported in the result box.
		/// The converted FPint values are shown next to the inputs so rounding can be seen apart
		/// from the operation's own error.
		/// </summary>
		private void computeButton_Click(object sender, EventArgs e)
		{
			float fs, ff;
			if(!float.TryParse(this.operandA.Text, out fs) || !float.TryParse(this.operandB.Text, out ff)) {
				this.resultBox.Text = "invalid input";
				return;
			}
			FPint a = (FPint)fs;
			FPint b = (FPint)ff;
			// The conversions are shown before the operation, so input rounding can be told apart
			// from the result.
			this.aConverted.Text = a.ToString();
			this.bConverted.Text = b.ToString();
			// Stays 0 if no radio button is checked; radioPlus starts checked.
			FPint res = (FPint)0;
			if(this.radioPlus.Checked) {
				res = a + b;
			}
			else if(this.radioMinus.Checked) {
				res = a - b;
			}
			else if(this.radioProduct.Checked) {
				res = a * b;
			}
			else if(this.radioQuotient.Checked) {
				res = a / b;
			}
			// Concatenating with an empty string uses FPint's ToString.
			this.resultBox.Text = "" + res;
		}
	}
}
