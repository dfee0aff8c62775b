/*
 * Batch edits for events in the open VEGAS project, driven by which tracks and events are
 * selected. Most public methods scan Vegas.Project.Tracks, two of them also walk
 * Vegas.Project.Markers, and all of them change events in place, mostly the selected ones:
 * keyframe scaling and panning, fade lengths and curves, transitions, timeline positions, joins
 * and splits. Geometry work goes to a Common helper built from the same Vegas object, and Overlap
 * can end by running the repair tools' AlignWizard. Logo calls MatchAspect first, and
 * EventsToMarkers uses PlaceImageOnTimeline for each move; otherwise the methods share only the
 * Vegas reference.
 */
using ScriptPortal.Vegas;
using System;
using System.Collections;
using System.Windows.Forms;

namespace Excalibur.EventTools
{
    /// <summary>
    /// Holds no state besides the host object, so every method acts on the selection as it stands
    /// when the call is made.
    /// </summary>
    public class EventTools
    {
        /// <summary>
        /// Host application object whose Project, Transport and Transitions every method reads and
        /// edits; it is also handed to each Common helper and to the repair tools.
        /// </summary>
        private Vegas Vegas;
        public EventTools(Vegas vegas)
        {
            Vegas = vegas;
        }


        /// <summary>
        /// Corrects every keyframe of each selected video event so the media's pixel aspect fits
        /// the project's display aspect, which is pixel aspect times width over height; for example
        /// a 720x480 project with pixel aspect 0.9091 gives about 1.364. Events whose active media
        /// stream cannot be found are skipped.
        /// </summary>
        public void MatchAspect()
        {
            Common VE = new Common(Vegas);

            float vidWidth = Vegas.Project.Video.Width;
            float vidHeight = Vegas.Project.Video.Height;
            double projAspect = (Vegas.Project.Video.PixelAspectRatio*vidWidth)/vidHeight;
            // The count is read once up front; when no video event is selected the test below
            // fails for every event and nothing changes.
            float numSelected = VE.GetSelectionCount(MediaType.Video);
            foreach (Track evntTrack in Vegas.Project.Tracks)
            {
                if (evntTrack.IsVideo())
                {
                    foreach (TrackEvent currEvent in evntTrack.Events)
                    {
                        if (numSelected > 0f && currEvent.Selected == true)
                        {
                            MediaStream stream = VE.GetActiveMediaStream(currEvent);
                            if (stream == null) continue;
                            // The stream of an event on a video track is taken as a VideoStream,
                            // and its own pixel aspect is what MatchOutputAspect weighs against
                            // the project value.
                            double pixRatio = (stream as VideoStream).PixelAspectRatio;
                            VideoMotionKeyframes keyframes = (currEvent as VideoEvent).VideoMotion.Keyframes;
                            // Every keyframe, last to first, gets the same correction, so the
                            // framing stays consistent across the whole event.
                            for (int i = keyframes.Count - 1; i >= 0; i--)
                            {
                                VideoMotionKeyframe keyframe = keyframes[i];
                                VE.MatchOutputAspect(keyframe, pixRatio, projAspect);
                            }
                        }
                    }
                }
            }
            // Refreshes the host display so the changed keyframes show at once.
            Vegas.UpdateUI();
        }
        /// <summary>
        /// Joins runs of selected events on each track back into the first one of the run. Per
        /// track, the first selected event is kept, and each later selected event playing the same
        /// media file is removed with its length added to the kept one. Example: selected pieces of
        /// 2, 3 and 4 seconds from one file leave the first piece 9 seconds long.
        /// </summary>
        public void Unsplit()
        {
            bool foundSelected = false;
            TrackEvent saveEvent = null;
            Timecode lengthOfEvent = new Timecode("00:00:00:00");
            foreach (Track curTrack in Vegas.Project.Tracks)
            {
                bool save = false;
                // Reset per track so the length write after the inner loop happens only for a
                // track that had a selection.
                foundSelected = false;
                for (int z = 0; z < curTrack.Events.Count; z++)
                {
                    var track_event = curTrack.Events[z];
                    if (track_event.Selected)
                    {
                        foundSelected = true;
                        if (save)
                        {
                            Take currTake = track_event.ActiveTake;
                            Take svTake = saveEvent.ActiveTake;
                            // A selected event from a different file ends the scan of this track;
                            // events after it are left untouched.
                            if (currTake.MediaPath != svTake.MediaPath) break;
                            lengthOfEvent += track_event.Length;
                            // The take is removed before its event.
                            track_event.Takes.Remove(currTake);
                            curTrack.Events.Remove(track_event);
                            // Steps back because removal shifts the next event into slot z;
                            // without it that event would be skipped.
                            z--;
                        }
                        else
                        {
                            saveEvent = track_event;
                            lengthOfEvent = saveEvent.Length;
                            save = true;
                        }
                    }
                }
                // The kept event grows to the summed length; unselected events lying between the
                // joined pieces are not moved.
                if (foundSelected) saveEvent.Length = lengthOfEvent;
            }
            if (foundSelected) saveEvent.Length = lengthOfEvent;
        }

        /// <summary>
        /// Shuffles the selected events on selected tracks and lays them end to end from the start
        /// of the first one found. Events are counted and located in track order, then a random
        /// permutation decides which event fills each position. Fewer than two selected events
        /// shows a message and changes nothing.
        /// </summary>
        public void Randomize()
        {
            Timecode zero = new Timecode("00:00:00:00");
            int selectedCount = 0, selectedIndex;
            var savedOffset = zero;
            Random rand = new Random();
            Timecode st = zero;
            selectedCount = 0;
            foreach (Track evntTrack in Vegas.Project.Tracks)
            {
                if (evntTrack.Selected == true)
                {
                    foreach (TrackEvent currEvent in evntTrack.Events)
                    {
                        if (currEvent.Selected == true)
                        {
                            // The first selected event in track order fixes where the shuffled
                            // sequence begins.
                            if (selectedCount == 0) st = currEvent.Start;
                            selectedCount++;
                        }
                    }
                }
            }
            if (selectedCount < 2)
            {
                MessageBox.Show("Not enough events were selected");
                return;
            }
            // Both arrays are one larger than the count and used from index 1, so slot 0 stays
            // unused.
            int[] random_nums = new int[selectedCount + 1];
            TrackEvent[] Events = new TrackEvent[selectedCount + 1];

            int slot = 0;

            // Every slot starts at zero, which the next loop reads as free.
            for (int i = 0; i <= selectedCount; i++)
            {
                random_nums[i] = slot;
            }

            // Puts each number 1..n in a random free slot, retrying until it finds a zero, which
            // yields a permutation. Example with n = 3: placing 1 in slot 2, 2 in slot 3 and 3 in
            // slot 1 gives random_nums = [0, 3, 1, 2].
            for (int i = 1; i <= selectedCount; i++)
            {

                slot = rand.Next(1, selectedCount + 1);
                while (random_nums[slot] != 0)
                    slot = rand.Next(1, selectedCount + 1);
                random_nums[slot] = i;
            }


            // For position r, rescans the selection and takes the event whose 1-based selection
            // order equals random_nums[r]; with the example above, position 1 gets the third
            // selected event.
            for (int r = 1; r <= selectedCount; r++)
            {
                selectedIndex = 0;
                foreach (Track evntTrack in Vegas.Project.Tracks)
                {
                    if (evntTrack.Selected == true)
                    {
                        foreach (TrackEvent currEvent in evntTrack.Events)
                        {
                            if (currEvent.Selected == true)
                            {
                                selectedIndex++;
                                if (selectedIndex == random_nums[r])
                                { Events[r] = currEvent; }
                            }
                        }
                    }

                }

            }

            for (int r = 1; r <= selectedCount; r++)
            {
                // The take offset is saved and written back around the Start change so each event
                // keeps its in-point in the media while it moves.
                Take activeTake = Events[r].ActiveTake;
                savedOffset = activeTake.Offset;
                Events[r].Start = st;
                activeTake.Offset = savedOffset;
                // The next event begins where this one ends, so the shuffled events sit back to
                // back. Example: start 10 s with lengths 3 s and 5 s puts the second event at 13
                // s.
                st = st + Events[r].Length;
            }

            // Clears both fade lengths of every moved event, so no fade from the old order
            // remains.
            for (int i = 1; i <= selectedCount; i++)
            {
                Events[i].FadeIn.Length = zero; Events[i].FadeOut.Length = zero;
            }
        }

        /// <summary>
        /// Sets fade-in and fade-out lengths and curve types on all selected events in the project.
        /// dofront and doend replace the typed lengths with the cursor: fade-in runs from the event
        /// start to the cursor and fade-out from the cursor to the event end, only for events the
        /// cursor lies strictly inside. NoFront and NoEnd skip the length changes, and the type
        /// flags pick a curve by index 0 to 4.
        /// </summary>
        public void FadeWiz(string FadeInText, string FadeOutText, bool dofront, bool doend, bool NoFront, bool NoEnd, bool SetInType, int InType, bool SetOutType, int OutType)
        {

            Timecode pos = Vegas.Transport.CursorPosition;
            // Both texts are parsed as timecodes before the loop, even when the cursor options or
            // skip flags mean they go unused.
            Timecode fi = new Timecode(FadeInText);
            Timecode fo = new Timecode(FadeOutText);

            foreach (Track evntTrack in Vegas.Project.Tracks)
            {
                foreach (TrackEvent currEvent in evntTrack.Events)
                {
                    if (currEvent.Selected == true)
                    {
                        if (NoFront == false)
                        {
                            if (dofront == true)
                            {
                                // Example: an event at 10 s lasting 5 s with the cursor at 12 s
                                // gets a 2-second fade-in; with the cursor at exactly 10 s or 15 s
                                // the event is left unchanged.
                                if ((currEvent.Start + currEvent.Length > pos) && (currEvent.Start < pos))
                                {
                                    currEvent.FadeIn.Length = pos - currEvent.Start;
                                }
                            }
                            else
                                currEvent.FadeIn.Length = fi;
                        }

                        if (SetInType == true)
                        {
                            // Any index outside 0 to 4 leaves the current fade-in curve unchanged.
                            switch (InType)
                            {
                                case 0:
                                    currEvent.FadeIn.Curve = CurveType.Sharp;
                                    break;
                                case 1:
                                    currEvent.FadeIn.Curve = CurveType.Slow;
                                    break;
                                case 2:
                                    currEvent.FadeIn.Curve = CurveType.Linear;
                                    break;
                                case 3:
                                    currEvent.FadeIn.Curve = CurveType.Fast;
                                    break;
                                case 4:
                                    currEvent.FadeIn.Curve = CurveType.Smooth;
                                    break;
                            }
                        }

                        if (NoEnd == false)
                        {
                            if (doend == true)
                            {
                                if ((currEvent.Start + currEvent.Length > pos) && (currEvent.Start < pos))
                                {
                                    // Event length minus the elapsed part; for the same 10 s, 5 s
                                    // event and cursor at 12 s the fade-out is 3 s, so the two
                                    // fades meet at the cursor.
                                    currEvent.FadeOut.Length = currEvent.Length - (pos - currEvent.Start);
                                }
                            }
                            else
                                currEvent.FadeOut.Length = fo;
                        }

                        if (SetOutType == true)
                        {
                            // Same index mapping as the fade-in switch; other values leave the
                            // curve as it is.
                            switch (OutType)
                            {
                                case 0:
                                    currEvent.FadeOut.Curve = CurveType.Sharp;
                                    break;
                                case 1:
                                    currEvent.FadeOut.Curve = CurveType.Slow;
                                    break;
                                case 2:
                                    currEvent.FadeOut.Curve = CurveType.Linear;
                                    break;
                                case 3:
                                    currEvent.FadeOut.Curve = CurveType.Fast;
                                    break;
                                case 4:
                                    currEvent.FadeOut.Curve = CurveType.Smooth;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the selected event overlap the one before it by the typed distance, in one of
        /// three ways chosen by OverType. VE.FindSelectedEvent and VE.FindPreviousEvent supply the
        /// two events; type 1 lengthens the previous event, type 2 moves the selected event's start
        /// earlier and lengthens it, and type 0 slides the selected event to start before the
        /// previous one ends.
        /// </summary>
        public void Overlap(string OverDistText, int OverType, bool doSync)
        {
            Common VE = new Common(Vegas);
            TrackEvent saveEvent = VE.FindSelectedEvent();
            TrackEvent otherEvent = VE.FindPreviousEvent();
            // Start, length and take offset of the selected event are captured before any change,
            // the first two as milliseconds for arithmetic.
            Timecode TmOffset = saveEvent.ActiveTake.Offset;
            double tempStart = saveEvent.Start.ToMilliseconds();
            double tempLength = saveEvent.Length.ToMilliseconds();
            Timecode overBy;
            overBy = new Timecode(OverDistText);

            if (OverType == 1) // transition point
            {
                tempStart = otherEvent.Start.ToMilliseconds();
                tempLength = otherEvent.Length.ToMilliseconds();
                // Example: a previous event of 4000 ms with a 500 ms overlap becomes 4500 ms long
                // from the same start, running into the selected event.
                tempLength += overBy.ToMilliseconds();
                otherEvent.AdjustStartLength(new Timecode(tempStart), new Timecode(tempLength), true);
            }
            if (OverType == 2) // Outpoint
            {
                // The start moves earlier and the length grows by the same amount, so the end
                // stays put. Example: start 8000 ms, length 3000 ms and overlap 500 ms give start
                // 7500 ms and length 3500 ms.
                tempStart -= overBy.ToMilliseconds();
                tempLength += overBy.ToMilliseconds();
                saveEvent.AdjustStartLength(new Timecode(tempStart), new Timecode(tempLength), false);
                // The take offset drops by the overlap so the earlier start shows media from
                // before the old in-point.
                Timecode newOffset = new Timecode(TmOffset.ToMilliseconds() - overBy.ToMilliseconds());
                saveEvent.ActiveTake.Offset = newOffset;
            }
            // Skipped when both events report the same start, the case where the selected event
            // has no earlier neighbour.
            if (OverType == 0 && saveEvent.Start.ToMilliseconds() != otherEvent.Start.ToMilliseconds()) // Inpoint
            { // check to ensure not first event on track
                // Example: a previous event at 0 s lasting 6 s with a 1 s overlap puts the
                // selected event at 5 s; the saved offset is written back so its media still
                // begins at the same point.
                saveEvent.Start = otherEvent.Start + otherEvent.Length - overBy;
                saveEvent.ActiveTake.Offset = TmOffset;
            }

            if (doSync == true)
            {
                // Optionally runs the repair tools' alignment wizard once the overlap is in place.
                Excalibur.RepairMaint.RepairTools RT = new Excalibur.RepairMaint.RepairTools(Vegas);
                RT.AlignWizard();
            }
        }

        /// <summary>
        /// Adds zoom motion to each selected video event that has a take. The first keyframe is
        /// kept, a second is added at the event's end, one of the two is scaled to 100 plus the
        /// typed distance with an optional random rotation, and with doAutoPan both get random
        /// opposite pans. zDir 1 always zooms out, 2 alternates per event, 3 chooses at random, and
        /// any other value always zooms in.
        /// </summary>
        public void ZoomWizard(string PBSDist, int zDir, bool doMatchAspect, bool doAutoPan, bool RIF, bool Rotate, int MaxAngle, int PctRotate)
        {
            Common VE = new Common(Vegas);

            float vidWidth = Vegas.Project.Video.Width;
            float vidHeight = Vegas.Project.Video.Height;
            double projAspect = Vegas.Project.Video.PixelAspectRatio * vidWidth / vidHeight;

            Random rand = new Random();
            bool ZoomIn = true;
            float startPos = 100;
            if (zDir == 1) ZoomIn = false;
            float dist;
            // A distance that does not parse stops the whole run with a message before any event
            // is touched.
            if (!float.TryParse(PBSDist, out dist))
            {
                MessageBox.Show("The distance is not a valid number");
                return;
            }
            // Example: a distance of "20" gives a scale of 120.
            startPos += dist;
            foreach (Track evntTrack in Vegas.Project.Tracks)
            {
                foreach (TrackEvent currEvent in evntTrack.Events)
                {
                    if (currEvent.Selected == true && currEvent.IsVideo() && (currEvent.Takes).Count > 0)
                    {
                        VideoEvent videoEvent = (VideoEvent)currEvent;

                        VideoMotionKeyframes keyframes = videoEvent.VideoMotion.Keyframes;
                        VideoMotionKeyframe origKeyframe = keyframes[0];
                        if (RIF) videoEvent.ReduceInterlace = true;

                        // Width and height of the first keyframe's box before any aspect change;
                        // these serve as the reference sizes for the pan ranges.
                        float ltrbDiff = Math.Abs(origKeyframe.TopRight.X - origKeyframe.TopLeft.X);
                        float tbDiff = Math.Abs(origKeyframe.BottomLeft.Y - origKeyframe.TopLeft.Y);

                        bool Horiz = false;
                        // A box taller than wide switches the event to the other axis, passed as
                        // Horiz to PanKeyframe.
                        if (tbDiff > ltrbDiff) Horiz = true; //For images that are taller tahn wide

                        // if video media aspect ratio is different than project - manipulate
                        if (doMatchAspect == true)
                        {
                            MediaStream stream = VE.GetActiveMediaStream(currEvent);
                            if (stream != null)
                            {
                                double pixRatio = (stream as VideoStream).PixelAspectRatio;
                                VideoMotionKeyframes mKeyframes = (currEvent as VideoEvent).VideoMotion.Keyframes;
                                // Walks keyframes last to first so removing one does not shift
                                // keyframes still to be visited; a keyframe sitting exactly at the
                                // event end is removed instead of corrected, and a new end
                                // keyframe is added below.
                                for (int i = mKeyframes.Count - 1; i >= 0; i--)
                                {
                                    VideoMotionKeyframe keyframe = mKeyframes[i];
                                    if (keyframe.Position == currEvent.Length) // Don't use last keyframe
                                        mKeyframes.Remove(keyframe);
                                    else
                                        VE.MatchOutputAspect(keyframe, pixRatio, projAspect);
                                }
                            }
                        }
                        ////////////////   end match aspect ratio

                        float vidLTRB = Math.Abs(origKeyframe.TopRight.X - origKeyframe.TopLeft.X);
                        // origKeyframe is the same object as keyframes[0], so these read its size
                        // after any aspect correction.
                        float vidTB = Math.Abs(origKeyframe.BottomLeft.Y - origKeyframe.TopLeft.Y);
                        // An unchanged width means the aspect step did not alter the first
                        // keyframe, and the event is then given Horiz.
                        if (ltrbDiff == vidLTRB) Horiz = true;  // Keyframes not yet modified

                        // The end keyframe sits at the event's length, so the motion spans the
                        // whole event from keyframe 0 to it.
                        VideoMotionKeyframe endKeyframe = new VideoMotionKeyframe(currEvent.Length);

                        keyframes.Add(endKeyframe);
                        int rotateRoll = rand.Next();
                        // Rotation happens when the 0 to 99 roll is at most PctRotate, so
                        // PctRotate 30 passes on 31 of 100 rolls; the angle is a whole number from
                        // 0 to MaxAngle - 1.
                        rotateRoll = rand.Next(0, 100);
                        float prot = 0;
                        if (Rotate && rotateRoll <= PctRotate && MaxAngle > 0)
                            prot = rand.Next(0, Convert.ToInt16(MaxAngle));

                        if (ZoomIn)
                        {

                            // Select END
                            VideoMotionKeyframe currKeyframe = endKeyframe;
                            // Zoom in: the end keyframe gets the scale and rotation, so the view
                            // moves from the original framing to the scaled one.
                            VE.ScaleKeyframe(currKeyframe, startPos, prot);

                            float vidLTRBz = Math.Abs(currKeyframe.TopRight.X - currKeyframe.TopLeft.X);
                            float vidTBz = Math.Abs(currKeyframe.BottomLeft.Y - currKeyframe.TopLeft.Y);

                            float bothh;
                            float bothw;
                            if (Horiz)
                            {
                                // Half the size change on the chosen axis bounds each pan: bothh
                                // from the scaled keyframe, bothw from the first keyframe after
                                // aspect correction.
                                bothh = Math.Abs((tbDiff - vidTBz) / 2f);
                                bothw = Math.Abs((tbDiff - vidTB) / 2f);
                            }
                            else
                            {
                                bothh = Math.Abs((ltrbDiff - vidLTRBz) / 2f);
                                bothw = Math.Abs((ltrbDiff - vidLTRB) / 2f);
                            }
                            float off, panh;
                            // Each pan is a random whole number from half its bound up to just
                            // below the bound, with off made negative so the two keyframes drift
                            // opposite ways. Example: a bound of 40 gives panh from 20 to 39.
                            panh = Convert.ToSingle(rand.Next(Convert.ToInt16(bothh / 2f), Convert.ToInt16(bothh)));
                            off = Convert.ToSingle(rand.Next(Convert.ToInt16(bothw / 2f), Convert.ToInt16(bothw))) * -1f;

                            // Rolls 1 to 24 out of 1 to 99 reverse both directions, roughly a
                            // quarter of events.
                            if (rand.Next(1, 100) < 25)
                            {
                                panh *= -1;
                                off *= -1;
                            }

                            // Without auto pan both offsets become zero, leaving only scale and
                            // rotation.
                            if (doAutoPan == false)
                            {
                                panh = 0;
                                off = 0;
                            }
                            VE.PanKeyframe(currKeyframe, panh, Horiz);


                            // Select START
                            currKeyframe = keyframes[0];

                            // The first keyframe is shifted by the opposite offset.
                            VE.PanKeyframe(currKeyframe, off, Horiz);

                        }
                        else  // ZOOM OUT
                        {
                            // Zoom out mirrors zoom in: the first keyframe is scaled and panned
                            // and the end keyframe gets the opposite offset, so the view starts
                            // scaled and settles to the original size.
                            VideoMotionKeyframe currKeyframe = keyframes[0];
                            VE.ScaleKeyframe(currKeyframe, startPos, prot);

                            float vidLTRBz = Math.Abs(currKeyframe.TopRight.X - currKeyframe.TopLeft.X);
                            float vidTBz = Math.Abs(currKeyframe.BottomLeft.Y - currKeyframe.TopLeft.Y);

                            float bothh;
                            float bothw;
                            // Unlike the zoom-in branch, the height axis is chosen here only with
                            // auto pan on; with it off the pans are zeroed below anyway.
                            if (Horiz && doAutoPan)
                            {
                                bothh = Math.Abs((tbDiff - vidTBz) / 2f);
                                bothw = Math.Abs((tbDiff - vidTB) / 2f);
                            }
                            else
                            {
                                bothh = Math.Abs((ltrbDiff - vidLTRBz) / 2f);
                                bothw = Math.Abs((ltrbDiff - vidLTRB) / 2f);
                            }

                            float panh, off;
                            panh = Convert.ToSingle(rand.Next(Convert.ToInt16(bothh / 2f), Convert.ToInt16(bothh)));
                            off = Convert.ToSingle(rand.Next(Convert.ToInt16(bothw / 2f), Convert.ToInt16(bothw))) * -1f;

                            if (rand.Next(1, 100) < 25)
                            {
                                panh *= -1;
                                off *= -1;
                            }

                            if (doAutoPan == false)
                            {
                                panh = 0;
                                off = 0;
                            }

                            VE.PanKeyframe(currKeyframe, panh, Horiz);

                            // Select End Keyframe
                            currKeyframe = endKeyframe;
                            VE.PanKeyframe(currKeyframe, off, Horiz);
                        }
                        // Sets the direction for the next selected event: mode 2 flips it, mode 3
                        // rolls it, with 50 to 99 of 1 to 99 meaning zoom in.
                        if (zDir == 2) ZoomIn = !ZoomIn;
                        if (zDir == 3)
                            ZoomIn = rand.Next(1, 100) >= 50;
                    }
                }
            }
        }

        /// <summary>
        /// Puts random transitions from a list onto the fade-in and fade-out of each selected event
        /// on video tracks. Each item is text of the form name:preset; the name is looked up among
        /// the host's transitions and the preset, when present, is applied to the new effect. The
        /// in and out sides draw their transitions separately.
        /// </summary>
        public void Transitions(bool doIN, bool doOUT, ListBox.ObjectCollection AEEffects)
        {
            Random rand = new Random();
            // Fixed tables of 999 entries filled from index 1, so slot 0 stays unused and
            // transCount is the last filled slot.
            string[] presetNames = new string[999];
            PlugInNode[] TransNode = new PlugInNode[999];
            int transIndex;
            int transCount = 0;
            foreach (string LBItem in AEEffects)
            {
                string transName;
                // A colon is appended so every item has one, and an item with no preset still ends
                // its name part.
                string itemText = LBItem + ":";
                transName = "";
                string presetName = "";
                int i = 0;
                bool inName = true;
                for (; i < itemText.Length; i++)
                {
                    // Characters before the first colon form the name; colons are dropped and
                    // every other character after the first colon goes into the preset. Example:
                    // "Fade:Soft" yields the name "Fade" and preset "Soft".
                    if (itemText.Substring(i, 1) == ":") inName = false;
                    else
                        if (inName == true)
                    {
                        transName += itemText.Substring(i, 1);
                    }
                    else
                        if (itemText.Substring(i, 1) == ":")
                    {
                        i = itemText.Length;
                    }
                    else
                    {
                        presetName += itemText.Substring(i, 1);
                    }
                }

                // Only names longer than one character are kept; shorter ones take no slot.
                if (transName.Length > 1)
                {
                    PlugInNode PINode = Vegas.Transitions.GetChildByName(transName);
                    transCount++;
                    TransNode[transCount] = PINode;
                    presetNames[transCount] = presetName;
                }
            }
            transIndex = rand.Next();

            foreach (Track evntTrack in Vegas.Project.Tracks)
            {
                if (evntTrack.IsVideo())
                {
                    foreach (TrackEvent currEvent in evntTrack.Events)
                    {
                        if (currEvent.Selected == true)
                        {
                            // Divides a draw from 90 up to transCount*100+14 by 100 and clamps
                            // into 1..transCount. Example with three entries: draws 90 to 199 give
                            // 1, 200 to 299 give 2, 300 to 314 give 3.
                            transIndex = (rand.Next(90, (transCount * 100 + 15))) / 100;
                            if (transIndex < 1) transIndex = 1;
                            if (transIndex > transCount) transIndex = transCount;

                            // The effect is built from the chosen slot's node whether or not doIN
                            // is set.
                            Effect E = new Effect(TransNode[transIndex]);

                            if (doIN == true)
                            {
                                currEvent.FadeIn.Transition = E;
                                // The preset is set after the transition is attached, and only
                                // when its text is longer than one character.
                                if (presetNames[transIndex].Length > 1)
                                    E.Preset = presetNames[transIndex];
                            }
                            // Drawn again so the fade-out can get a different transition than the
                            // fade-in.
                            transIndex = (rand.Next(90, (transCount * 100 + 15))) / 100;
                            if (transIndex < 1) transIndex = 1;
                            if (transIndex > transCount) transIndex = transCount;

                            Effect E2 = new Effect(TransNode[transIndex]);

                            if (doOUT == true)
                            {
                                currEvent.FadeOut.Transition = E2;
                                if (presetNames[transIndex].Length > 1)
                                    E2.Preset = presetNames[transIndex];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sizes and optionally places selected video events as a logo: MatchAspect first runs over
        /// all selected video events, then each keyframe of each selected event on a video track is
        /// scaled by a percentage from the stream and project heights, and moved with PositionImage
        /// when doPos is set.
        /// </summary>
        public void Logo(bool doPos, float xPos, float yPos)

        {
            Common VE = new Common(Vegas);

            float vidWidth = Vegas.Project.Video.Width;
            float vidHeight = Vegas.Project.Video.Height;

            // Runs the full aspect correction first, so the heights read below are those of the
            // corrected keyframes.
            MatchAspect();

            foreach (Track evntTrack in Vegas.Project.Tracks)
            {
                if (evntTrack.IsVideo())
                {
                    foreach (TrackEvent currEvent in evntTrack.Events)
                    {
                        if (currEvent.Selected == true)
                        {
                            // Events with no active media stream are skipped, as in MatchAspect.
                            if (VE.GetActiveMediaStream(currEvent) == null) continue;
                            VideoMotionKeyframes keyframes = (currEvent as VideoEvent).VideoMotion.Keyframes;
                            for (int i = keyframes.Count - 1; i >= 0; i--)
                            {
                                VideoMotionKeyframe keyframe = keyframes[i];

                                float vidLTRB = Math.Abs(keyframe.TopRight.X - keyframe.TopLeft.X);
                                float vidTB = Math.Abs(keyframe.BottomLeft.Y - keyframe.TopLeft.Y);

                                float stHeight = (VE.GetActiveMediaStream(currEvent) as VideoStream).Height;
                                float Percentage = 0f;

                                // Media taller than the project is scaled by stream height over
                                // keyframe height, otherwise by keyframe height over project
                                // height. Example: 2160-pixel media in a 1080 project with a
                                // 1080-pixel keyframe box gives 200.
                                if (stHeight > vidHeight) Percentage = stHeight / vidTB * 100f;
                                else Percentage = vidTB / vidHeight * 100f;
                                // The rotation argument is 0 for every logo keyframe.
                                VE.ScaleKeyframe(keyframe, Percentage, 0f);

                                if (doPos == true) VE.PositionImage(keyframe, xPos, yPos);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits each selected event at every project marker that falls strictly inside it.
        /// </summary>
        public void MarkerSplit()
        {
            foreach (Marker currMarker in Vegas.Project.Markers)
            {
                Timecode markPos = currMarker.Position;
                foreach (Track evntTrack in Vegas.Project.Tracks)
                {
                    // Copies the track's events to a list first, because Split adds events to the
                    // collection being looped over.
                    foreach (TrackEvent currEvent in new ArrayList(evntTrack.Events))
                    {
                        // Events that start or end exactly at a marker are not split there.
                        if (currEvent.Selected && currEvent.Start < markPos
                            && (currEvent.Start + currEvent.Length) > markPos)
                        {
                            // Split takes a position relative to the event start; an event at 10 s
                            // with a marker at 13 s is split 3 s in.
                            currEvent.Split(markPos - currEvent.Start);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Lays the events of the track returned by VE.FindTrack("Current") between consecutive
        /// markers, in event order, each running from the previous marker (or 0) to the next.
        /// Markers at 0 are skipped, and once markers run out the remaining events follow end to
        /// end at their own lengths. Example: markers at 5 s and 12 s with three events give spans
        /// 0 to 5 s, 5 to 12 s, then 12 s plus the third event's length.
        /// </summary>
        public void EventsToMarkers()
        {
            Common VE = new Common(Vegas);
            Track currTrack = VE.FindTrack("Current");
            if (currTrack == null)
            {
                MessageBox.Show("No tracks selected");
                return;
            }

            // The events are copied to a list before any move, so their order is fixed at the
            // start.
            ArrayList clips = new ArrayList(currTrack.Events);
            int numClips = clips.Count;
            int cn = 0;
            Timecode zero = new Timecode("00:00:00:00"),
                markertm = new Timecode("00:00:00:00"),
                prev = new Timecode("00:00:00:00");
            foreach (Marker currMarker in Vegas.Project.Markers)
            {
                markertm = currMarker.Position;
                if (markertm > zero)
                {
                    PlaceImageOnTimeline((TrackEvent)clips[cn], prev, markertm);
                    prev = markertm;
                    cn++;
                }
                // Stops once every event has a place, even if markers remain.
                if (cn >= numClips) break;
            }

            if (cn < numClips)
            {
                for (int i = cn; i < numClips; i++)
                {
                    PlaceImageOnTimeline((TrackEvent)clips[i], prev, prev + ((TrackEvent)clips[i]).Length);
                    prev += (((TrackEvent)clips[i]).Length);
                }
            }
        }
        /// <summary>
        /// Moves one event to span prevMark to currMark; the take offset read first is written back
        /// after Start and Length change so the event keeps its in-point in the media.
        /// </summary>
        private void PlaceImageOnTimeline(TrackEvent evnt, Timecode prevMark, Timecode currMark)
        {
            Timecode ofs = evnt.ActiveTake.Offset;
            evnt.Start = prevMark;
            evnt.Length = currMark - prevMark;
            evnt.ActiveTake.Offset = ofs;
        }
    }
}
