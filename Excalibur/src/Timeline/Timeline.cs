/*
 * Edits the open Vegas project's timeline through the Vegas object given to the constructor. It
 * selects events relative to the cursor or loop region, cuts tracks into pieces at markers or
 * regions and moves those pieces to new tracks, and deletes markers by position. It also generates
 * markers, regions or CD tracks at intervals or per event, closes or resets gaps between events,
 * shapes envelopes over the loop region, and converts one kind of timeline marker into another.
 * Each method reads the cursor and loop region at the moment it runs, and most create a fresh
 * Excalibur.Common helper for splitting, copying, envelope points and marker creation. The methods
 * share no state beyond the Vegas handle, so they can be called in any order.
 */
using System; 
using System.Collections.Generic;
using ScriptPortal.Vegas;
using System.Windows.Forms;
using System.Collections;

namespace Excalibur.Timeline
{
    /// <summary>
    /// Holds one Vegas application handle and nothing else between calls; each public method is a
    /// self-contained edit of the current project.
    /// </summary>
    public class Timeline 
    {
        /// <summary>
        /// Set once by the constructor and read on every call, so project, track list and transport
        /// positions are always the live ones at call time.
        /// </summary>
        Vegas Vegas;

        public Timeline(Vegas vegas)
        {
            this.Vegas = vegas;
        }
        /// <summary>
        /// Clears every event selection on every track, then selects events on the tracks STR
        /// allows. With SEL the reference is the loop region; otherwise it is the cursor, where ABC
        /// takes events ending at or before it and AAC takes events starting at or after it. IUC
        /// adds events that straddle a reference point, and SPC first splits events at those points
        /// so straddlers become separate pieces.
        /// </summary>
        public void SelEvents(Boolean ABC, Boolean SEL, Boolean AAC, Boolean STR, Boolean IUC, Boolean SPC)
        {
            Excalibur.Common gCommon = new Excalibur.Common(Vegas);
            // Loop region start and length are read once before any splitting, and every track
            // uses these same two values.
            Timecode LoopRegionStart = Vegas.Transport.LoopRegionStart;
            Timecode LoopRegionLength = Vegas.Transport.LoopRegionLength;
            

            // Tracks are visited in project order; each track is first cleared and then possibly
            // processed.
            foreach (Track CurTrack in Vegas.Project.Tracks)
            {
                    foreach(TrackEvent E in CurTrack.Events)
                    {
                        // Deselection runs before the STR check, so tracks skipped below end up
                        // with no selected events at all.
                        E.Selected = false;
                    }

                    Boolean DoTrack = false;
                    // With STR only tracks that are themselves selected are processed; without it
                    // every track is.
                    if (STR)
                        {
                            if (CurTrack.Selected == true)
                            {
                                DoTrack = true;
                            }
                        }
                    else
                        {
                            DoTrack = true;
                        }
                    if (DoTrack == true)
                    {
                        // Splitting happens before selection so the pieces line up with the
                        // boundaries; for example an event from 2 s to 8 s with a loop of 4 s to 6
                        // s becomes three pieces, and the middle one passes the containment test
                        // below.
                        if (SPC)
                        {

                            //Split at Start
                            if (SEL)
                            {
                                // Common.SplitEvents is given the whole track and an absolute
                                // project time.
                                gCommon.SplitEvents(CurTrack, LoopRegionStart);
                                //Split at End
                                if (LoopRegionLength > new Timecode("00:00:00:00"))
                                {
                                    // The end split is skipped for a zero-length loop region
                                    // because the end would equal the start already split.
                                    gCommon.SplitEvents(CurTrack, LoopRegionStart + LoopRegionLength);
                                }
                            }
                            else { gCommon.SplitEvents(CurTrack, Vegas.Transport.CursorPosition); }

                        }
                        //Select events.
                        foreach (TrackEvent T in CurTrack.Events)
                        {
                            if (SEL)
                            {

                                // Containment test in milliseconds: the event starts at or after
                                // the loop start and ends at or before the loop end. With a loop
                                // of 10000 to 15000 ms, an event at 11000 ms with length 3000 ms
                                // ends at 14000 and is selected.
                                if (T.Start.ToMilliseconds() >= LoopRegionStart.ToMilliseconds() && T.Start.ToMilliseconds() + T.Length.ToMilliseconds() <= (LoopRegionStart.ToMilliseconds() + LoopRegionLength.ToMilliseconds()))
                                {
                                    T.Selected = true;
                                }
                                // Event starts before the loop start and ends after it, so it
                                // crosses the start boundary; this only counts when IUC is set.
                                if ((T.Start.ToMilliseconds() < LoopRegionStart.ToMilliseconds() && T.Start.ToMilliseconds() + T.Length.ToMilliseconds() > LoopRegionStart.ToMilliseconds()) & IUC)
                                {
                                    T.Selected = true;
                                }
                                // Event starts before the loop end and ends after it, so it
                                // crosses the end boundary; an event covering the whole loop
                                // matches both this test and the previous one.
                                if ((T.Start.ToMilliseconds() < LoopRegionStart.ToMilliseconds() + LoopRegionLength.ToMilliseconds() && T.Start.ToMilliseconds() + T.Length.ToMilliseconds() > LoopRegionStart.ToMilliseconds() + LoopRegionLength.ToMilliseconds()) & IUC)
                                {
                                    T.Selected = true;
                                }
                            }
                            else
                            {
                                // ABC and AAC are tested independently, so setting both selects
                                // events on both sides of the cursor.
                                if (ABC)
                                {
                                    // An event ending exactly at the cursor counts as before it,
                                    // because the test is less-than-or-equal.
                                    if (T.Start.ToMilliseconds() + T.Length.ToMilliseconds() <= Vegas.Transport.CursorPosition.ToMilliseconds())
                                    {
                                        T.Selected = true;
                                    }
                                    // Straddling the cursor means starting strictly before it and
                                    // ending strictly after it.
                                    if ((T.Start.ToMilliseconds() < Vegas.Transport.CursorPosition.ToMilliseconds() && T.Start.ToMilliseconds() + T.Length.ToMilliseconds() > Vegas.Transport.CursorPosition.ToMilliseconds()) & IUC)
                                    {
                                        T.Selected = true;
                                    }
                                }
                                if (AAC)
                                {
                                    // An event starting exactly at the cursor counts as after it.
                                    if (T.Start.ToMilliseconds() >= Vegas.Transport.CursorPosition.ToMilliseconds())
                                    {
                                        T.Selected = true;
                                    }
                                    // Same straddle test as the ABC branch, so with IUC a
                                    // straddling event is selected by either flag.
                                    if ((T.Start.ToMilliseconds() < Vegas.Transport.CursorPosition.ToMilliseconds() && T.Start.ToMilliseconds() + T.Length.ToMilliseconds() > Vegas.Transport.CursorPosition.ToMilliseconds()) & IUC)
                                    {
                                        T.Selected = true;
                                    }
                                }
                            }
                        }

                    }
                }
            // The display is refreshed once, after all tracks have been processed.
            Vegas.UpdateUI();
                        
        }
        /// <summary>
        /// For every selected track, the method cuts events at markers and command markers (EGCMC)
        /// or at region starts and ends. It then moves each piece that begins exactly on a marker
        /// or region start to a new track, either as a copy or as a new subclip event named after
        /// the marker. With EGCKeepOrg the work is done on a temporary copy of the track, which is
        /// removed afterwards and leaves the original untouched. Otherwise the leftover pieces stay
        /// on the original track.
        /// </summary>
        public void EGC(Boolean EGCKeepOrg, Boolean EGCDelMarks, Boolean EGCMC, Boolean EGCDeGap, Boolean EGCCursor, String EGCGapLenText,
                        Boolean EGCSubClip, Boolean EGCPBRate, String PBRate, Boolean EGCSelArea)
        {
            // Fresh Common helper used for duplicating clips, setting playback rate and removing
            // gaps.
            Excalibur.Common gCommon = new Excalibur.Common(Vegas);
              // The gap text is parsed up front, and the result is used only by the DeGap step
              // near the end.
              Timecode EGCGapLen = new Timecode(EGCGapLenText);
              Timecode EventStart = null;
              Take EventTake = null;
              Media SubMedia = null;
              MediaStream AStream = null;
              Take NewTake = null;
              Track OrgTrack = null;
              Track SaveTrack = null;
              Track EGCTrack = null;
              // References to the project's marker, command marker and region lists; the loops
              // below take their counts from Vegas.Project and index into these.
              CommandMarkerList sCMarkers = Vegas.Project.CommandMarkers;
              MarkerList sMarkers = Vegas.Project.Markers;
              RegionList sRegions = Vegas.Project.Regions;

              // Iterates over a snapshot of the track list, so the save and EGC tracks added
              // inside the loop are not themselves visited.
              foreach (Track CurTrack in new ArrayList(Vegas.Project.Tracks))
              {
                  if (CurTrack.Selected)
                  {
                      // OrgTrack is the track that gets cut and emptied; it is redirected to the
                      // saved copy when the original is kept.
                      OrgTrack = CurTrack;

                      //Unselect.
                      CurTrack.Selected = false;

                      //Save Original track.

                      if (EGCKeepOrg)
                      {
                          // The copy track must be the same media type as the source so its events
                          // can be duplicated onto it.
                          if (OrgTrack.IsVideo())
                          {
                              SaveTrack = new VideoTrack(99, "Saved Video");
                          }
                          else
                          {
                              SaveTrack = new AudioTrack(99, "Saved Audio");
                          }
                          // The copy is added to the project before events are duplicated onto it.
                          Vegas.Project.Tracks.Add(SaveTrack);

                          foreach (TrackEvent OrgEvent in OrgTrack.Events)
                          {
                              // Every event of the source track is duplicated onto the copy
                              // through the Common helper.
                              gCommon.DuplicateClip(OrgEvent, SaveTrack);
                          }

                          // From here on all splitting and removing happens on the copy; the copy
                          // is removed from the project at the end of this track's pass.
                          OrgTrack = SaveTrack;
                      }

                      //Split at all Regions, Markers and Command Markers.
                      Timecode StartPos = Vegas.Transport.LoopRegionStart;
                      // StartPos and EndPos bound the loop region and are used only when
                      // EGCSelArea limits cut points to it, inclusive at both ends.
                      Timecode EndPos = Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength;

                      // EGCMC picks markers and command markers as cut points; otherwise region
                      // boundaries are used.
                      if (EGCMC)
                      {

                          // Each marker position is applied across all events of the working track
                          // in turn.
                          for (int x = 0; x < Vegas.Project.Markers.Count; x++)
                          {
                              Timecode SplitPos = Vegas.Project.Markers[x].Position;

                              // With EGCSelArea false every marker qualifies; with it true only
                              // markers from loop start to loop end inclusive qualify.
                              if (!EGCSelArea || ((SplitPos >= StartPos) & (SplitPos <= EndPos)))
                              {
                                  // A snapshot of the events is iterated because Split adds new
                                  // events to the track during the loop.
                                  foreach (TrackEvent ETrackEvent in new ArrayList(OrgTrack.Events))
                                  {
                                      // Only events that strictly straddle the point are split; an
                                      // event that already starts or ends there is left as is.
                                      if ((ETrackEvent.Start < SplitPos) & ((ETrackEvent.Start + ETrackEvent.Length) > SplitPos))
                                      {
                                          // Split takes an offset from the event's own start. An
                                          // event at 5 s with length 4 s and a marker at 7 s is
                                          // split 2 s in, giving pieces at 5 s and 7 s.
                                          ETrackEvent.Split(SplitPos - new Timecode(ETrackEvent.Start.ToMilliseconds()));
                                      }
                                  }
                              }
                          }

                          // Same splitting pass for command markers; the count and the indexed
                          // list refer to the same project collection.
                          for (int x = 0; x < Vegas.Project.CommandMarkers.Count; x++)
                          {
                              Timecode SplitPos = sCMarkers[x].Position;

                              if (!EGCSelArea || ((SplitPos >= StartPos) & (SplitPos <= EndPos)))
                              {
                                  foreach (TrackEvent ETrackEvent in new ArrayList(OrgTrack.Events))
                                  {
                                      if ((ETrackEvent.Start < SplitPos) & ((ETrackEvent.Start + ETrackEvent.Length) > SplitPos))
                                      {
                                          ETrackEvent.Split(SplitPos - new Timecode(ETrackEvent.Start.ToMilliseconds()));
                                      }
                                  }
                              }
                          }
                      }
                      else
                      {
                          // First region pass cuts at each region's start.
                          for (int x = 0; x < Vegas.Project.Regions.Count; x++)
                          {
                              Timecode SplitPos = sRegions[x].Position;

                              if (!EGCSelArea || ((SplitPos >= StartPos) & (SplitPos <= EndPos)))
                              {
                                  foreach (TrackEvent ETrackEvent in new ArrayList(OrgTrack.Events))
                                  {
                                      if ((ETrackEvent.Start < SplitPos) & ((ETrackEvent.Start + ETrackEvent.Length) > SplitPos))
                                      {
                                          ETrackEvent.Split(SplitPos - new Timecode(ETrackEvent.Start.ToMilliseconds()));
                                      }
                                  }
                              }
                          }

                          // Second region pass cuts at each region's end (position plus length),
                          // so a region at 10 s with length 5 s yields cuts at 10 s and 15 s and
                          // its content becomes separate pieces.
                          for (int x = 0; x < Vegas.Project.Regions.Count; x++)
                          {
                              Region TempRegion = sRegions[x];
                              Timecode SplitPos = TempRegion.Position + TempRegion.Length;

                              if (!EGCSelArea || ((SplitPos >= StartPos) & (SplitPos <= EndPos)))
                              {
                                  foreach (TrackEvent ETrackEvent in new ArrayList(OrgTrack.Events))
                                  {
                                      if ((ETrackEvent.Start < SplitPos) & ((ETrackEvent.Start + ETrackEvent.Length) > SplitPos))
                                      {
                                          ETrackEvent.Split(SplitPos - new Timecode(ETrackEvent.Start.ToMilliseconds()));
                                      }
                                  }
                              }


                          }
                      }

                      //Create EGC Track.
                      if (OrgTrack.IsVideo())
                      {
                          // The new track matches the media type of the working track so events
                          // can be copied onto it.
                          EGCTrack = new VideoTrack(0, "EGC Video");
                      }
                      else
                      {
                          EGCTrack = new AudioTrack(1, "EGC Audio");
                      }
                      // A new EGC track is added for each selected track processed.
                      Vegas.Project.Tracks.Add(EGCTrack);

                      //Move all Events that start on Regions, Markers and Command Markers.
                      if (EGCMC)
                      {

                          // Only ordinary marker positions decide which pieces move in this pass;
                          // command markers served only as cut points above.
                          for (int x = 0; x < Vegas.Project.Markers.Count; x++)
                          {

                              Marker m = sMarkers[x];
                              Timecode SplitPos = m.Position;

                              // Same loop-region filter as the splitting pass, so only pieces cut
                              // at qualifying markers are moved.
                              if (!EGCSelArea || ((SplitPos >= StartPos) & (SplitPos <= EndPos)))
                              {
                                  // A snapshot of the events is iterated because matching events
                                  // are removed from the track inside the loop.
                                  foreach (TrackEvent e in new ArrayList(OrgTrack.Events))
                                  {
                                      // Positions are compared by their formatted text, so a piece
                                      // matches when its start prints the same as the marker
                                      // position.
                                      if (e.Start.ToString() == SplitPos.ToString())
                                      {
                                          TrackEvent NewClip = null;
                                          // A separate Timecode with the same start, used as the
                                          // start of the new event on the EGC track.
                                          EventStart = new Timecode(e.Start.ToMilliseconds());
                                          // In subclip mode a new media subclip is built from the
                                          // active take's media path, offset and length, named
                                          // with the marker label. A new event then plays its
                                          // first stream; otherwise the event is copied as is.
                                          if (EGCSubClip)
                                          {
                                              EventTake = e.ActiveTake;
                                              SubMedia = new Subclip(EventTake.MediaPath, EventTake.Offset, EventTake.Length, false, m.Label);



                                              NewClip = null;
                                              if (OrgTrack.IsVideo())
                                              {
                                                  // The first video stream of the subclip is taken for
                                                  // video tracks, and the first audio stream is taken
                                                  // otherwise.
                                                  AStream = SubMedia.Streams.GetItemByMediaType(MediaType.Video, 0);
                                                  if (null != AStream)
                                                  {
                                                      // The new event takes the subclip's length and
                                                      // starts where the original piece started.
                                                      NewClip = new VideoEvent(EventStart, SubMedia.Length);
                                                  }
                                              }
                                              else
                                              {
                                                  AStream = SubMedia.Streams.GetItemByMediaType(MediaType.Audio, 0);
                                                  if (null != AStream)
                                                  {
                                                      NewClip = new AudioEvent(EventStart, SubMedia.Length);
                                                  }
                                              }

                                              // The event is placed on the EGC track before its
                                              // take is attached.
                                              EGCTrack.Events.Add(NewClip);

                                              NewTake = new Take(AStream);
                                              NewClip.Takes.Add(NewTake);

                                          }
                                          else
                                          {
                                              // Copy puts a duplicate of the piece on the EGC
                                              // track at the same start time.
                                              NewClip = e.Copy(EGCTrack, EventStart);
                                          }

                                          // PBRate is converted with Convert.ToSingle, which
                                          // throws FormatException for text that is not a number.
                                          if (EGCPBRate) { gCommon.SetPBRate(NewClip, Convert.ToSingle(PBRate)); }
                                          // The moved piece is removed from the working track;
                                          // this is possible mid-loop because the loop runs over a
                                          // snapshot.
                                          OrgTrack.Events.Remove(e);
                                      }
                                  }
                              }
                          }
                      }
                      else
                      {
                          for (int x = 0; x < Vegas.Project.Regions.Count; x++)
                          {

                              // Region start is the match position, and the region label names any
                              // subclip created.
                              Region m = sRegions[x];
                              Timecode SplitPos = m.Position;

                              if (!EGCSelArea || ((SplitPos >= StartPos) & (SplitPos <= EndPos)))
                              {
                                  foreach (TrackEvent e in new ArrayList(OrgTrack.Events))
                                  {
                                      if (e.Start.ToString() == SplitPos.ToString())
                                      {
                                          TrackEvent NewClip = null;
                                          EventStart = new Timecode(e.Start.ToMilliseconds());
                                          if (EGCSubClip)
                                          {
                                              EventTake = e.ActiveTake;
                                              // Subclip naming uses the region label here, where
                                              // the marker branch uses the marker label.
                                              SubMedia = new Subclip(EventTake.MediaPath, EventTake.Offset, EventTake.Length, false, m.Label);

                                              if (OrgTrack.IsVideo())
                                              {
                                                  AStream = SubMedia.Streams.GetItemByMediaType(MediaType.Video, 0);
                                                  if (null != AStream)
                                                  {
                                                      NewClip = new VideoEvent(EventStart, SubMedia.Length);
                                                  }
                                              }
                                              else
                                              {
                                                  AStream = SubMedia.Streams.GetItemByMediaType(MediaType.Audio, 0);
                                                  if (null != AStream)
                                                  {
                                                      NewClip = new AudioEvent(EventStart, SubMedia.Length);
                                                  }
                                              }
                                              EGCTrack.Events.Add(NewClip);
                                              NewTake = new Take(AStream);
                                              NewClip.Takes.Add(NewTake);
                                          }
                                          else
                                          {
                                              NewClip = e.Copy(EGCTrack, EventStart);
                                          }
                                          // Same optional playback-rate step as in the marker
                                          // branch.
                                          if (EGCPBRate) { gCommon.SetPBRate(NewClip, Convert.ToSingle(PBRate)); }
                                          // Removing matched pieces leaves only unmatched pieces
                                          // on the working track.
                                          OrgTrack.Events.Remove(e);
                                      }
                                  }
                              }
                          }
                      }

                      //if EGC degap.
                      if (EGCDeGap)
                      {
                          // The parsed gap length and the cursor flag are handed to the Common
                          // helper, which works only on the new EGC track.
                          gCommon.DeGap(EGCTrack, EGCGapLen, EGCCursor);
                      }

                      //If keeping original track then delete again.
                      if (EGCKeepOrg) { Vegas.Project.Tracks.Remove(SaveTrack); }

                  }

              }
              // Runs once after all tracks and clears the chosen marker kinds from the whole
              // project, regardless of EGCSelArea.
              if (EGCDelMarks)
              {
                  // Markers and command markers are cleared together in EGCMC mode; otherwise only
                  // regions are cleared.
                  if (EGCMC) { Vegas.Project.Markers.Clear(); Vegas.Project.CommandMarkers.Clear(); }
                  else { Vegas.Project.Regions.Clear(); }

              }
        }
        /// <summary>
        /// Removes markers, command markers, regions and CD tracks, each kind enabled by its own
        /// flag. With dmSEL the ones whose start lies in the loop region are removed, inclusive at
        /// both ends. Otherwise dmAAC removes those at or after the cursor and dmABC those at or
        /// before it, and setting both covers every position.
        /// </summary>
        public void DelMarks(Boolean dmABC, Boolean dmSEL, Boolean dmAAC, Boolean dmMrk, Boolean dmCMrk, Boolean dmReg, Boolean dmCD)
        {

            Timecode StartPos = Vegas.Transport.LoopRegionStart;
            Timecode SelLength = Vegas.Transport.LoopRegionLength;
            CommandMarkerList sCMarkers = Vegas.Project.CommandMarkers;
            MarkerList sMarkers = Vegas.Project.Markers;
            RegionList sRegions = Vegas.Project.Regions;
            // CD tracks are included alongside the three marker lists and use the same position
            // tests.
            CDRegionList sCDTracks = Vegas.Project.CDTracks;

            if (dmMrk)
            {
                // Iterates from the last index down, so removing the item at x does not shift the
                // indices still to be visited.
                for (int x = Vegas.Project.Markers.Count - 1; x >= 0; x--)
                {
                    Marker m = sMarkers[x];
                    Timecode MarkPos = m.Position;

                    if (dmSEL)
                    {
                        // Inclusive at both ends, so with a zero-length loop region only markers
                        // exactly at the loop start are removed.
                        if (MarkPos >= StartPos & MarkPos <= StartPos + SelLength)
                        {
                            Vegas.Project.Markers.Remove(m);
                        }

                    }
                    else
                    {

                        // The cursor position is read on each test, and the comparison includes a
                        // marker sitting exactly on the cursor.
                        if (dmAAC & MarkPos >= Vegas.Transport.CursorPosition)
                        {
                            Vegas.Project.Markers.Remove(m);
                        }
                        // A marker exactly at the cursor satisfies both this test and the previous
                        // one when both flags are set.
                        if (dmABC & MarkPos <= Vegas.Transport.CursorPosition)
                        {
                            Vegas.Project.Markers.Remove(m);
                        }

                    }

                }
            }
            if (dmCMrk)
            {
                for (int x = Vegas.Project.CommandMarkers.Count - 1; x >= 0; x--)
                {
                    // Command markers are handled through the Marker type, and only their position
                    // is used.
                    Marker m = sCMarkers[x];
                    Timecode MarkPos = m.Position;
                    if (dmSEL)
                    {
                        if (MarkPos >= StartPos & MarkPos <= StartPos + SelLength)
                        {
                            Vegas.Project.CommandMarkers.Remove(m);
                        }
                    }
                    else
                    {
                        if (dmAAC & MarkPos >= Vegas.Transport.CursorPosition)
                        {
                            Vegas.Project.CommandMarkers.Remove(m);
                        }
                        if (dmABC & MarkPos <= Vegas.Transport.CursorPosition)
                        {
                            Vegas.Project.CommandMarkers.Remove(m);
                        }
                    }
                }
            }
            if (dmReg)
            {
                for (int x = Vegas.Project.Regions.Count - 1; x >= 0; x--)
                {
                    // Regions are handled through the Marker type, so only a region's start
                    // position is tested and its length is ignored.
                    Marker m = sRegions[x];
                    Timecode MarkPos = m.Position;
                    if (dmSEL)
                    {
                        if (MarkPos >= StartPos & MarkPos <= StartPos + SelLength)
                        {
                            Vegas.Project.Regions.Remove(m);
                        }
                    }
                    else
                    {
                        if (dmAAC & MarkPos >= Vegas.Transport.CursorPosition)
                        {
                            Vegas.Project.Regions.Remove(m);
                        }
                        if (dmABC & MarkPos <= Vegas.Transport.CursorPosition)
                        {
                            Vegas.Project.Regions.Remove(m);
                        }
                    }
                }
            }
            if (dmCD)
            {
                for (int x = Vegas.Project.CDTracks.Count - 1; x >= 0; x--)
                {
                    // CD tracks are likewise tested by start position only.
                    Marker m = sCDTracks[x];
                    Timecode MarkPos = m.Position;
                    if (dmSEL)
                    {
                        if (MarkPos >= StartPos & MarkPos <= StartPos + SelLength)
                        {
                            Vegas.Project.CDTracks.Remove(m);
                        }
                    }
                    else
                    {
                        if (dmAAC & MarkPos >= Vegas.Transport.CursorPosition)
                        {
                            Vegas.Project.CDTracks.Remove(m);
                        }
                        if (dmABC & MarkPos <= Vegas.Transport.CursorPosition)
                        {
                            Vegas.Project.CDTracks.Remove(m);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works in three modes. With MarkEvents it adds one marker, region or CD track per event
        /// on selected tracks. With only MarkRenum it removes and re-adds every marker, keeping
        /// positions and labels. With neither it places items at a fixed interval from a start
        /// point up to the project or loop end, optionally splitting events there. Regions take
        /// precedence over CD tracks, which take precedence over plain markers.
        /// </summary>
        public void MarkerWizard(Boolean MarkEvents, Boolean MarkRenum, String MarkInt, Boolean MarkCursor, Boolean doRegion,
            Boolean useTake, Boolean doSplit, Boolean SelArea, Boolean doCD, Boolean doFill, String FillQty, Boolean useComment)
        {
            Excalibur.Common gCommon = new Excalibur.Common(Vegas);
            Marker MyMarker = null;
            Region MyRegion = null;
            // Default start is zero; the cursor or loop start may replace it below.
            Timecode StartPos = new Timecode("00:00:00:00");
            // Fill length is project length divided by FillQty. With 60000 ms and FillQty "4" it
            // is 15000 ms. It is computed before any mode check, so FillQty must parse as a number
            // even when doFill is off.
            Timecode RegLen = new Timecode(Vegas.Project.Length.ToMilliseconds() / Convert.ToDouble(FillQty));

            if (MarkCursor == true) { StartPos = Vegas.Transport.CursorPosition; }
            // SelArea is applied after MarkCursor, so the loop start wins when both are set.
            if (SelArea == true) { StartPos = Vegas.Transport.LoopRegionStart; }

            if (MarkEvents | MarkRenum)
            {
                if (MarkEvents)
                {
                    foreach (Track CurTrack in Vegas.Project.Tracks)
                    {
                        if (CurTrack.Selected)
                        {
                            foreach (TrackEvent E in CurTrack.Events)
                            {
                                Boolean TmpSelArea = true;
                                // With SelArea, events starting after the loop end are excluded;
                                // combined with the StartPos test below, only events starting
                                // inside the loop (inclusive) are marked.
                                if (SelArea && E.Start > Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength) { TmpSelArea = false; }

                                // Events starting before StartPos are skipped even if they extend
                                // past it.
                                if (E.Start >= StartPos & TmpSelArea == true)
                                {
                                    // Any exception while marking one event is swallowed, so the
                                    // remaining events are still processed.
                                    try
                                    {
                                        String EventName = "";
                                        // The label comes from the active take's name or its media
                                        // comment; useComment is applied second, so it wins when
                                        // both are set.
                                        if (useTake) { EventName = E.ActiveTake.Name; }
                                        if (useComment) { EventName = E.ActiveTake.Media.Comment; }
                                        if (doRegion)
                                        {
                                            // A region covers the whole event, from its start for
                                            // its length.
                                            MyRegion = new Region(E.Start, E.Length, EventName);
                                            Vegas.Project.Regions.Add(MyRegion);
                                        }
                                        else if (doCD)
                                        {
                                            CDRegion myCDRegion = new CDRegion(E.Start, E.Length, EventName);
                                            Vegas.Project.CDTracks.Add(myCDRegion);
                                        }
                                        else
                                        {
                                            // The label is set after the marker is added to the
                                            // project.
                                            MyMarker = new Marker(E.Start);
                                            Vegas.Project.Markers.Add(MyMarker);
                                            MyMarker.Label = EventName;
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
                else
                {
                    //Because this function fails sometimes?!?!, remove and recreate markers.
                    Timecode[] MarkerPos = new Timecode[Vegas.Project.Markers.Count];
                    // Positions and labels are saved into arrays sized to the marker count before
                    // anything is removed.
                    string[] MarkerLabel = new String[Vegas.Project.Markers.Count];
                    int Mcount = Vegas.Project.Markers.Count;
                    MarkerList sMarkers = Vegas.Project.Markers;
                    // Walks backwards, saving each marker and removing it, so earlier indices stay
                    // valid while it deletes.
                    for (int x = Mcount - 1; x >= 0; x--)
                    {

                        MarkerPos[x] = sMarkers[x].Position;
                        MarkerLabel[x] = sMarkers[x].Label;
                        Vegas.Project.Markers.Remove(sMarkers[x]);
                    }

                    // Markers are re-added in original index order with their saved labels, which
                    // restores positions and text.
                    for (int x = 0; x < Mcount; x++)
                    {
                        MyMarker = new Marker(MarkerPos[x]);
                        Vegas.Project.Markers.Add(MyMarker);
                        MyMarker.Label = MarkerLabel[x];
                    }
                }
            }
            else
            {

                // The typed interval is used unless doFill replaces it with the fill length.
                Timecode MarkerInt = new Timecode(MarkInt);
                Timecode MarkPos = StartPos;
                // Default end is the project length; SelArea narrows it to the loop end.
                Timecode Pend = Vegas.Project.Length;
                // Repeats the cursor start; SelArea below overrides it with the loop start.
                if (MarkCursor == true) { MarkPos = Vegas.Transport.CursorPosition; }
                if (SelArea == true)
                {
                    MarkPos = Vegas.Transport.LoopRegionStart;
                    Pend = Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength;
                    // Fill length becomes loop length divided by FillQty, so a loop of 8000 ms
                    // with FillQty "4" gives 2000 ms pieces.
                    RegLen = new Timecode(Vegas.Transport.LoopRegionLength.ToMilliseconds() / Convert.ToDouble(FillQty));
                }

                if (doFill) { MarkerInt = RegLen; }
                // A zero or negative interval would never advance MarkPos past Pend, so it is
                // rejected with a message before the loop.
                if (MarkerInt <= new Timecode(0)) { MessageBox.Show("The marker interval must be more than zero."); return; }

                // Items are placed while the position is strictly before the end. Start 0 s, end
                // 10 s and interval 3 s give items at 0, 3, 6 and 9 s.
                while (MarkPos < Pend)
                {
                    try
                    {
                        if (doRegion)
                        {
                            //Make sure the region is not to long!!!!!!
                            Timecode TmpRegLen = MarkerInt;
                            // The last region is clipped to the end: at 9 s with a 3 s interval
                            // and a 10 s end, its length becomes 1 s.
                            if (MarkPos + MarkerInt > Pend) { TmpRegLen = Pend - MarkPos; }

                            MyRegion = new Region(MarkPos, TmpRegLen, "");
                            Vegas.Project.Regions.Add(MyRegion);
                        }
                        else if (doCD)
                        {
                            Timecode TmpRegLen = MarkerInt;
                            if (MarkPos + MarkerInt > Pend) { TmpRegLen = Pend - MarkPos; }
                            CDRegion myCDRegion = new CDRegion(MarkPos, TmpRegLen, "");
                            Vegas.Project.CDTracks.Add(myCDRegion);
                            // Generation stops once the project holds 99 CD tracks, counting ones
                            // that already existed.
                            if (Vegas.Project.CDTracks.Count == 99) { break; }
                        }
                        else
                        {
                            MyMarker = new Marker(MarkPos);
                            Vegas.Project.Markers.Add(MyMarker);
                        }
                    }
                    catch { }
                    // Splitting happens at every generated position on selected tracks, whichever
                    // kind of item was created.
                    if (doSplit)
                    {
                        foreach (Track CurTrack in Vegas.Project.Tracks)
                        {
                            if (CurTrack.Selected)
                            {
                                // A snapshot is iterated because Split adds new events to the
                                // track.
                                foreach (TrackEvent E in new ArrayList(CurTrack.Events))
                                {
                                    if (E.Start < MarkPos && E.Start + E.Length > MarkPos)
                                    {
                                        // Split offset is relative to the event's start, as with
                                        // the EGC splits.
                                        E.Split(MarkPos - E.Start);
                                    }
                                }
                            }
                        }
                    }
                    // The interval is always added, so a clipped final region is still followed by
                    // the loop's exit.
                    MarkPos += MarkerInt;
                };
            }
        }

        /// <summary>
        /// Repositions events on selected tracks. With degap false it moves events left to close
        /// gaps, either rippling later events with each move (MaintainOverlaps) or placing each
        /// event individually. With degap true it chains each event after the previous one's end
        /// plus GWDefaultDissolve. A command marker, unless ignored, sets the base position that
        /// events may not move before.
        /// </summary>
        public void GapWizard(Boolean degap, Boolean DoDissolve, Boolean MaintainOverlaps, Timecode GWDefaultDissolve, Boolean GapSel, Boolean IgnoreCommand)
        {
            // The default dissolve is the overlap length when closing gaps with DoDissolve, and
            // the spacing added after each event in the degap branch.
            Timecode UseDiss = GWDefaultDissolve;
            Timecode StartBasePos = new Timecode("00:00:00:00");
            Timecode BasePos = StartBasePos;
            Timecode ShiftBy = null;
            Take T = null;
            Timecode OffsetStart = null;
            TrackEvent TE1 = null;
            TrackEvent TE2 = null;
            
            // GWFirstevent true means the first event is moved to the base position; false means
            // the first qualifying event stays where it is and becomes the anchor.
            Boolean GWFirstevent = true;   

            if (GapSel)
            {
                // When only selected events are processed, the first selected event anchors the
                // sequence instead of being pulled to the base.
                GWFirstevent = false;
            }

            if (IgnoreCommand == false)
            {
                CommandMarkerList sCMarkers = Vegas.Project.CommandMarkers;
                // Walks command markers backwards, so after the loop BasePos holds the position of
                // the one at index 0. Any command marker re-enables moving the first event to that
                // base.
                for (int x = (Vegas.Project.CommandMarkers.Count - 1); x >= 0; x--)
                {
                    BasePos = sCMarkers[x].Position;
                    StartBasePos = BasePos;
                    GWFirstevent = true;
                }
            }

            // Starting state saved so every track begins from the same base and first-event rule.
            Boolean GWFirsteventStart = GWFirstevent;
            Timecode LastEvent = BasePos;
            foreach (Track Montage in Vegas.Project.Tracks)
            {

                

                // Per-track reset: base, last end position and first-event flag return to their
                // starting values.
                BasePos = StartBasePos;
                LastEvent = BasePos;
                GWFirstevent = GWFirsteventStart;
               
                
               

                if (Montage.Selected)
                {
                    

                    if (degap == false)
                    {
                      

                        if (MaintainOverlaps)
                        {
                           
                            // Iterates the live event collection; later events are shifted along
                            // with each moved event, keeping their relative positions and
                            // overlaps.
                            foreach (TrackEvent RippleEvent in Montage.Events)
                            {
                                // With GapSel only selected events take part; others are neither
                                // moved nor used as anchors, but still extend LastEvent below.
                                if (GapSel == false || RippleEvent.Selected)
                                {
                                    if (GWFirstevent == false)  //Don't do anything on the first event after marker, just set the lastevent).
                                    {
                                        LastEvent = RippleEvent.Start;
                                        GWFirstevent = true;
                                    }
                                    T = RippleEvent.ActiveTake;
                                    // Take offset is read before the move and written back after,
                                    // so the media offset within the event stays as it was.
                                    OffsetStart = T.Offset;

                                    // Events starting before the current end (already overlapping)
                                    // are not moved.
                                    if (RippleEvent.Start >= LastEvent)  //Don't resize any events before lastevent
                                    {
                                        if (DoDissolve)
                                        {
                                            // With dissolve, the event is pulled to overlap the
                                            // previous end by UseDiss. LastEvent 3 s, start 5 s
                                            // and dissolve 1 s give a shift of 3 s and a new start
                                            // of 2 s.
                                            ShiftBy = RippleEvent.Start - (LastEvent - UseDiss);  //Event start to long on event - Transition.

                                            //Check if new start does not go beyond "basepos"
                                            if (RippleEvent.Start - ShiftBy < BasePos)
                                            {
                                                // Clamp: with LastEvent 0 s, start 2 s and dissolve
                                                // 1 s the start would become -1 s, so the shift is
                                                // limited to 2 s and the event lands on the base.
                                                ShiftBy = RippleEvent.Start - BasePos;
                                            }
                                        }
                                        else
                                        {
                                            // Without dissolve the event is pulled to start
                                            // exactly at the previous end.
                                            ShiftBy = RippleEvent.Start - LastEvent;
                                        }

                                        RippleEvent.Start = RippleEvent.Start - ShiftBy;
                                        T.Offset = OffsetStart;


                                        // Every event from this one's index onwards that starts
                                        // after its new start is shifted by the same amount,
                                        // preserving their spacing and overlaps.
                                        for (int x = RippleEvent.Index; x < Montage.Events.Count; x++)
                                        {

                                            TE2 = Montage.Events[x];
                                            if (GapSel == false || TE2.Selected)
                                            {
                                                if (TE2.Start > RippleEvent.Start)
                                                {  //Don't mess with currently editing event)
                                                    T = TE2.ActiveTake;
                                                    OffsetStart = T.Offset;
                                                    TE2.Start = TE2.Start - ShiftBy;
                                                    T.Offset = OffsetStart;
                                                }
                                            }
                                        }


                                    }
                                }
                                // LastEvent tracks the furthest end reached so far, so a short
                                // event inside a longer one does not pull it back.
                                if (RippleEvent.Start + RippleEvent.Length > LastEvent)
                                {
                                    LastEvent = RippleEvent.Start + RippleEvent.Length;
                                }
                            }
                        }
                        else
                        {
                            //Using new ArrayList to loop, requires a bit more memory!!! but problems with old code!
                            System.Collections.ArrayList EventList = new System.Collections.ArrayList(Montage.Events);

                            // TE2 stays null until the first qualifying event is placed, so
                            // LastEvent is not updated before that.
                            TE2 = null;
                            // Iterates a snapshot because setting Start can change the order of
                            // the live collection.
                            foreach (TrackEvent RippleEvent in EventList)
                            {
                                if (GapSel == false || RippleEvent.Selected)
                                {
                                    if (GWFirstevent == false)  //Don't do anything on the first event after marker, just set the lastevent).
                                    {
                                        LastEvent = RippleEvent.Start;    
                                        GWFirstevent = true;
                                    }
                                    if (DoDissolve)
                                    {
                                        // Same shift calculation as above, but here there is no
                                        // start-before-LastEvent check, so an overlapping event
                                        // gets a negative shift and is pushed right to the
                                        // previous end.
                                        ShiftBy = RippleEvent.Start - (LastEvent - UseDiss);  //Event start to long on event - Transition.

                                        //Check if new start does not go beyond "basepos"
                                        if (RippleEvent.Start - ShiftBy < BasePos)
                                        {
                                            ShiftBy = RippleEvent.Start - BasePos;
                                        }
                                    }
                                    else
                                    {
                                        ShiftBy = RippleEvent.Start - LastEvent;
                                    }

                                    // The event is looked up again in the live collection by its
                                    // current index before its start is changed.
                                    TE2 = Montage.Events[RippleEvent.Index];
                                    // Only this one event moves; later events are handled on their
                                    // own turn, so existing overlaps are not kept.
                                    TE2.Start = RippleEvent.Start - ShiftBy;
                                        
                                    T = TE2.ActiveTake;
                                    OffsetStart = T.Offset;
                                    T.Offset = OffsetStart;

                                }
                                // LastEvent grows from the most recently placed event, even on
                                // iterations where the current event was filtered out.
                                if (TE2 != null && TE2.Start + TE2.Length > LastEvent)
                                {
                                    LastEvent = TE2.Start + TE2.Length;
                                }
                            }

                        }


                    }
                    else
                    {
                        //Set all events starts to start of event + event length!

                        for (int x = 0; x < Montage.Events.Count - 1; x++)
                        {

                            // Each event in turn except the last sets the position of the next;
                            // this branch ignores GapSel and selection.
                            TE1 = Montage.Events[x];

                            // Target start for the next event: this event's end plus UseDiss. An
                            // event from 0 s to 4 s with a 1 s value gives 5 s.
                            Timecode EventOffset = TE1.Start + TE1.Length + UseDiss;
                            // LastEvent equals the base here, so events before the base are left
                            // unchanged.
                            if (TE1.Start >= LastEvent)  //Don't resize any events before lastevent
                            {

                                TrackEvent TE = Montage.Events[x + 1];

                                // ShiftBy is positive when the next event must move right and
                                // negative when it must move left. A next event at 6 s with a
                                // target of 5 s gives -1 s.
                                ShiftBy = EventOffset - TE.Start;
                                if (EventOffset > TE.Start)
                                {
                                    // When pushing right, later events move last-to-first, so no
                                    // event is moved onto the one after it before that one has
                                    // moved.
                                    for (int y = Montage.Events.Count - 1; y > x; y--)
                                    {

                                        TE = Montage.Events[y];
                                        T = TE.ActiveTake;
                                        OffsetStart = T.Offset;
                                        TE.Start = TE.Start + ShiftBy;
                                        T.Offset = OffsetStart;
                                    }

                                }
                                else
                                {
                                    // When pulling left, later events move first-to-last, so each
                                    // moves into space already vacated by its predecessor.
                                    for (int y = x + 1; y < Montage.Events.Count; y++)
                                    {

                                        TE = Montage.Events[y];
                                        T = TE.ActiveTake;
                                        OffsetStart = T.Offset;
                                        TE.Start = TE.Start + ShiftBy;
                                        T.Offset = OffsetStart;
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On all tracks, or only selected ones with selTrack, adds four envelope points across the
        /// loop region: at its start, tFPDist after the start, tFPDist before the end, and at the
        /// end. Each point gets the envelope's current value at the loop start, giving a flat
        /// section to adjust afterwards. Event velocity, track volume, track composite and every
        /// track envelope are each enabled separately.
        /// </summary>
        public void FPWizard(Boolean doVolume, Boolean doVelocity, Boolean doComposite, String tFPDist, Boolean doTrk, Boolean selTrack)
        {
            Excalibur.Common gCommon = new Excalibur.Common(Vegas);
            Timecode tFP = new Timecode("00:00:00:00");
            // An empty distance leaves it at zero, so the inner points coincide with the outer
            // ones.
            if (tFPDist.Length > 0)
            {
                tFP = new Timecode(tFPDist);
            }

            foreach (Track CurTrack in Vegas.Project.Tracks)
            {
                if (!selTrack || CurTrack.Selected)
                {
                    if (CurTrack.IsVideo() & doVelocity)
                    {
                        foreach (TrackEvent clip in CurTrack.Events)
                        {
                            // Only video events that start strictly before the loop and end
                            // strictly after it get velocity points, so all four points fall
                            // inside the event.
                            if (clip.Start < Vegas.Transport.LoopRegionStart && clip.Start + clip.Length > Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength)
                            {
                                // The cast holds because this branch only runs on video tracks.
                                VideoEvent Vclip = (VideoEvent)clip;
                                // An existing velocity envelope is reused; one is created and
                                // attached only when the event has none.
                                Envelope Venv = gCommon.FindVEEnvelope(Vclip, EnvelopeType.Velocity);
                                if (null == Venv)
                                {
                                    Venv = new Envelope(EnvelopeType.Velocity);
                                    Vclip.Envelopes.Add(Venv);
                                }
                                // Event envelopes are timed from the event's start: an event at 10
                                // s with the loop starting at 12 s gives 2 s.
                                Timecode Loc = Vegas.Transport.LoopRegionStart - clip.Start;
                                // The value is sampled before any points are added, so all four
                                // points keep the level the envelope had at the loop start.
                                double OrgVal = Venv.ValueAt(Loc);

                                gCommon.SetPoint(Venv, Loc, OrgVal);
                                gCommon.SetPoint(Venv, Loc + tFP, OrgVal);
                                // With a loop of 12 s to 20 s, tFP 1 s and the event at 10 s, the
                                // points land at 2, 3, 9 and 10 s within the event.
                                gCommon.SetPoint(Venv, Loc + Vegas.Transport.LoopRegionLength - tFP, OrgVal);
                                gCommon.SetPoint(Venv, Loc + Vegas.Transport.LoopRegionLength, OrgVal);
                            }

                        }
                    }
                    if (CurTrack.IsAudio() & doVolume)
                    {
                        //do vol
                        Envelope VolEnv = gCommon.FindEnvelope(CurTrack, EnvelopeType.Volume);
                        if (null == VolEnv)
                        {
                            VolEnv = new Envelope(EnvelopeType.Volume);
                            CurTrack.Envelopes.Add(VolEnv);
                        }

                        // Track envelopes use project time directly, so the loop positions are
                        // used without conversion.
                        double VolOrgVal = VolEnv.ValueAt(Vegas.Transport.LoopRegionStart);
                        gCommon.SetPoint(VolEnv, Vegas.Transport.LoopRegionStart, VolOrgVal);
                        gCommon.SetPoint(VolEnv, Vegas.Transport.LoopRegionStart + tFP, VolOrgVal);
                        gCommon.SetPoint(VolEnv, Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - tFP, VolOrgVal);
                        gCommon.SetPoint(VolEnv, Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength, VolOrgVal);



                    }
                    if (CurTrack.IsVideo() & doComposite)
                    {
                        //do Comp
                        Envelope CompEnv = gCommon.FindEnvelope(CurTrack, EnvelopeType.Composite);
                        // The composite envelope is created only if the track has none.
                        if (null == CompEnv)
                        {
                            CompEnv = new Envelope(EnvelopeType.Composite);
                            CurTrack.Envelopes.Add(CompEnv);
                        }
                        double CompOrgVal = CompEnv.ValueAt(Vegas.Transport.LoopRegionStart);
                        gCommon.SetPoint(CompEnv, Vegas.Transport.LoopRegionStart, CompOrgVal);
                        gCommon.SetPoint(CompEnv, Vegas.Transport.LoopRegionStart + tFP, CompOrgVal);
                        gCommon.SetPoint(CompEnv, Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - tFP, CompOrgVal);
                        gCommon.SetPoint(CompEnv, Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength, CompOrgVal);
                    }

                    // doTrk covers every envelope on the track, including ones created or edited
                    // above, which receive points at the same four positions again.
                    if (doTrk)
                    {

                        // The loop iterates the track's envelope list while SetPoint adds points
                        // within each envelope, not envelopes to the list.
                        foreach (Envelope env in CurTrack.Envelopes)
                        {
                            double EnvOrgVal = env.ValueAt(Vegas.Transport.LoopRegionStart);
                            gCommon.SetPoint(env, Vegas.Transport.LoopRegionStart, EnvOrgVal);
                            gCommon.SetPoint(env, Vegas.Transport.LoopRegionStart + tFP, EnvOrgVal);
                            gCommon.SetPoint(env, Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - tFP, EnvOrgVal);
                            gCommon.SetPoint(env, Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength, EnvOrgVal);
                        }
                    }

                }

            }

        }

        /// <summary>
        /// Converts every item of one kind into items of the kind ConvTo chosen through
        /// Common.AddMarker. Sources are markers (0), regions (1), command markers (2) and CD
        /// tracks (3). Point sources get a length reaching to the next point or, for the last one,
        /// to the project end; regions and CD tracks keep their own length. It optionally copies
        /// labels and deletes the source items, reading the project through SharedVars.Vegas rather
        /// than the stored field.
        /// </summary>
        public void ConvertMarkers(int ConvFrom, int ConvTo, Boolean DelOldMarkers, Boolean copyText)
        {
           Excalibur.Common gCommon = new Excalibur.Common(Vegas);
            switch (ConvFrom)
            {
                case 0:  //From Marker
                
                    // The count is captured before any items are added, so the loop covers the
                    // markers present at the start.
                    int MarkerCount = SharedVars.Vegas.Project.Markers.Count;
                    MarkerList sMarkers = SharedVars.Vegas.Project.Markers;
                    for (int x = 0; x < MarkerCount; x++)
                    {
                        Timecode StartPos = sMarkers[x].Position;
                        // The last marker's length runs to the project end. Markers at 0, 5 and 12
                        // s in a 20 s project give lengths of 5, 7 and 8 s.
                        Timecode MarkLen = SharedVars.Vegas.Project.Length - StartPos;
                        if (x < MarkerCount - 1)
                        {
                            MarkLen = sMarkers[x + 1].Position - StartPos;
                        }

                        String MarkText = "";
                        if (copyText) { MarkText = sMarkers[x].Label; }
                        // ConvTo is passed through unchanged; Common.AddMarker decides what kind
                        // of item it creates.
                        gCommon.AddMarker(ConvTo, StartPos, MarkLen, MarkText);

                    }


                    if (DelOldMarkers)
                    {
                        // Source markers are removed backwards by index, up to the captured count,
                        // so removals do not shift the indices still to visit.
                        for (int x = MarkerCount - 1; x >= 0; x--)
                        {
                            SharedVars.Vegas.Project.Markers.Remove(sMarkers[x]);

                        }
                    }

                    break;
                
                case 1:  //From Region
                    int RegionCount = SharedVars.Vegas.Project.Regions.Count;
                    RegionList sRegions = SharedVars.Vegas.Project.Regions;
                    for (int x = 0; x < RegionCount; x++)
                    {
                        Region m = sRegions[x];

                        String MarkText = "";
                        if (copyText) { MarkText = sRegions[x].Label; }
                        // Regions supply their own position and length, so no next-item
                        // calculation is needed.
                        gCommon.AddMarker(ConvTo, m.Position, m.Length,  MarkText);

                    }
                    if (DelOldMarkers)
                    {
                        for (int x = RegionCount - 1; x >= 0; x--)
                        {
                            // Regions are removed backwards, in the same way as markers.
                            SharedVars.Vegas.Project.Regions.Remove(sRegions[x]);

                        }

                    }

                    break;

                case 2: //From Command Marker
                    int CMarkerCount = SharedVars.Vegas.Project.CommandMarkers.Count;
                    CommandMarkerList sCMarkers = SharedVars.Vegas.Project.CommandMarkers;
                    for (int x = 0; x < CMarkerCount; x++)
                    {
                        Timecode StartPos = sCMarkers[x].Position;
                        // Command markers use the same rule as markers: length to the next one,
                        // and the last one runs to the project end.
                        Timecode MarkLen = SharedVars.Vegas.Project.Length - StartPos;
                        if (x < CMarkerCount - 1)
                        {
                            MarkLen = sCMarkers[x + 1].Position - StartPos;
                        }

                        String MarkText = "";
                        if (copyText) { MarkText = sCMarkers[x].Label; }
                        gCommon.AddMarker(ConvTo, StartPos, MarkLen, MarkText);

                    }


                    

                    if (DelOldMarkers)
                    {
                        for (int x = CMarkerCount - 1; x >= 0; x--)
                        {
                            // Source command markers are removed backwards by index.
                            SharedVars.Vegas.Project.CommandMarkers.Remove(sCMarkers[x]);
                        }
                    }

                    break;
                case 3: //From CD
                    int CDTrackCount = SharedVars.Vegas.Project.CDTracks.Count;
                    CDRegionList sCDTracks = SharedVars.Vegas.Project.CDTracks;
                    for (int x = 0; x < CDTrackCount; x++)
                    {
                        // CD tracks are held as Marker, so the item is cast to Region below to
                        // read its length.
                        Marker m = sCDTracks[x];

                        String MarkText = "";
                        if (copyText) { MarkText = sCDTracks[x].Label; }
                        gCommon.AddMarker(ConvTo, m.Position, ((Region)m).Length,  MarkText);

                    }
                    if (DelOldMarkers)
                    {
                        for (int x = CDTrackCount - 1; x >= 0; x--)
                        {
                            // Source CD tracks are removed backwards by index.
                            SharedVars.Vegas.Project.CDTracks.Remove(sCDTracks[x]);

                        }

                    }


                    break;  

            }

        }
    }
}
