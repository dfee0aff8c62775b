/*
 * Drives a multi-camera editing workflow in a Vegas project, where the first character of a marker
 * label names a camera and is matched against the first character of track and event names.
 * SyncWizard lines up each camera's media by sync markers and builds the tally, overlay and PIP
 * helper tracks. SetTracks loads media files onto per-camera tracks. MCam walks the markers and
 * copies each camera's section onto a Master track with dissolves and transitions. TalleyWizard,
 * SetTalley and SetTalley2 build the MasterTally track from markers by copying matching events out
 * of MasterTally2, and TallyReset and SetCamTalley lead into them. Most helpers come from a Common
 * object built around the same Vegas instance, and the methods read and change the project's
 * markers, tracks and cursor directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ScriptPortal.Vegas;
using System.IO;
using System.Windows.Forms;

namespace Excalibur.MultiCam
{
    public class MultiCam
    {
        /// <summary>
        /// Host object that every project edit goes through; the constructor sets it once.
        /// SetCamTalley uses SharedVars.Vegas instead of this field.
        /// </summary>
        private Vegas Vegas;
        
        public MultiCam(Vegas vegas)
        {
            Vegas = vegas;
        }

        /// <summary>
        /// Builds the Master track. Markers are visited in list order, and each camera marker after
        /// the start point closes the section that began at the previous camera marker. That
        /// section is copied from a selected track whose name starts with the previous marker's
        /// first character. Labels starting with '&gt;' are skipped, and a marker labelled END ends
        /// the copying. The start point is the cursor when StartAtCursor is set, otherwise zero.
        /// The cursor is put back before returning, even after an abort.
        /// </summary>
        public void MCam(string DefaultDissolveBox, Boolean MCSelArea, Boolean StartAtCursor, Boolean AltCams, string t1, string t2, string t3, string t4, Boolean RemoveMarkers, Boolean RemPIP, Boolean MTTakes, Boolean Consec, Boolean LMark, Boolean ClearMaster, Int32 DissPos, Boolean RemTracks, Boolean showEditCount)
        {

            // Cursor at entry, put back at the very end whatever path the run takes.
            Timecode defaultCursor = Vegas.Transport.CursorPosition;
            // The dissolve box text is read as a timecode and halved, because each side of a cut
            // gets half of it; e.g. a box of 00:00:01:00 (1000 ms) gives 500 ms.
            Timecode DefaultDissolveLength = new Timecode(DefaultDissolveBox);
            DefaultDissolveLength = new Timecode(DefaultDissolveLength.ToMilliseconds() / 2);

            // Fixed values in this method: useOverLength is always true and doCuttingEdge always
            // false, and both are passed on to the Common dissolve code.
            Boolean useOverLength = true;
            Boolean doCuttingEdge = false;
            Boolean OKRender = true;
            Boolean useFirstLabel = true;

            string currMarkLabel = null;
            Boolean Abort = false;

            // The loop region is read before anything below moves the cursor; LoopEnd bounds which
            // event starts get new markers when an area is selected.
            Timecode LoopStart = Vegas.Transport.LoopRegionStart;
            Timecode LoopLength = Vegas.Transport.LoopRegionLength;
            Timecode LoopEnd = LoopStart + LoopLength;

            // Start point used when StartAtCursor is off.
            Timecode MCStartAt = new Timecode("00:00:00:00");
            Timecode BeginAtTime = Vegas.Transport.CursorPosition;
            // Start of the section being built. It moves to each camera marker's position as the
            // main loop advances and is the left edge of every copied span.
            Timecode BeginAtTimeRef = new Timecode("00:00:00:00");
            // Counts camera markers processed after the start point; it is shown to the user when
            // showEditCount is set.
            Int64 editcounter = 0;


            //Hold any MCAM Area Marcker Here
            Marker MCAMAreaMarker = null;
            MarkerList markers = Vegas.Project.Markers;

            // Label of the marker sitting exactly at the start point; after the main loop, the
            // opening section is taken from that camera.
            string PrevMarkLabel = null;
            string firstMarkLabel = "";
            // Start point of the whole run: the cursor when StartAtCursor is set, otherwise zero.
            Timecode BlackFramePosition = null;
            // Label of the previous camera marker, which names the camera that owns the section
            // now being closed.
            string LastEventMarkLabel = null;
            Boolean endMarkerFound = false;
            Track gotTrack = null;
            TrackEvent newEvent = null;
            TrackEvent GEvent = null;
            Timecode thisMarkPos = null;
            // Position of the start-point marker, and the distance from it to the next marker in
            // the list; together they give the span of the opening section.
            Timecode BlackRefPosition = null;
            Timecode EndPosition = null;
            Timecode pos = null;
            Timecode len = null;



            // Common functions 
            Common common = new Common(Vegas);


            // ****   MAKE MCAM AREA ***
            if (MCSelArea)
            {
                // A loop region shorter than one frame counts as no selection. The run is aborted,
                // and only the final cursor restore runs.
                if (LoopLength < Timecode.FromFrames(1))
                {
                    MessageBox.Show("No Area was Selected");
                    Abort = true;
                }
                else
                {
                    int marksCount = Vegas.Project.Markers.Count;
                    bool markerAtLoopEnd = false;
                    for (int n = 0; n < marksCount; n++)
                    {
                        // Every marker is checked for one already at the loop end, to within 0.01
                        // ms.
                        double loopEndMs = LoopStart.ToMilliseconds() + LoopLength.ToMilliseconds();
                        if (Math.Abs(markers[n].Position.ToMilliseconds() - loopEndMs) < .01) { markerAtLoopEnd = true; }
                    }
                    if (markerAtLoopEnd)
                    {
                        // When a marker already sits at the loop end, END goes one frame later so
                        // the two keep distinct positions.
                        MCAMAreaMarker = new Marker(LoopStart + LoopLength + Timecode.FromFrames(1));
                    }
                    else
                    {
                        MCAMAreaMarker = new Marker(LoopStart + LoopLength);
                    }
                    Vegas.Project.Markers.Add(MCAMAreaMarker);
                    // END is the label the main loop stops at.
                    MCAMAreaMarker.Label = "END";
                    // Selecting an area forces the run to start at the loop start: the cursor
                    // moves there and StartAtCursor is turned on.
                    Vegas.Transport.CursorPosition = LoopStart;
                    StartAtCursor = true;
                }

            }

            //run through and change 1 and 2 to whatever is being used in camera names


            if (AltCams && !Abort && Vegas.Project.Markers.Count > 1)
            {
                // Takes the labels of the first two markers and writes them alternately over every
                // later marker, skipping the END marker added above. E.g. with labels 1 and 2
                // first, the markers at index 2, 3, 4 become 1, 2, 1. The reference check only
                // matters when MCSelArea added that marker.
                String FirstLabel = markers[0].Label.ToUpper();
                String SecondLabel = markers[1].Label.ToUpper();
                Int32 marksCount = Vegas.Project.Markers.Count;
                for (int counterJ = 2; counterJ < marksCount; counterJ++)
                {
                    if (markers[counterJ] == MCAMAreaMarker) { continue; }

                    if (useFirstLabel == true)
                    {
                        markers[counterJ].Label = FirstLabel;
                    }
                    else
                    {
                        markers[counterJ].Label = SecondLabel;
                    }
                    useFirstLabel = !useFirstLabel;
                }
            }

            // Compares the first character of each label with the one before it, ignoring case,
            // and collects the positions of every adjacent pair that match. Empty labels are first
            // set to '>', so adjacent '>' markers are reported as well. The user can accept the
            // duplicates and go on; otherwise the run is aborted.
            if (Consec && !Abort)
            {
                string currLabel = null;
                System.Text.StringBuilder msg = new System.Text.StringBuilder("Consecutive markers were found at: \n");

                for (Int32 counterJ = 0; counterJ <= Vegas.Project.Markers.Count - 1; counterJ++)
                {
                    if (markers[counterJ].Label.Length == 0)
                    {
                        markers[counterJ].Label = ">";
                    }

                    string currMark = markers[counterJ].Label.Substring(0, 1).ToUpper();
                    if (currMark == currLabel)
                    {
                        // counterJ - 1 is always a valid index here, because currLabel is null on
                        // the first pass and cannot equal any label character.
                        msg.Append(markers[counterJ - 1].Position.ToString() + " and " + markers[counterJ].Position.ToString() + "\n");
                        Abort = true;
                    }
                    currLabel = currMark;
                }
                msg.Append("Is this OK?");
                if (Abort)
                {
                    if (MessageBox.Show(msg.ToString(), "Duplicates OK?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Abort = false;
                    }
                    else
                    {
                        Abort = true;
                    }
                }
            }

            if (!Abort)
            {
                // Start point for the passes below; the cursor is moved back to it before the
                // final restore.
                if (StartAtCursor)
                {
                    BlackFramePosition = Vegas.Transport.CursorPosition;
                }
                else
                {
                    BlackFramePosition = MCStartAt;
                }

                // The later loops treat track.Selected as marking a source track, so the selection
                // made here decides which tracks can feed the Master track.
                common.DeselectAllEvents();

                editcounter = 0;
                LastEventMarkLabel = null;
                endMarkerFound = false;
                PrevMarkLabel = null;
                common.selectNamedVideoTracks(useOverLength);


                // Master is created at index 0 when it is missing, then looked up again by name.
                // An existing Master is emptied only when ClearMaster is set; otherwise new
                // sections are added next to what it already holds.
                gotTrack = common.FindTrack("Master");
                if (null == gotTrack)
                {
                    gotTrack = new VideoTrack(0, "Master");
                    Vegas.Project.Tracks.Add(gotTrack);
                    gotTrack = common.FindTrack("Master");
                }
                else if (ClearMaster)
                {
                    gotTrack.Events.Clear();
                }

                // Master is deselected so the label-matching loops below never take it as a
                // source.
                gotTrack.Selected = false;




                // Makes sure a '>' marker sits at zero when there are no markers or the first one
                // is later than zero. This gives every event start some marker at or before it to
                // copy a label from.
                if (markers.Count == 0 || markers[0].Position > new Timecode("00:00:00:00"))
                {
                    Marker FSM1 = new Marker(new Timecode("00:00:00:00")); // Marker Object   
                    Vegas.Project.Markers.Add(FSM1); // place marker in project
                    FSM1.Label = ">";
                }

                //create < and > markers for selected events if not already there
                foreach (Track track in Vegas.Project.Tracks)
                {
                    if (track.Selected)
                    {
                        // For each event on a selected track, finds the last marker at or before
                        // the event's start. When that marker lies strictly before the start, a
                        // marker for the same camera is added at the event's start, so a section
                        // boundary falls where that source media begins.
                        foreach (TrackEvent evnt in track.Events) 	// evnt = each event on this track
                        {
                            Timecode MarkBeforeStart = null;
                            Marker CopyLabelFrom = null;
                            for (Int32 counterJ = 0; counterJ < Vegas.Project.Markers.Count; counterJ++)
                            {
                                Marker m1 = markers[counterJ];
                                thisMarkPos = m1.Position;
                                // The scan keeps the last match, which is the nearest earlier
                                // marker as long as the list is in position order.
                                if (thisMarkPos <= evnt.Start)
                                {
                                    MarkBeforeStart = thisMarkPos;
                                    CopyLabelFrom = m1;
                                }

                            }
                            if (MarkBeforeStart < evnt.Start)
                            {
                                Boolean PlaceMarker = true;
                                // When starting at the cursor, events that begin before the cursor
                                // get no marker. With a selected area, only events starting inside
                                // the loop region get one, and this overrides the cursor test.
                                PlaceMarker = !((evnt.Start < Vegas.Transport.CursorPosition) & StartAtCursor);
                                if (MCSelArea)
                                {
                                    if (evnt.Start < LoopStart || evnt.Start > LoopEnd)
                                    {
                                        PlaceMarker = false;
                                    }
                                    else
                                    {
                                        PlaceMarker = true;
                                    }
                                }

                                if (PlaceMarker)
                                {
                                    Marker NewMark = new Marker(evnt.Start);
                                    Vegas.Project.Markers.Add(NewMark);
                                    NewMark.Label = CopyLabelFrom.Label;
                                    // Copied labels longer than one character are cut to the
                                    // camera character plus 'c'; e.g. a copied label
                                    // '2D00:00:02:00' becomes '2c'.
                                    if (NewMark.Label.Length > 1)
                                    {
                                        NewMark.Label = CopyLabelFrom.Label.Substring(0, 1) + "c";
                                    }
                                }
                            }
                        }
                    }
                }



                //copy the section before each marker to the Master track
                for (int counterJ = 0; counterJ < Vegas.Project.Markers.Count; counterJ++)
                {
                    // Main pass. Walks every marker, including those just added, and builds each
                    // section between consecutive camera markers after the start point.
                    thisMarkPos = markers[counterJ].Position;
                    GEvent = null;

                    // The first marker after the start-point marker fixes EndPosition, the length
                    // of the opening section; e.g. a start marker at 5 s and the next marker at 12
                    // s give 7 s.
                    if (EndPosition == null && BlackRefPosition != null)
                    {
                        EndPosition = thisMarkPos - BlackRefPosition;
                    }

                    // Positions are compared through their string form, so the match is only as
                    // precise as the timecode's text.
                    if (thisMarkPos.ToString() == BlackFramePosition.ToString())
                    {
                        PrevMarkLabel = markers[counterJ].Label;
                        BlackRefPosition = thisMarkPos;
                        EndPosition = null;
                    }

                    // Empty labels become '>', so they are treated as non-camera markers below.
                    if (markers[counterJ].Label.Length == 0)
                    {
                        markers[counterJ].Label = ">";
                    }

                    // Only markers after the start point take part in building sections.
                    if (thisMarkPos > BlackFramePosition)
                    {
                        if (!endMarkerFound)
                        {
                            // A '>' marker is not a camera cut and leaves LastEventMarkLabel
                            // unchanged, so the section runs on through it.
                            if (!(markers[counterJ].Label.Substring(0, 1).ToUpper() == ">"))
                            {
                                Vegas.Transport.CursorPosition = thisMarkPos;

                                currMarkLabel = markers[counterJ].Label;

                                // The END marker still closes the section before it, but no later
                                // marker is processed.
                                if (currMarkLabel == "END")
                                {
                                    endMarkerFound = true;
                                }

                                foreach (Track track in Vegas.Project.Tracks)
                                {
                                    // Because of GEvent == null, the first matching track and
                                    // event win. LastEventMarkLabel is null at the first camera
                                    // marker, so nothing is copied then; that marker only opens
                                    // the first section.
                                    if (track.Selected && GEvent == null && LastEventMarkLabel != null)
                                    {
                                        if (track.Name.Substring(0, 1).ToUpper() == LastEventMarkLabel.Substring(0, 1).ToUpper())
                                        {
                                            foreach (TrackEvent evt in track.Events)
                                            {
                                                // Picks an event that starts at or before this
                                                // marker and ends after the section start, i.e. one
                                                // that overlaps the section.
                                                if ((evt.Start.ToMilliseconds() <= thisMarkPos.ToMilliseconds()) && ((evt.Start.ToMilliseconds() + evt.Length.ToMilliseconds()) > BeginAtTimeRef.ToMilliseconds()))
                                                {
                                                    Take refTake = evt.ActiveTake;
                                                    BeginAtTime = new Timecode(evt.Start.ToMilliseconds());
                                                    Timecode refOffset = (thisMarkPos - BeginAtTime);
                                                    GEvent = evt;
                                                    pos = BeginAtTimeRef;
                                                    // The copied span runs from the section start to
                                                    // this marker, but is cut short at the event's end.
                                                    // E.g. a section from 10 s to 20 s with an event
                                                    // spanning 2 s to 17 s gives len = 2 + 15 - 10 = 7
                                                    // s.
                                                    len = thisMarkPos - BeginAtTimeRef;

                                                    Timecode acout = evt.Length - BeginAtTimeRef + evt.Start;
                                                    if (acout < len)
                                                    {
                                                        len = acout;
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (GEvent != null)
                                {
                                    // DuplicateToMaster returns the new event on Master. That
                                    // event then gets the dissolve and transition chosen by the
                                    // label of the camera the section came from. 'B' is passed for
                                    // sections closed inside the loop and 'F' for the final one.
                                    GEvent = common.DuplicateToMaster(GEvent, gotTrack, pos, len);
                                    common.ProcessDissolve(LastEventMarkLabel, GEvent, useOverLength, doCuttingEdge, DefaultDissolveLength, DissPos, "B");
                                    common.ProcessTransition(LastEventMarkLabel, GEvent, t1, t2, t3, t4);
                                }
                                // The current marker now opens the next section. firstMarkLabel
                                // keeps the label of the first camera marker, which the opening
                                // section uses after the loop.
                                LastEventMarkLabel = currMarkLabel;
                                BeginAtTimeRef = thisMarkPos;
                                if (editcounter == 0)
                                {
                                    firstMarkLabel = LastEventMarkLabel;
                                }
                                editcounter++;
                            }
                        } // not MCFound

                    } // after blackframe
                }

                //here's where we set the last section in the Master track
                GEvent = null;
                // Final section, from the last marker the loop visited (still held in thisMarkPos)
                // to the end of the event that covers that position on the track matching the last
                // camera label.
                if (currMarkLabel != null)
                {
                    foreach (Track track in Vegas.Project.Tracks)
                    {
                        if (track.Selected)
                        {
                            if (track.Name.Substring(0, 1).ToUpper() == currMarkLabel.Substring(0, 1).ToUpper())
                            {
                                foreach (TrackEvent evt in track.Events)
                                {
                                    if ((evt.Start <= thisMarkPos) && ((evt.Start + evt.Length) >= thisMarkPos))
                                    {
                                        GEvent = evt;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (GEvent != null)
                {
                    pos = thisMarkPos;
                    // len runs to the event's end; e.g. an event from 30 s to 50 s with the last
                    // marker at 42 s gives 30 + 20 - 42 = 8 s.
                    len = GEvent.Length - thisMarkPos + GEvent.Start;

                    GEvent = common.DuplicateToMaster(GEvent, gotTrack, pos, len);
                    common.ProcessDissolve(currMarkLabel, GEvent, useOverLength, doCuttingEdge, DefaultDissolveLength, DissPos, "F");
                    common.ProcessTransition(currMarkLabel, GEvent, t1, t2, t3, t4);
                }


                //now check if there's another event 'behind' this one
                GEvent = null;

                // Opening section: the camera named by the start-point marker is copied from
                // BlackRefPosition for EndPosition, using one of its events that covers
                // thisMarkPos.
                if (PrevMarkLabel != null)
                {
                    foreach (Track track in Vegas.Project.Tracks)
                    {
                        if ((track.Selected) && (track.Name.Length > 0))
                        {
                            if (track.Name.Substring(0, 1).ToUpper() == PrevMarkLabel.Substring(0, 1).ToUpper())
                            {
                                foreach (TrackEvent evt in track.Events)
                                {
                                    if ((evt.Start <= thisMarkPos) && ((evt.Start + evt.Length) >= thisMarkPos))
                                    {
                                        GEvent = evt;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (GEvent != null)
                {
                    GEvent = common.DuplicateToMaster(GEvent, gotTrack, BlackRefPosition, EndPosition);
                    // The opening section gets no fade-out.
                    GEvent.FadeOut.Length = new Timecode(0);
                    // When the first camera label has more than one character but no D, C, A or B
                    // in second place, a code is inserted there from DissPos: 0 gives D, 1 gives
                    // B, 2 gives A. E.g. '1x' with DissPos 0 becomes '1Dx'. Any other DissPos
                    // leaves the label as it is.
                    if ((useOverLength) && ((firstMarkLabel.Length > 1)) && ((!(firstMarkLabel.ToUpper().Substring(1, 1) == "D"))) && ((!(firstMarkLabel.ToUpper().Substring(1, 1) == "C"))) && ((!(firstMarkLabel.ToUpper().Substring(1, 1) == "A"))) && ((!(firstMarkLabel.ToUpper().Substring(1, 1) == "B"))))
                    {
                        switch (DissPos)
                        {
                            case 0:
                                firstMarkLabel = firstMarkLabel.Substring(0, 1) + "D" + firstMarkLabel.Substring(1);
                                break;
                            case 1:
                                firstMarkLabel = firstMarkLabel.Substring(0, 1) + "B" + firstMarkLabel.Substring(1);
                                break;
                            case 2:
                                firstMarkLabel = firstMarkLabel.Substring(0, 1) + "A" + firstMarkLabel.Substring(1);
                                break;
                        }
                    }


                    if (doCuttingEdge)
                    {
                        if (firstMarkLabel.Length > 1)
                        {
                            switch (DissPos)
                            {
                                case 0:
                                    firstMarkLabel = firstMarkLabel.Substring(0, 1) + "D" + firstMarkLabel.Substring(1);
                                    break;
                                case 1:
                                    firstMarkLabel = firstMarkLabel.Substring(0, 1) + "B" + firstMarkLabel.Substring(1);
                                    break;
                                case 2:
                                    firstMarkLabel = firstMarkLabel.Substring(0, 1) + "A" + firstMarkLabel.Substring(1);
                                    break;
                            }
                        }
                        else
                        {

                            firstMarkLabel = firstMarkLabel.Substring(0, 1) + "C";

                        }
                    }


                    // For codes D and A, the opening event is lengthened by half the default
                    // dissolve, or by half of a timecode written after the code, and A adds that
                    // half twice. E.g. '1A00:00:02:00' gives 1000 ms, so the event grows by 2000
                    // ms.
                    if (firstMarkLabel.Length > 1)
                    {
                        if ((firstMarkLabel.ToUpper().Substring(1, 1) == "D") || (firstMarkLabel.ToUpper().Substring(1, 1) == "A"))
                        {
                            double addlEventStart = GEvent.Start.ToMilliseconds();
                            double addlEventLength = GEvent.Length.ToMilliseconds();
                            double halfDissolveMs = 0;
                            halfDissolveMs = (DefaultDissolveLength.ToMilliseconds());
                            // The text after the code is read as a dissolve length in timecode
                            // form; a label of exactly two characters uses the halved default.
                            if ((firstMarkLabel.Length > 2) && (!firstMarkLabel.Substring(2).Equals("")))
                            {
                                halfDissolveMs = ((new Timecode(firstMarkLabel.Substring(2)).ToMilliseconds()) / 2);
                                Timecode adl = new Timecode(halfDissolveMs);
                            }
                            addlEventStart = GEvent.Start.ToMilliseconds();
                            addlEventLength = GEvent.Length.ToMilliseconds();
                            addlEventLength = addlEventLength + halfDissolveMs;
                            if (firstMarkLabel.ToUpper().Substring(1, 1) == "A")
                            {
                                addlEventLength = addlEventLength + halfDissolveMs;

                            }
                            // The start is passed back unchanged, so only the event's end moves.
                            GEvent.AdjustStartLength(new Timecode(addlEventStart), new Timecode(addlEventLength), true);
                        }
                    }
                }

                //if they chose MTTalley.... set it
                if (MTTakes)
                {
                    // Takes are added to Master only after every section has been placed, starting
                    // from the start point.
                    common.AddMCTakes(gotTrack, BlackFramePosition);
                }

                //if they chose to remove the extra markers... remove them
                if (RemoveMarkers)
                {
                    common.RemoveExtraMarkers(LMark);
                }

                //restore the cursor
                Vegas.Transport.CursorPosition = BlackFramePosition;
                Vegas.UpdateUI();

                if (MCSelArea)
                {
                    try
                    {
                        // The temporary END marker is removed again; any exception from Remove is
                        // swallowed.
                        Vegas.Project.Markers.Remove(MCAMAreaMarker);
                    }
                    catch { }
                }

                // editcounter counts camera markers, including the first one, which copies nothing
                // itself.
                if (showEditCount)
                {
                    MessageBox.Show("Multi-Cam complete! " + editcounter + " edits.");
                }

                // Removes the tally, overlay and PIP helper tracks that SyncWizard can create,
                // emptying each track before it is removed.
                if (RemTracks)
                {
                    gotTrack = common.FindTrack("MasterTally2");
                    if (gotTrack != null)
                    {
                        gotTrack.Events.Clear();
                        Vegas.Project.Tracks.Remove(gotTrack);
                    }
                    gotTrack = common.FindTrack("MasterTally");
                    if (gotTrack != null)
                    {
                        gotTrack.Events.Clear();
                        Vegas.Project.Tracks.Remove(gotTrack);
                    }
                    gotTrack = common.FindTrack("MasterOverlay");
                    if (gotTrack != null)
                    {
                        gotTrack.Events.Clear();
                        Vegas.Project.Tracks.Remove(gotTrack);
                    }
                    gotTrack = common.FindTrack("MasterPIP");
                    if (gotTrack != null)
                    {
                        gotTrack.Events.Clear();
                        Vegas.Project.Tracks.Remove(gotTrack);
                    }
                }
            }

            // restore cursor
            Vegas.Transport.CursorPosition = defaultCursor;

            // Runs whether or not the run was aborted.
            Vegas.UpdateUI();

        }


        /// <summary>
        /// Lines up camera media and builds the helper tracks. First, selected events are shifted
        /// per camera so that their offset markers (second label character S) line up with the
        /// latest one. Then all selected media is moved so the earliest start lands on the sync
        /// point. Optionally it builds the PIP wall and tally tracks, an overlay image track and a
        /// rendered PIP track. The SYNC and offset markers are removed each time.
        /// </summary>
        public void SyncWizard(Boolean AutoPIP, Int32 AutoPIPSize, Boolean SAutoSel, Boolean ISA, Boolean AddOverlay, String ScriptFile, String TColor, Boolean addVol, Boolean MM, Boolean RenderPIP, ScriptPortal.Vegas.Renderer FullVRenderer, RenderTemplate FullVTemplate)
        {
            // automation choice
            Boolean ClearMarkers = true;

            // sets
            Common common = new Common(Vegas);
            Timecode Zero = new Timecode("00:00:00:00");

            // Determine PIP map from choice
            string pipmap = "2";
            if (AutoPIPSize == 9)
            {
                pipmap = "3";
            }
            if (AutoPIPSize == 16)
            {
                pipmap = "4";
            }
            if (AutoPIPSize == 25)
            {
                pipmap = "5";
            }

            // Select All Media
            if (SAutoSel)
            {
                common.SelectAllEvents();
            }

            Vegas.UpdateUI();

            // Adjust auto sync positions of media based on offset markers  (osCuts)
            // Find SYNC sequence offset marker FIRST (Sync might not be first marker)
            Timecode mainSWM = Zero;
            Timecode SyncMarkLocatn = Zero;
            MarkerList markers = Vegas.Project.Markers;

            // Scans the markers from last to first. A label of exactly SYNC sets the sync point,
            // and since later matches overwrite it, the SYNC marker nearest the start of the list
            // wins. A second character of S marks an offset marker, and mainSWM keeps the latest
            // position among them. Labels shorter than two characters are padded to two spaces so
            // that Substring(1, 1) stays in range.
            for (Int32 i = Vegas.Project.Markers.Count - 1; i >= 0; i--)
            {
                Marker m1 = markers[i];
                string mLabel = m1.Label;
                if (mLabel.Length < 2 || mLabel == null) { mLabel = "  "; }
                if (mLabel.ToUpper() == "SYNC")
                {
                    SyncMarkLocatn = m1.Position;
                }
                else
                {
                    if (mLabel.ToUpper().Substring(1, 1) == "S")
                    {
                        if (m1.Position > mainSWM)
                        {
                            mainSWM = m1.Position;
                        }
                    }
                }
            }

            CommandMarkerList commandMarkers = Vegas.Project.CommandMarkers;
            Timecode CM1loc = Zero;
            // A command marker, when there is one, overrides the SYNC marker. Walking from the
            // end, the first command marker with a nonzero position is taken; if all of them sit
            // at zero, the sync point becomes zero.
            for (Int32 i = Vegas.Project.CommandMarkers.Count - 1; i >= 0; i--)
            {
                Marker cm1 = commandMarkers[i];
                if (CM1loc == Zero)
                {
                    CM1loc = cm1.Position;
                    SyncMarkLocatn = CM1loc;

                }
            }

            // Each offset marker earlier than the latest one shifts the selected events on tracks
            // whose name starts with that marker's camera character by the gap. E.g. '2S' at 10 s
            // with the latest offset marker at 25 s moves camera 2's selected events 15 s later.
            // The latest offset marker itself causes no shift.
            for (Int32 i = Vegas.Project.Markers.Count - 1; i >= 0; i--)
            {
                Marker m1 = markers[i];
                if (m1.Label.Length > 1 && m1.Label.ToUpper().Substring(1, 1) == "S")
                {
                    Timecode m1Loc = m1.Position;
                    string currLabel = m1.Label.ToUpper();
                    if (currLabel.Length < 2 || currLabel == null) { currLabel = "  "; }
                    if (m1Loc < mainSWM)
                    {
                        foreach (Track treck in Vegas.Project.Tracks)
                        {
                            if (treck.Name != null && treck.Name.Length > 0 && treck.Name.Substring(0, 1).ToUpper() == currLabel.Substring(0, 1))
                            {
                                foreach (TrackEvent evnt in treck.Events)
                                {
                                    // Events on a track named with a single space are deselected,
                                    // so they are not moved.
                                    if (treck.Name == " ")
                                    {
                                        evnt.Selected = false;
                                        treck.Selected = false;
                                    }


                                    // Shift this media to line up with the latest sync offset marker
                                    if (evnt.Selected)
                                    {
                                        // The take offset is saved and put back after Start
                                        // changes, so the event moves on the timeline while its
                                        // media keeps the same in-point.
                                        Take actTake = evnt.ActiveTake;
                                        Timecode Toffset = actTake.Offset;
                                        evnt.Start = evnt.Start + mainSWM - m1Loc;
                                        actTake.Offset = Toffset;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Find where media starts playing....
            Timecode vegasMediaStart = mainSWM;
            // Finds the earliest start among selected events. The search starts from mainSWM, so
            // the result is never later than that.
            foreach (Track treck in Vegas.Project.Tracks)
            {
                foreach (TrackEvent evnt in treck.Events)
                {
                    // With addVol, each audio track that has events gets a volume envelope if it
                    // has none. The FindEnvelope check keeps this to one per track, even though it
                    // runs once per event.
                    if (treck.IsAudio() & addVol)
                    {
                        Envelope env3 = common.FindEnvelope(treck, EnvelopeType.Volume);
                        if (null == env3)
                        {
                            env3 = new Envelope(EnvelopeType.Volume);
                            treck.Envelopes.Add(env3);
                        }
                    }

                    if (evnt.Selected)
                    {

                        if (evnt.Start < vegasMediaStart)
                        {
                            vegasMediaStart = evnt.Start;
                        }
                    }
                }
            }


            // ****  Right align available Media (SyncOffsetMarkers) ****
            foreach (Track treck in Vegas.Project.Tracks)
            {
                // Every selected event shifts by the same amount, so the earliest one starts at
                // the sync point; e.g. an earliest start of 3 s with a sync point of 0 moves all
                // of them 3 s earlier. Take offsets are kept as above.
                foreach (TrackEvent evnt in treck.Events)
                {
                    if (evnt.Selected)
                    {
                        Take actTake = evnt.ActiveTake;
                        Timecode Toffset = actTake.Offset;
                        evnt.Start = evnt.Start - vegasMediaStart + SyncMarkLocatn;
                        actTake.Offset = Toffset;
                    }
                }
            }

            // Place PIP Tally media
            //  Place PIP Overlay


            //HERE IS WHERE I HIDE PIP for the first time   ********************************
            if (AutoPIP)
            {
                // MakeWall runs with the camera tracks selected and a MasterTally2 track created
                // at index 999 when missing. A MasterTally track at index 0 is created afterwards
                // if it is absent.
                common.selectNamedVideoTracks(true);
                Track tallyTrack = common.FindTrack("MasterTally2");
                if (tallyTrack == null)
                {
                    tallyTrack = new VideoTrack((999), "MasterTally2");
                    Vegas.Project.Tracks.Add(tallyTrack);
                    tallyTrack.Selected = false;
                }

                Vegas.UpdateUI();
                // passed: map size, placement, vital
                new Excalibur.PipTwirl.PipTwirl(Vegas).MakeWall(pipmap, pipmap, false, 0, true, false, true, ScriptFile, TColor, false, true);

                tallyTrack = common.FindTrack("MasterTally");
                if (null == tallyTrack)
                {
                    tallyTrack = new VideoTrack(0, "MasterTally");
                    Vegas.Project.Tracks.Add(tallyTrack);
                }
            }

            //Place the overlay
            //Find the MasterOverlay track
            if (AddOverlay)
            {
                // The overlay track is created at index 1 when it does not exist.
                Track MO = common.FindTrack("MasterOverlay");
                if (MO == null)
                {
                    MO = new VideoTrack((1), "MasterOverlay");
                    Vegas.Project.Tracks.Add(MO);
                }

                Media overlayMedia = null;
                // The overlay image comes from the Excalibur folder beside ScriptFile and is
                // picked by grid size; for 9, ISA chooses 9b.png over 9.png.
                if (AutoPIPSize == 4)
                {
                    overlayMedia = new Media(Path.Combine(Path.GetDirectoryName(ScriptFile), "Excalibur" + Path.DirectorySeparatorChar + "4.png"));
                }
                if (AutoPIPSize == 9)
                {
                    if (ISA)
                    {
                        overlayMedia = new Media(Path.Combine(Path.GetDirectoryName(ScriptFile), "Excalibur" + Path.DirectorySeparatorChar + "9b.png"));
                    }
                    else
                    {
                        overlayMedia = new Media(Path.Combine(Path.GetDirectoryName(ScriptFile), "Excalibur" + Path.DirectorySeparatorChar + "9.png"));
                    }
                }
                if (AutoPIPSize == 16)
                {
                    overlayMedia = new Media(Path.Combine(Path.GetDirectoryName(ScriptFile), "Excalibur" + Path.DirectorySeparatorChar + "16.png"));
                }
                if (AutoPIPSize == 25)
                {
                    overlayMedia = new Media(Path.Combine(Path.GetDirectoryName(ScriptFile), "Excalibur" + Path.DirectorySeparatorChar + "25.png"));
                }
                MediaStream TemporaryOverlayMS = overlayMedia.Streams[0];

                // The overlay event runs from zero to the project length as it stands at this
                // moment.
                VideoEvent newEvent2 = new VideoEvent(new Timecode(0), Vegas.Project.Length);
                MO.Events.Add(newEvent2);

                // Create a take	
                Take newTake2 = new Take(TemporaryOverlayMS);
                newEvent2.Takes.Add(newTake2);
            }

            if (ClearMarkers)
            {
                // Removes every SYNC and offset marker, walking backwards so that a removal does
                // not shift markers not yet visited.
                for (Int32 i = Vegas.Project.Markers.Count - 1; i >= 0; i--)
                {
                    Marker m1 = markers[i];
                    string currLabel = m1.Label;
                    if (currLabel.Length < 2 || currLabel == null) { currLabel = "  "; }
                    if (currLabel.ToUpper().Substring(1, 1) == "S" || currLabel.ToUpper() == "SYNC")
                    {
                        Vegas.Project.Markers.Remove(m1);
                    }
                }
            }

            common.DeselectAllEvents();
            Vegas.UpdateUI();

            //Render PIP out
            if (RenderPIP)
            {
                // Renders the whole project to the temporary folder under the name MC-PIPView,
                // followed by the renderer's FileExtension with its first character dropped.
                var FinalRenderFilePath = Vegas.TemporaryFilesPath + "MC-PIPView" + FullVRenderer.FileExtension.Substring(1);
                common.DoRender(FinalRenderFilePath, FullVRenderer, FullVTemplate, new Timecode("00:00:00:00"), Vegas.Project.Length, false, false);

                // The rendered view goes on a new MasterPIP track just below MasterTally, or at
                // the top when MasterTally is absent. An event is added only when the rendered
                // file has a video stream.
                Track PIPTrack = new VideoTrack(common.FindTrack("MasterTally") == null ? 0 : common.FindTrack("MasterTally").Index + 1, "MasterPIP");
                Vegas.Project.Tracks.Add(PIPTrack);
                MediaStream TemporaryOverlayMS = (new Media(FinalRenderFilePath)).Streams.GetItemByMediaType(MediaType.Video, 0);
                if (!(null == TemporaryOverlayMS))
                {
                    VideoEvent newEvent = new VideoEvent(new Timecode(0), TemporaryOverlayMS.Length);
                    PIPTrack.Events.Add(newEvent);
                    Take newTake = new Take(TemporaryOverlayMS);
                    newEvent.Takes.Add(newTake);
                }



            }
        }

        /// <summary>
        /// Puts each chosen file on camera tracks, with one video event and one audio event per
        /// file when those streams exist, grouped together. With CamNames, the first character of
        /// the file name picks a camera track and reuses it. Otherwise each file gets new tracks
        /// named in sequence.
        /// </summary>
        public void SetTracks(System.Windows.Forms.ListBox.SelectedObjectCollection filearray, Boolean CamNames)
        {
            // Automation settings
            String[] NamesMultic = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F", "G" };
            String[] MoreNamesMulticam = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

            //go through the options and filearray
            Common common = new Common(Vegas);
            Int32 i = 0;
            string CameraName = "";
            TrackEvent fileVideoEvt = null;
            TrackEvent fileAudioEvt = null;
            Timecode zeroTimecode = new Timecode(0);
            Track mediaVid = null;
            Track mediaAud = null;

            foreach (string filename in filearray)
            {
                if (filearray.Count > 16)
                {
                    CameraName = MoreNamesMulticam[i];
                }
                else
                {
                    CameraName = NamesMultic[i];
                }

                Media fileMedia = new Media(filename);
                fileAudioEvt = null;
                fileVideoEvt = null;

                MediaStream audioStream = fileMedia.Streams.GetItemByMediaType(MediaType.Audio, 0);
                MediaStream videoStream = fileMedia.Streams.GetItemByMediaType(MediaType.Video, 0);

                if (CamNames)
                {
                    // The camera character is the first character of the file name without its
                    // extension; e.g. '2_closeup.mp4' gives '2'.
                    string prefixCamera = Path.GetFileNameWithoutExtension(filename).Substring(0, 1);

                    if (!(null == videoStream))
                    {
                        // Create Multi-Cam video track
                        mediaVid = common.FindTrackType(prefixCamera, true);
                        if (mediaVid == null)
                        {
                            mediaVid = new VideoTrack((999), prefixCamera);
                            Vegas.Project.Tracks.Add(mediaVid);
                        }


                        // Starting at the track's Length places each file after whatever the track
                        // already holds.
                        fileVideoEvt = new VideoEvent(mediaVid.Length, videoStream.Length);
                        mediaVid.Events.Add(fileVideoEvt);
                    }

                    if (!(null == audioStream))
                    {
                        // Create Multi-Cam audio track
                        mediaAud = common.FindTrackType(prefixCamera, false);
                        if (mediaAud == null)
                        {
                            mediaAud = new AudioTrack((999), prefixCamera);
                            Vegas.Project.Tracks.Add(mediaAud);
                        }

                        fileAudioEvt = new AudioEvent(mediaAud.Length, audioStream.Length);
                        mediaAud.Events.Add(fileAudioEvt);
                    }
                }
                else
                {
                    if (!(null == videoStream))
                    {
                        // Create Multi-Cam video track
                        mediaVid = new VideoTrack((999), CameraName);
                        Vegas.Project.Tracks.Add(mediaVid);

                        fileVideoEvt = new VideoEvent(mediaVid.Length, videoStream.Length);
                        mediaVid.Events.Add(fileVideoEvt);
                    }

                    if (!(null == audioStream))
                    {
                        // Create Multi-Cam audio track
                        mediaAud = new AudioTrack((999), CameraName);
                        Vegas.Project.Tracks.Add(mediaAud);

                        fileAudioEvt = new AudioEvent(mediaAud.Length, audioStream.Length);
                        mediaAud.Events.Add(fileAudioEvt);
                    }
                }

                // The video and audio events from one file are grouped so they move together.
                if (fileVideoEvt != null && fileAudioEvt != null) //if both, group them
                {
                    TrackEventGroup group = new TrackEventGroup();
                    Vegas.Project.Groups.Add(group);
                    group.Add(fileVideoEvt);
                    group.Add(fileAudioEvt);
                }


                // Create a take			
                Take newTake = null;
                // The take is attached to each event after the event has been added to its track.
                if (fileAudioEvt != null)
                {
                    newTake = new Take(audioStream);
                    fileAudioEvt.Takes.Add(newTake);
                }
                if (fileVideoEvt != null)
                {
                    newTake = new Take(videoStream);
                    fileVideoEvt.Takes.Add(newTake);
                }

                i = i + 1;
                // The index is capped at 24, the last entry of the longer list, so files past the
                // 25th reuse that last name.
                if (i > 24) { i = 24; }
            }


        }

        /// <summary>
        /// Builds MasterTally again from scratch. After checking that both tally tracks exist, it
        /// empties MasterTally and calls SetTalley2 for each marker, in list order, whose label
        /// does not start with '&gt;'. Each call lays a segment from its marker to the project end
        /// and trims the segment before it, so the track ends up as a run of camera segments from
        /// marker to marker.
        /// </summary>
        public void TalleyWizard(string DefDisLenText, Int32 DissPos)
        {
            // Halved the same way as in MCam; e.g. 00:00:01:00 gives 500 ms.
            Timecode DefaultDissolveLength = new Timecode(DefDisLenText);
            DefaultDissolveLength = new Timecode(DefaultDissolveLength.ToMilliseconds() / 2);
            Track MTtrack = null;
            Track MT2track = null;

            foreach (Track gotTrack in Vegas.Project.Tracks)
            {
                if (gotTrack.Name == "MasterTally")
                {
                    MTtrack = gotTrack;
                }
                if (gotTrack.Name == "MasterTally2")
                {
                    MT2track = gotTrack;
                }
            }

            if (MTtrack == null)
            {
                MessageBox.Show("The MasterTally track could not be found. Syncing must not have been done using Sync Media or the track was deleted.");
                return;
            }

            if (MT2track == null)
            {
                MessageBox.Show("The MasterTally2 track could not be found. Syncing must not have been done using Sync Media or the track was deleted.");
                return;
            }

            foreach (Track gotTrack in Vegas.Project.Tracks)
            {
                if (gotTrack.Name == "MasterTally")
                {
                    gotTrack.Events.Clear();
                    break;
                }
            }


            MarkerList mkrs = Vegas.Project.Markers;
            for (Int32 i = 0; i <= Vegas.Project.Markers.Count - 1; i++)
            {
                Marker m1 = mkrs[i];
                Timecode currMark = m1.Position;
                string currMText = m1.Label;
                // An empty label is treated as '>' and skipped.
                if (currMText.Length < 1) { currMText = ">"; }
                if (!(currMText.Substring(0, 1) == ">"))
                {
                    SetTalley2(currMark, currMText, DefaultDissolveLength, DissPos, MTtrack, MT2track);
                }
            }
        }


        /// <summary>
        /// Places the tally segment for one marker on MasterTally. The event covering the marker is
        /// split there and the piece that starts at the marker is removed. Then a copy of the first
        /// MasterTally2 event whose name shares the label's first character is laid from the marker
        /// to the project end, with a dissolve. Called in marker order, e.g. markers 1 at 0 s and 2
        /// at 10 s leave camera 1 on 0 to 10 s and camera 2 from 10 s onward.
        /// </summary>
        public void SetTalley2(Timecode currMark, string currMText, Timecode DefDisLen, Int32 DissPos, Track MTtrack, Track MT2track)
        {
            // Common functions 
            Common common = new Common(Vegas);

            if (currMText.Length < 1) { currMText = ">"; }

            // A marker earlier than the half-dissolve gets no dissolve; e.g. a marker at 200 ms
            // with a 500 ms half-dissolve gets zero.
            if (currMark < DefDisLen)
            {
                DefDisLen = new Timecode("00:00:00:00");
            }

            for (Int32 i = MTtrack.Events.Count - 1; i >= 0; i--)
            {
                TrackEvent evt = MTtrack.Events[i];
                // Both ends are inclusive. Split takes an offset from the event's start, e.g. 6 s
                // for an event at 4 s and a marker at 10 s.
                if ((evt.Start <= currMark) && ((evt.Start + evt.Length) >= currMark))
                {
                    evt.Split(currMark - new Timecode(evt.Start.ToMilliseconds()));
                    break;
                }
            }

            // Here the new segment always runs to the project end; the next call trims it.
            Timecode nextEventStart = Vegas.Project.Length;
            for (Int32 i = MTtrack.Events.Count - 1; i >= 0; i--)
            {
                TrackEvent evt = MTtrack.Events[i];
                // Removes the piece that starts exactly at the marker, comparing in milliseconds.
                if (evt.Start.ToMilliseconds() == currMark.ToMilliseconds())
                {
                    MTtrack.Events.Remove(evt);
                    break;
                }
            }
            foreach (TrackEvent evt2 in MT2track.Events)
            {
                // When no MasterTally2 event name matches the label's camera character, nothing is
                // placed for this marker.
                if (evt2.Name.Substring(0, 1).ToUpper() == currMText.Substring(0, 1).ToUpper())
                {
                    TrackEvent newEvt = evt2.Copy(MTtrack, currMark);
                    newEvt.Length = nextEventStart - currMark;
                    common.ProcessDissolve(currMText, newEvt, true, false, DefDisLen, DissPos, " ");
                    return;
                }
            }
        }





        /// <summary>
        /// Single-marker version used by SetCamTalley. It finds the tally tracks itself, splits
        /// only an event that strictly contains the marker, and fills only up to the next existing
        /// MasterTally event instead of the project end, so later segments stay intact. E.g.
        /// segments at 0 s and 20 s plus a new marker at 10 s give a new segment from 10 s to 20 s.
        /// </summary>
        public void SetTalley(Timecode currMark, string currMText, Timecode DefDisLen, Int32 DissPos)
        {

            // Common functions 
            Common common = new Common(Vegas);

            if (currMText.Length < 1) { currMText = ">"; }

            if (currMark < DefDisLen)
            {
                DefDisLen = new Timecode("00:00:00:00");
            }

            Track MTtrack = null;
            Track MT2track = null;

            foreach (Track gotTrack in Vegas.Project.Tracks)
            {
                if (gotTrack.Name == "MasterTally")
                {
                    MTtrack = gotTrack;
                }
                if (gotTrack.Name == "MasterTally2")
                {
                    MT2track = gotTrack;
                }
            }

            if (MTtrack == null)
            {
                MessageBox.Show("The MasterTally track could not be found. Syncing must not have been done using Sync Media or the track was deleted.");
                return;
            }
            if (MT2track == null)
            {
                MessageBox.Show("The MasterTally2 track could not be found. Syncing must not have been done using Sync Media or the track was deleted.");
                return;
            }

            for (Int32 i = MTtrack.Events.Count - 1; i >= 0; i--)
            {
                TrackEvent evt = MTtrack.Events[i];
                if ((evt.Start < currMark) && ((evt.Start + evt.Length) > currMark))
                {
                    evt.Split(currMark - new Timecode(evt.Start.ToMilliseconds()));
                    break;
                }
            }

            Timecode nextEventStart = Vegas.Project.Length;
            Boolean foundStart = false;

            // Loops over a copy, so the Remove inside the loop does not change the collection
            // being enumerated. The event after the removed one gives nextEventStart; if there is
            // none, the project length stays.
            foreach (TrackEvent evt in new List<TrackEvent>(MTtrack.Events))
            {
                if (foundStart) { nextEventStart = evt.Start; break; }
                if (evt.Start.ToMilliseconds() == currMark.ToMilliseconds()) { MTtrack.Events.Remove(evt); foundStart = true; }
            }

            foreach (TrackEvent evt in MT2track.Events)
            {
                if (evt.Name.Substring(0, 1).ToUpper() == currMText.Substring(0, 1).ToUpper())
                {
                    TrackEvent newEvt = evt.Copy(MTtrack, currMark);
                    newEvt.Length = nextEventStart - currMark;
                    common.ProcessDissolve(currMText, newEvt, true, false, DefDisLen, DissPos, " ");
                    return;

                }
            }
        }



        /// <summary>
        /// Swaps the media of every MasterTally2 event for the tally image named by TColor, keeping
        /// each event's name so label matching still works, then builds MasterTally again through
        /// TalleyWizard.
        /// </summary>
        public void TallyReset(String TColor, String ScriptFile, String DefDisLenText, Int32 DissPos)
        {
            Track MT2track = new Common(Vegas).FindTrack("MasterTally2");
            if (MT2track == null)
            {
                MessageBox.Show("Sync has not yet been run so there is nothing to reset.");
                return;
            }

            // The image is first looked for in Excalibur\Tally beside ScriptFile, then in the
            // folder two levels above the one holding ScriptFile; e.g. for X\Y\Z\script.dll it
            // tries X\TColor.
            String TFile = Path.Combine(Path.GetDirectoryName(ScriptFile) + Path.DirectorySeparatorChar + "Excalibur" + Path.DirectorySeparatorChar + "Tally", TColor);
            if (!File.Exists(TFile))
            {
                TFile = Path.GetDirectoryName(ScriptFile); TFile = Path.GetDirectoryName(TFile); TFile = Path.Combine(Path.GetDirectoryName(TFile), TColor);
            }

            if (!File.Exists(TFile)) { MessageBox.Show("Unable to locate the tally file"); return; }

            // One stream from the tally file is shared by the new take on every event.
            MediaStream tallyStream = (new Media(TFile)).Streams[0];
            foreach (VideoEvent videoEvent in MT2track.Events)
            {
                // The new take is added before the old one is removed, and the event takes the old
                // take's name.
                Take newTake = new Take(tallyStream);
                Take oldTake = videoEvent.Takes[0];
                videoEvent.Takes.Add(newTake);
                videoEvent.Takes.Remove(oldTake);
                videoEvent.Name = oldTake.Name;
            }

            TalleyWizard(DefDisLenText, DissPos);
        }

        /// <summary>
        /// Records a camera switch at the play cursor. It reuses a marker at exactly that position
        /// or adds a new one, sets its label to Camera, and then updates MasterTally unless the
        /// label marks an offset marker (second character S). When the marker count, taken before
        /// any new marker was added, is above the number in TallyCam, only this marker's segment is
        /// redone through SetTalley; otherwise the whole track is rebuilt through TalleyWizard.
        /// </summary>
        public void SetCamTalley(String Camera, String DefDisLenText, Int32 DissPos, String TallyCam)
        {
            Common common = new Common(SharedVars.Vegas);
            MultiCam multicam = new MultiCam(SharedVars.Vegas);
            Timecode DefaultDissolveLength = new Timecode(DefDisLenText);
            double dDur = DefaultDissolveLength.ToMilliseconds();
            // TallyCam must be numeric text, or Convert.ToInt32 throws.
            Int32 cCam = Convert.ToInt32(TallyCam);
            DefaultDissolveLength = new Timecode(dDur / 2);
            Timecode currMark = SharedVars.Vegas.Transport.PlayCursorPosition;
            currMark.FrameCount = currMark.FrameCount;
            common.selectNamedVideoTracks(true);

            Timecode thisMarkerTimecode = currMark;
            Int32 markerCount = SharedVars.Vegas.Project.Markers.Count;
            MarkerList mrkrs = SharedVars.Vegas.Project.Markers;
            Marker MarkInUse = null;
            // The search stops at the first marker past the cursor, which relies on the markers
            // being in position order.
            for (Int32 i = 0; i < markerCount; i++)
            {
                thisMarkerTimecode = mrkrs[i].Position;
                if (thisMarkerTimecode.ToMilliseconds() == currMark.ToMilliseconds()) { MarkInUse = mrkrs[i]; break; }
                if (thisMarkerTimecode.ToMilliseconds() > currMark.ToMilliseconds()) { break; }
            }

            if (MarkInUse == null)
            {
                MarkInUse = new Marker(currMark);
                SharedVars.Vegas.Project.Markers.Add(MarkInUse);
            }

            MarkInUse.Label = Camera;
            thisMarkerTimecode = currMark;

            Boolean SyncOffSetMarker = false;
            if (MarkInUse.Label.Length > 1)
            {
                if (MarkInUse.Label.ToUpper().Substring(1, 1) == "S")
                {
                    SyncOffSetMarker = true;
                }
            }

            if (!SyncOffSetMarker)
            {
                if (markerCount > cCam)
                {
                    multicam.SetTalley(thisMarkerTimecode, Camera, DefaultDissolveLength, DissPos);
                }
                else
                {
                    multicam.TalleyWizard(DefDisLenText, DissPos);
                }
            }
        }

        /// <summary>
        /// Writes a JScript launcher and its settings file into the Cams folder beside ScriptFile.
        /// In the file name, !@#$%^&amp;* become the digits 1 to 8 and :;?/\| become '-', but the
        /// script passes 'Cam' plus the unchanged CamName to EntryPoint.Start. E.g. CamName '!'
        /// gives Cam1.js, which calls Start with 'Cam!'.
        /// </summary>
        public void NewCam(String CamName, String ScriptFile)
        {
            String LabelRefinement = "";
            for (Int32 I = 0; I < CamName.Length; I++)
            {
                switch (CamName.Substring(I, 1))
                {
                    case ("!"):
                        LabelRefinement = LabelRefinement + "1";
                        break;
                    case ("@"):
                        LabelRefinement = LabelRefinement + "2";
                        break;
                    case ("#"):
                        LabelRefinement = LabelRefinement + "3";
                        break;
                    case ("$"):
                        LabelRefinement = LabelRefinement + "4";
                        break;
                    case ("%"):
                        LabelRefinement = LabelRefinement + "5";
                        break;
                    case ("^"):
                        LabelRefinement = LabelRefinement + "6";
                        break;
                    case ("&"):
                        LabelRefinement = LabelRefinement + "7";
                        break;
                    case ("*"):
                        LabelRefinement = LabelRefinement + "8";
                        break;

                    case (":"): { LabelRefinement = LabelRefinement + "-"; break; }
                    case (";"): { LabelRefinement = LabelRefinement + "-"; break; }
                    case ("?"): { LabelRefinement = LabelRefinement + "-"; break; }
                    case ("/"): { LabelRefinement = LabelRefinement + "-"; break; }
                    case (@"\"): { LabelRefinement = LabelRefinement + "-"; break; }
                    case ("|"): { LabelRefinement = LabelRefinement + "-"; break; }

                    default: LabelRefinement = LabelRefinement + CamName.Substring(I, 1); break;
                }
            }


            string JSName = "Cam" + LabelRefinement + ".js";
            // The settings file is named after the script, e.g. Cam1.js.config, before JSName
            // becomes a full path.
            string configName = JSName + ".config";
            string CamCollection = Path.Combine(Path.GetDirectoryName(ScriptFile), "Cams");
            JSName = Path.Combine(CamCollection, JSName);
            string configPath = Path.Combine(CamCollection, configName);

            System.IO.FileStream newFile = new System.IO.FileStream(JSName, System.IO.FileMode.OpenOrCreate);
            System.IO.StreamWriter myStream = new System.IO.StreamWriter(newFile);

            myStream.WriteLine("import System;");
            myStream.WriteLine("import System.Windows.Forms;");
            myStream.WriteLine("import Excalibur;");
            myStream.WriteLine("");
            myStream.WriteLine("try");
            myStream.WriteLine("{");
            // The generated script starts Excalibur with the current Vegas object, false and the
            // camera's command name, and shows any exception in a message box.
            myStream.WriteLine("  EntryPoint.Start(Vegas, false, " + "\"Cam" + CamName + "\");");
            myStream.WriteLine("}");
            myStream.WriteLine("catch (e)");
            myStream.WriteLine("{");
            myStream.WriteLine("  MessageBox.Show(" + "\"" + "JScript: " + "\"" + " + e.ToString() );");
            myStream.WriteLine("}");
            myStream.Close();
            newFile.Close();




            System.IO.FileStream newFile2 = new System.IO.FileStream(configPath, System.IO.FileMode.OpenOrCreate);
            System.IO.StreamWriter myStream2 = new System.IO.StreamWriter(newFile2);

            myStream2.WriteLine("<?xml version=\"1.0\"?>");
            myStream2.WriteLine("<ScriptSettings>");
            // The reference path ..\Excalibur.dll is relative to the Cams folder, which places it
            // in the folder that holds ScriptFile.
            myStream2.WriteLine("  <AssemblyReference IsLocal=" + "\"" + "true" + "\"" + ">..\\Excalibur.dll</AssemblyReference>");
            myStream2.WriteLine("</ScriptSettings>");
            myStream2.Close();
            newFile2.Close();
        }

    }
}
