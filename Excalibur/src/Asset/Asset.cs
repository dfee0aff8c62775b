/*
 * Renders and snapshots a Vegas project to files and imports clips into it, all through the Vegas
 * object held by the Asset class. ACWizard renders the whole project's video and audio, then each
 * region, then stills at command markers. StoryBoardWizard saves stills at the cursor, at markers
 * or regions, or at a fixed interval, or renders short AVI clips from those points. RIImport adds
 * files to tracks and can shift the motion keyframes of selected video events. Names that come
 * from labels or timecodes pass through CkFilename, and the preview and video settings a method
 * changes are saved first and put back at its end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.Asset
{
    public class Asset
    {
        /// <summary>
        /// Host application handle, set once by the constructor; every method here reads and
        /// changes the project through it.
        /// </summary>
        Vegas Vegas;

        // Asset Menu: Build Render Wizard

        public Asset(Vegas vegas)
        {
            Vegas = vegas;
        }
        /// <summary>
        /// FVR, FAR and RR turn on each render pass when greater than zero, and ACSnapshot turns on
        /// stills. The passes run in this fixed order: full video, full audio, regions, snapshots.
        /// ACRendDir is joined to file names with no separator, so it must already end in one for
        /// the files to land inside that folder.
        /// </summary>
        public void ACWizard(Renderer FullVRenderer, RenderTemplate FullVTemplate, int FVR, Renderer FullARenderer, RenderTemplate FullATemplate, int FAR, Renderer RegionRenderer, RenderTemplate RegionTemplate, int RR, string ACRendDir, bool ACRegLabel, bool ACSnapshot, bool SeqNum, string FullName, bool IncMarkers, bool SetStretch)
        {
            Common common = new Common(Vegas);

            // Reused for every output path; each pass overwrites it before use.
            string FullPath = "";
            string FolderPath = ACRendDir;

            //  Render Full Project Video
            if (FVR > 0)
            {
                // Substring(1) drops the first character of the renderer's extension string before
                // it is joined on. Video and audio both use FullName, so the two outputs differ
                // only by their renderer extensions.
                FullPath = FolderPath + FullName + FullVRenderer.FileExtension.Substring(1);
                // Renders from zero for the whole project length. IncMarkers and SetStretch are
                // passed straight to the shared render helper.
                common.DoRender(FullPath, FullVRenderer, FullVTemplate, new Timecode("00:00:00:00"), Vegas.Project.Length, IncMarkers, SetStretch);
            }

            //  Render Full Project Audio
            if (FAR > 0)
            {
                FullPath = FolderPath + FullName + FullARenderer.FileExtension.Substring(1);
                common.DoRender(FullPath, FullARenderer, FullATemplate, new Timecode("00:00:00:00"), Vegas.Project.Length, IncMarkers, SetStretch);
            }

            //  Render Regions
            if (RR > 0)
            {
                // Counts every region from 1 and goes up after each render, so numbering follows
                // region order even when labels are used.
                int seq = 1;

                foreach (ScriptPortal.Vegas.Region reg in Vegas.Project.Regions)
                {
                    Timecode regStart = reg.Position;
                    Timecode regLength = reg.Length;

                    // With labels on, a region's label is cleaned by CkFilename before use. If
                    // SeqNum is off, two regions with the same label get the same path.
                    if (ACRegLabel)
                    {
                        if (SeqNum == true)
                        {
                            FullPath = FolderPath + CkFilename(reg.Label) + common.LeadingZero(seq) + RegionRenderer.FileExtension.Substring(1);
                        }
                        else
                        {
                            FullPath = FolderPath + CkFilename(reg.Label) + RegionRenderer.FileExtension.Substring(1);
                        }
                    }
                    else
                    {
                        // Without labels the name is "Region", then LeadingZero(seq), then the
                        // project's file name with its own extension, then the render extension.
                        // For the third region that is "Region" + LeadingZero(3) + project file
                        // name + extension.
                        FullPath = FolderPath + "Region" + common.LeadingZero(seq) + Path.GetFileName(Vegas.Project.FilePath) + RegionRenderer.FileExtension.Substring(1);
                    }

                    // Each region renders only its own span, from its position for its length.
                    common.DoRender(FullPath, RegionRenderer, RegionTemplate, regStart, regLength, IncMarkers, SetStretch);
                    seq++;
                }

            }

            //  Create Snapshot of Commands Markers
            if (ACSnapshot)
            {
                // Preview and video settings are saved here and written back after the loop, so
                // the forced still settings do not stay in the project.
                VideoRenderQuality savedRenderQuality = Vegas.Project.Preview.RenderQuality;
                bool savedFullSize = Vegas.Project.Preview.FullSize;
                VideoFieldOrder savedFieldOrder = Vegas.Project.Video.FieldOrder;
                VideoDeinterlaceMethod savedDeinterlaceMethod = Vegas.Project.Video.DeinterlaceMethod;

                // Stills use best quality, full size, progressive scan and interpolated fields,
                // whatever the project was set to.
                Vegas.Project.Preview.RenderQuality = VideoRenderQuality.Best;
                Vegas.Project.Preview.FullSize = true;
                Vegas.Project.Video.FieldOrder = VideoFieldOrder.ProgressiveScan;
                Vegas.Project.Video.DeinterlaceMethod = VideoDeinterlaceMethod.InterpolateFields;
                // Applies the changed settings in the UI before the first snapshot is taken.
                Vegas.UpdateUI();

                int seq = 1;

                foreach (CommandMarker mark in Vegas.Project.CommandMarkers)
                {
                    Timecode markTime = mark.Position;

                    // ACRegLabel chooses label-based names for command-marker stills as well as
                    // for regions.
                    if (ACRegLabel)
                    {
                        if (SeqNum == true)
                        {
                            FullPath = FolderPath + CkFilename(mark.Label) + common.LeadingZero(seq) + ".jpg";
                        }
                        else
                        {
                            FullPath = FolderPath + CkFilename(mark.Label) + ".jpg";
                        }
                    }
                    else
                    {
                        // Built the same way as unlabeled region names, with the "SnapShot" prefix
                        // and ".jpg".
                        FullPath = FolderPath + "SnapShot" + common.LeadingZero(seq) + Path.GetFileName(Vegas.Project.FilePath) + ".jpg";
                    }

                    // The UI is refreshed only after a snapshot that reports Complete. Any other
                    // status is ignored, and the count still moves on.
                    if (Vegas.SaveSnapshot(FullPath, ImageFileFormat.JPEG, markTime) == RenderStatus.Complete)
                    {
                        Vegas.UpdateUI();
                    }

                    seq++;
                }

                Vegas.Project.Preview.RenderQuality = savedRenderQuality;
                Vegas.Project.Preview.FullSize = savedFullSize;
                Vegas.Project.Video.FieldOrder = savedFieldOrder;
                Vegas.Project.Video.DeinterlaceMethod = savedDeinterlaceMethod;
            }

        }

        //  Build StoryBoard
        public void StoryBoardWizard(Renderer AVIRenderer, RenderTemplate NTSCTemplate, RenderTemplate PALTemplate, int SBType, bool SBMarker, bool SBRegion, string SBFreq, string SBBaseFile, string SBLen, string SBDir, int SSType, bool MName, bool AddTimecode, bool SeqNum, bool MSMP, bool doHalf, bool doQuarter, int interlaceMethod)
        {
            Common common = new Common(Vegas);

            string CurFile = "";
            int CntMarker = 0;
            RenderTemplate AVITemplate = null;
            // SBLen is parsed once here. It is the length of every AVI clip, and each clip starts
            // at its own point.
            Timecode StoryLength = new Timecode(SBLen);
            // These captures hold the state that the still modes restore at the end, including the
            // cursor position.
            VideoRenderQuality Quality = Vegas.Project.Preview.RenderQuality;
            bool FullSize = Vegas.Project.Preview.FullSize;
            VideoPreviewSize PreviewSize = Vegas.Project.Preview.PreviewSize;
            VideoFieldOrder FieldOrder = Vegas.Project.Video.FieldOrder;
            VideoDeinterlaceMethod DeinterlaceMethod = Vegas.Project.Video.DeinterlaceMethod;
            Timecode TCPos = Vegas.Transport.CursorPosition;
            MediaBin RootMediaBin = Vegas.Project.MediaPool.RootMediaBin;

            //  Prepare Photo Settings
            if (SBType < 2)
            {
                Vegas.Project.Preview.RenderQuality = VideoRenderQuality.Best;
                Vegas.Project.Preview.FullSize = true;
                // interlaceMethod 0, or any value other than 1 or 2, leaves field order and
                // deinterlacing unchanged.
                switch (interlaceMethod)
                {
                    case 0:
                        break;
                    case 1:
                        Vegas.Project.Video.FieldOrder = VideoFieldOrder.ProgressiveScan;
                        Vegas.Project.Video.DeinterlaceMethod = VideoDeinterlaceMethod.BlendFields;
                        break;
                    case 2:
                        Vegas.Project.Video.FieldOrder = VideoFieldOrder.ProgressiveScan;
                        Vegas.Project.Video.DeinterlaceMethod = VideoDeinterlaceMethod.InterpolateFields;
                        break;
                }

                if (doHalf)
                {
                    Vegas.Project.Preview.PreviewSize = VideoPreviewSize.Half;
                }

                // Checked after doHalf, so if both flags are set the preview ends at quarter size.
                if (doQuarter)
                {
                    Vegas.Project.Preview.PreviewSize = VideoPreviewSize.Quarter;
                }

                Vegas.UpdateUI();
            }

            string FolderPath = SBDir;

            //  StoryBoard Type - Current Frame
            if (SBType == 0)
            {
                // Current-frame mode takes one still at the cursor, named from the base name and,
                // if asked, the cursor timecode.
                CurFile = SBBaseFile;
                if (AddTimecode)
                {
                    CurFile = CurFile + "-" + Vegas.Transport.CursorPosition.ToString();
                }
                // CkFilename runs before the folder is prepended, so separators in SBDir are kept
                // while ":" from the timecode becomes "-".
                CurFile = FolderPath + CkFilename(CurFile);
                if (SSType == 0)
                {
                    CurFile += ".jpg";
                    if (Vegas.SaveSnapshot(CurFile, ImageFileFormat.JPEG, Vegas.Transport.CursorPosition) == RenderStatus.Complete)
                    {
                        Vegas.UpdateUI();
                        // A still is added to the media pool only when SaveSnapshot reports
                        // Complete.
                        if (MSMP)
                        {
                            Media StoryMedia = new Media(CurFile);
                            RootMediaBin.Add(StoryMedia);
                        }
                    }
                }
                else
                {
                    CurFile += ".png";
                    if (Vegas.SaveSnapshot(CurFile, ImageFileFormat.PNG, Vegas.Transport.CursorPosition) == RenderStatus.Complete)
                    {
                        Vegas.UpdateUI();
                        if (MSMP)
                        {
                            Media StoryMedia = new Media(CurFile);
                            RootMediaBin.Add(StoryMedia);
                        }
                    }
                }
            }

            //  StoryBoard Type - Photo - % 
            if (SBType == 1)
            {
                // CntMarker starts at 0 and is shared by the marker and region loops. After three
                // markers, the first region is numbered LeadingZero(3).
                CntMarker = 0;
                if (SBMarker == true)
                {
                    foreach (Marker mark in Vegas.Project.Markers)
                    {
                        Timecode markTime = mark.Position;
                        // A marker's label is used only when MName is set and the label is not
                        // empty. Otherwise the base name is used.
                        if ((MName == true) && (mark.Label.Length > 0))
                        {
                            CurFile = mark.Label;
                        }
                        else
                        {
                            CurFile = SBBaseFile;
                        }
                        // With AddTimecode on, the timecode takes the place of the sequence
                        // number.
                        if (AddTimecode)
                        {
                            CurFile = CurFile + "-" + markTime.ToString();
                        }
                        else
                        {
                            // Without a timecode, a number is added whenever the base name was
                            // used or SeqNum is set. This keeps names from repeating. Both
                            // operands are plain booleans, so the non-short-circuit "|" gives the
                            // same result as "||".
                            if (((MName == false) || (mark.Label.Length == 0)) | (SeqNum == true))
                            {
                                CurFile += common.LeadingZero(CntMarker);
                            }
                        }
                        CurFile = FolderPath + CkFilename(CurFile);
                        if (SSType == 0)
                        {
                            CurFile += ".jpg";
                            if (Vegas.SaveSnapshot(CurFile, ImageFileFormat.JPEG, markTime) == RenderStatus.Complete)
                            {
                                Vegas.UpdateUI();
                                if (MSMP)
                                {
                                    Media StoryMedia = new Media(CurFile);
                                    RootMediaBin.Add(StoryMedia);
                                }
                            }
                        }
                        else
                        {
                            CurFile += ".png";
                            if (Vegas.SaveSnapshot(CurFile, ImageFileFormat.PNG, markTime) == RenderStatus.Complete)
                            {
                                Vegas.UpdateUI();
                                if (MSMP)
                                {
                                    Media StoryMedia = new Media(CurFile);
                                    RootMediaBin.Add(StoryMedia);
                                }
                            }
                        }
                        // Goes up for every marker, whether or not its snapshot succeeded.
                        CntMarker++;
                    }
                }

                // Regions are handled the same way as markers and use the region start as the
                // frame time.
                if (SBRegion == true)
                {
                    foreach (ScriptPortal.Vegas.Region reg in Vegas.Project.Regions)
                    {
                        Timecode regTime = reg.Position;
                        if ((MName == true) && (reg.Label.Length > 0))
                        {
                            CurFile = reg.Label;
                        }
                        else
                        {
                            CurFile = SBBaseFile;
                        }
                        if (AddTimecode)
                        {
                            CurFile = CurFile + "-" + regTime.ToString();
                        }
                        else
                        {
                            if (((MName == false) || (reg.Label.Length == 0)) | (SeqNum == true))
                            {
                                CurFile += common.LeadingZero(CntMarker);
                            }
                        }
                        CurFile = FolderPath + CkFilename(CurFile);
                        if (SSType == 0)
                        {
                            CurFile += ".jpg";
                            if (Vegas.SaveSnapshot(CurFile, ImageFileFormat.JPEG, regTime) == RenderStatus.Complete)
                            {
                                Vegas.UpdateUI();
                                if (MSMP)
                                {
                                    Media StoryMedia = new Media(CurFile);
                                    RootMediaBin.Add(StoryMedia);
                                }
                            }
                        }
                        else
                        {
                            CurFile += ".png";
                            if (Vegas.SaveSnapshot(CurFile, ImageFileFormat.PNG, regTime) == RenderStatus.Complete)
                            {
                                Vegas.UpdateUI();
                                if (MSMP)
                                {
                                    Media StoryMedia = new Media(CurFile);
                                    RootMediaBin.Add(StoryMedia);
                                }
                            }
                        }
                        CntMarker++;
                    }
                }

                // Interval mode runs only when neither markers nor regions are chosen.
                if (!(SBMarker | SBRegion))
                {
                    // Steps from zero by SBFreq and stops once the time reaches the project
                    // length, so a frame at exactly the end is never taken. For example, a
                    // 10-second project with a 3-second step gives frames at 0, 3, 6 and 9
                    // seconds.
                    for (Timecode Loop = new Timecode("00:00:00:00"); Loop < Vegas.Project.Length; Loop += new Timecode(SBFreq))
                    {
                        if (AddTimecode)
                        {
                            CurFile = SBBaseFile + "-" + Loop.ToString();
                        }
                        else
                        {
                            // Interval stills without a timecode are named by count alone, from
                            // LeadingZero(0) upward.
                            CurFile = SBBaseFile + common.LeadingZero(CntMarker);
                        }
                        CurFile = FolderPath + CkFilename(CurFile);
                        if (SSType == 0)
                        {
                            CurFile += ".jpg";
                            if (Vegas.SaveSnapshot(CurFile, ImageFileFormat.JPEG, Loop) == RenderStatus.Complete)
                            {
                                Vegas.UpdateUI();
                                if (MSMP)
                                {
                                    Media StoryMedia = new Media(CurFile);
                                    RootMediaBin.Add(StoryMedia);
                                }
                            }
                        }
                        else
                        {
                            CurFile += ".png";
                            if (Vegas.SaveSnapshot(CurFile, ImageFileFormat.PNG, Loop) == RenderStatus.Complete)
                            {
                                Vegas.UpdateUI();
                                if (MSMP)
                                {
                                    Media StoryMedia = new Media(CurFile);
                                    RootMediaBin.Add(StoryMedia);
                                }
                            }
                        }
                        CntMarker++;
                    }
                }
            }

            //  StoryBoard Type - Video NTSC / PAL
            if ((SBType == 2) | (SBType == 3))
            {
                // Chooses the NTSC template, replaced by the PAL template when SBType is 3. The
                // same AVIRenderer is used for both.
                AVITemplate = NTSCTemplate;
                if (SBType == 3)
                {
                    AVITemplate = PALTemplate;
                }

                // Same marker, region and interval naming as the still mode, with its own count
                // starting again at 0.
                CntMarker = 0;

                if (SBMarker == true)
                {
                    foreach (Marker mark in Vegas.Project.Markers)
                    {
                        Timecode markTime = mark.Position;
                        if ((MName == true) && (mark.Label.Length > 0))
                        {
                            CurFile = mark.Label;
                        }
                        else
                        {
                            CurFile = SBBaseFile;
                        }
                        if (AddTimecode)
                        {
                            CurFile = CurFile + "-" + markTime.ToString();
                        }
                        else
                        {
                            if (((MName == false) || (mark.Label.Length == 0)) | (SeqNum == true))
                            {
                                CurFile += common.LeadingZero(CntMarker);
                            }
                        }
                        // ".avi" is added here as a fixed extension, not taken from the renderer.
                        CurFile = FolderPath + CkFilename(CurFile) + ".avi";
                        // Each clip is rendered from the marker for StoryLength, with markers
                        // included and stretch off.
                        common.DoRender(CurFile, AVIRenderer, AVITemplate, markTime, StoryLength, true, false);
                        // Unlike the still modes, the clip is added to the media bin with no check
                        // on how the render ended.
                        if (MSMP)
                        {
                            Media StoryMedia = new Media(CurFile);
                            RootMediaBin.Add(StoryMedia);
                        }
                        CntMarker++;
                    }
                }

                if (SBRegion == true)
                {
                    foreach (ScriptPortal.Vegas.Region reg in Vegas.Project.Regions)
                    {
                        Timecode regStart = reg.Position;
                        if ((MName == true) && (reg.Label.Length > 0))
                        {
                            CurFile = reg.Label;
                        }
                        else
                        {
                            CurFile = SBBaseFile;
                        }
                        if (AddTimecode)
                        {
                            CurFile = CurFile + "-" + regStart.ToString();
                        }
                        else
                        {
                            if (((MName == false) || (reg.Label.Length == 0)) | (SeqNum == true))
                            {
                                CurFile += common.LeadingZero(CntMarker);
                            }
                        }
                        CurFile = FolderPath + CkFilename(CurFile) + ".avi";
                        common.DoRender(CurFile, AVIRenderer, AVITemplate, regStart, StoryLength, true, false);
                        if (MSMP)
                        {
                            Media StoryMedia = new Media(CurFile);
                            RootMediaBin.Add(StoryMedia);
                        }
                        CntMarker++;
                    }
                }

                if (!(SBMarker | SBRegion))
                {
                    // Same interval walk as the still mode, with each step starting a clip of
                    // StoryLength.
                    for (Timecode Loop = new Timecode("00:00:00:00"); Loop < Vegas.Project.Length; Loop += new Timecode(SBFreq))
                    {
                        if (AddTimecode)
                        {
                            CurFile = SBBaseFile + "-" + Loop.ToString();
                        }
                        else
                        {
                            CurFile = SBBaseFile + common.LeadingZero(CntMarker);
                        }

                        CurFile = FolderPath + CkFilename(CurFile) + ".avi";
                        common.DoRender(CurFile, AVIRenderer, AVITemplate, Loop, StoryLength, true, false);
                        if (MSMP)
                        {
                            Media StoryMedia = new Media(CurFile);
                            RootMediaBin.Add(StoryMedia);
                        }
                        CntMarker++;
                    }
                }
            }

            //  Restore Vegas state from beginning of Story Board
            if (SBType < 2)
            {
                Vegas.Project.Preview.RenderQuality = Quality;
                Vegas.Project.Preview.FullSize = FullSize;
                Vegas.Project.Preview.PreviewSize = PreviewSize;
                Vegas.Project.Video.FieldOrder = FieldOrder;
                Vegas.Project.Video.DeinterlaceMethod = DeinterlaceMethod;
                // Puts the cursor back at the position captured at the start.
                Vegas.Transport.CursorPosition = TCPos;
            }
        }

        //  Import Clips,Images, and Reduce output size
        public void RIImport(bool chk1Aud, bool chk4Aud, bool chkAdjHeight, string[] filearray)
        {
            Common common = new Common(Vegas);

            // Clears any earlier selection, so later steps that act on selected events do not pick
            // up events chosen before the import.
            common.DeselectAllEvents();
            Timecode PrevTime = Vegas.Transport.CursorPosition;
            Timecode duration = new Timecode(0.0);
            string Aud;

            foreach (string FilePath in filearray)
            {
                // AddFile returns the added media's duration, and null is treated as zero.
                duration = common.AddFile("V", FilePath);
                if (duration == null)
                {
                    duration = new Timecode(0.0);
                }
                if (chk1Aud)
                {
                    // The empty suffix asks RenameFile for the single companion audio name, which
                    // goes on track A1.
                    Aud = common.RenameFile(FilePath, "");
                    common.AddFile("A1", Aud);
                }
                if (chk4Aud)
                {
                    // The A1 to A4 suffixes give four companion names, each placed on the track of
                    // the same name.
                    Aud = common.RenameFile(FilePath, "A1");
                    common.AddFile("A1", Aud);
                    Aud = common.RenameFile(FilePath, "A2");
                    common.AddFile("A2", Aud);
                    Aud = common.RenameFile(FilePath, "A3");
                    common.AddFile("A3", Aud);
                    Aud = common.RenameFile(FilePath, "A4");
                    common.AddFile("A4", Aud);
                }
                PrevTime = PrevTime + duration;
            }

            if (chkAdjHeight)
            {
                Excalibur.EventTools.EventTools event_tool = new Excalibur.EventTools.EventTools(Vegas);

                // Aspect matching runs first, and the keyframe shift below is applied to its
                // result.
                event_tool.MatchAspect();

                foreach (Track VTrack in Vegas.Project.Tracks)
                {
                    if (VTrack.IsVideo())
                    {
                        // Only events still selected at this point are moved.
                        foreach (TrackEvent TE in VTrack.Events)
                        {
                            if (TE.Selected)
                            {
                                // The cast relies on video tracks holding video events.
                                VideoMotionKeyframes keyframes = (TE as VideoEvent).VideoMotion.Keyframes;
                                // Walks the keyframes from the last to the first and moves each
                                // one by (0, -1): one unit on y with x unchanged.
                                for (int i = keyframes.Count - 1; i >= 0; i--)
                                {
                                    VideoMotionKeyframe kf = keyframes[i];
                                    float x = 0.0f;
                                    float y = -1.0f;
                                    VideoMotionVertex v = new VideoMotionVertex(x, y);
                                    kf.MoveBy(v);
                                }
                            }
                        }
                    }
                }
            }

            // One UI refresh after all imports and adjustments.
            Vegas.UpdateUI();
        }

        /// <summary>
        /// Builds a new string one character at a time. "!", "@", "#", "$", "%", "^", "&amp;" and
        /// "*" become the digits 1 to 8, and ":", ";", "?", "/", "\" and "|" become "-". All other
        /// characters are kept as they are. For example, "Take #2: A&amp;B" becomes "Take 32- A7B".
        /// An empty name returns an empty string, and a null name throws when its Length is read.
        /// </summary>
        public string CkFilename(string name)
        {
            string CkName = "";
            for (int i = 0; i < name.Length; i++)
            {
                switch (name.Substring(i, 1))
                {
                    case "!":
                        CkName = CkName + "1";
                        break;
                    case "@":
                        CkName = CkName + "2";
                        break;
                    case "#":
                        CkName = CkName + "3";
                        break;
                    case "$":
                        CkName = CkName + "4";
                        break;
                    case "%":
                        CkName = CkName + "5";
                        break;
                    case "^":
                        CkName = CkName + "6";
                        break;
                    case "&":
                        CkName = CkName + "7";
                        break;
                    case "*":
                        CkName = CkName + "8";
                        break;
                    case ":":
                    case ";":
                    case "?":
                    case "/":
                    case @"\":
                    case "|":
                        CkName = CkName + "-";
                        break;
                    default:
                        CkName = CkName + name.Substring(i, 1);
                        break;
                }
            }

            return CkName;
        }

    }

}
