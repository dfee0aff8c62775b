/*
 * Applies audio edits to an open Vegas project from values collected in a Windows Forms UI. One
 * method adds or removes named track effects on the selected audio tracks. Another ducks music
 * under voice: it copies the voice tracks onto a temporary track, builds volume envelope points
 * around its events on the music tracks or a bus, and can do the reverse to raise the narration.
 * Another staggers the selected clips across two tracks with overlapping linear fade-outs. The
 * last splits a selected track into left and right channel tracks. Each operation reads and
 * changes the project through the Vegas handle given to the constructor.
 */
using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.Audio
{
    public class Audio
    {
        /// <summary>
        /// Project handle shared by every method; each one reads tracks, transport and plug-ins
        /// through it.
        /// </summary>
        private Vegas Vegas;
        public Audio(Vegas vegas)
        {
            Vegas = vegas;
        }

        /// <summary>
        /// Each list entry has the form "Name|Preset", for example "Reverb|Hall", which yields name
        /// "Reverb" and preset "Hall". When AddEff is true the effect is added to every selected
        /// audio track; otherwise one matching effect is removed from each.
        /// </summary>
        public void AudioEffects(bool AddEff, ListBox.ObjectCollection AEEffects)
        {
            foreach (var AudioEffect in AEEffects)
            {
                // The appended "|" makes an entry with no separator still end the name, so
                // "Reverb" parses to name "Reverb" and an empty preset.
                var effectEntry = (string)AudioEffect + "|";
                var effectName = "";
                var effectPreset = "";
                var pos = 0;
                var doName = true;
                // Characters before the first "|" build the name; all non-"|" characters after it
                // build the preset.
                while (pos < effectEntry.Length)
                {
                    if (effectEntry.Substring(pos, 1) == "|")
                    {
                        doName = false;
                    }
                    else if (doName)
                    {
                        effectName += effectEntry.Substring(pos, 1);
                    }
                    else if (effectEntry.Substring(pos, 1) == "|")
                    {
                        pos = effectEntry.Length;
                    }
                    else
                    {
                        effectPreset += effectEntry.Substring(pos, 1);
                    }
                    pos++;
                }
                // Names of one character or fewer are skipped, so empty entries do nothing.
                if (effectName.Length > 1)
                {
                    var plugIn = Vegas.AudioFX.GetChildByName(effectName);
                    foreach (Track thisTrack in Vegas.Project.Tracks)
                    {
                        if (thisTrack.Selected && thisTrack.IsAudio())
                        {
                            if (AddEff)
                            {
                                // A separate Effect object is created for each track because one
                                // instance is added to a single track's chain.
                                var effectAdded = new Effect(plugIn);
                                thisTrack.Effects.Add(effectAdded);
                                // The preset is applied only when it is longer than one character;
                                // otherwise the plug-in keeps its default settings.
                                if (effectPreset.Length > 1)
                                {
                                    effectAdded.Preset = effectPreset;
                                }
                            }
                            else
                            {
                                // Stops at the first effect whose plug-in name matches, so a track
                                // holding the same effect twice loses only one instance per call.
                                foreach (Effect VMeffectModule in thisTrack.Effects)
                                {
                                    if (VMeffectModule.PlugIn.Name == effectName)
                                    {
                                        thisTrack.Effects.Remove(VMeffectModule);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Volume strings are parsed as numbers and timing strings as Timecodes. The loop region
        /// acts as the selection when selOnly is set, and the temporary voice track exists only for
        /// the length of this call.
        /// </summary>
        public void VOWizard(ListBox.SelectedObjectCollection VTrack, ListBox.SelectedObjectCollection MTrack, string tLoudVol, string tSoftVol,
                               string tFadeTime, bool CenterFade, string MinDist, bool selOnly, bool RemNodes, bool doVOBus, string VOBus, bool doNBus,
                               string NBus, bool OppNarr, bool BlueCat, decimal BCSen)
        {
            var objCommon = new Common(Vegas); //External functions/procedures
            // The loop region bounds both point removal and point placement when selOnly is true.
            var selStart = Vegas.Transport.LoopRegionStart;
            var selLength = Vegas.Transport.LoopRegionLength;
            var tmpFadeTime = new Timecode(tFadeTime);
            var ctcFadeTime = tmpFadeTime.ToMilliseconds();
            var ctcMinDist = new Timecode(MinDist);
            var loudVol = Convert.ToSingle(tLoudVol);
            var softVol = Convert.ToSingle(tSoftVol);
            // Centered fades split the fade time around each voice edge, so the value is halved.
            // For example, 1000 ms becomes 500 ms, giving a ramp from 9.5 s to 10.5 s for voice
            // starting at 10 s.
            var fadePoint = 1;
            if (CenterFade)
            {
                fadePoint = 2;
            }

            if (fadePoint == 2)
            {
                ctcFadeTime = ctcFadeTime / 2;
            }

            tmpFadeTime = new Timecode(ctcFadeTime);
            // Every voice source is copied onto one scratch track, so SetPoints sees a single
            // combined timeline. Overlapping speech from several tracks can then merge into one
            // ducked span.
            Track TmpVoiceTrack = new AudioTrack();
            Vegas.Project.Tracks.Add(TmpVoiceTrack);
            foreach (string VoiceSourceTrack in VTrack)
            {
                var thisTrack = objCommon.FindTrack(VoiceSourceTrack);
                objCommon.CopyTrack(thisTrack, TmpVoiceTrack, BlueCat, BCSen);
            }
            // With a voice-over bus, the music tracks are routed to it and only the bus envelope
            // is ducked once. Without a bus, each music track gets its own envelope and points.
            if (doVOBus)
            {
                var thisBus = objCommon.FindBusTrack(VOBus);
                // A missing bus is created and named, so a later run finds it again by that name.
                if (thisBus == null)
                {
                    thisBus = new AudioBusTrack();
                    Vegas.Project.BusTracks.Add(thisBus);
                    thisBus.Description = VOBus;
                }
                foreach (string VoiceMasterTrack in MTrack)
                {
                    var thisTrack = objCommon.FindTrack(VoiceMasterTrack);
                    var thisAudioTrack = (AudioTrack)thisTrack;
                    thisTrack.BusTrack = thisBus;
                }
                var VolumeEnvelope = objCommon.FindBusEnvelope(thisBus, EnvelopeType.Volume);
                if (VolumeEnvelope == null)
                {
                    VolumeEnvelope = new Envelope(EnvelopeType.Volume);
                    thisBus.Envelopes.Add(VolumeEnvelope);
                }
                // Old points are cleared first so new ramps do not mix with points left from an
                // earlier run.
                if (RemNodes)
                {
                    RemVolPoints(VolumeEnvelope, selOnly, selStart, selLength);
                }
                SetPoints(TmpVoiceTrack, VolumeEnvelope, tmpFadeTime, loudVol, softVol, fadePoint, selOnly, selStart, selLength, ctcMinDist);
            }
            else
            {
                foreach (string VoiceMasterTrack in MTrack)
                {
                    var thisTrack = objCommon.FindTrack(VoiceMasterTrack);
                    var VolumeEnvelope = objCommon.FindEnvelope(thisTrack, EnvelopeType.Volume);
                    if (VolumeEnvelope == null)
                    {
                        VolumeEnvelope = new Envelope(EnvelopeType.Volume);
                        thisTrack.Envelopes.Add(VolumeEnvelope);
                    }
                    if (RemNodes)
                    {
                        RemVolPoints(VolumeEnvelope, selOnly, selStart, selLength);
                    }
                    SetPoints(TmpVoiceTrack, VolumeEnvelope, tmpFadeTime, loudVol, softVol, fadePoint, selOnly, selStart, selLength, ctcMinDist);
                }
            }
            // Routes the voice tracks to the narration bus, creating the bus when no bus of that
            // name exists.
            if (doNBus)
            {
                var thisBus = objCommon.FindBusTrack(NBus);
                if (thisBus == null)
                {
                    thisBus = new AudioBusTrack();
                    Vegas.Project.BusTracks.Add(thisBus);
                    thisBus.Description = NBus;
                }
                foreach (string VoiceSourceTrack in VTrack)
                {
                    var thisTrack = objCommon.FindTrack(VoiceSourceTrack);
                    var thisAudioTrack = (AudioTrack)thisTrack;
                    thisTrack.BusTrack = thisBus;
                }
            }
            // Opposite mode passes the volumes swapped to SetPoints. The narration then rises to
            // the loud level while voice is present and sits at the soft level elsewhere.
            if (OppNarr)
            {
                if (doNBus)
                {
                    var thisBus = objCommon.FindBusTrack(NBus);
                    var VolumeEnvelope = objCommon.FindBusEnvelope(thisBus, EnvelopeType.Volume);
                    if (VolumeEnvelope == null)
                    {
                        VolumeEnvelope = new Envelope(EnvelopeType.Volume);
                        thisBus.Envelopes.Add(VolumeEnvelope);
                        // A freshly created envelope is set to the soft level so narration stays
                        // down outside the marked spans.
                        VolumeEnvelope.Points[0].Y = softVol;
                    }
                    if (RemNodes)
                    {
                        RemVolPoints(VolumeEnvelope, selOnly, selStart, selLength);
                    }
                    SetPoints(TmpVoiceTrack, VolumeEnvelope, tmpFadeTime, softVol, loudVol, fadePoint, selOnly, selStart, selLength, ctcMinDist);
                }
                else
                {
                    foreach (string VoiceSourceTrack in VTrack)
                    {
                        var thisTrack = objCommon.FindTrack(VoiceSourceTrack);
                        var VolumeEnvelope = objCommon.FindEnvelope(thisTrack, EnvelopeType.Volume);
                        if (VolumeEnvelope == null)
                        {
                            VolumeEnvelope = new Envelope(EnvelopeType.Volume);
                            thisTrack.Envelopes.Add(VolumeEnvelope);
                            VolumeEnvelope.Points[0].Y = softVol;
                        }
                        if (RemNodes)
                        {
                            RemVolPoints(VolumeEnvelope, selOnly, selStart, selLength);
                        }
                        // Here each voice track is shaped from its own events rather than from the
                        // combined scratch track.
                        SetPoints(thisTrack, VolumeEnvelope, tmpFadeTime, softVol, loudVol, fadePoint, selOnly, selStart, selLength, ctcMinDist);
                    }
                }
            }
            // The copied events are cleared and the scratch track is removed, so the project keeps
            // only the envelope and bus changes.
            TmpVoiceTrack.Events.Clear();
            Vegas.Project.Tracks.Remove(TmpVoiceTrack);
        }
        /// <summary>
        /// Walks backwards so removing a point does not shift the indices still to be visited. The
        /// loop stops before index 0, so the envelope's first point always survives.
        /// </summary>
        private void RemVolPoints(Envelope VolEnv, bool selOnly, Timecode selStart, Timecode selLength)
        {
            for (int p = (VolEnv.Points.Count - 1); p > 0; p--)
            {
                var thisPoint = VolEnv.Points[p];
                if (selOnly)
                {
                    // With selOnly, only points whose X lies within the loop region, ends
                    // included, are deleted.
                    if (thisPoint.X >= selStart && thisPoint.X <= (selStart + selLength))
                    {
                        VolEnv.Points.Remove(thisPoint);
                    }
                }
                else
                {
                    VolEnv.Points.Remove(thisPoint);
                }
            }
        }
        /// <summary>
        /// For each voice span, places four points: loud before the span, soft at its start, soft
        /// at its end and loud after it. That ducks the envelope under the voice; swapping the two
        /// volumes reverses the effect. Where a point already exists at a given X, its level is
        /// overwritten instead of a second point being added.
        /// </summary>
        private void SetPoints(Track VoiceTrack, Envelope VolEnv, Timecode FadeTime, float LoudVol, float SoftVol, int FadeWhen, bool selOnly, Timecode selStart, Timecode selLength, Timecode MinDist)
        {
            for (int i = 0; i < VoiceTrack.Events.Count; i++)
            {
                var thisEvent = VoiceTrack.Events[i];
                var eventStart = thisEvent.Start;
                var eventLength = thisEvent.Length;
                // With selOnly, events that extend outside the loop region on either side get no
                // points.
                if (!(selOnly && (eventStart < selStart || (eventStart + eventLength) > (selStart + selLength))))
                {
                    var endPos = eventStart + eventLength;
                    // Following events are merged into the current span while the gap after its
                    // end is at most the larger of twice FadeTime and MinDist. For example, with
                    // FadeTime 500 ms and MinDist 2 s, an event from 0 s to 3 s absorbs one
                    // starting at 4 s.
                    for (int nextIndex = i + 1; nextIndex < VoiceTrack.Events.Count; nextIndex++)
                    {
                        var checkEvent = VoiceTrack.Events[nextIndex];
                        var checkStart = checkEvent.Start;
                        var checkLength = checkEvent.Length;
                        if (checkStart > (eventStart + eventLength + FadeTime + FadeTime) && checkStart > eventStart + eventLength + MinDist)
                        {
                            break; // exit next event loop
                        }
                        // endPos keeps the furthest end seen, so a short event nested inside a
                        // longer one does not shorten the span.
                        if ((checkStart + checkLength) > endPos)
                        {
                            endPos = checkStart + checkLength;
                        }
                        eventLength = endPos - eventStart;
                        // Advancing the outer index skips the merged events so they get no points
                        // of their own.
                        i++;
                    }
                    EnvelopePoint thisPoint = null;
                    // The lead-in point is placed only when it would fall after time zero. Voice
                    // starting within FadeTime of the project start therefore begins already
                    // ducked.
                    if ((eventStart.ToMilliseconds() - FadeTime.ToMilliseconds()) > 0)
                    {
                        thisPoint = VolEnv.Points.GetPointAtX(eventStart - FadeTime);
                        if (thisPoint == null)
                        {
                            VolEnv.Points.Add(new EnvelopePoint(eventStart - FadeTime, LoudVol));
                        }
                        else
                        {
                            thisPoint.Y = LoudVol;
                        }
                    }

                    // In centered mode the soft points sit inside the event, one FadeTime after
                    // its start and one FadeTime before its end. Otherwise they sit exactly on the
                    // start and end, so the fade finishes before the voice begins.
                    if (FadeWhen == 2)
                    {
                        thisPoint = VolEnv.Points.GetPointAtX(eventStart + FadeTime);
                        if (thisPoint == null)
                        {
                            VolEnv.Points.Add(new EnvelopePoint(eventStart + FadeTime, SoftVol));
                        }
                        else
                        {
                            thisPoint.Y = SoftVol;
                        }
                    }
                    else
                    {
                        thisPoint = VolEnv.Points.GetPointAtX(eventStart);
                        if (thisPoint == null)
                        {
                            VolEnv.Points.Add(new EnvelopePoint(eventStart, SoftVol));
                        }
                        else
                        {
                            thisPoint.Y = SoftVol;
                        }
                    }
                    if (FadeWhen == 2)
                    {
                        thisPoint = VolEnv.Points.GetPointAtX(eventStart + eventLength - FadeTime);
                        if (thisPoint == null)
                        {
                            VolEnv.Points.Add(new EnvelopePoint(eventStart + eventLength - FadeTime, SoftVol));
                        }
                        else
                        {
                            thisPoint.Y = SoftVol;
                        }
                    }
                    else
                    {
                        thisPoint = VolEnv.Points.GetPointAtX(eventStart + eventLength);
                        if (thisPoint == null)
                        {
                            VolEnv.Points.Add(new EnvelopePoint(eventStart + eventLength, SoftVol));
                        }
                        else
                        {
                            thisPoint.Y = SoftVol;
                        }
                    }

                    // The recovery point always lands one FadeTime after the span's end, whichever
                    // fade mode is used.
                    thisPoint = VolEnv.Points.GetPointAtX(eventStart + eventLength + FadeTime);
                    if (thisPoint == null)
                    {
                        VolEnv.Points.Add(new EnvelopePoint(eventStart + eventLength + FadeTime, LoudVol));
                    }
                    else
                    {
                        thisPoint.Y = LoudVol;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the selected audio events from the first track that has any, alternating them
        /// between two helper tracks. Each copy gets a linear fade-out and starts a set share of
        /// that fade before the previous copy ends.
        /// </summary>
        public void RadioFade(string rfFade, string rfFadePct)
        {
            var objCommon = new Common(Vegas); //External functions/procedures
            var ToA = true;
            var startPos = default(Timecode);
            var fadeLength = new Timecode(rfFade);
            var overlapPct = Convert.ToDouble(rfFadePct);
            // The overlap is a percentage of the fade length. For example, a fade of 2000 ms at 50
            // gives an overlap of 1000 ms.
            var overlapLength = new Timecode(fadeLength.ToMilliseconds() * (overlapPct / 100));

            // The helper tracks are reused by name when present, so repeated runs write into the
            // same pair.
            var radioFadeTrackA = objCommon.FindTrack("RadioFade1");
            if (radioFadeTrackA == null)
            {
                radioFadeTrackA = new AudioTrack(999, "RadioFade1");
                Vegas.Project.Tracks.Add(radioFadeTrackA);
            }
            var radioFadeTrackB = objCommon.FindTrack("RadioFade2");
            if (radioFadeTrackB == null)
            {
                radioFadeTrackB = new AudioTrack(999, "RadioFade2");
                Vegas.Project.Tracks.Add(radioFadeTrackB);
            }
            foreach (Track thisTrack in Vegas.Project.Tracks)
            {
                foreach (TrackEvent thisEvent in thisTrack.Events)
                {
                    if (thisEvent.Selected && thisEvent.IsAudio())
                    {
                        // startPos is null until the first selected event, whose own start anchors
                        // the chain.
                        if (startPos == null)
                        {
                            startPos = thisEvent.Start;
                        }
                        TrackEvent copyDest;
                        if (ToA)
                        {
                            copyDest = thisEvent.Copy(radioFadeTrackA, startPos);
                        }
                        else
                        {
                            copyDest = thisEvent.Copy(radioFadeTrackB, startPos);
                        }
                        copyDest.FadeOut.Length = fadeLength;
                        copyDest.FadeOut.Curve = CurveType.Linear;
                        // The next copy starts overlapLength before this copy ends. For example, a
                        // copy from 0 s lasting 5 s with a 1 s overlap places the next one at 4 s.
                        startPos = copyDest.Start + copyDest.Length - overlapLength;
                        ToA = !ToA;
                    }
                }
                // Once a track has supplied events, it is unsoloed and muted so only the staggered
                // copies are heard. No later tracks are processed.
                if (startPos != null)
                {
                    thisTrack.Solo = false;
                    thisTrack.Mute = true;
                    break; // exit for statement
                }
            }

        }

        /// <summary>
        /// Only the first selected audio track is split. A new track placed just after it receives
        /// right-channel copies of its events, while the originals are remapped to the left
        /// channel.
        /// </summary>
        public void StereoSplit()
        {
            int tCount = 0;
            foreach (Track thisTrack in Vegas.Project.Tracks)
            {
                if (thisTrack.IsAudio() && thisTrack.Selected)
                {
                    // tCount counts the tracks before the selected one, so tCount + 1 is the index
                    // directly after it.
                    var newTrack = new AudioTrack(tCount + 1, "Audio-Right");
                    Vegas.Project.Tracks.Add(newTrack);
                    foreach (TrackEvent thisEvent in thisTrack.Events)
                    {
                        ((AudioEvent)thisEvent.Copy(newTrack, thisEvent.Start)).Channels = ChannelRemapping.Right;
                        ((AudioEvent)thisEvent).Channels = ChannelRemapping.Left;
                    }
                    break; // exit foreach
                }
                // Incremented only for tracks that were not split, keeping it equal to the current
                // track's index.
                tCount++;
            }
        }

    }
}
