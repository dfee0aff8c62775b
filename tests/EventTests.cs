/*
 * Exercises the Events tool and the Common helpers against the test host. Each test lays clips on
 * tracks, selects some of them, sets EventForm controls by name, and presses a button or runs a
 * menu command. It then checks the events, takes and pan/crop keyframes. Validation cases capture
 * the message boxes with TestHost.Messages and confirm the event kept its original keyframes. The
 * default frame here is 720x480, so sizes and centres are compared against 720, 480, 360 and 240.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Excalibur.EventTools;
using Xunit;

namespace Excalibur.Tests
{
    public class EventTests
    {
        /// <summary>
        /// S turns seconds into a Timecode. Second is one second in the
        /// hours:minutes:seconds:frames text form.
        /// </summary>
        static Timecode S(double seconds) { return Timecode.FromSeconds(seconds); }
        static readonly Timecode Second = new Timecode("00:00:01:00");

        /// <summary>
        /// Width and Height measure the pan/crop box along its top and left edges, so they give its
        /// true size only while the box is not rotated.
        /// </summary>
        static float Width(VideoMotionKeyframe k) { return Math.Abs(k.TopRight.X - k.TopLeft.X); }
        static float Height(VideoMotionKeyframe k) { return Math.Abs(k.BottomLeft.Y - k.TopLeft.Y); }

        [Fact]
        public void FadeEventsSetsTheTypedFadesAndCurvesOnSelectedEvents()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 4);
            var b = host.Clip("A1", false, 0, 4);
            var c = host.Clip("V1", true, 5, 4);
            // a is video and b is audio, so both kinds get faded. c stays unselected as the
            // control.
            a.Selected = b.Selected = true;
            var form = host.Tool<EventForm>("Events");
            form.Find<RadioButton>("rbFade").Checked = true;
            form.Find<TextBox>("txtFadeIn").Text = "00:00:01:00";
            form.Find<TextBox>("txtFadeOut").Text = "00:00:00:15";
            form.Find<CheckBox>("chkDoIn").Checked = true;
            // Index 3 of cmbIn is the curve the test expects as Fast for the fade in. The fade-out
            // curve is left at Smooth.
            form.Find<ComboBox>("cmbIn").SelectedIndex = 3;
            form.Find<Button>("btnFade").PerformClick();
            foreach (var ev in new[] { a, b })
            {
                Assert.Equal(Second, ev.FadeIn.Length);
                Assert.Equal(new Timecode("00:00:00:15"), ev.FadeOut.Length);
                Assert.Equal(CurveType.Fast, ev.FadeIn.Curve);
                Assert.Equal(CurveType.Smooth, ev.FadeOut.Curve);
            }
            // The unselected event keeps no fade in.
            Assert.Equal(S(0), c.FadeIn.Length);
            host.Close();
        }

        [Fact]
        public void EvtMenuCommandFadesWithTheSavedSettings()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 4);
            a.Selected = true;
            // The cursor sits 1.5 s into the event. The saved settings make the fade in reach from
            // the event's start to the cursor, and chkNoEnd leaves no fade out.
            host.Vegas.Transport.CursorPosition = S(1.5);
            var form = host.Tool<EventForm>("Events");
            form.Find<RadioButton>("rbFade").Checked = true;
            form.Find<CheckBox>("chkDoFront").Checked = true;
            form.Find<CheckBox>("chkNoEnd").Checked = true;
            form.Find<Button>("btnSaveDefaults").PerformClick();
            // Unticking after saving shows that the menu command reads the saved settings, not the
            // form. The box is ticked again afterwards, so running the command also reloads them
            // into the form.
            form.Find<CheckBox>("chkDoFront").Checked = false;
            host.Menu("Excalibur 6", "Individual Tools", "Evt-Fade Events");
            Assert.Equal(S(1.5), a.FadeIn.Length);
            Assert.Equal(S(0), a.FadeOut.Length);
            Assert.True(form.Find<CheckBox>("chkDoFront").Checked);
            host.Close();
        }

        [Fact]
        public void OverlapMovesTheSelectedEventOntoThePreviousAndTheAudioFollows()
        {
            var host = TestHost.Start();
            host.Clip("V1", true, 0, 4, "a");
            Track v1 = host.Vegas.Project.Tracks[0];
            // A1 is added as its own audio track, at index 1, beside V1.
            Track a1 = new AudioTrack(1, "A1");
            host.Vegas.Project.Tracks.Add(a1);
            // b and sound take streams of the same camera file, so they are one recording's
            // picture and sound.
            Media cam = new Media(Avi("cam"));
            var b = Event(v1, cam, MediaType.Video, 5, 4);
            // b shows the file from 1 s in. sound sits at 6 s with no offset, out of step with b.
            b.ActiveTake.Offset = S(1);
            var sound = Event(a1, cam, MediaType.Audio, 6, 3);
            b.Selected = sound.Selected = true;
            var form = host.Tool<EventForm>("Events");
            form.Find<RadioButton>("rbOverlap").Checked = true;
            form.Find<TextBox>("txtOverlap").Text = "00:00:01:00";
            form.Find<ComboBox>("cmbOverType").SelectedIndex = 0;
            form.Find<CheckBox>("chkSync").Checked = true;
            // Type 0 moves b back so it starts one second before a ends: 4 - 1 = 3 s, with its
            // offset unchanged. With chkSync, the sound of the same file is laid to match: start 3
            // s, length 4 s, offset 1 s, in place of 6 s, 3 s and 0.
            form.Find<Button>("btnOverlap").PerformClick();
            Assert.Equal(S(4) - Second, b.Start);
            Assert.Equal(S(1), b.ActiveTake.Offset);
            Assert.Equal(S(4) - Second, sound.Start);
            Assert.Equal(S(4), sound.Length);
            Assert.Equal(S(1), sound.ActiveTake.Offset);
            host.Close();
        }

        [Fact]
        public void OverlapExtendsThePreviousEventOrPrependsTheSelected()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 4);
            var b = host.Clip("V1", true, 5, 4);
            b.ActiveTake.Offset = S(2);
            b.Selected = true;
            var form = host.Tool<EventForm>("Events");
            form.Find<RadioButton>("rbOverlap").Checked = true;
            form.Find<TextBox>("txtOverlap").Text = "00:00:01:00";
            // Type 1 stretches the previous event by the overlap: a still starts at 0, and its 4 s
            // become 5 s.
            form.Find<ComboBox>("cmbOverType").SelectedIndex = 1;
            form.Find<Button>("btnOverlap").PerformClick();
            Assert.Equal(S(0), a.Start);
            Assert.Equal(S(4) + Second, a.Length);
            // Type 2 pulls the selected event's start back instead: 5 - 1 = 4 s, length 5 s. Its
            // offset drops by the same second, 2 - 1 = 1 s, so the frame shown at 5 s is
            // unchanged.
            form.Find<ComboBox>("cmbOverType").SelectedIndex = 2;
            form.Find<Button>("btnOverlap").PerformClick();
            Assert.Equal(S(5) - Second, b.Start);
            Assert.Equal(S(4) + Second, b.Length);
            Assert.Equal(S(2) - Second, b.ActiveTake.Offset);
            host.Close();
        }

        [Fact]
        public void VideoScrapbookZoomsInTowardsAnEndKeyframe()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 4);
            a.ReduceInterlace = false;
            a.Selected = true;
            var form = host.Tool<EventForm>("Events");
            form.Find<RadioButton>("rbPBS").Checked = true;
            form.Find<TextBox>("txtPBSDist").Text = "20";
            form.Find<ComboBox>("cmbPBSDir").SelectedIndex = 0;
            form.Find<CheckBox>("chkMatchAspect").Checked = false;
            form.Find<CheckBox>("chkAutoPan").Checked = false;
            form.Find<CheckBox>("chkRotate").Checked = false;
            // chkRIF is checked through ReduceInterlace, which the test cleared and expects set
            // again after the run.
            form.Find<CheckBox>("chkRIF").Checked = true;
            form.Find<TextBox>("txtMaxAngle").Text = "7.5";
            // 7.5 is refused with the same message a non-number gets, while 15 passes. After each
            // refused run the event still has its single keyframe.
            Assert.Equal(new[] { "The max angle is not a valid number" }, TestHost.Messages(() => form.Find<Button>("btnPBS").PerformClick()));
            Assert.Single(a.VideoMotion.Keyframes);
            form.Find<TextBox>("txtMaxAngle").Text = "15";
            form.Find<TextBox>("txtPBSDist").Text = "";
            Assert.Equal(new[] { "The distance is not a valid number" }, TestHost.Messages(() => form.Find<Button>("btnPBS").PerformClick()));
            Assert.Single(a.VideoMotion.Keyframes);
            form.Find<TextBox>("txtPBSDist").Text = "20";
            form.Find<Button>("btnPBS").PerformClick();
            var keys = a.VideoMotion.Keyframes;
            Assert.Equal(2, keys.Count);
            // The run adds a second keyframe at the event's end, 4 s.
            Assert.Equal(S(4), keys[1].Position);
            Assert.Equal(720f, Width(keys[0]), 2);
            // Distance 20 shrinks the box by a factor of 1.2: 720 / 1.2 = 600 and 480 / 1.2 = 400.
            // The centre stays at 360,240, so the view zooms in.
            Assert.Equal(600f, Width(keys[1]), 2);
            Assert.Equal(400f, Height(keys[1]), 2);
            Assert.Equal(360f, keys[1].Center.X, 2);
            Assert.Equal(240f, keys[1].Center.Y, 2);
            Assert.True(a.ReduceInterlace);
            host.Close();
        }

        [Fact]
        public void ApplyTransitionsSetsTheChosenTransitionWithItsPreset()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 4);
            a.Selected = true;
            var form = host.Tool<EventForm>("Events");
            form.Find<RadioButton>("rbApplyEffects").Checked = true;
            Assert.Equal(new[] { "No transitions were selected" }, TestHost.Messages(() => form.Find<Button>("btnApplyEffects").PerformClick()));
            var all = form.Find<ListBox>("cmbAEEffect");
            // Entries are plug-in and preset joined by a colon. btnAdd adds the highlighted entry
            // to the transitions that btnApplyEffects uses.
            all.SelectedItem = "Iris:Circle Out";
            form.Find<Button>("btnAdd").PerformClick();
            form.Find<CheckBox>("chkATFadeIn").Checked = true;
            form.Find<CheckBox>("chkATFadeOut").Checked = true;
            form.Find<Button>("btnApplyEffects").PerformClick();
            // The part before the colon names the plug-in and the part after it names the preset.
            // With both fade boxes ticked, each end gets the transition.
            Assert.Equal("Iris", a.FadeIn.Transition.PlugIn.Name);
            Assert.Equal("Circle Out", a.FadeIn.Transition.Preset);
            Assert.Equal("Circle Out", a.FadeOut.Transition.Preset);
            host.Close();
        }

        [Fact]
        public void LogoShowsTheImageAtItsOwnSizeAtThePosition()
        {
            var host = TestHost.Start();
            var logo = (VideoEvent)host.Clip("V1", true, 0, 4, "logo");
            string file = Path.Combine(Path.GetTempPath(), "excalibur-tests", "logo180.png");
            // A 180x120 PNG becomes the logo event's only take.
            using (var bmp = new System.Drawing.Bitmap(180, 120)) bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            logo.Takes.Clear();
            logo.Takes.Add(new Take(new Media(file).Streams[0]));
            logo.Selected = true;
            var empty = host.Clip("V1", true, 5, 4, "empty");
            // This event has no takes, so the logo run must pass over a selected event without
            // media.
            empty.Takes.Clear();
            empty.Selected = true;
            var form = host.Tool<EventForm>("Events");
            form.Find<RadioButton>("rbLogo").Checked = true;
            form.Find<CheckBox>("chkDoPos").Checked = true;
            form.Find<TextBox>("txtXPos").Text = "";
            Assert.Equal(new[] { "The logo position is not a valid number" }, TestHost.Messages(() => form.Find<Button>("btnLogo").PerformClick()));
            // After the refused position, the box still has the image's own 120-pixel height.
            Assert.Equal(120f, Height(logo.VideoMotion.Keyframes[0]), 2);
            form.Find<TextBox>("txtXPos").Text = "500";
            form.Find<TextBox>("txtYPos").Text = "350";
            form.Find<Button>("btnLogo").PerformClick();
            var k = logo.VideoMotion.Keyframes[0];
            double par = host.Vegas.Project.Video.PixelAspectRatio;
            // The box takes the frame height, 480, and a width of 720 times the pixel aspect
            // ratio. From the image centre at 90,60, it shifts against the position's distance
            // from the frame middle. For Y this is 60 - (350/480 - 0.5) * 480 = 60 - 110 = -50.
            Assert.Equal(480f, Height(k), 2);
            Assert.Equal(480 * 720 * par / 480, Width(k), 1);
            Assert.Equal(90 - (500 / 720.0 - 0.5) * Width(k), k.Center.X, 1);
            Assert.Equal(60 - (350 / 480.0 - 0.5) * 480, k.Center.Y, 1);
            host.Close();
        }

        [Fact]
        public void UnsplitJoinsThePiecesOfOneFile()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 6, "a");
            var other = host.Clip("V1", true, 6, 2, "b");
            // Splitting at 4 s and then at 2 s leaves three pieces of file a, at 0-2, 2-4 and 4-6.
            // Event b, from another file, sits at 6-8.
            a.Split(S(4));
            a.Split(S(2));
            foreach (TrackEvent ev in host.Vegas.Project.Tracks[0].Events) ev.Selected = true;
            var form = host.Tool<EventForm>("Events");
            form.Find<Button>("btnUnsplit").PerformClick();
            var events = host.Vegas.Project.Tracks[0].Events;
            Assert.Equal(2, events.Count);
            // Joining keeps the first piece's object and gives it the full 6 s. b touches it but
            // stays separate.
            Assert.Same(a, events[0]);
            Assert.Equal(S(6), a.Length);
            Assert.Same(other, events[1]);
            host.Close();
        }

        [Fact]
        public void MatchAspectCropsTheBoxToTheOutputAspect()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 4);
            var b = (VideoEvent)host.Clip("V1", true, 5, 4);
            a.Selected = true;
            var form = host.Tool<EventForm>("Events");
            // Only a is selected, so b keeps its full 720-wide box.
            form.Find<Button>("btnMA").PerformClick();
            var k = a.VideoMotion.Keyframes[0];
            Assert.Equal(480f, Height(k), 2);
            // Matching the output aspect keeps the height at 480, sets the width to 720 times the
            // pixel aspect ratio, and leaves the centre at 360.
            Assert.Equal(480 * 720 * host.Vegas.Project.Video.PixelAspectRatio / 480, Width(k), 1);
            Assert.Equal(360f, k.Center.X, 2);
            Assert.Equal(720f, Width(b.VideoMotion.Keyframes[0]), 2);
            host.Close();
        }

        [Fact]
        public void RandomizeLaysTheSelectedEventsEndToEndWithoutFades()
        {
            var host = TestHost.Start();
            var evs = new[] { host.Clip("V1", true, 1, 1, "a"), host.Clip("V1", true, 3, 2, "b"), host.Clip("V1", true, 6, 3, "c") };
            Track v1 = host.Vegas.Project.Tracks[0];
            var form = host.Tool<EventForm>("Events");
            evs[0].Selected = true;
            v1.Selected = true;
            // A single selected event is refused with this message, even with its track selected.
            Assert.Equal(new[] { "Not enough events were selected" }, TestHost.Messages(() => form.Find<Button>("btnRandom").PerformClick()));
            // Each event gets a half-second fade in and an offset equal to its length. The checks
            // below can then see the fades removed and the offsets kept.
            foreach (var ev in evs) { ev.Selected = true; ev.FadeIn.Length = S(0.5); ev.ActiveTake.Offset = S(ev.Length.ToMilliseconds() / 1000); }
            form.Find<Button>("btnRandom").PerformClick();
            var laid = v1.Events.ToList();
            // The new order is random, so only the sets of names are compared.
            Assert.Equal(evs.OrderBy(e => e.Name), laid.OrderBy(e => e.Name));
            Timecode at = S(1);
            foreach (TrackEvent ev in laid)
            {
                // The events are laid end to end from 1 s, where the earliest one began: 1 s, then
                // 1 s plus the first length, and so on.
                Assert.Equal(at, ev.Start);
                Assert.Equal(S(0), ev.FadeIn.Length);
                Assert.Equal(ev.Length, ev.ActiveTake.Offset);
                at = at + ev.Length;
            }
            host.Close();
        }

        [Fact]
        public void SplitAtMarkersSplitsSelectedEventsAtEachMarkerInside()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 6);
            var b = host.Clip("V1", true, 7, 2, "b");
            a.Selected = true;
            // Marker 8 lies inside b, which is not selected, so b is not split.
            foreach (double m in new[] { 2, 4, 8 }) host.Vegas.Project.Markers.Add(new Marker(S(m)));
            var form = host.Tool<EventForm>("Events");
            form.Find<Button>("btnMarkerSplit").PerformClick();
            var events = host.Vegas.Project.Tracks[0].Events;
            Assert.Equal(4, events.Count);
            for (int i = 0; i < 3; i++)
            {
                // The pieces are 0-2, 2-4 and 4-6, with offsets 0, 2 and 4 s, so each shows the
                // same media as before.
                Assert.Equal(S(2 * i), events[i].Start);
                Assert.Equal(S(2), events[i].Length);
                Assert.Equal(S(2 * i), events[i].ActiveTake.Offset);
            }
            Assert.Same(b, events[3]);
            host.Close();
        }

        [Fact]
        public void EventsToMarkersFitsTheSelectedTracksEventsBetweenMarkers()
        {
            var host = TestHost.Start();
            var evs = new[] { host.Clip("V1", true, 0, 1, "a"), host.Clip("V1", true, 1, 1, "b"), host.Clip("V1", true, 2, 1, "c") };
            foreach (double m in new[] { 0, 2, 5 }) host.Vegas.Project.Markers.Add(new Marker(S(m)));
            var form = host.Tool<EventForm>("Events");
            // With no track selected, the button reports this message.
            Assert.Equal(new[] { "No tracks selected" }, TestHost.Messages(() => form.Find<Button>("btnMarker").PerformClick()));
            host.Vegas.Project.Tracks[0].Selected = true;
            form.Find<Button>("btnMarker").PerformClick();
            // The events move to the markers in turn: a to 0, b to 2, c to 5. a and b stretch to
            // the next marker (2 s and 3 s). c has no marker after it, so it keeps its 1 s.
            Assert.Equal(new[] { S(0), S(2), S(5) }, evs.Select(e => e.Start));
            Assert.Equal(new[] { S(2), S(3), S(1) }, evs.Select(e => e.Length));
            host.Close();
        }

        [Fact]
        public void KeyframeGeometryScalesTurnsCropsAndPansAboutTheBoxCentre()
        {
            var host = TestHost.Start();
            var k = ((VideoEvent)host.Clip("V1", true, 0, 4)).VideoMotion.Keyframes[0];
            var com = new Common(host.Vegas);
            // 200 halves the 720x480 box to 360x240 about its centre, 360,240. The 90 turns it a
            // quarter turn, which carries the top-left corner from 180,120 to 480,60.
            com.ScaleKeyframe(k, 200, 90);
            Assert.Equal(Math.PI / 2, k.Rotation, 6);
            Assert.Equal(480f, k.TopLeft.X, 2);
            Assert.Equal(60f, k.TopLeft.Y, 2);
            // A 1:1 output aspect crops the box to 240 by 240 and keeps the quarter turn.
            com.MatchOutputAspect(k, 1.0, 1.0);
            Assert.Equal(Math.PI / 2, k.Rotation, 6);
            // Together, the two pans move the centre from 360,240 to 340,250.
            com.PanKeyframe(k, 10, true);
            com.PanKeyframe(k, -20, false);
            Assert.Equal(340f, k.Center.X, 2);
            Assert.Equal(250f, k.Center.Y, 2);
            // Undoing the rotation lets Width and Height read the square's true sides.
            k.RotateBy(-k.Rotation);
            Assert.Equal(240f, Width(k), 2);
            Assert.Equal(240f, Height(k), 2);
            host.Close();
        }

        [Fact]
        public void SelectionHelpersFindTheSelectedEventItsPredecessorAndTheCurrentTrack()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2);
            var b = host.Clip("V1", true, 3, 2);
            var c = host.Clip("A1", false, 0, 2);
            var com = new Common(host.Vegas);
            // With nothing selected, each helper returns null.
            Assert.Null(com.FindSelectedEvent());
            Assert.Null(com.FindPreviousEvent());
            Assert.Null(com.FindTrack("Current"));
            b.Selected = c.Selected = true;
            // The second track is made current by selecting it.
            host.Vegas.Project.Tracks[1].Selected = true;
            Assert.Same(b, com.FindSelectedEvent());
            // With b and c selected, FindSelectedEvent returns b, and the previous event is a, the
            // one before b on V1. Each media type counts one selected event.
            Assert.Same(a, com.FindPreviousEvent());
            Assert.Equal(1, com.GetSelectionCount(MediaType.Video));
            Assert.Equal(1, com.GetSelectionCount(MediaType.Audio));
            Assert.Same(host.Vegas.Project.Tracks[1], com.FindTrack("Current"));
            b.Selected = false;
            a.Selected = true;
            // With only a selected, and nothing before it, FindPreviousEvent returns a itself.
            Assert.Same(a, com.FindPreviousEvent());
            host.Close();
        }

        // An event of the media's stream of that type on the track.
        static TrackEvent Event(Track track, Media media, MediaType type, double start, double length)
        {
            // The event goes onto the track before its take is attached.
            TrackEvent ev = type == MediaType.Video ? (TrackEvent)new VideoEvent(S(start), S(length)) : new AudioEvent(S(start), S(length));
            track.Events.Add(ev);
            // The take uses the media's first stream of the requested type.
            ev.Takes.Add(new Take(media.Streams.GetItemByMediaType(type, 0)));
            return ev;
        }

        // A 10 s AVI file with a 720x480 video stream and a stereo audio stream, as a camera writes.
        static string Avi(string name)
        {
            // ints writes each integer with BitConverter. chunk prefixes the data with a
            // four-character id and its byte count. list wraps parts in a LIST chunk after a
            // four-character type. strh starts a stream header with its type and fills fixed
            // fields around the given rate and length.
            Func<int[], byte[]> ints = v => v.SelectMany(BitConverter.GetBytes).ToArray();
            Func<string, byte[], byte[]> chunk = (id, data) => Encoding.ASCII.GetBytes(id).Concat(BitConverter.GetBytes(data.Length)).Concat(data).ToArray();
            Func<string, byte[][], byte[]> list = (type, parts) => chunk("LIST", Encoding.ASCII.GetBytes(type).Concat(parts.SelectMany(p => p)).ToArray());
            Func<string, int, int, byte[]> strh = (type, rate, length) => Encoding.ASCII.GetBytes(type).Concat(ints(new[] { 0, 0, 0, 0, 1, rate, 0, length, 0, 0, 0, 0, 0 })).ToArray();
            // The audio format block is filled field by field at fixed byte positions.
            byte[] auds = new byte[16];
            BitConverter.GetBytes((short)1).CopyTo(auds, 0); BitConverter.GetBytes((short)2).CopyTo(auds, 2);
            BitConverter.GetBytes(8000).CopyTo(auds, 4); BitConverter.GetBytes(32000).CopyTo(auds, 8); BitConverter.GetBytes((short)4).CopyTo(auds, 12);
            byte[] hdrl = list("hdrl", new[] {
                chunk("avih", ints(new[] { 33333, 0, 0, 0, 300, 0, 0, 0, 720, 480, 0, 0, 0, 0 })),
                list("strl", new[] { chunk("strh", strh("vids", 30, 300)), chunk("strf", ints(new[] { 40, 720, 480, 0, 0, 0, 0, 0, 0, 0 })) }),
                list("strl", new[] { chunk("strh", strh("auds", 8000, 80000)), chunk("strf", auds) }) });
            // The body is the "AVI " form type followed by the header list, and the whole is
            // wrapped in a RIFF chunk.
            byte[] body = Encoding.ASCII.GetBytes("AVI ").Concat(hdrl).ToArray();
            string file = Path.Combine(Path.GetTempPath(), "excalibur-tests", name + ".avi");
            File.WriteAllBytes(file, chunk("RIFF", body));
            return file;
        }
    }
}
