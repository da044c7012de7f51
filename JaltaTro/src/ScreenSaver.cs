/*
 * Full-screen form that plays a particle animation of a logo on a background thread until the form
 * is clicked. The constructor initializes GAPI drawing, fades to black and starts the thread. Each
 * pass of the thread's loop draws the logo centered, builds a randomly configured Particulator
 * from it and plays up to 30 frames. A click clears the living flag; the loop stops at the next
 * frame check, and the thread then hands Close to the UI thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;


namespace JaltaTro
{
	/// <summary>
	/// Summary description for ScreenSaver.
	/// </summary>
	public class ScreenSaver:System.Windows.Forms.Form
	{
		BlendFunction blendXOR;
		bool living;
		Thread screenSaverThread;
		public ScreenSaver()
		{
			InitializeComponent();
			this.Visible=true;
			this.living=true;
			this.Click +=new EventHandler(PoRoBa_Click);

			GAPIwrap.initGapi(this);
			GAPIwrap.fastFadeToBlack();


			this.blendXOR=BlendFunctions.XOR;

			screenSaverThread=new Thread(new ThreadStart(this.saveScreen));
			screenSaverThread.Start();
		}

		private void saveScreen()
		{
			while(living)
			{
				GAPIimage whiteImage=(GAPIimage)RessourceManager.getRessource("Image:logoDummy");
				GAPIwrap.clearBlack();
				GAPIwrap.drawPicCentered(whiteImage);
				GAPIwrap.drawingDone();
				// Random.Next excludes its upper bound, so intensity is -5 to 4 and the effect
				// type index is 0 to 2.
				FPint intensity=(FPint)Constants.randomizer.Next(-5, 5);
				// (240-Width)/2 and (320-Height)/2 center the effect on a 240x320 screen.
				Particulator pf=new Particulator(whiteImage, (240-whiteImage.Width)/2, (320-whiteImage.Height)/2, (ParticleEffectType)(byte)Constants.randomizer.Next(0, 3), intensity);
				pf.BlackensOut=true;

				// Gravity and wind come from -30..29 divided by 10. Each acceleration is negative
				// (-10..-6 over 10) one time in four and positive (5..19 over 10) otherwise.
				pf.Gravity=(FPint)Constants.randomizer.Next(-30, 30)/(FPint)10;
				pf.Wind=(FPint)Constants.randomizer.Next(-30, 30)/(FPint)10;
				if(Constants.randomizer.Next(0, 4)==0)
					pf.HorizontalAcceleration=(FPint)Constants.randomizer.Next(-10, -5)/(FPint)10;
				else
					pf.HorizontalAcceleration=(FPint)Constants.randomizer.Next(5, 20)/(FPint)10;
				if(Constants.randomizer.Next(0, 4)==0)
					pf.VerticalAcceleration=(FPint)Constants.randomizer.Next(-10, -5)/(FPint)10;
				else
					pf.VerticalAcceleration=(FPint)Constants.randomizer.Next(5, 20)/(FPint)10;
				GAPIwrap.drawingDone();
				// Half the time the screen is cleared to black after each frame, so the next frame
				// is drawn on an empty screen.
				bool blackAbort=Constants.randomizer.Next(0, 2)==1;
				for(byte i=0; i<30; i++)
				{
					if(!living)
						break;
					pf.update();
					GAPIwrap.drawParticulator(pf);
					GAPIwrap.drawingDone();
					if(blackAbort)
						GAPIwrap.clearBlack();
				}
				GAPIwrap.drawingDone();
			}
			// Reached once living goes false; Close is then passed to the UI thread through Invoke.
			this.Invoke(new EventHandler(this.closeOnUiThread));
		}

		private void closeOnUiThread(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Both paint overrides are empty, so Windows Forms draws neither background nor content
		/// over the GAPI output.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.BackColor = System.Drawing.Color.Red;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		}
		#endregion

		private void PoRoBa_Click(object sender, System.EventArgs e)
		{
			living=false;
		}
	}
}
