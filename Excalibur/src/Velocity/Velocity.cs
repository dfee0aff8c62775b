using System;
using System.Windows.Forms;
using Excalibur.Velocity;

namespace Excalibur.Velocity
{
    /// <summary>
    /// Edits the selected events of the current VEGAS project: playback rate, length, undersample
    /// rate, velocity envelopes and removal of playback-rate changes.
    /// </summary>
    public class Velocity
    {
        private ScriptPortal.Vegas.Vegas Vegas;
        public Velocity(ScriptPortal.Vegas.Vegas vegas)
        {
            Vegas = vegas;
        }
        public void SetRate(String PBRate)
        {
            Common common = new Common(Vegas);       // For common functions
            // Convert.ToSingle throws on text that is not a number, so no event is changed in that
            // case.
            float SPB = Convert.ToSingle(PBRate);
            foreach (ScriptPortal.Vegas.Track track in Vegas.Project.Tracks)
            {
                // Loop through each clip, that clip is actually an event as far as VEGAS Pro is concerned so you set track to an event you're working on
                foreach (ScriptPortal.Vegas.TrackEvent evnt in track.Events)
                {
                    // Check the current event is selected otherwise skip the clip
                    if (evnt.Selected == true)
                    {
                        common.SetPBRate(evnt, SPB);
                    }
                }
            }
            Vegas.UpdateUI();
        }
        public void Duration(String DurLenBox, Boolean PDur)
        {
            ScriptPortal.Vegas.Timecode Dur = new ScriptPortal.Vegas.Timecode(DurLenBox);
            foreach (ScriptPortal.Vegas.Track track in Vegas.Project.Tracks)
            {
                foreach (ScriptPortal.Vegas.TrackEvent evnt in track.Events)
                {
                    if (evnt.Selected == true)
                    {
                        if (PDur == true)
                        {
                            // Relative mode only rejects a negative change that would leave the
                            // event at zero length or less. The message is per event, and the
                            // other selected events are still changed.
                            if (Dur < new ScriptPortal.Vegas.Timecode(0) && evnt.Length + Dur <= new ScriptPortal.Vegas.Timecode(0))
                            { MessageBox.Show("This value will result in an event length of 0 frames or less for the event at " + evnt.Start + " and cannot be applied"); }
                            else
                            { evnt.Length = evnt.Length + Dur; }
                        }
                        else
                        { evnt.Length = Dur; }
                    }
                }
            }
        }
        public void USRate(String UnderSample)
        {
            float USR = Convert.ToSingle(UnderSample);
            foreach (ScriptPortal.Vegas.Track track in Vegas.Project.Tracks)
            {
                // Only video tracks are visited, because the cast to VideoEvent below needs video
                // events.
                if (track.IsVideo())
                {
                    foreach (ScriptPortal.Vegas.TrackEvent evnt in track.Events)
                    {
                        if (evnt.Selected == true)
                        {
                            ((ScriptPortal.Vegas.VideoEvent)evnt).UnderSampleRate = USR;
                        }
                    }
                }
            }
        }

        public void VelWiz(Boolean Freeze, Boolean VMark, String VSpeedBox, Boolean VCursor)
        {
            Common common = new Common(Vegas);       // For common functions

            // When making velocity keyframes you need to keep track of the position of the previous keyframe because they usually have to end up on the same frame for things to work.
            ScriptPortal.Vegas.Timecode CurrentPos = Vegas.Project.Ruler.StartTime;
            // The ruler start is zeroed so marker and cursor timecodes are absolute. It must be
            // restored on every exit, as at the early return and the end.
            Vegas.Project.Ruler.StartTime = new ScriptPortal.Vegas.Timecode(0);

            float Vel = 0;

            // An empty speed box leaves Vel at 0. Only non-empty text that does not parse aborts.
            if (VSpeedBox.Length > 0 && !Single.TryParse(VSpeedBox, out Vel))
            {
                MessageBox.Show("The speed " + VSpeedBox + " is not a number and cannot be applied");
                Vegas.Project.Ruler.StartTime = CurrentPos;
                return;
            }

            ScriptPortal.Vegas.Timecode LastMarkerTC = null;
            ScriptPortal.Vegas.Timecode VKeyPosition = new ScriptPortal.Vegas.Timecode("00:00:00:00");   // velocity key position, timecode of new velocity keyframe

            String LastMarkerValue = null;

            float SpeedRed = 0;

            // Freeze overrides whatever speed was typed.
            if (Freeze == true)
            { Vel = 0; }

            if (VMark == false)
            {
                // SpeedRed is the magnitude of the speed, so -50 stretches the event exactly like
                // 50.
                if (Vel < 0)
                { SpeedRed = Vel * -1; }
                else
                { SpeedRed = Vel; }

                if (VCursor == true)
                {
                    // The empty-valued point sits 1 ms before the cursor, so it never lands on the
                    // same time as the new speed point.
                    common.SetVelocityPoint(new ScriptPortal.Vegas.Timecode(Vegas.Transport.CursorPosition.ToMilliseconds() - 1), "");          // Reset to default for time before 
                    common.SetVelocityPoint(Vegas.Transport.CursorPosition, Vel.ToString());

                }
                else
                {
                    foreach (ScriptPortal.Vegas.Track track in Vegas.Project.Tracks)
                    {
                        if (track.IsVideo())
                        {
                            foreach (ScriptPortal.Vegas.TrackEvent evnt in track.Events)
                            {
                                if (evnt.Selected == true)
                                {
                                    // Used below for the new length. 10000 ms at speed 50 becomes
                                    // 10000 / 0.5 = 20000 ms. Speeds of 5 or less, including a
                                    // freeze at 0, leave the length unchanged, so there is never a
                                    // division by zero.
                                    double OldLength = evnt.Length.ToMilliseconds();

                                    ScriptPortal.Vegas.VideoEvent VideoEvent = ((ScriptPortal.Vegas.VideoEvent)evnt);
                                    ScriptPortal.Vegas.Envelope VideoEnv = common.FindVEEnvelope(VideoEvent, ScriptPortal.Vegas.EnvelopeType.Velocity);
                                    if (null == VideoEnv)
                                    {
                                        // Not yet found, create a new Velocity envelope
                                        VideoEnv = new ScriptPortal.Vegas.Envelope(ScriptPortal.Vegas.EnvelopeType.Velocity);
                                        VideoEvent.Envelopes.Add(VideoEnv);
                                    }

                                    // Envelope values are fractions. A speed of 50 gives 0.5.
                                    double VelScale = Vel / 100.0;

                                    // We need to set the envelope point to its new position here, and also the event length itself
                                    ScriptPortal.Vegas.EnvelopePoint pEnvP = VideoEnv.Points.GetPointAtX(VKeyPosition);
                                    {
                                        // Didn't find one at position 0, so we're going to create our own.
                                        if (pEnvP == null)
                                        {
                                            common.SetVelocityPoint(evnt.Start, Vel.ToString());
                                        }
                                        else
                                        {
                                            pEnvP.Y = VelScale;
                                        }
                                    }


                                    // Actual speed adjustments happen in following statement.
                                    if (SpeedRed > 5f)
                                    { evnt.Length = new ScriptPortal.Vegas.Timecode(OldLength / ((double)SpeedRed / 100)); }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                ScriptPortal.Vegas.MarkerList Markers = Vegas.Project.Markers;

                // Only markers whose labels are numbers count as speed markers. Other markers are
                // skipped.
                for (int i = 0; i < Vegas.Project.Markers.Count; i++)
                {
                    ScriptPortal.Vegas.Marker Mark = Markers[i];

                    ScriptPortal.Vegas.Timecode MarkerTC = Mark.Position;
                    String MarkerValue = Mark.Label;

                    float MarkerSpeed;
                    if (!Single.TryParse(MarkerValue, out MarkerSpeed))
                    { continue; }
                    // The speed is clamped to 1..300, so "0.5" becomes "1" and "500" becomes
                    // "300".
                    if (Convert.ToSingle(MarkerValue) < 1)
                    { MarkerValue = "1"; }
                    if (Convert.ToSingle(MarkerValue) > 300)
                    { MarkerValue = "300"; }


                    // The first speed marker is placed before adjusting. Later ones are adjusted
                    // relative to the previous marker first, then get their point.
                    if (LastMarkerTC == null)
                    {
                        common.SetVelocityPoint(MarkerTC, MarkerValue);
                        MarkerTC = common.AdjustMarkers(null, MarkerTC, null, MarkerValue);
                    }
                    else
                    {
                        MarkerTC = common.AdjustMarkers(LastMarkerTC, MarkerTC, LastMarkerValue, MarkerValue);
                        common.SetVelocityPoint(MarkerTC, MarkerValue);
                    }

                    // The adjusted position is kept, so the next marker is measured from where
                    // this one ended up.
                    LastMarkerTC = MarkerTC;
                    LastMarkerValue = MarkerValue;
                }

            }

            Vegas.Project.Ruler.StartTime = CurrentPos;
        }
        public void DeSquiggle()
        {
            foreach (ScriptPortal.Vegas.Track track in Vegas.Project.Tracks)
            {
                // Loop through each clip, that clip is actually an event as far as VEGAS Pro is concerned so you set track to an event you're working on
                foreach (ScriptPortal.Vegas.TrackEvent evnt in track.Events)
                {
                    // Check the current event is selected otherwise skip the clip
                    if (evnt.Selected == true)
                    {
                        // The length is scaled by the old rate. 4000 ms at rate 2 becomes 8000 ms
                        // at rate 1, so the same content still plays.
                        Double NewLength = evnt.Length.ToMilliseconds(); ;

                        // Stretch the event timewise if it was sped up or slowed down, otherwise it'll play for a shorter or longer duration
                        NewLength = NewLength * evnt.PlaybackRate;

                        evnt.Length = new ScriptPortal.Vegas.Timecode(NewLength);

                        // Adjust Playback Rate Now
                        ScriptPortal.Vegas.Timecode myNewOffset = new ScriptPortal.Vegas.Timecode(evnt.ActiveTake.Offset.ToMilliseconds() * evnt.PlaybackRate);
                        // The offset above was computed from the old rate, so the reset must come
                        // after it.
                        evnt.PlaybackRate = 1;
                        evnt.ActiveTake.Offset = myNewOffset;
                    }
                }
            }
        }
    }
}
