/*
 * Main window of the game. It builds a 240x320 form, can show a randomized particle intro of a
 * logo, and loads every listed image and font into RessourceManager while drawing a progress bar.
 * It then hands control to menu panels. Menus are swapped through setCurrentMenu, which replaces
 * the previous panel, and the campaign chosen by a menu is kept here for other menus to read. Both
 * constructors run init first; the one taking arguments turns on test mode and opens a campaign
 * straight at its briefing. endGame is also reached when the form is disposed; it shuts down
 * drawing and animation and then exits the application.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using JaltaTro.gapiControls;
using JaltaTro.gameMenu;
using JaltaTro.gui;

namespace JaltaTro
{
  /// <summary>
  /// Implements IAnimatable through update and IProgressReceiver through receiveStatusReport, so
  /// the form can be driven by the Animator and can show resource loading progress.
  /// </summary>
  public class PoRoBa : Form, IAnimatable, IProgressReceiver
  {
    /// <summary>
    /// The panel now on the form; null until the first setCurrentMenu call.
    /// </summary>
    private BackgroundPanel currentMenu;
    private Campaign currentCampaign;

    /// <summary>
    /// Loading screen pieces are read straight from the assembly in init, before RessourceManager
    /// holds anything, and are stored there afterwards for other menus.
    /// </summary>
    private GAPIimage loadingPic;
    private GAPIimage loadingBar;
    private GAPIimage loadingBarProg;
    private GAPIimage loadingIcon;

    /// <summary>
    /// Font for the loading text; it must exist before loadRessources runs, because progress
    /// reports draw with it.
    /// </summary>
    private GAPIFont gFont;
    private BlendFunction blendXOR;

    /// <summary>
    /// Each entry pairs a lookup key, prefixed Image: or Font:, with an embedded resource name and
    /// the way it must be decoded. init passes the whole array to RessourceManager.loadRessources.
    /// Other code fetches these by key through getRessource, so renaming a key breaks those
    /// lookups.
    /// </summary>
    private RessourceManager.LoadObject[] ressources = new RessourceManager.LoadObject[]
    {
      new RessourceManager.LoadObject("Image:menuBackground", "JaltaTro.ressources.testPic.565", RessourceManager.LoadingType.raw),
      new RessourceManager.LoadObject("Image:dialogBackground", "JaltaTro.ressources.dialog_back.565", RessourceManager.LoadingType.raw),
      new RessourceManager.LoadObject("Image:loadIcon", "JaltaTro.ressources.loadIcon.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:bigButton", "JaltaTro.ressources.bigButton.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:bigButton_pressed", "JaltaTro.ressources.bigButton_x.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:arrowRight", "JaltaTro.ressources.arrowR.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:arrowRight_pressed", "JaltaTro.ressources.arrowR_x.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:arrowLeft", "JaltaTro.ressources.arrowL.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:arrowLeft_pressed", "JaltaTro.ressources.arrowL_x.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:arrowDown", "JaltaTro.ressources.arrowD.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:arrowDown_pressed", "JaltaTro.ressources.arrowD_x.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:scrollUp", "JaltaTro.ressources.scrollUp.GIF", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:scrollUp_pressed", "JaltaTro.ressources.scrollUp_x.GIF", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:scrollDown", "JaltaTro.ressources.scrollDown.GIF", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:scrollDown_pressed", "JaltaTro.ressources.scrollDown_x.GIF", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:verticalSlider", "JaltaTro.ressources.v_slider.GIF", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:verticalSlider_pressed", "JaltaTro.ressources.v_slider_x.GIF", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:squareCross", "JaltaTro.ressources.square_cross.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:squareCross_pressed", "JaltaTro.ressources.square_cross_x.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:plus", "JaltaTro.ressources.plus.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:plus_pressed", "JaltaTro.ressources.plus_x.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:textInput", "JaltaTro.ressources.textInput.png", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:tabCharakter", "JaltaTro.ressources.tab_companions.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:promote", "JaltaTro.ressources.promote.gif", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:tabAction", "JaltaTro.ressources.tab_actions.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:tabItem", "JaltaTro.ressources.tab_items.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:tabAbility", "JaltaTro.ressources.tab_abilities.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:tabTalent", "JaltaTro.ressources.tab_talent.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:helmet", "JaltaTro.ressources.item_helmet.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:shield", "JaltaTro.ressources.item_shield.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:armor", "JaltaTro.ressources.item_armor.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Image:weapon", "JaltaTro.ressources.item_weapon.jpg", RessourceManager.LoadingType.compressed),
      new RessourceManager.LoadObject("Font:default_6", "JaltaTro.ressources.miniFnt6.pft", RessourceManager.LoadingType.font),
      new RessourceManager.LoadObject("Font:default_9", "JaltaTro.ressources.defaultFont9.pft", RessourceManager.LoadingType.font)
    };

    /// <summary>
    /// Expects the campaign path, a comma, then the difficulty: "maps/a.cmp,2" gives path
    /// "maps/a.cmp" and difficulty 2. Without a comma IndexOf returns -1 and Substring throws, and
    /// a difficulty outside 0 to 255 makes byte.Parse throw.
    /// </summary>
    public PoRoBa(string arguments)
    {
      // Set before init so the intro and the loading bar drawing are skipped.
      Constants.IS_IN_TEST_MODE = true;

      string campaignPath = arguments.Substring(0, arguments.IndexOf(','));
      MessageBox.Show("campaignPath: " + campaignPath);
      string difficulty = arguments.Substring(arguments.IndexOf(',') + 1);
      Constants.DIFFICULTY_LEVEL = byte.Parse(difficulty);
      MessageBox.Show("difficulty: " + difficulty);

      init();
      this.ControlBox = false;

      string dataPath = campaignPath;
      // Swaps the last four characters for .dat, so "maps/a.cmp" becomes "maps/a.dat"; a path with
      // a different extension length gets cut in the wrong place.
      dataPath = dataPath.Substring(0, dataPath.Length - 4);
      dataPath += ".dat";
      DataExtractor.setNewByPath(dataPath);

      // The reader is not closed here: it stays open after loadCampaign and is handed to
      // MenuHeroSelect.
      BinaryReader reader = new BinaryReader(File.OpenRead(campaignPath));
      setCampaign(Loader.loadCampaign(reader));
      // Keeps only the bare name, e.g. "a" for "maps/a.cmp".
      getCampaign().FileName = Path.GetFileNameWithoutExtension(campaignPath);
      Saver.CampaignToSave = getCampaign();

      // Opens straight at the campaign briefing, with hero selection as the menu that follows it.
      setCurrentMenu(new MenuBriefing(this, getCampaign().getBriefing(), null, new MenuHeroSelect(this, reader), false));
    }


    /// <summary>
    /// Normal start without arguments, ending on the main menu.
    /// </summary>
    public PoRoBa()
    {
      init();
      setCurrentMenu(new MenuMain(this));
    }


    /// <summary>
    /// Shared start-up for both constructors. Order matters: Loader.loadConstants runs before the
    /// flags below are read, and GAPI is initialized before any drawing. The loading images and
    /// font also exist before loadRessources starts calling receiveStatusReport.
    /// </summary>
    private void init()
    {
      InitializeComponent();
      Loader.loadConstants();
      this.Visible = true;

      this.MouseDown += new MouseEventHandler(PoRoBa_MouseDown);
      this.MouseUp += new MouseEventHandler(PoRoBa_MouseUp);
      this.Disposed += new EventHandler(PoRoBa_Disposed);

      Assembly assembly = Assembly.GetExecutingAssembly();
      // The logo is read before GAPI starts, so it is ready to draw as soon as the screen has
      // faded to black.
      BinaryReader reader = new BinaryReader(assembly.GetManifestResourceStream("JaltaTro.ressources.logoDummy.565"));
      GAPIimage logo = new GAPIimage(reader);
      reader.Close();

      GAPIwrap.initGapi(this);
      GAPIwrap.fastFadeToBlack();

      if (Constants.LOCAL_CODING_IS_555)
      {
        logo.convertTo555();
      }

      // Starts a timer so the time spent reading the loading images below counts toward how long
      // the logo stays up.
      int startTime = Environment.TickCount;
      Particulator particulator = null;

      if (!Constants.IS_IN_TEST_MODE && Constants.SHOW_INTRO)
      {
        // Centred on the 240x320 screen: a 100x60 logo lands at (70, 130).
        GAPIwrap.drawPicCentered(logo);
        GAPIwrap.drawingDone(new Rectangle((240 - logo.Width) / 2, (320 - logo.Height) / 2, logo.Width, logo.Height));

        // Random.Next excludes its upper bound, so the effect type is 0 to 2 and the last argument
        // is -5 to 4.
        particulator = new Particulator(logo, 0, 85, (ParticleEffectType)(byte)Constants.randomizer.Next(0, 3), (FPint)Constants.randomizer.Next(-5, 5));
        // Even odds of the particles fading to black or to white.
        if (Constants.randomizer.Next(0, 2) == 0)
        {
          particulator.BlackensOut = true;
        }
        else
        {
          particulator.WhitensOut = true;
        }
        // Gravity and wind each fall between -3.0 and 2.9 in steps of 0.1.
        particulator.Gravity = (FPint)Constants.randomizer.Next(-30, 30) / (FPint)10;
        particulator.Wind = (FPint)Constants.randomizer.Next(-30, 30) / (FPint)10;

        // One time in four the horizontal acceleration is negative, -1.0 to -0.6; otherwise it is
        // 0.5 to 1.9.
        if (Constants.randomizer.Next(0, 4) == 0)
        {
          particulator.HorizontalAcceleration = (FPint)Constants.randomizer.Next(-10, -5) / (FPint)10;
        }
        else
        {
          particulator.HorizontalAcceleration = (FPint)Constants.randomizer.Next(5, 20) / (FPint)10;
        }

        // Same one-in-four rule for the vertical acceleration.
        if (Constants.randomizer.Next(0, 4) == 0)
        {
          particulator.VerticalAcceleration = (FPint)Constants.randomizer.Next(-10, -5) / (FPint)10;
        }
        else
        {
          particulator.VerticalAcceleration = (FPint)Constants.randomizer.Next(5, 20) / (FPint)10;
        }
      }

      reader = new BinaryReader(assembly.GetManifestResourceStream("JaltaTro.ressources.loadingBack.565"));
      loadingPic = new GAPIimage(reader);
      reader.Close();

      reader = new BinaryReader(assembly.GetManifestResourceStream("JaltaTro.ressources.loadbar.565"));
      loadingBar = new GAPIimage(reader);
      reader.Close();

      reader = new BinaryReader(assembly.GetManifestResourceStream("JaltaTro.ressources.loadbarProg.565"));
      loadingBarProg = new GAPIimage(reader);
      reader.Close();

      if (!Constants.IS_IN_TEST_MODE && Constants.SHOW_INTRO)
      {
        // Keeps the logo up for at least LOGO_SHOW_TIME milliseconds, including load time. With
        // 2000 and 500 ms spent loading it sleeps 1500; if loading took longer, Math.Max turns the
        // negative wait into 0.
        startTime = Environment.TickCount - startTime;
        Thread.Sleep(Math.Max(Constants.LOGO_SHOW_TIME - startTime, 0));

        // Even odds: clearing after every frame shows only the current particles, while not
        // clearing leaves earlier frames on screen.
        bool clearEachFrame = Constants.randomizer.Next(0, 2) == 1;
        // 35 frames with 20 ms sleeps take at least 700 ms.
        for (byte frame = 0; frame < 35; frame++)
        {
          particulator.update();
          GAPIwrap.drawParticulator(particulator);
          GAPIwrap.drawingDone();
          if (clearEachFrame)
          {
            GAPIwrap.clearBlack();
          }
          Thread.Sleep(20);
        }
        // Ends on a black screen before the loading picture is cross-faded in.
        GAPIwrap.clearBlack();
        GAPIwrap.drawingDone();
      }

      gFont = new GAPIFont(assembly.GetManifestResourceStream("JaltaTro.ressources.myFont9.pft"));
      blendXOR = BlendFunctions.XOR;

      GAPIwrap.crossFade(loadingPic.Image, true);

      // Progress of this call comes back through receiveStatusReport, which draws over the loading
      // picture faded in just before.
      RessourceManager.loadRessources(ressources, this);
      // Images read directly in init and the default font are added under fixed keys, so other
      // menus such as MenuLoadMap can fetch them.
      RessourceManager.storeRessource("Image:loadingScreen", loadingPic);
      RessourceManager.storeRessource("Image:loadingBar", loadingBar);
      RessourceManager.storeRessource("Image:loadingBarProg", loadingBarProg);
      RessourceManager.storeRessource("Image:logoDummy", logo);
      RessourceManager.storeRessource("Font:default", gFont);

      // Fetched only after loadRessources, since the icon is one of the listed resources.
      loadingIcon = (GAPIimage)RessourceManager.getRessource("Image:loadIcon");

      // Starts the animator and registers this form with it as an IAnimatable whose update method
      // it can call.
      Animator.startAnimator();
      Animator.animateMe(this, 2, false);

      Application.DoEvents();
    }


    /// <summary>
    /// Disposing the form also runs the full shutdown in endGame.
    /// </summary>
    private void PoRoBa_Disposed(object sender, EventArgs e)
    {
      endGame();
    }


    /// <summary>
    /// With MENU_SHOCKS on, each call has a 1 in 30 chance (Next(0, 30) returning 1) of calling
    /// shockPsych.
    /// </summary>
    public void update()
    {
      if (Constants.MENU_SHOCKS && Constants.randomizer.Next(0, 30) == 1)
      {
        GAPIwrap.shockPsych();
      }
    }


    /// <summary>
    /// In test mode, asking for a MenuRunningMain ends the session through endGame. Otherwise the
    /// new panel is added before the old one is removed, so the form holds a menu throughout the
    /// swap; drawingDone then pushes the result to the screen.
    /// </summary>
    public void setCurrentMenu(BackgroundPanel nuMenu)
    {
      if (Constants.IS_IN_TEST_MODE && nuMenu is MenuRunningMain)
      {
        endGame();
      }

      this.Controls.Add(nuMenu);
      if (currentMenu != null)
      {
        this.Controls.Remove(currentMenu);
      }
      currentMenu = nuMenu;

      GAPIwrap.drawingDone();
    }


    /// <summary>
    /// Does nothing in test mode. Otherwise it redraws only the band from y 135 to 205. The loading
    /// picture restores the background, the bar is drawn up to the progress point and darkened
    /// after it, and the marker sits at the boundary. percentageComplete is a fraction: 0.5 gives
    /// progressX 120.
    /// </summary>
    public void receiveStatusReport(float percentageComplete, string currentTask)
    {
      if (Constants.IS_IN_TEST_MODE)
      {
        return;
      }

      GAPIwrap.drawPic(loadingPic, 0, 0, false, new Rectangle(0, 135, 240, 70));

      ushort progressX = (ushort)(percentageComplete * 240);
      GAPIwrap.drawPic(loadingBar, 0, 135, true, new Rectangle(0, 135, progressX, 40));
      GAPIwrap.drawMask(GAPIcolor.Black.Color, loadingBar, 0, 135, BlendFunctions.darker, new Rectangle(progressX, 135, 240 - progressX, 40));
      GAPIwrap.drawPic(loadingBarProg, progressX, 133, true);

      string taskText = gFont.restructText(currentTask, 200, false);
      // Centres the text: a width of 100 gives x = (240 - 100) >> 1 = 70.
      ushort taskTextX = (ushort)((240 - gFont.measureString(taskText).Width) >> 1);

      // White copies one pixel left and right under the black text give it a light outline against
      // the bar.
      GAPIwrap.drawString(taskText, gFont, GAPIcolor.White.Color, BlendFunctions.solid, (ushort)(taskTextX - 1), 167, 200, 100);
      GAPIwrap.drawString(taskText, gFont, GAPIcolor.White.Color, BlendFunctions.solid, (ushort)(taskTextX + 1), 167, 200, 100);
      GAPIwrap.drawString(taskText, gFont, GAPIcolor.Black.Color, BlendFunctions.solid, taskTextX, 167, 200, 100);

      // Only the redrawn band is pushed to the screen.
      GAPIwrap.drawingDone(new Rectangle(0, 135, 240, 70));
    }


    /// <summary>
    /// Shutdown order: GAPI is closed first, then all animation is stopped and the animator ended.
    /// Each MasterGUI control then stops painting and is disposed, with a 150 ms pause after each,
    /// before the current menu is removed and the application exits.
    /// </summary>
    public void endGame()
    {
      GAPIwrap.closeGapi();

      Animator.stopMyAnimation(this, 0);
      Animator.stopAllAnimations();
      Animator.endAnimator();

      for (int i = 0; i < this.Controls.Count; i++)
      {
        if (this.Controls[i] is MasterGUI)
        {
          ((MasterGUI)this.Controls[i]).endPainting();
          ((MasterGUI)this.Controls[i]).Dispose();
          Thread.Sleep(150);
        }
      }

      if (currentMenu != null)
      {
        this.Controls.Remove(currentMenu);
      }

      Application.Exit();
    }


    public void setCampaign(Campaign nuCampaign)
    {
      currentCampaign = nuCampaign;
    }


    /// <summary>
    /// Draws the blended loading icon at (100, 140) and flushes only the 40x40 square there,
    /// leaving the rest of the screen as it was.
    /// </summary>
    public void showLoadingIcon()
    {
      GAPIwrap.drawPic(loadingIcon, 100, 140, true, BlendFunctions.blend);
      GAPIwrap.drawingDone(new Rectangle(100, 140, 40, 40));
    }


    public Campaign getCampaign()
    {
      return currentCampaign;
    }


    /// <summary>
    /// Empty override skips the default background erase; all drawing goes through GAPIwrap.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }


    /// <summary>
    /// The base method is not called, so KeyDown handlers on the form are not raised.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
    }


    /// <summary>
    /// Fixes the client area at 240x320, the size every coordinate in this class assumes.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.BackColor = Color.Black;
      this.ClientSize = new Size(240, 320);
      this.Name = "PoRoBa";
      this.ResumeLayout(false);
    }


    private void PoRoBa_MouseDown(object sender, MouseEventArgs e)
    {
    }


    private void PoRoBa_MouseUp(object sender, MouseEventArgs e)
    {
    }
  }
}
