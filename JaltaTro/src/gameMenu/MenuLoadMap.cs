/*
 * Loading screen panel that reads the active map from an open campaign reader and shows progress
 * while doing so. startLoading stops animation and registers the panel as Loader.keepInformed, so
 * map loading calls back into receiveStatusReport. It then closes the reader, restarts animation
 * and builds the five selection menus, linking each to the other four. Progress drawing is
 * suppressed until startLoading sets the status. The first report repaints the whole screen; later
 * ones update only the changed band.
 */
using System.Drawing;

using System.Windows.Forms;

using System.IO;

using JaltaTro.gapiControls;

namespace JaltaTro.gameMenu
{
  public class MenuLoadMap : BackgroundPanel, IProgressReceiver
  {
    /// <summary>
    /// Campaign reader handed in open; startLoading closes it after the map is read.
    /// </summary>
    private BinaryReader reader;

    private enum LoadingStatus : byte { nothing, loadingSkin, loadingMap }
    private LoadingStatus status;

    private GAPIFont gFont;
    private BlendFunction statusTextBF, progressTextBF;

    private GAPIimage loadingBar, loadingBarProg;
    
    /// <summary>
    /// Set by startLoading so the first report flushes the full screen rather than just the band.
    /// </summary>
    private bool firstPaint;

    public MenuLoadMap(PoRoBa parent, BinaryReader reader)
    {
      this.image = (GAPIimage)RessourceManager.getRessource("Image:loadingScreen");
      this.poroba = parent;
      this.reader = reader;
      this.Bounds = new Rectangle(0, 0, 240, 320);

      this.gFont = (GAPIFont)RessourceManager.getRessource("Font:default");
      this.statusTextBF = BlendFunctions.darker;
      this.progressTextBF = BlendFunctions.solid;

      this.status = LoadingStatus.nothing;

      this.loadingBar = (GAPIimage)RessourceManager.getRessource("Image:loadingBar");
      this.loadingBarProg = (GAPIimage)RessourceManager.getRessource("Image:loadingBarProg");
    }


    public void receiveStatusReport(float percentageComplete, string currentTask)
    {
      // Reports arriving before startLoading sets a status are ignored.
      if (status == LoadingStatus.nothing)
      {
        return;
      }

      // The whole background is redrawn on every report, wiping the previous highlight and texts.
      GAPIwrap.drawPic(this.image, 0, 0);
      
      string lpText = "";
      ushort lpTextY = 0;
      // Each stage highlights its own 30-pixel row and centres its label vertically in it. For a
      // 12-pixel-high label in the map row, y = 50 + ((30 - 12) >> 1) = 59.
      if (status == LoadingStatus.loadingSkin)
      {
        lpText = "Loading skin";
        GAPIwrap.fillRectangleTransAdd(0, 0, 20, 240, 30);
        lpTextY = (ushort)(20 + ((30 - gFont.measureString(lpText).Height) >> 1));
      }
      else if (status == LoadingStatus.loadingMap)
      {
        lpText = "Loading Map";
        GAPIwrap.fillRectangleTransAdd(0, 0, 50, 240, 30);
        lpTextY = (ushort)(50 + ((30 - gFont.measureString(lpText).Height) >> 1));
      }

      GAPIwrap.drawString(lpText, gFont, 0xFFFF, statusTextBF, 20, lpTextY, 220, 30);
      
      // Same bar as the main form's loading screen but 30 pixels high: 0.25 fills 60 pixels.
      ushort lpTextProgX = (ushort)(percentageComplete * 240);
      GAPIwrap.drawPic(loadingBar, 0, 135, true, new Rectangle(0, 135, lpTextProgX, 30));
      GAPIwrap.drawMask(GAPIcolor.Black.Color, loadingBar, 0, 135, BlendFunctions.darker, new Rectangle(lpTextProgX, 135, 240 - lpTextProgX, 30));
      GAPIwrap.drawPic(loadingBarProg, lpTextProgX, 133, true);

      string lpString = gFont.restructText(currentTask, 200, false);
      ushort lpStringX = (ushort)((240 - gFont.measureString(lpString).Width) >> 1);      
      
      GAPIwrap.drawString(lpString, gFont, GAPIcolor.White.Color, BlendFunctions.solid, (ushort)(lpStringX - 1), 167, 200, 100);
      GAPIwrap.drawString(lpString, gFont, GAPIcolor.White.Color, BlendFunctions.solid, (ushort)(lpStringX + 1), 167, 200, 100);
      GAPIwrap.drawString(lpString, gFont, GAPIcolor.Black.Color, BlendFunctions.solid, lpStringX, 167, 200, 100);

      if (firstPaint)
      {
        GAPIwrap.drawingDone();
      }
      else
      {
        // Later reports flush only y 20 to 205, which covers both status rows, the bar and the
        // task text.
        GAPIwrap.drawingDone(new System.Drawing.Rectangle(0, 20, 240, 185));
      }
      firstPaint = false;
    }

    public void startLoading()
    {
      Animator.stopAllAnimations();

      firstPaint = true;
      status = LoadingStatus.loadingMap;
      // Loader reports to this panel only during loadMap; it is cleared right after, so later
      // Loader work no longer reports here.
      Loader.keepInformed = this;
      poroba.getCampaign().ActiveMap = Loader.loadMap(reader);
      Loader.keepInformed = null;
      reader.Close();

      Animator.startAnimator();
      Animator.animateMe(poroba, 2, true);

      MenuCharakterSelect cs = new MenuCharakterSelect(poroba);
      MenuActionSelect    ac = new MenuActionSelect(poroba);
      MenuItemSelect      it = new MenuItemSelect(poroba);
      MenuAbilitySelect   ab = new MenuAbilitySelect(poroba);
      MenuTalentSelect    ta = new MenuTalentSelect(poroba);

      // Each tab menu gets references to the other four so it can switch between them directly.
      cs.ActionSelectMenu  = ac;
      cs.ItemSelectMenu    = it;
      cs.AbilitySelectMenu = ab;
      cs.TalentSelectMenu  = ta;

      ac.CharakterSelectMenu = cs;
      ac.ItemSelectMenu      = it;
      ac.AbilitySelectMenu   = ab;
      ac.TalentSelectMenu    = ta;

      it.CharakterSelectMenu = cs;
      it.ActionSelectMenu    = ac;
      it.AbilitySelectMenu   = ab;
      it.TalentSelectMenu    = ta;

      ab.CharakterSelectMenu = cs;
      ab.ActionSelectMenu    = ac;
      ab.ItemSelectMenu      = it;
      ab.TalentSelectMenu    = ta;

      ta.CharakterSelectMenu = cs;
      ta.ActionSelectMenu    = ac;
      ta.ItemSelectMenu      = it;
      ta.AbilitySelectMenu   = ab;

      // The map's briefing comes next, leading into character selection.
      poroba.setCurrentMenu(new MenuBriefing(poroba, poroba.getCampaign().ActiveMap.getBriefing(), 
                                             null, cs, false));
    }
  }
}
