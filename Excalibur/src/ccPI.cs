/*
 * Builds a Vegas Tools menu and opens the Excalibur dock window from it. The menu has a top
 * "Excalibur 6" entry holding an "Excalibur" item and two submenus, "Individual Tools" and "Camera
 * Switches", each filled with leaf commands whose icons sit in an Excalibur folder beside the
 * assembly. Vegas calls InitializeModule first, which builds the tree and derives the config path,
 * then GetCustomCommands, which hooks the root's handlers and hands back only the root. The root,
 * the "Excalibur" item and every leaf all open or activate the dock view named "etExcal". Leaves
 * then pass their menu name to that view's form through its Tag and bump its TabIndex.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using ScriptPortal.Vegas;

public class ccPI : ScriptPortal.Vegas.ICustomCommandModule {
    public ScriptPortal.Vegas.Vegas myVegas;
    /// <summary>
    /// Assigned only when HandlePICmdInvoked has to create the dock view; null before the first
    /// creation.
    /// </summary>
    private Excalibur.Excal etPI;
    /// <summary>
    /// Set in InitializeModule to the assembly's own path with the extension swapped, e.g. a module
    /// at "...\Plugins\Excal.dll" gives "...\Plugins\Excal.config"; it is passed to each new Excal
    /// instance.
    /// </summary>
    public string parmFile = "";
    /// <summary>
    /// Root entry returned to Vegas; Exc is a separate command created with the same name and added
    /// beneath it as a child.
    /// </summary>
    ScriptPortal.Vegas.CustomCommand myPI = new CustomCommand(CommandCategory.Tools, "Excalibur");
    ScriptPortal.Vegas.CustomCommand Exc = new CustomCommand(CommandCategory.Tools, "Excalibur");
    /// <summary>
    /// Parent for the "Individual Tools" leaves; it has no Invoked handler of its own.
    /// </summary>
    ScriptPortal.Vegas.CustomCommand SubCmd = new CustomCommand(CommandCategory.Tools, "Tools");
    ScriptPortal.Vegas.CustomCommand Cams = new CustomCommand(CommandCategory.Tools, "Cams");

    /// <summary>
    /// Must run before GetCustomCommands, because it fills in the names, icons and children of the
    /// root that method returns.
    /// </summary>
    public void InitializeModule(ScriptPortal.Vegas.Vegas vegas) {
        myVegas = vegas;

        string PIFile = Assembly.GetExecutingAssembly().Location;
        // Directory, separator, file name and ".config" are joined by hand, so the config file
        // must sit in the same folder as the assembly.
        parmFile = Path.GetDirectoryName(PIFile) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(PIFile) + ".config";

        myPI.MenuItemName = "Excalibur 6";
        // Icons are looked up in an "Excalibur" subfolder next to the assembly, the same base that
        // AddInd uses for every leaf.
        myPI.IconFile = Path.GetDirectoryName(PIFile) + Path.DirectorySeparatorChar + "Excalibur" + Path.DirectorySeparatorChar + "Excalibur.png";

        Exc.DisplayName = "Excalibur";
        Exc.MenuItemName = "Excalibur";
        // The "Excalibur" item opens the dock view through the same handler as the root, but
        // without setting a tool name.
        Exc.Invoked += new EventHandler(HandlePICmdInvoked);
        Exc.IconFile = Path.GetDirectoryName(PIFile) + Path.DirectorySeparatorChar + "Excalibur" + Path.DirectorySeparatorChar + "Excalibur.png";

        myPI.AddChild(Exc);

        SubCmd.DisplayName = "Individual Tools";
        SubCmd.MenuItemName = "Individual Tools";

        myPI.AddChild(SubCmd);

        Cams.DisplayName = "Camera Switches";
        Cams.MenuItemName = "Camera Switches";

        myPI.AddChild(Cams);

        // Each call creates one leaf under SubCmd; the icon argument is relative to the Excalibur
        // folder, e.g. "Ind\Tally.png".
        AddInd(PIFile, "MC-Multi-Cam", "Ind" + Path.DirectorySeparatorChar + "MultiCam.png", SubCmd);
        AddInd(PIFile, "MC-Tally", "Ind" + Path.DirectorySeparatorChar + "Tally.png", SubCmd);
        AddInd(PIFile, "Tml-Select Events", "Ind" + Path.DirectorySeparatorChar + "SelectEvents.png", SubCmd);
        AddInd(PIFile, "Tml-Gap/Overlap", "Ind" + Path.DirectorySeparatorChar + "GapOverlap.png", SubCmd);
        AddInd(PIFile, "Tml-Delete Markers", "Ind" + Path.DirectorySeparatorChar + "DeleteMarkers.png", SubCmd);
        AddInd(PIFile, "Tml-Four Points", "Ind" + Path.DirectorySeparatorChar + "FourPoints.png", SubCmd);
        AddInd(PIFile, "Vel-Playback Rate", "Ind" + Path.DirectorySeparatorChar + "PlaybackRate.png", SubCmd);
        AddInd(PIFile, "Vel-DeSquiggle", "Ind" + Path.DirectorySeparatorChar + "DeSquiggle.png", SubCmd);
        AddInd(PIFile, "Vel-Velocity", "Ind" + Path.DirectorySeparatorChar + "Velocity.png", SubCmd);
        AddInd(PIFile, "Evt-Fade Events", "Ind" + Path.DirectorySeparatorChar + "Fade.png", SubCmd);
        AddInd(PIFile, "Evt-Video Scrapbook", "Ind" + Path.DirectorySeparatorChar + "VideoScrapbook.png", SubCmd);
        AddInd(PIFile, "Evt-Unsplit Media", "Ind" + Path.DirectorySeparatorChar + "Unsplit.png", SubCmd);
        AddInd(PIFile, "Evt-Match Aspect", "Ind" + Path.DirectorySeparatorChar + "MatchAspect.png", SubCmd);
        AddInd(PIFile, "Evt-Randomize Events", "Ind" + Path.DirectorySeparatorChar + "Randomize.png", SubCmd);
        AddInd(PIFile, "Evt-Split At Markers", "Ind" + Path.DirectorySeparatorChar + "MarkerSplit.png", SubCmd);
        AddInd(PIFile, "Evt-Events To Markers", "Ind" + Path.DirectorySeparatorChar + "EventsToMarker.png", SubCmd);
        AddInd(PIFile, "Aud-Stereo Split", "Ind" + Path.DirectorySeparatorChar + "StereoSplit.png", SubCmd);
        AddInd(PIFile, "Rep-Restore Missing A/V", "Ind" + Path.DirectorySeparatorChar + "RestoreMissingAV.png", SubCmd);
        AddInd(PIFile, "Rep-Remove All Effects", "Ind" + Path.DirectorySeparatorChar + "RemoveAllEffects.png", SubCmd);
        AddInd(PIFile, "Rep-Reset Pan/Crop", "Ind" + Path.DirectorySeparatorChar + "RemovePanCrop.png", SubCmd);
        // Thirty-six camera leaves, cameras 1 to 9 with variants a to d, go under Cams; their
        // icons come from the "Cams" subfolder.
        AddInd(PIFile, "Cam1a", "Cams" + Path.DirectorySeparatorChar + "Cam1a.png", Cams);
        AddInd(PIFile, "Cam1b", "Cams" + Path.DirectorySeparatorChar + "Cam1b.png", Cams);
        AddInd(PIFile, "Cam1c", "Cams" + Path.DirectorySeparatorChar + "Cam1c.png", Cams);
        AddInd(PIFile, "Cam1d", "Cams" + Path.DirectorySeparatorChar + "Cam1d.png", Cams);
        AddInd(PIFile, "Cam2a", "Cams" + Path.DirectorySeparatorChar + "Cam2a.png", Cams);
        AddInd(PIFile, "Cam2b", "Cams" + Path.DirectorySeparatorChar + "Cam2b.png", Cams);
        AddInd(PIFile, "Cam2c", "Cams" + Path.DirectorySeparatorChar + "Cam2c.png", Cams);
        AddInd(PIFile, "Cam2d", "Cams" + Path.DirectorySeparatorChar + "Cam2d.png", Cams);
        AddInd(PIFile, "Cam3a", "Cams" + Path.DirectorySeparatorChar + "Cam3a.png", Cams);
        AddInd(PIFile, "Cam3b", "Cams" + Path.DirectorySeparatorChar + "Cam3b.png", Cams);
        AddInd(PIFile, "Cam3c", "Cams" + Path.DirectorySeparatorChar + "Cam3c.png", Cams);
        AddInd(PIFile, "Cam3d", "Cams" + Path.DirectorySeparatorChar + "Cam3d.png", Cams);
        AddInd(PIFile, "Cam4a", "Cams" + Path.DirectorySeparatorChar + "Cam4a.png", Cams);
        AddInd(PIFile, "Cam4b", "Cams" + Path.DirectorySeparatorChar + "Cam4b.png", Cams);
        AddInd(PIFile, "Cam4c", "Cams" + Path.DirectorySeparatorChar + "Cam4c.png", Cams);
        AddInd(PIFile, "Cam4d", "Cams" + Path.DirectorySeparatorChar + "Cam4d.png", Cams);
        AddInd(PIFile, "Cam5a", "Cams" + Path.DirectorySeparatorChar + "Cam5a.png", Cams);
        AddInd(PIFile, "Cam5b", "Cams" + Path.DirectorySeparatorChar + "Cam5b.png", Cams);
        AddInd(PIFile, "Cam5c", "Cams" + Path.DirectorySeparatorChar + "Cam5c.png", Cams);
        AddInd(PIFile, "Cam5d", "Cams" + Path.DirectorySeparatorChar + "Cam5d.png", Cams);
        AddInd(PIFile, "Cam6a", "Cams" + Path.DirectorySeparatorChar + "Cam6a.png", Cams);
        AddInd(PIFile, "Cam6b", "Cams" + Path.DirectorySeparatorChar + "Cam6b.png", Cams);
        AddInd(PIFile, "Cam6c", "Cams" + Path.DirectorySeparatorChar + "Cam6c.png", Cams);
        AddInd(PIFile, "Cam6d", "Cams" + Path.DirectorySeparatorChar + "Cam6d.png", Cams);
        AddInd(PIFile, "Cam7a", "Cams" + Path.DirectorySeparatorChar + "Cam7a.png", Cams);
        AddInd(PIFile, "Cam7b", "Cams" + Path.DirectorySeparatorChar + "Cam7b.png", Cams);
        AddInd(PIFile, "Cam7c", "Cams" + Path.DirectorySeparatorChar + "Cam7c.png", Cams);
        AddInd(PIFile, "Cam7d", "Cams" + Path.DirectorySeparatorChar + "Cam7d.png", Cams);
        AddInd(PIFile, "Cam8a", "Cams" + Path.DirectorySeparatorChar + "Cam8a.png", Cams);
        AddInd(PIFile, "Cam8b", "Cams" + Path.DirectorySeparatorChar + "Cam8b.png", Cams);
        AddInd(PIFile, "Cam8c", "Cams" + Path.DirectorySeparatorChar + "Cam8c.png", Cams);
        AddInd(PIFile, "Cam8d", "Cams" + Path.DirectorySeparatorChar + "Cam8d.png", Cams);
        AddInd(PIFile, "Cam9a", "Cams" + Path.DirectorySeparatorChar + "Cam9a.png", Cams);
        AddInd(PIFile, "Cam9b", "Cams" + Path.DirectorySeparatorChar + "Cam9b.png", Cams);
        AddInd(PIFile, "Cam9c", "Cams" + Path.DirectorySeparatorChar + "Cam9c.png", Cams);
        AddInd(PIFile, "Cam9d", "Cams" + Path.DirectorySeparatorChar + "Cam9d.png", Cams);
    }
    /// <summary>
    /// Uses menuName as the command name, the display name and the menu text, so the form later
    /// receives exactly this string.
    /// </summary>
    private void AddInd(string scriptFile, string menuName, string iconFile, CustomCommand subFolder) {
        CustomCommand ind = new CustomCommand(CommandCategory.Tools, menuName);
        ind.DisplayName = menuName;
        ind.MenuItemName = menuName;
        // For scriptFile "...\Plugins\Excal.dll" and iconFile "Cams\Cam2b.png" this gives
        // "...\Plugins\Excalibur\Cams\Cam2b.png".
        ind.IconFile = Path.GetDirectoryName(scriptFile) + Path.DirectorySeparatorChar + "Excalibur" + Path.DirectorySeparatorChar + iconFile;
        ind.Invoked += new EventHandler(HandleMenuInvoked);

        subFolder.AddChild(ind);
    }
    /// <summary>
    /// Only the root is returned; the children reach Vegas through the AddChild calls made in
    /// InitializeModule.
    /// </summary>
    public System.Collections.ICollection GetCustomCommands()
    {
        // The popup handler refreshes Exc's check mark each time the root menu opens.
        myPI.MenuPopup += new EventHandler(HandlePICmdMenuPopup);
        myPI.Invoked += new EventHandler(HandlePICmdInvoked);

        return (new CustomCommand[] { myPI });
    }
    /// <summary>
    /// Handles every leaf created by AddInd.
    /// </summary>
    public void HandleMenuInvoked(object sender, EventArgs args)
    {
        CustomCommand theCmd = sender as CustomCommand;

        // Runs first so the dock view is created or activated before its form is touched.
        HandlePICmdInvoked(sender, args);
        // Hands the chosen leaf's text, e.g. "Tml-Four Points", to the form.
        etPI.myform.Tag = theCmd.MenuItemName;
        // TabIndex changes on every call, so picking the same leaf twice still leaves a changed
        // value behind, even though Tag is written with the same text again.
        etPI.myform.TabIndex++;
    }
    private void HandlePICmdMenuPopup(object sender, EventArgs args)
    {
        // FindDockView reports whether an "etExcal" view exists, so the check mark tracks whether
        // the window is open.
        Exc.Checked = myVegas.FindDockView("etExcal");
    }
    private void HandlePICmdInvoked(object sender, EventArgs args)
    {
        // A false result means no view with that name could be activated, so a new one is built;
        // otherwise the existing window is simply brought forward.
        if (!myVegas.ActivateDockView("etExcal"))
        {
            // Create an instance 
            etPI = new Excalibur.Excal(parmFile);

            // set options 
            etPI.AutoLoadCommand = Exc;
            etPI.PersistDockWindowState = true;
            Exc.Checked = true;
            myVegas.LoadDockView(etPI);
        }
    }
}
