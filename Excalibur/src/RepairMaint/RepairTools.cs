/*
 * Runs bulk repair edits on a Vegas project through the Vegas object given to the constructor. It
 * strips effects, transitions or pan/crop keyframes, writes timestamped backup saves, replaces a
 * single frame, gathers unused media, adds partner events for lone audio or video, aligns audio to
 * video, trims events for stitching, converts regions to command markers and sets keyframe
 * smoothness. Each public method walks Vegas.Project and its tracks itself and mostly acts on the
 * current event selection, so the methods need no call order and share no state beyond that field.
 * FindWizard relies on the private FindBin helper, and the class also calls Common for track
 * lookup and Timeline for its gap wizard.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;


using ScriptPortal.Vegas;

namespace Excalibur.RepairMaint {
	/// <summary>
	/// Every method reads and changes the project only through the Vegas field set by the
	/// constructor.
	/// </summary>
	public class RepairTools {

                
                ScriptPortal.Vegas.Vegas Vegas;
                
		public RepairTools(ScriptPortal.Vegas.Vegas vegas)
                {
                        Vegas = vegas;
                        
		}        

        
        /// <summary>
        /// Clears the whole effect chain of each selected video event on every track; audio events
        /// and unselected events are left alone.
        /// </summary>
        public void RemAllEffects()
        {
                
                foreach(Track track in Vegas.Project.Tracks) {
                        foreach(TrackEvent te in track.Events) {
                                if(te.Selected && te.IsVideo()) {
                                        VideoEvent v = (te as VideoEvent);
                                        // Removing from the last index down keeps the positions
                                        // still to visit valid: with three effects it removes
                                        // index 2, then 1, then 0, and none shifts before its
                                        // turn.
                                        for (int i = v.Effects.Count - 1; i >= 0; i--)
                                        {
                                                // Get the i'th effect.
                                                v.Effects.Remove(v.Effects[i]);
                                        }
                                }
                        }
                }
                // Redraws the interface after the edits; RemTrans, RemPanCrop and
                // ReplaceFrameWizard finish the same way.
                Vegas.UpdateUI();
        }
        
        /// <summary>
        /// Drops both the fade-in and fade-out transitions of each selected video event, whether or
        /// not either one has a transition.
        /// </summary>
        public void RemTrans()
        {
                
                foreach(Track track in Vegas.Project.Tracks) {
                        foreach(TrackEvent te in track.Events) {
                                if(te.Selected && te.IsVideo()) {
                                        te.FadeIn.RemoveTransition();
                                        te.FadeOut.RemoveTransition();
                                }
                        }
                }
                Vegas.UpdateUI();
        }
                
        /// <summary>
        /// Resets pan/crop on each selected video event by clearing its motion keyframes and then
        /// adding one new keyframe.
        /// </summary>
        public void RemPanCrop()
        {
                
                foreach(Track track in Vegas.Project.Tracks) {
                        foreach(TrackEvent te in track.Events) {
                                if(te.Selected && te.IsVideo()) {
                                        VideoMotionKeyframes vMotion = (te as VideoEvent).VideoMotion.Keyframes;
                                        // Counts down for the same reason as the effect loop in
                                        // RemAllEffects.
                                        for (int i = vMotion.Count - 1; i >= 0; i--)
                                        {
                                                // Get the i'th keyframe.
                                                vMotion.Remove(vMotion[i]);
                                        }                        
                                
                                        // The new keyframe sits at position zero with default
                                        // settings, so the event ends up with a single plain
                                        // keyframe.
                                        VideoMotionKeyframe kf = new VideoMotionKeyframe(new Timecode(0));
                                        vMotion.Add(kf);
                                }
                        }
                }
                Vegas.UpdateUI();
        }
        
        /// <summary>
        /// Saves backup copies whose names add the current time to the project's name, then saves
        /// again to the project's own path. Date parts are joined with "-" and time parts with ".",
        /// and each part is zero-padded to two digits, except the year. With svHR and svMIN set,
        /// ampm on, a time of 21:07 and the note "cut", "show.veg" turns into
        /// "show-09.07PM_cut.veg".
        /// </summary>
        public void SVWizard(bool svYR, bool svMON, bool svDAY, bool svHR, bool svMIN, bool svSEC, bool ampm, string EmerDir, string SVNote)
        {
                string current_path = Vegas.Project.FilePath;
                string amorpm = "AM";
                
                // An unsaved project has no file path, so nothing can be named or saved.
                if(current_path == null) {
                        MessageBox.Show("Please save this project before running this script");
                        return;
                }
                
                // Cuts the last four characters, which drops a ".veg" extension; for example
                // "D:\p\show.veg" becomes "D:\p\show".
                string backupPath = current_path.Substring(0, current_path.Length-4);
                
                DateTime dtNow = DateTime.Now;

                // The "-" before the stamp is added only if at least one part is chosen, so with
                // no parts the name keeps only the note and extension.
                if(svYR | svMON | svDAY | svHR | svMIN | svSEC) {
                                backupPath += "-";
                }
                
                if(svYR) {
                        backupPath += @dtNow.Year;                        
                        // Each separator is written only when a later part follows, so the stamp
                        // never ends in a dash or dot.
                        if(svMON | svDAY | svHR | svMIN | svSEC) {
                                backupPath += "-";
                        }
                }
                
                if(svMON) {
                        if(dtNow.Month < 10) backupPath += "0";
                        backupPath += @dtNow.Month;                        
                        if(svDAY | svHR | svMIN | svSEC) {
                                backupPath += "-";
                        }
                }
                
                if(svDAY) {
                        if(dtNow.Day < 10) backupPath += "0";
                        backupPath += @dtNow.Day;
                        if(svHR | svMIN | svSEC) {
                                backupPath += "-";
                        }
                }
                
                int hour = dtNow.Hour;
                // In 12-hour mode, 12 stays 12 and hours 13 to 23 become 1 to 11, all marked PM.
                if(ampm && hour>=12) {
                        if(hour>12) hour -= 12;
                        amorpm = "PM";
                }
                // Midnight, hour 0, shows as 12 AM in 12-hour mode.
                if(ampm && hour==0) hour = 12;
                
                int minute = dtNow.Minute;
                int second = dtNow.Second;
                
                if(svHR) {
                        if(hour < 10) backupPath += "0";
                                backupPath += @hour;
                        if(svMIN | svSEC) {
                                backupPath += ".";
                        }
                }                
                if(svMIN) {
                        if(minute< 10) backupPath += "0";
                        backupPath += @minute;
                        if(svSEC) {
                                backupPath += ".";
                        }
                }
                               
                if(svSEC) {
                        if(second < 10) backupPath += "0";
                        backupPath += second;
                }

                // The AM/PM suffix is added whenever ampm is set, even when the hour itself is not
                // part of the name.
                if(ampm) {
                        backupPath += @amorpm;
                }
                
                if(SVNote.Length > 0) {
                        backupPath += "_";
                        backupPath += SVNote;
                }
                
                backupPath += ".veg";
                
                // The directory and file name are joined with no separator in between, so EmerDir
                // must end with one: "E:\bk\" plus "show-09.07PM.veg" gives
                // "E:\bk\show-09.07PM.veg".
                if(EmerDir != null && !(EmerDir == "")) {
                        StringBuilder sb = new StringBuilder(EmerDir);
                        sb.Append(Path.GetFileName(backupPath));
                        Vegas.SaveProject(sb.ToString());
                }
                
                // The project's own path is saved last, so the final write goes to its original
                // file.
                Vegas.SaveProject(backupPath);
                Vegas.SaveProject(current_path);
         
                      
        }
        
        /// <summary>
        /// For each selected event that spans the cursor, cuts out the one frame at the cursor and
        /// fills the hole with a copy of a neighbouring event piece. With RFNext the copy comes
        /// from the frame after the cursor, and RFNext wins if both flags are set. With RFPrev
        /// alone it comes from the frame before the cursor.
        /// </summary>
        public void ReplaceFrameWizard(bool RFPrev, bool RFNext)
        {
                // One frame at the project's frame rate; prev is the start of the frame just
                // before the cursor.
                Timecode framelen = Timecode.FromFrames(1);
                
                Timecode cursor = Vegas.Transport.CursorPosition;
                Timecode prev = (Vegas.Transport.CursorPosition-framelen);
                
                TrackEvent prevTE = null;
                TrackEvent curTE = null;
                TrackEvent nextTE = null;
                
                foreach(Track track in Vegas.Project.Tracks) {
                        
                        // The events are copied into a list first, because every Split adds events
                        // to this track while it is being walked.
                        foreach(TrackEvent te in new List<TrackEvent>(track.Events)) {
                                // The event must contain the cursor strictly, so an event that
                                // starts or ends exactly at the cursor is skipped.
                                if(te.Selected && te.Start < cursor && (te.Start+te.Length) > cursor) {

                                        
                                        prevTE = te;
                                        if(RFPrev) {
                                                // Splits at one frame before the cursor, so prevTE
                                                // begins at cursor minus one frame; the next Split
                                                // cuts it down to exactly that frame, and curTE
                                                // starts at the cursor.
                                                prevTE = te.Split(prev-te.Start);
                                                prevTE.Selected = false;
                                                
                                                curTE = prevTE.Split(Timecode.FromFrames(1));
                                                curTE.Selected = false;
                                        } else {
                                                // Without RFPrev, prevTE stays the original event,
                                                // now ending at the cursor, and curTE is the part
                                                // from the cursor on.
                                                curTE = te.Split(cursor-te.Start);
                                                curTE.Selected = false;
                                        }
                                        
                                        // Shortens curTE to the single frame at the cursor; nextTE
                                        // is everything after it.
                                        nextTE = curTE.Split(Timecode.FromFrames(1));
                                        nextTE.Selected = false;
                                        if(RFNext) {
                                                // With RFNext, nextTE is cut down to one frame, so
                                                // the copy placed at the cursor is exactly one frame
                                                // long.
                                                TrackEvent post = nextTE.Split(Timecode.FromFrames(1));
                                                post.Selected = false;
                                        }
                                     
                                        // Removing the one-frame piece leaves a one-frame hole at
                                        // the cursor, which the Copy below fills.
                                        te.Track.Events.Remove(curTE);
                                        if(RFNext) {
                                                nextTE.Copy(prevTE.Track, cursor);
                                        } else {
                                                prevTE.Copy(prevTE.Track, cursor);
                                        }

                                        
                                }
                        }
                }
                
                Vegas.UpdateUI();
                
        }
        
        /// <summary>
        /// Finds pool media with a use count of zero. With FTrack it lays each one out on "Unused
        /// Video" and "Unused Audio" tracks, creating them if needed; with FBin it puts them all in
        /// a fresh "Find Unused" bin.
        /// </summary>
        public void FindWizard(bool FTrack, bool FBin)
        {
                Common common = new Common(Vegas);
                
                VideoEvent ve = null;
                AudioEvent ae = null;
                MediaStream mediaStream = null;
                
                Timecode pos = new Timecode("00:00:00:00");
                
                Track UVideo = common.FindTrack("Unused Video");
                Track UAudio = common.FindTrack("Unused Audio");
                
                if(FTrack) {
                        if(null == UVideo) {
                                UVideo = new VideoTrack(999, "Unused Video");
                                Vegas.Project.Tracks.Add(UVideo);
                        }
                        if(null == UAudio) {
                                UAudio = new AudioTrack(999, "Unused Audio");
                                Vegas.Project.Tracks.Add(UAudio);
                        }
                        
                        // Placement starts at the end of the longer of the two tracks, so new
                        // events go after any already there.
                        if(UAudio.Length.ToMilliseconds() > pos.ToMilliseconds()) {
                                pos = UAudio.Length;
                        }
                        
                        if(UVideo.Length.ToMilliseconds() > pos.ToMilliseconds()) {
                                pos = UVideo.Length;
                        }
                }
                
                ArrayList unusedMedia = new ArrayList();
                
                foreach(Media media in Vegas.Project.MediaPool) {
                        // The zero check happens before any events are added here, so media placed
                        // by this loop are still listed for the bin.
                        if(0 == media.UseCount) {
                                unusedMedia.Add(media);
                                if(FTrack) {
                                        if(media.HasVideo()) {
                                                // Takes only the first video stream of the media;
                                                // the audio branch below does the same for audio.
                                                mediaStream = media.Streams.GetItemByMediaType(MediaType.Video, 0);
                                                if(null != mediaStream) {
                                                        ve = new VideoEvent(pos, media.Length);
                                                }
                                                
                                                UVideo.Events.Add(ve);
                                                
                                                Take take = new Take(mediaStream);
                                                ve.Takes.Add(take);
                                        }
                                
                                        if(media.HasAudio()) {
                                                mediaStream = media.Streams.GetItemByMediaType(MediaType.Audio, 0);
                                                if(null != mediaStream) {
                                                        ae = new AudioEvent(pos, media.Length);
                                                }
                                                
                                                UAudio.Events.Add(ae);
                                                
                                                Take take = new Take(mediaStream);
                                                ae.Takes.Add(take);
                                        }
                                        
                                        // After each media item, pos moves to the end of the
                                        // longer track plus one second. If the tracks end at 10 s
                                        // and a 4 s clip is placed, it fills 10 to 14 s and the
                                        // next one starts at 15 s.
                                        if(UAudio.Length.ToMilliseconds() > pos.ToMilliseconds()) {
                                                pos = UAudio.Length;
                                        }
                                        
                                        if(UVideo.Length.ToMilliseconds() > pos.ToMilliseconds()) {
                                                pos = UVideo.Length;
                                        }
                                        
                                        pos += Timecode.FromSeconds(1.0);
                                }
                        }
                }

                if(FBin && unusedMedia.Count > 0) {
                        // FindBin replaces any existing top-level bin with this name, so the bin
                        // holds only the media found in this run.
                        MediaBin fu = FindBin("Find Unused");
                        foreach(Media media in unusedMedia) {
                                fu.Add(media);
                        }
                }
        }
        
        /// <summary>
        /// For each selected event, adds an event of the other media type that uses the same media
        /// file, puts it on an "OrphanVideo" or "OrphanAudio" track, and groups the two. An audio
        /// event gets a video partner and a video event gets an audio partner.
        /// </summary>
        public void OrphanWizard()
        {
                Common common = new Common(Vegas);
                                
                TrackEvent te = null;
                Track orphanTrack = null;
                Take take = null;
 
                int index = 0;
 
                TrackEvent newEvent = null;
                MediaStream newstream = null;

                // The track list is copied because an orphan track may be added to the project
                // during the loop.
                foreach(Track thisTrack in new List<Track>(Vegas.Project.Tracks)) {
                        foreach(TrackEvent thisEvent in thisTrack.Events) {
                                if(thisEvent.Selected) {
                                        te = thisEvent;
                                        Track selTrack = thisTrack;
                                        take = te.ActiveTake;
                                        index = selTrack.Index;
                                        
                                        if(selTrack.IsAudio()) {
                                                orphanTrack = common.FindTrack("OrphanVideo");
                                                if(orphanTrack == null) {
                                                        // A new video orphan track takes the selected
                                                        // track's index, and a new audio orphan track goes
                                                        // one index after it.
                                                        orphanTrack = new VideoTrack(index, "OrphanVideo");
                                                        Vegas.Project.Tracks.Add(orphanTrack);
                                                }
                                        } else {
                                                orphanTrack = common.FindTrack("OrphanAudio");
                                                if(orphanTrack == null) {
                                                        orphanTrack = new AudioTrack(index+1, "OrphanAudio");
                                                        Vegas.Project.Tracks.Add(orphanTrack);
                                                }
                                        }
                                       

                                        // Uses the media of the event's active take, so the
                                        // partner plays the same file.
                                        Media media = take.Media;

                                        if(selTrack.IsVideo()) {
                                                newstream = media.Streams.GetItemByMediaType(MediaType.Audio, 0);
                                                if(null == newstream) {
                                                        MessageBox.Show("media contains no audio streams");
                                                        // Stops at the first event whose media lacks the
                                                        // other stream type; partners already made for
                                                        // earlier events stay in place.
                                                        return;
                                                }
                                                newEvent = new AudioEvent(te.Start, te.Length);
                                        } else {
                                                newstream = media.Streams.GetItemByMediaType(MediaType.Video, 0);
                                                if(null == newstream) {
                                                        MessageBox.Show("media contains no video streams");
                                                        return;
                                                }
                                                newEvent = new VideoEvent(te.Start, te.Length);
                                        }
                                        
                                        // The partner gets the same start and length as the event,
                                        // and the event is added to the track before it is
                                        // grouped.
                                        orphanTrack.Events.Add(newEvent);
                                        
                                        TrackEventGroup newGroup = new TrackEventGroup();
                                        Vegas.Project.Groups.Add(newGroup);
                                        
                                        newGroup.Add(newEvent);
                                        newGroup.Add(te);
                                        
                                        Take newTake = new Take(newstream);
                                        newEvent.Takes.Add(newTake);
                                        // Copying the take offset makes the partner start at the
                                        // same point in the media, so both play in sync.
                                        newTake.Offset = take.Offset;
                                       
                                }
                        }
                }
                // te stays null only when no event on any track was selected.
                if(te == null) {
                        MessageBox.Show("No event was selected");
                }
        }

        /// <summary>
        /// Moves the selected audio event so it lines up with the selected video event from the
        /// same file. If several events of one kind are selected, the last one found in track order
        /// is used.
        /// </summary>
        public void AlignWizard() {
                TrackEvent videoEvent = null;
                TrackEvent audioEvent = null;
                
                foreach(Track track in Vegas.Project.Tracks) {
                        foreach(TrackEvent te in track.Events) {
                                if(te.Selected) {
                                        if(track.IsVideo()) {
                                                videoEvent = te;
                                        } else {
                                                // Any event on a non-video track counts as the audio
                                                // event.
                                                audioEvent = te;
                                        }
                                }
                        }
                }
       
                if(videoEvent == null) {
                        MessageBox.Show("No video event was selected");
                        return;
                }

                if(audioEvent == null) {
                        MessageBox.Show("No audio event was selected");
                        return;
                }
                
                Take takeV = videoEvent.ActiveTake;
                Take takeA = audioEvent.ActiveTake;
               
                // Both takes must point to the same media path; otherwise aligning the two would
                // mean nothing.
                if(takeA.MediaPath != takeV.MediaPath) {
                        MessageBox.Show("The selected events are not part of the same file.");
                        return;
                }
                
                // Matching start, length and offset makes both events cover the same span of the
                // same source; a video event at 5 s with offset 2 s moves the audio to 5 s with
                // offset 2 s.
                audioEvent.Start = videoEvent.Start;
                audioEvent.Length = videoEvent.Length;
                takeA.Offset = takeV.Offset;

        }
        
        /// <summary>
        /// On each track, trims one frame off the front of every selected event after the first
        /// selected one, then calls Timeline.GapWizard with fixed arguments.
        /// </summary>
        public void Stitch()
        {        
                double frameLength = Timecode.FromFrames(1).ToMilliseconds();
                
                foreach(Track track in Vegas.Project.Tracks) {
                        // The count restarts on each track, so the first selected event of every
                        // track keeps its start.
                        int eventNo = 0;
                        foreach(TrackEvent te in track.Events) {
                                if(te.Selected) {
                                        if(eventNo > 0) {
                                                double newStart = te.Start.ToMilliseconds();
                                                double newLength = te.Length.ToMilliseconds();
                                                
                                                // At 25 fps a frame is 40 ms, so an event at 1000 ms
                                                // lasting 500 ms becomes one at 1040 ms lasting 460
                                                // ms; its end does not move.
                                                newStart += frameLength;
                                                newLength -= frameLength;
                                                 
                                                te.AdjustStartLength(new Timecode(newStart), new Timecode(newLength), false);
                                        }
                                        eventNo++;
                                }
                        }
                }
                
                Excalibur.Timeline.Timeline tline = new Excalibur.Timeline.Timeline(Vegas);
                tline.GapWizard(false, true, false, new Timecode("00:00:00:00"), false, false);
        
        }
        
        /// <summary>
        /// Copies each region into a text command marker at the region's start position with the
        /// same label; the regions stay as they are.
        /// </summary>
        public void RegToCM()
        {
                RegionList regList = Vegas.Project.Regions;
                CommandMarkerList cmList = Vegas.Project.CommandMarkers;
                
                for(int i = 0; i < Vegas.Project.Regions.Count; i++) {
                        Marker marker = regList[i];
                        Timecode pos = marker.Position;
                        string label = marker.Label;
                        
                        CommandMarker newMarker = new CommandMarker(pos, MarkerCommandType.Text, label);
                        cmList.Add(newMarker);
                }
        }
        
        /// <summary>
        /// Sets the same smoothness value on every pan/crop keyframe of each selected event on
        /// video tracks.
        /// </summary>
        public void Smooth(float smoothness) {
                foreach(Track track in Vegas.Project.Tracks) {
                        if(track.IsVideo()) {
                                foreach(TrackEvent te in track.Events) {
                                        if(te.Selected) {
                                                foreach(VideoMotionKeyframe keyFrame in (te as VideoEvent).VideoMotion.Keyframes) {
                                                        keyFrame.Smoothness = smoothness;
                                                }
                                        }
                                }
                        }
                }
        }
        
        /// <summary>
        /// Looks only at direct children of the root bin and removes the first bin with this name.
        /// It always creates and returns a new empty bin, so earlier contents of a bin with this
        /// name are no longer in it.
        /// </summary>
        MediaBin FindBin(string binName)
        {
                foreach(IMediaBinNode node in Vegas.Project.MediaPool.RootMediaBin) {
                        MediaBin mb = node as MediaBin;
                        if(mb != null && mb.Name == binName) {
                                Vegas.Project.MediaPool.RootMediaBin.Remove(mb);
                                // Stopping right after Remove avoids going on with an enumeration
                                // of a collection that has just changed.
                                break;
                        }
                }
                MediaBin MBin = new MediaBin(binName);
                Vegas.Project.MediaPool.RootMediaBin.Add(MBin);
                
                return MBin;
        }

	}                
}
