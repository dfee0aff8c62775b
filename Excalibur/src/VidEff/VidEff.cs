/*
 * Runs three editing tools on the open Vegas project: a stutter effect that stacks time-shifted
 * copies of selected video events on new tracks, a strobe that splits selected video events into
 * alternating shown and blacked-out sections, and a tool that adds or removes named effect presets
 * on selected video events or tracks. Each public method first gathers its targets from
 * Project.Tracks into lists, then edits the project, and ends with UpdateUI so the timeline shows
 * the changes. The only shared state is the Vegas instance given to the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.VidEff
{
    public class VidEff
    {
        /// <summary>
        /// Host application handle; every method reaches the project, the video effect plug-ins and
        /// the UI refresh through it.
        /// </summary>
        private Vegas Vegas;
        public VidEff(Vegas vegas)
        {
            Vegas = vegas;
        }

        // Time-Delay/Time Phasing: every selected video event is copied onto a middle track (shifted once)
        // and a top track (shifted twice), above its own track, each track at its own opacity.
        public void StutterVideo(string shift, string opacityMiddle, string opacityTop)
        {
            int frames;
            Timecode shiftTime;
            // A plain integer counts frames, so "4" gives 4 frames; anything else, such as
            // "00:00:00:04", is parsed as timecode text.
            if (int.TryParse(shift.Trim(), out frames))
            {
                shiftTime = Timecode.FromFrames(frames);
            }
            else
            {
                shiftTime = new Timecode(shift);
            }
            // The form passes percent text, so "50" becomes a composite level of 0.5.
            float opacMid = Convert.ToSingle(opacityMiddle) / 100;
            float opacTop = Convert.ToSingle(opacityTop) / 100;

            // Tracks are collected before any are added, because adding tracks while enumerating
            // Project.Tracks would change the collection being walked.
            List<Track> sourceTracks = new List<Track>();
            foreach (Track track in Vegas.Project.Tracks)
            {
                if (track.IsVideo())
                {
                    foreach (TrackEvent te in track.Events)
                    {
                        if (te.Selected)
                        {
                            sourceTracks.Add(track);
                            // One selected event is enough to mark the track, and the break keeps
                            // each track from being listed twice.
                            break;
                        }
                    }
                }
            }

            foreach (Track track in sourceTracks)
            {
                List<TrackEvent> selected = new List<TrackEvent>();
                foreach (TrackEvent te in track.Events)
                {
                    if (te.Selected) selected.Add(te);
                }
                // Inserting at the source track's index places the middle track above it; the top
                // track is then inserted at the middle track's index, which puts it above the
                // middle track.
                VideoTrack midTrack = new VideoTrack(track.Index, "Stutter Middle");
                Vegas.Project.Tracks.Add(midTrack);
                midTrack.CompositeLevel = opacMid;
                VideoTrack topTrack = new VideoTrack(midTrack.Index, "Stutter Top");
                Vegas.Project.Tracks.Add(topTrack);
                topTrack.CompositeLevel = opacTop;
                foreach (TrackEvent te in selected)
                {
                    // For an event at 10 s and a 4-frame shift, the middle copy starts at 10 s + 4
                    // frames and the top copy at 10 s + 8 frames; the copies are deselected so
                    // only the originals stay selected.
                    te.Copy(midTrack, te.Start + shiftTime).Selected = false;
                    te.Copy(topTrack, te.Start + shiftTime + shiftTime).Selected = false;
                }
            }
            Vegas.UpdateUI();
        }

        // Cuts every selected video event into sections, alternately normal (ON) and black (OFF: muted, or deleted)
        public void Strobe(string timeOn, string timeOff, bool startOn, bool deleteOff)
        {
            Timecode onTime = new Timecode(timeOn);
            Timecode offTime = new Timecode(timeOff);
            if (onTime < Timecode.FromFrames(1) || offTime < Timecode.FromFrames(1)) return; // the form tells why

            // All selected events are gathered first, since Split and Remove change track.Events
            // while the sections are processed.
            List<TrackEvent> selected = new List<TrackEvent>();
            foreach (Track track in Vegas.Project.Tracks)
            {
                if (track.IsVideo())
                {
                    foreach (TrackEvent te in track.Events)
                    {
                        if (te.Selected) selected.Add(te);
                    }
                }
            }

            foreach (TrackEvent te in selected)
            {
                TrackEvent section = te;
                bool sectionOn = startOn;
                while (section != null)
                {
                    Timecode sectionLength = sectionOn ? onTime : offTime;
                    TrackEvent next = null;
                    // Split returns the part after the split point and leaves the first part in
                    // section. For a 100-frame event with ON 15, OFF 30 and startOn set, the
                    // sections are 15 ON, 30 OFF, 15 ON, 30 OFF, and the last 10 frames ON, which
                    // is shorter than sectionLength and so is not split.
                    if (section.Length > sectionLength)
                    {
                        next = section.Split(sectionLength);
                    }
                    if (!sectionOn)
                    {
                        if (deleteOff)
                        {
                            // next has already been taken from the split, so removing this OFF
                            // section does not break the walk along the event.
                            section.Track.Events.Remove(section);
                        }
                        else
                        {
                            section.Mute = true;
                        }
                    }
                    section = next;
                    sectionOn = !sectionOn;
                }
            }
            Vegas.UpdateUI();
        }

        // Adds (or removes) each "PlugIn:Preset" of the list on the selected video events, or on the selected video tracks
        public void AEWizard(bool add, ListBox.ObjectCollection effects, bool sameMediaOnly, bool tracks)
        {
            List<Track> trackTargets = new List<Track>();
            List<VideoEvent> eventTargets = new List<VideoEvent>();
            string firstMedia = null;
            foreach (Track track in Vegas.Project.Tracks)
            {
                if (!track.IsVideo()) continue;
                if (tracks)
                {
                    if (track.Selected) trackTargets.Add(track);
                    continue;
                }
                foreach (TrackEvent te in track.Events)
                {
                    if (te.Selected && te.IsVideo())
                    {
                        if (sameMediaOnly)
                        {
                            // In same-media mode, an event without an active take is skipped. The
                            // first event that has one, in track order, sets the media path that
                            // later events must match.
                            if (te.ActiveTake == null) continue;
                            if (firstMedia == null) firstMedia = te.ActiveTake.MediaPath;
                            if (te.ActiveTake.MediaPath != firstMedia) continue;
                        }
                        eventTargets.Add((VideoEvent)te);
                    }
                }
            }

            foreach (var effectEntry in effects)
            {
                string effectItem = (string)effectEntry;
                string effectName = effectItem;
                string effectPreset = "";
                // Only the first colon separates the two parts, so a preset name may itself
                // contain colons. An entry without a colon names a plug-in with no preset.
                int pos = effectItem.IndexOf(':');
                if (pos >= 0)
                {
                    effectName = effectItem.Substring(0, pos);
                    effectPreset = effectItem.Substring(pos + 1);
                }
                if (effectName.Length < 1) continue;
                if (add)
                {
                    PlugInNode plugIn = Vegas.VideoFX.GetChildByName(effectName);
                    // A plug-in name that is not found among the video effects skips that entry
                    // for every target.
                    if (plugIn == null) continue;
                    foreach (Track track in trackTargets)
                    {
                        Effect effectAdded = new Effect(plugIn);
                        track.Effects.Add(effectAdded);
                        // The preset is applied only after the effect has been added to the chain.
                        if (effectPreset.Length > 0) effectAdded.Preset = effectPreset;
                    }
                    foreach (VideoEvent ve in eventTargets)
                    {
                        Effect effectAdded = new Effect(plugIn);
                        ve.Effects.Add(effectAdded);
                        if (effectPreset.Length > 0) effectAdded.Preset = effectPreset;
                    }
                }
                else
                {
                    foreach (Track track in trackTargets)
                    {
                        // Each entry removes at most one matching effect from each target, so
                        // listing the same entry twice removes two.
                        Effect found = FindEffect(track.Effects, effectName, effectPreset);
                        if (found != null) track.Effects.Remove(found);
                    }
                    foreach (VideoEvent ve in eventTargets)
                    {
                        Effect found = FindEffect(ve.Effects, effectName, effectPreset);
                        if (found != null) ve.Effects.Remove(found);
                    }
                }
            }
            Vegas.UpdateUI();
        }

        // The first effect of the chain made by the named plug-in with that preset (any preset when none is named), or null
        private Effect FindEffect(IEnumerable effectChain, string plugInName, string presetName)
        {
            foreach (Effect effectModule in effectChain)
            {
                // An empty preset name matches the named plug-in whatever its preset is.
                if (effectModule.PlugIn.Name == plugInName && (presetName.Length < 1 || effectModule.Preset == presetName)) return effectModule;
            }
            return null;
        }
    }
}
