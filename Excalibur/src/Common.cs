using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ScriptPortal.Vegas;

namespace Excalibur
{
    // Helpers shared by every tool.
    public class Common
    {
        Vegas Vegas;

        [DllImport("USER32.DLL")]
        static extern IntPtr SetFocus(HandleRef hWnd);

        public Common(Vegas vegas)
        {
            this.Vegas = vegas;
        }

        // ---------------------------------------------------------------- Settings, dialogs, files

        // The value attribute of the node at xpath in the settings file; the default when the file, section or key is missing.
        public string ReadParam(Config cfg, string xpath, string defaultValue)
        {
            // The file is read afresh on every call, so edits to it apply at once.
            if (!File.Exists(cfg.cfgFile))
            {
                return defaultValue;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(cfg.cfgFile);
            // A match that isn't an element counts as missing.
            XmlElement node = doc.SelectSingleNode(xpath) as XmlElement;
            if (node == null || !node.HasAttribute("value"))
            {
                return defaultValue;
            }
            return node.GetAttribute("value");
        }

        public void FocusToVegas()
        {
            // There is nothing to focus until the main window exists.
            if (Vegas == null || Vegas.MainWindow == null)
            {
                return;
            }
            SetFocus(new HandleRef(null, Vegas.MainWindow.Handle));
        }

        // Appends a line to the log beside the settings file (Excalibur.config -> Excalibur.log).
        public static void WriteToLog(string message)
        {
            // When no settings file is known, nothing is logged.
            if (String.IsNullOrEmpty(SharedVars.ScriptFile))
            {
                return;
            }
            string logFile = Path.ChangeExtension(SharedVars.ScriptFile, ".log");
            // The timestamp uses the invariant culture, so every line has the same format whatever
            // the locale.
            File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "  " + message + Environment.NewLine);
        }

        // Folder picker starting at current; the chosen folder ends with a separator, since callers append file names.
        public string GetSaveDir(string current)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Choose the folder to save into.";
                dialog.SelectedPath = current;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string folder = dialog.SelectedPath;
                    if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        folder += Path.DirectorySeparatorChar;
                    }
                    return folder;
                }
            }
            // Cancel returns the folder as it was passed in, with no separator added.
            return current;
        }

        public string[] GetFileList(string initialDir, string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = initialDir;
                dialog.Filter = filter;
                dialog.Multiselect = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileNames;
                }
            }
            // Returns null on cancel, so callers must check before use.
            return null;
        }

        public string LeadingZero(int number)
        {
            // Always at least two digits: 5 gives "05", and 123 stays "123".
            return number.ToString("00");
        }

        // The WAV captured beside a video file: <name><suffix>.wav ("" for the stereo file, "A1".."A4" for the mono ones).
        public string RenameFile(string videoPath, string suffix)
        {
            // "clip.mp4" with "A1" gives "clipA1.wav" in the same folder.
            return Path.Combine(Path.GetDirectoryName(videoPath), Path.GetFileNameWithoutExtension(videoPath) + suffix + ".wav");
        }

        // Puts the file on the track with that name ("V" video, "A1".."A4" audio; made when missing), at the cursor
        // or after the track's last event. The new event is selected. Returns its length, or null when the file can't be used.
        public Timecode AddFile(string trackName, string path)
        {
            bool isVideo = trackName == "V";
            Media media = null;
            try
            {
                // A file that can't be opened as media throws here, and the method returns null.
                media = new Media(path);
            }
            catch
            {
                return null;
            }
            // Only the first stream of the wanted type is used; a file without one returns null.
            MediaStream stream = media.Streams.GetItemByMediaType(isVideo ? MediaType.Video : MediaType.Audio, 0);
            if (stream == null)
            {
                return null;
            }

            Track track = FindTrackType(trackName, isVideo);
            if (track == null)
            {
                if (isVideo)
                {
                    track = new VideoTrack(999, trackName);
                }
                else
                {
                    track = new AudioTrack(999, trackName);
                }
                Vegas.Project.Tracks.Add(track);
            }

            // Starts at the cursor unless the track already runs past it. In that case it starts
            // at the track's end, so the new event never overlaps one already there.
            Timecode start = Vegas.Transport.CursorPosition;
            if (track.Length > start)
            {
                start = track.Length;
            }
            TrackEvent newEvent = null;
            if (isVideo)
            {
                newEvent = new VideoEvent(start, stream.Length);
            }
            else
            {
                newEvent = new AudioEvent(start, stream.Length);
            }
            track.Events.Add(newEvent);
            // The take is added once the event is on the track.
            newEvent.Takes.Add(new Take(stream));
            newEvent.Selected = true;
            // The event was made as long as the stream, so this is also the event's length.
            return stream.Length;
        }

        public RenderStatus DoRender(string path, Renderer renderer, RenderTemplate template, Timecode start, Timecode length, bool includeMarkers, bool stretchToFill)
        {
            RenderArgs args = new RenderArgs();
            args.OutputFile = path;
            args.RenderTemplate = template;
            args.Start = start;
            args.Length = length;
            args.IncludeMarkers = includeMarkers;
            args.StretchToFill = stretchToFill;
            return Vegas.Render(args);
        }

        public Media CreateGeneratedMedia(string generatorID, string presetName)
        {
            PlugInNode generator = Vegas.Generators.GetChildByUniqueID(generatorID);
            return new Media(generator, presetName);
        }

        // ---------------------------------------------------------------- Tracks

        // "Current" means the first selected track.
        public Track FindTrack(string name)
        {
            // The first match in track order wins. "Current" gives null when no track is selected,
            // and a track actually named "Current" can't be found by its name.
            foreach (Track track in Vegas.Project.Tracks)
            {
                if (name == "Current")
                {
                    if (track.Selected)
                    {
                        return track;
                    }
                }
                else if (track.Name == name)
                {
                    return track;
                }
            }
            return null;
        }

        public Track FindTrackType(string name, bool isVideo)
        {
            foreach (Track track in Vegas.Project.Tracks)
            {
                // Both name and kind must match, so a video track and an audio track may share a
                // name.
                if (track.Name == name && track.IsVideo() == isVideo)
                {
                    return track;
                }
            }
            return null;
        }

        public AudioBusTrack FindBusTrack(string name)
        {
            foreach (AudioBusTrack bus in Vegas.Project.BusTracks)
            {
                // Buses are matched on Description.
                if (bus.Description == name)
                {
                    return bus;
                }
            }
            return null;
        }

        // Copies every event of the source track onto the destination at the same place. The Blue Cat option needs that
        // plug-in's automation envelope on the track; where it isn't available the events themselves mark the talking.
        public void CopyTrack(Track source, Track destination, bool blueCat, decimal blueCatSensitivity)
        {
            foreach (TrackEvent sourceEvent in source.Events)
            {
                // Each copy keeps its source start. Events already on the destination are left
                // where they are.
                sourceEvent.Copy(destination, sourceEvent.Start);
            }
        }

        // Selects the camera tracks: the named video tracks other than the Master* helper tracks. With onlyNamed every
        // other track is deselected, so that only the cameras remain selected.
        public void selectNamedVideoTracks(bool onlyNamed)
        {
            foreach (Track track in Vegas.Project.Tracks)
            {
                // StartsWith is case-sensitive, so a track named "master" still counts as a
                // camera.
                bool camera = track.IsVideo() && !String.IsNullOrEmpty(track.Name) && !track.Name.StartsWith("Master");
                if (camera)
                {
                    track.Selected = true;
                }
                else if (onlyNamed)
                {
                    track.Selected = false;
                }
            }
        }

        // ---------------------------------------------------------------- Events

        public void DeselectAllEvents()
        {
            foreach (Track track in Vegas.Project.Tracks)
            {
                foreach (TrackEvent trackEvent in track.Events)
                {
                    trackEvent.Selected = false;
                }
            }
        }

        public void SelectAllEvents()
        {
            foreach (Track track in Vegas.Project.Tracks)
            {
                foreach (TrackEvent trackEvent in track.Events)
                {
                    trackEvent.Selected = true;
                }
            }
        }

        public int GetSelectionCount(MediaType mediaType)
        {
            int count = 0;
            foreach (Track track in Vegas.Project.Tracks)
            {
                foreach (TrackEvent trackEvent in track.Events)
                {
                    // Only Video and Audio are counted; any other media type gives 0.
                    if (trackEvent.Selected && ((mediaType == MediaType.Video && trackEvent.IsVideo()) || (mediaType == MediaType.Audio && trackEvent.IsAudio())))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// The first selected event in track order, then event order; null when nothing is
        /// selected.
        /// </summary>
        public TrackEvent FindSelectedEvent()
        {
            foreach (Track track in Vegas.Project.Tracks)
            {
                foreach (TrackEvent trackEvent in track.Events)
                {
                    if (trackEvent.Selected)
                    {
                        return trackEvent;
                    }
                }
            }
            return null;
        }

        // The event before the selected one on its track; the selected event itself when it is the first.
        public TrackEvent FindPreviousEvent()
        {
            TrackEvent selected = FindSelectedEvent();
            if (selected == null)
            {
                return null;
            }
            // Starting from the selected event makes the first event on a track its own previous
            // one.
            TrackEvent previous = selected;
            foreach (TrackEvent trackEvent in selected.Track.Events)
            {
                if (trackEvent == selected)
                {
                    break;
                }
                previous = trackEvent;
            }
            return previous;
        }

        public MediaStream GetActiveMediaStream(TrackEvent trackEvent)
        {
            Take take = trackEvent.ActiveTake;
            if (take == null)
            {
                return null;
            }
            return take.MediaStream;
        }

        // Splits every event of the track that straddles the (timeline) position.
        public void SplitEvents(Track track, Timecode position)
        {
            // Split adds events to the track, so a copy of the list is walked instead.
            foreach (TrackEvent trackEvent in new List<TrackEvent>(track.Events))
            {
                // Only events running strictly across the position are split. One that starts or
                // ends exactly there is left alone.
                if (trackEvent.Start < position && trackEvent.Start + trackEvent.Length > position)
                {
                    // Split takes an offset into the event: an event at 10 s split at 12 s is cut
                    // 2 s in.
                    trackEvent.Split(position - trackEvent.Start);
                }
            }
        }

        public TrackEvent CopyEvent(TrackEvent source, Track destination)
        {
            return source.Copy(destination, source.Start);
        }

        public TrackEvent DuplicateClip(TrackEvent source, Track destination)
        {
            return source.Copy(destination, source.Start);
        }

        // A copy of the event on the master track covering [position, position + length], the media kept in sync.
        public TrackEvent DuplicateToMaster(TrackEvent source, Track master, Timecode position, Timecode length)
        {
            TrackEvent copy = source.Copy(master, source.Start);
            copy.AdjustStartLength(position, length, true);
            return copy;
        }

        // Sets the playback rate; the length changes so that the event still shows the same media.
        public void SetPBRate(TrackEvent trackEvent, float rate)
        {
            trackEvent.AdjustPlaybackRate(rate, true);
        }

        // Closes the gaps: each event starts where the one before ends, less the overlap; the first one at the cursor when asked.
        public void DeGap(Track track, Timecode overlap, bool startAtCursor)
        {
            // A copy of the list is used, since moving events can reorder the track's collection.
            List<TrackEvent> events = new List<TrackEvent>();
            foreach (TrackEvent trackEvent in track.Events)
            {
                events.Add(trackEvent);
            }

            // Without startAtCursor the first event keeps its place and the rest follow it.
            Timecode nextStart = null;
            if (startAtCursor)
            {
                nextStart = Vegas.Transport.CursorPosition;
            }
            foreach (TrackEvent trackEvent in events)
            {
                if (nextStart != null)
                {
                    trackEvent.Start = nextStart;
                }
                // An event at 0 s lasting 5 s, with a 1 s overlap, puts the next one at 4 s. A
                // zero overlap butts events together.
                nextStart = trackEvent.Start + trackEvent.Length - overlap;
            }
        }

        // ---------------------------------------------------------------- Envelopes

        public Envelope FindVEEnvelope(VideoEvent videoEvent, EnvelopeType type)
        {
            foreach (Envelope envelope in videoEvent.Envelopes)
            {
                if (envelope.Type == type)
                {
                    return envelope;
                }
            }
            return null;
        }

        public Envelope FindEnvelope(Track track, EnvelopeType type)
        {
            foreach (Envelope envelope in track.Envelopes)
            {
                if (envelope.Type == type)
                {
                    return envelope;
                }
            }
            return null;
        }

        public Envelope FindBusEnvelope(AudioBusTrack bus, EnvelopeType type)
        {
            foreach (Envelope envelope in bus.Envelopes)
            {
                if (envelope.Type == type)
                {
                    return envelope;
                }
            }
            return null;
        }

        // Adds a point, or sets the one already at that place.
        public void SetPoint(Envelope envelope, Timecode position, double value)
        {
            // Only a point exactly at the position is reused.
            EnvelopePoint point = envelope.Points.GetPointAtX(position);
            if (point == null)
            {
                envelope.Points.Add(new EnvelopePoint(position, value));
            }
            else
            {
                point.Y = value;
            }
        }

        // Sets the speed (a percentage; "" is the default 100%) at a timeline position on the selected video events there.
        public void SetVelocityPoint(Timecode position, string percent)
        {
            double value = 1.0;
            if (percent.Length > 0)
            {
                value = Convert.ToDouble(percent) / 100.0;
            }
            foreach (Track track in Vegas.Project.Tracks)
            {
                if (track.IsVideo())
                {
                    foreach (TrackEvent trackEvent in track.Events)
                    {
                        // The event counts from its start up to, but not including, its end.
                        if (trackEvent.Selected && trackEvent.Start <= position && trackEvent.Start + trackEvent.Length > position)
                        {
                            // Events on a video track are VideoEvents.
                            VideoEvent videoEvent = (VideoEvent)trackEvent;
                            Envelope velocity = FindVEEnvelope(videoEvent, EnvelopeType.Velocity);
                            if (velocity == null)
                            {
                                velocity = new Envelope(EnvelopeType.Velocity);
                                videoEvent.Envelopes.Add(velocity);
                            }
                            // Envelope points are placed relative to the event's start.
                            SetPoint(velocity, position - trackEvent.Start, value);
                        }
                    }
                }
            }
        }

        // The footage between the last marker and this one now plays at lastPercent, so this marker's content lands at
        // last + (this - last) * 100 / lastPercent. This marker and all later ones move by the same amount; returns the new place.
        public Timecode AdjustMarkers(Timecode lastPosition, Timecode thisPosition, string lastPercent, string thisPercent)
        {
            // With no earlier marker, nothing moves.
            if (lastPosition == null)
            {
                return thisPosition;
            }
            // Say the last marker is at 10 s, this one at 20 s, and lastPercent is "50". The 10 s
            // of footage now take 20 s, so this marker goes to 30 s, and it and every later marker
            // shift by 10 s.
            double distance = (thisPosition - lastPosition).ToMilliseconds() * 100.0 / Convert.ToDouble(lastPercent);
            Timecode newPosition = lastPosition + new Timecode(distance);
            Timecode shift = newPosition - thisPosition;

            // Markers at or after this one, including this one, are gathered first and moved
            // afterwards, so the collection isn't changed while it is walked.
            List<Marker> later = new List<Marker>();
            foreach (Marker marker in Vegas.Project.Markers)
            {
                if (marker.Position >= thisPosition)
                {
                    later.Add(marker);
                }
            }
            foreach (Marker marker in later)
            {
                marker.Position = marker.Position + shift;
            }
            return newPosition;
        }

        // ---------------------------------------------------------------- Markers

        // type follows the Convert Markers lists: 0 marker, 1 region, 2 command marker, 3 CD track.
        public void AddMarker(int type, Timecode position, Timecode length, string label)
        {
            // Any other type adds nothing.
            switch (type)
            {
                case 0:
                    Marker marker = new Marker(position);
                    Vegas.Project.Markers.Add(marker);
                    // The label is set once the marker is in the project.
                    marker.Label = label;
                    break;
                case 1:
                    Vegas.Project.Regions.Add(new Region(position, length, label));
                    break;
                case 2:
                    CommandMarker commandMarker = new CommandMarker(position, MarkerCommandType.Text, label);
                    Vegas.Project.CommandMarkers.Add(commandMarker);
                    commandMarker.Label = label;
                    break;
                case 3:
                    Vegas.Project.CDTracks.Add(new CDRegion(position, length, label));
                    break;
            }
        }

        // Keeps only the comment markers (">text"); without leaveGt their leading ">" is taken off.
        public void RemoveExtraMarkers(bool leaveGt)
        {
            // A copy of the list is walked, since markers are removed along the way.
            foreach (Marker marker in new List<Marker>(Vegas.Project.Markers))
            {
                // An unlabelled marker counts as "" and is removed, and so is a bare ">".
                string label = marker.Label == null ? "" : marker.Label;
                if (label.StartsWith(">") && label.Length > 1)
                {
                    if (!leaveGt)
                    {
                        marker.Label = label.Substring(1);
                    }
                }
                else
                {
                    Vegas.Project.Markers.Remove(marker);
                }
            }
        }

        // ---------------------------------------------------------------- Multi-Cam

        // Makes the dissolve into evt that its marker label asks for. Label: camera, then D (centred on the cut), B (before it),
        // A (after it) or C (cut), then an optional dissolve length; a bare camera label is a cut. When the second character
        // is none of these, dissPos (0 centred, 1 before, 2 after) gives the kind and halfDissolve half the length.
        // The event and the one ending where it starts on its track are made to overlap, with matching fades (MCam places
        // the first section last, so its fade-in already covers the whole dissolve).
        // mode names the caller's section (B between markers, F the last one, " " a tally copy); each is treated alike.
        public void ProcessDissolve(string label, TrackEvent evt, bool useOverLength, bool doCuttingEdge, Timecode halfDissolve, int dissPos, string mode)
        {
            // dissPos 0, 1 and 2 map to D, B and A. Any other value leaves kind as "", and
            // inserting "" changes no label.
            string kinds = "DBA";
            string kind = "";
            if (dissPos >= 0 && dissPos < kinds.Length)
            {
                kind = kinds.Substring(dissPos, 1);
            }
            string upperLabel = label.ToUpper();
            // A label with a length but no kind letter gets one from dissPos: "2 00:00:01:00" with
            // dissPos 1 becomes "2B 00:00:01:00".
            if (useOverLength && upperLabel.Length > 1 && "DCAB".IndexOf(upperLabel[1]) < 0)
            {
                upperLabel = upperLabel.Substring(0, 1) + kind + upperLabel.Substring(1);
            }
            // Cutting edge inserts the kind after the camera on every label, even one that already
            // has a kind: "2A" with dissPos 0 becomes "2DA". A bare camera becomes the cut "3C".
            if (doCuttingEdge)
            {
                if (upperLabel.Length > 1)
                {
                    upperLabel = upperLabel.Substring(0, 1) + kind + upperLabel.Substring(1);
                }
                else
                {
                    upperLabel = upperLabel.Substring(0, 1) + "C";
                }
            }
            // Cuts ("C"), bare cameras and any other second character stop here, with the events
            // unchanged.
            if (upperLabel.Length < 2 || kinds.IndexOf(upperLabel[1]) < 0)
            {
                return;
            }

            Timecode half = halfDissolve;
            // Whatever follows the kind letter, with the transition symbols removed, is read as a
            // Timecode and halved. Without it, the caller's halfDissolve is used.
            string lengthText = upperLabel.Substring(2).Replace("!", "").Replace("@", "").Replace("#", "").Replace("$", "").Trim();
            if (lengthText.Length > 0)
            {
                half = new Timecode(new Timecode(lengthText).ToMilliseconds() / 2);
            }
            Timecode zero = new Timecode(0);
            Timecode before = zero;
            Timecode after = zero;
            // D puts half the dissolve before the cut and half after; B puts all of it before; A
            // puts all of it after. The overlap is 2 x half every time: with half at 0.5 s, a B
            // dissolve starts evt 1 s early.
            if (upperLabel[1] == 'D')
            {
                before = half;
                after = half;
            }
            if (upperLabel[1] == 'B')
            {
                before = half + half;
            }
            if (upperLabel[1] == 'A')
            {
                after = half + half;
            }

            TrackEvent previous = null;
            foreach (TrackEvent trackEvent in evt.Track.Events)
            {
                // The neighbour is an event whose end lies within 1 ms of evt's start. When
                // several qualify, the last one in track order is used.
                if (trackEvent != evt && Math.Abs((trackEvent.Start + trackEvent.Length - evt.Start).ToMilliseconds()) < 1)
                {
                    previous = trackEvent;
                }
            }

            if (before > zero)
            {
                // evt starts earlier and grows by the same amount, with its media kept in place so
                // the picture at the cut doesn't move.
                evt.AdjustStartLength(evt.Start - before, evt.Length + before, true);
            }
            Timecode overlap = before + after;
            if (previous != null)
            {
                if (after > zero)
                {
                    // The neighbour runs on past the cut by the after amount.
                    previous.AdjustStartLength(previous.Start, previous.Length + after, true);
                }
                overlap = before + after;
                previous.FadeOut.Length = overlap;
            }
            // With no neighbour, only evt's fade-in is set.
            evt.FadeIn.Length = overlap;
        }

        // The marker label's "!", "@", "#" or "$" picks transition t1..t4 ("PlugIn:Preset") for the event's fade-in.
        public void ProcessTransition(string label, TrackEvent evt, string t1, string t2, string t3, string t4)
        {
            string[] symbols = { "!", "@", "#", "$" };
            string[] transitions = { t1, t2, t3, t4 };
            // The first symbol, in the order !, @, #, $, that appears in the label and has a
            // transition set wins.
            for (int i = 0; i < symbols.Length; i++)
            {
                if (label.Contains(symbols[i]) && !String.IsNullOrEmpty(transitions[i]))
                {
                    string plugInName = transitions[i];
                    string presetName = "";
                    // The text is split at the first colon as "Name:Preset". Without a colon, the
                    // whole text is the plug-in name and no preset is set.
                    int colon = plugInName.IndexOf(':');
                    if (colon >= 0)
                    {
                        presetName = plugInName.Substring(colon + 1);
                        plugInName = plugInName.Substring(0, colon);
                    }
                    PlugInNode plugIn = Vegas.Transitions.GetChildByName(plugInName);
                    if (plugIn == null)
                    {
                        // An unknown plug-in ends the search; later symbols are not tried.
                        return;
                    }
                    Effect transition = new Effect(plugIn);
                    evt.FadeIn.Transition = transition;
                    if (presetName.Length > 0)
                    {
                        // The preset is set on the effect after the effect has been given to the
                        // fade-in.
                        transition.Preset = presetName;
                    }
                    return;
                }
            }
        }

        // Adds the other camera angles (selected video tracks) under each master event from `from` on as extra takes,
        // in sync; the chosen angle stays the active take.
        public void AddMCTakes(Track master, Timecode from)
        {
            foreach (TrackEvent masterEvent in master.Events)
            {
                // Master events starting before from are left as they are.
                if (masterEvent.Start < from)
                {
                    continue;
                }
                Take chosen = masterEvent.ActiveTake;
                foreach (Track track in Vegas.Project.Tracks)
                {
                    // Angles come from the selected video tracks other than the master.
                    if (track == master || !track.IsVideo() || !track.Selected)
                    {
                        continue;
                    }
                    foreach (TrackEvent cameraEvent in track.Events)
                    {
                        // Finds the camera event covering the master event's start; the break
                        // below stops at the first one on each track.
                        if (cameraEvent.Start <= masterEvent.Start && cameraEvent.Start + cameraEvent.Length > masterEvent.Start)
                        {
                            Take cameraTake = cameraEvent.ActiveTake;
                            // An angle showing the same media as the chosen take is skipped, so it
                            // isn't added twice.
                            if (cameraTake != null && (chosen == null || cameraTake.MediaPath != chosen.MediaPath))
                            {
                                Take take = new Take(cameraTake.MediaStream, false, cameraTake.Name);
                                masterEvent.Takes.Add(take);
                                // The offset lands on the frame at the master event's start. A
                                // camera event starting 4 s earlier at playback rate 2 adds 8 s of
                                // media to the camera take's offset.
                                take.Offset = cameraTake.Offset + new Timecode((masterEvent.Start - cameraEvent.Start).ToMilliseconds() * cameraEvent.PlaybackRate);
                            }
                            break;
                        }
                    }
                }
            }
        }

        // ---------------------------------------------------------------- Pan/crop and track motion
        // A pan/crop keyframe holds the box of the source shown in the output frame: a larger box shows a smaller picture.

        // Keeps the box's centre and crops it to the output aspect (y when the media is narrower than the output, else x).
        public void MatchOutputAspect(VideoMotionKeyframe keyframe, double mediaPixelAspect, double outputAspect)
        {
            double rotation = keyframe.Rotation;
            // Rotation is taken off so width and height are measured along the axes, then put back
            // at the end.
            keyframe.RotateBy(-rotation);
            double width = Math.Abs(keyframe.TopRight.X - keyframe.TopLeft.X);
            double height = Math.Abs(keyframe.BottomLeft.Y - keyframe.TopLeft.Y);
            // A 1440 x 1080 box with square pixels has an aspect of 1.333. Against a 16:9 output
            // (1.778), y is scaled by 0.75 to 810, which gives 1.778.
            double currentAspect = mediaPixelAspect * width / height;
            if (currentAspect < outputAspect)
            {
                keyframe.ScaleBy(new VideoMotionVertex(1f, (float)(currentAspect / outputAspect)));
            }
            else
            {
                keyframe.ScaleBy(new VideoMotionVertex((float)(outputAspect / currentAspect), 1f));
            }
            keyframe.RotateBy(rotation);
        }

        // Sizes the picture to percent of its present size (100 unchanged) and turns it by angle degrees.
        public void ScaleKeyframe(VideoMotionKeyframe keyframe, float percent, float angle)
        {
            // A smaller picture needs a larger box: 50 gives a factor of 2.
            float factor = 100f / percent;
            keyframe.ScaleBy(new VideoMotionVertex(factor, factor));
            if (angle != 0)
            {
                // RotateBy takes radians, so degrees are converted.
                keyframe.RotateBy(angle * Math.PI / 180.0);
            }
        }

        // Moves the box by dist; horiz is set for a picture taller than wide, whose slack is vertical, so it moves up/down.
        public void PanKeyframe(VideoMotionKeyframe keyframe, float dist, bool horiz)
        {
            if (horiz)
            {
                keyframe.MoveBy(new VideoMotionVertex(0f, dist));
            }
            else
            {
                keyframe.MoveBy(new VideoMotionVertex(dist, 0f));
            }
        }

        // Centres the picture on output pixel (x, y).
        public void PositionImage(VideoMotionKeyframe keyframe, float x, float y)
        {
            float boxWidth = Math.Abs(keyframe.TopRight.X - keyframe.TopLeft.X);
            float boxHeight = Math.Abs(keyframe.BottomLeft.Y - keyframe.TopLeft.Y);
            float outputWidth = Vegas.Project.Video.Width;
            float outputHeight = Vegas.Project.Video.Height;
            // Offsets are fractions measured from the frame centre: x = 1440 on a 1920-wide output
            // is 0.25 to the right.
            ShiftPicture(keyframe, x / outputWidth - 0.5f, y / outputHeight - 0.5f, boxWidth, boxHeight);
        }

        // Puts a picture of size percent of the frame in a corner, 5% in from the edges:
        // 0 top left, 1 top right, 2 bottom left, 3 bottom right, anything else the centre.
        public void MoveKeyframe(VideoMotionKeyframe keyframe, int location, float size)
        {
            float boxWidth = Math.Abs(keyframe.TopRight.X - keyframe.TopLeft.X);
            float boxHeight = Math.Abs(keyframe.BottomLeft.Y - keyframe.TopLeft.Y);
            // This is the centre's distance from the middle, as a fraction of the frame: size 40
            // gives (1 - 0.4) / 2 - 0.05 = 0.25. From size 90 up it is 0, so the picture stays
            // centred.
            float edge = Math.Max(0f, (1f - size / 100f) / 2f - 0.05f);
            float x = 0f;
            float y = 0f;
            switch (location)
            {
                case 0:
                    x = -edge;
                    y = -edge;
                    break;
                case 1:
                    x = edge;
                    y = -edge;
                    break;
                case 2:
                    x = -edge;
                    y = edge;
                    break;
                case 3:
                    x = edge;
                    y = edge;
                    break;
            }
            ShiftPicture(keyframe, x, y, boxWidth, boxHeight);
        }

        // Fits the picture into cell (column, row) of a wide x tall wall. With isa the picture fills the cell;
        // without, it keeps its shape and fits inside the cell.
        public void PositionKeyframe(VideoMotionKeyframe keyframe, int column, int row, int wide, int tall, bool isa)
        {
            float scaleX = wide;
            float scaleY = tall;
            // To keep the shape, both axes are scaled by the larger count: a 3 x 2 wall scales
            // both by 3.
            if (!isa)
            {
                scaleX = Math.Max(wide, tall);
                scaleY = scaleX;
            }
            keyframe.ScaleBy(new VideoMotionVertex(scaleX, scaleY));
            float boxWidth = Math.Abs(keyframe.TopRight.X - keyframe.TopLeft.X);
            float boxHeight = Math.Abs(keyframe.BottomLeft.Y - keyframe.TopLeft.Y);
            // The cell centre as an offset from the frame centre: column 0 of 3 gives 0.5 / 3 -
            // 0.5 = -0.333.
            ShiftPicture(keyframe, (column + 0.5f) / wide - 0.5f, (row + 0.5f) / tall - 0.5f, boxWidth, boxHeight);
        }

        // The same cell placement starting from the whole media frame (mediaWidth x mediaHeight pixels).
        public void PositionKeyframe2(VideoMotionKeyframe keyframe, int column, int row, int wide, int tall, bool isa, int mediaWidth, int mediaHeight)
        {
            // Rotation and any earlier crop are reset to the full frame, so the result doesn't
            // depend on them.
            keyframe.RotateBy(-keyframe.Rotation);
            keyframe.Bounds = new VideoMotionBounds(new VideoMotionVertex(0f, 0f), new VideoMotionVertex(mediaWidth, 0f),
                new VideoMotionVertex(mediaWidth, mediaHeight), new VideoMotionVertex(0f, mediaHeight));
            keyframe.Center = new VideoMotionVertex(mediaWidth / 2f, mediaHeight / 2f);
            PositionKeyframe(keyframe, column, row, wide, tall, isa);
        }

        // The same cell placement done with track motion (sizes and positions in output pixels, from the frame centre, y upwards).
        public void PositionKeyframeTM(TrackMotionKeyframe keyframe, int column, int row, int wide, int tall, bool isa)
        {
            double outputWidth = Vegas.Project.Video.Width;
            double outputHeight = Vegas.Project.Video.Height;
            double width = outputWidth / wide;
            double height = outputHeight / tall;
            if (!isa)
            {
                width = outputWidth / Math.Max(wide, tall);
                height = outputHeight / Math.Max(wide, tall);
            }
            keyframe.Width = width;
            keyframe.Height = height;
            keyframe.PositionX = ((column + 0.5) / wide - 0.5) * outputWidth;
            // Y grows upwards, so row 0 sits above the centre: with 2 rows on a 1080-high output
            // it is at +270.
            keyframe.PositionY = (0.5 - (row + 0.5) / tall) * outputHeight;
        }

        // Moves the picture by (x, y) fractions of the output frame: the box moves the other way, in box units.
        void ShiftPicture(VideoMotionKeyframe keyframe, float x, float y, float boxWidth, float boxHeight)
        {
            // Shifts are in box units: x = 0.25 with a 1920-wide box moves the box 480 left, so
            // the picture shows to the right.
            keyframe.MoveBy(new VideoMotionVertex(-x * boxWidth, -y * boxHeight));
        }
    }
}
