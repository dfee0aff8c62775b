/*
 * Tests the Timeline tab. Each test builds clips, markers, regions, a loop region or a cursor,
 * sets options on TimelineForm and clicks a tool's button or a menu item. Results are compared as
 * strings: Sec writes a time in seconds with up to three decimals, Span gives "start-end", Spans
 * adds each event's selection flag, and Points gives envelope "x=y" pairs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using VegasHost;
using Excalibur.Timeline;
using Xunit;

namespace Excalibur.Tests
{
    public class TimelineTests
    {
        /// <summary>
        /// Clips run from 0 to 2 s and from 3 to 5 s, and the cursor sits at 2.5 s. With chkAAC on
        /// and chkABC off, only b must be selected.
        /// </summary>
        [Fact]
        public void SelectEventsSelectsThoseAfterTheCursor()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2);
            var b = host.Clip("V1", true, 3, 2);
            host.Vegas.Transport.CursorPosition = Timecode.FromSeconds(2.5);
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<CheckBox>("chkAAC").Checked = true;
            form.Find<CheckBox>("chkABC").Checked = false;
            form.Find<Button>("btnSelEvents").PerformClick();
            Assert.False(a.Selected);
            Assert.True(b.Selected);
            host.Close();
        }

        /// <summary>
        /// Only V1 is selected and the loop region spans 2 to 5 s. V1 must be split at both edges
        /// with just the middle piece selected, while V2 stays whole.
        /// </summary>
        [Fact]
        public void SelectEventsSplitsAtTheSelectionOfSelectedTracksOnly()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 10);
            var other = host.Clip("V2", true, 0, 10);
            a.Track.Selected = true;
            host.Vegas.Transport.LoopRegionStart = Timecode.FromSeconds(2);
            // Length 3 from start 2 puts the selection end at 5 s, where the second cut falls.
            host.Vegas.Transport.LoopRegionLength = Timecode.FromSeconds(3);
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<CheckBox>("chkSEL").Checked = true;
            form.Find<CheckBox>("chkSTR").Checked = true;
            form.Find<CheckBox>("chkSPC").Checked = true;
            form.Find<CheckBox>("chkIUC").Checked = false;
            form.Find<Button>("btnSelEvents").PerformClick();
            Assert.Equal(new[] { "0-2 False", "2-5 True", "5-10 False" }, Spans(a.Track));
            Assert.Equal(new[] { "0-10 False" }, Spans(other.Track));
            host.Close();
        }

        /// <summary>
        /// V1 holds clips at 0 to 2 and 5 to 7 and is selected; V2 has a clip at 4. A command
        /// marker at 1 s and an overlap from GWDefaultDissolveBox drive the move.
        /// </summary>
        [Fact]
        public void GapOverlapOverlapsSelectedTracksFromTheFirstCommandMarker()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2);
            var b = host.Clip("V1", true, 5, 2);
            var other = host.Clip("V2", true, 4, 2);
            a.Track.Selected = true;
            host.Vegas.Project.CommandMarkers.Add(new CommandMarker(Timecode.FromSeconds(1), MarkerCommandType.Text, ""));
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbGapWiz").Checked = true;
            form.Find<TextBox>("GWDefaultDissolveBox").Text = "00:00:01:00";
            // The amount and the positions are read from 0 whatever the ruler shows.
            host.Vegas.Project.Ruler.StartTime = Timecode.FromSeconds(3600);
            form.Find<Button>("btnGapWiz").PerformClick();
            // The tool must leave the ruler offset as it found it.
            Assert.Equal(Timecode.FromSeconds(3600), host.Vegas.Project.Ruler.StartTime);
            host.Vegas.Project.Ruler.StartTime = new Timecode(0);
            // The first clip moves to the marker at 1 s and now ends at 3 s.
            Assert.Equal(Timecode.FromSeconds(1), a.Start);
            // The second clip starts the parsed overlap before the first clip's new end. It is
            // compared against the parsed Timecode, so the check does not depend on how many
            // milliseconds the text yields.
            Assert.Equal(Timecode.FromSeconds(3) - new Timecode("00:00:01:00"), b.Start);
            // V2 is not selected, so its clip stays at 4 s.
            Assert.Equal(Timecode.FromSeconds(4), other.Start);
            host.Close();
        }

        /// <summary>
        /// A1 holds take1 from 0 to 6 and take2 from 6 to 10. The regions good1 (2 to 3) and good2
        /// (6 to 8) are extracted to a new track with chkEGCPBRate on.
        /// </summary>
        [Fact]
        public void ExtractGoodClipsCopiesTheRegionsToANewTrack()
        {
            var host = TestHost.Start();
            var take = host.Clip("A1", false, 0, 6, "take1");
            host.Clip("A1", false, 6, 4, "take2");
            take.Track.Selected = true;
            host.Vegas.Project.Regions.Add(new Region(Timecode.FromSeconds(2), Timecode.FromSeconds(1), "good1"));
            host.Vegas.Project.Regions.Add(new Region(Timecode.FromSeconds(6), Timecode.FromSeconds(2), "good2"));
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbEGC").Checked = true;
            form.Find<CheckBox>("chkEGCPBRate").Checked = true;
            form.Find<Button>("btnEGC").PerformClick();
            Assert.Equal(new[] { "A1", "EGC Audio" }, host.Vegas.Project.Tracks.Select(t => t.Name));
            // At half speed each piece is twice as long; de-gap puts the second right after the first.
            Assert.Equal(new[] { "2-4 False", "4-8 False" }, Spans(host.Vegas.Project.Tracks[1]));
            // Offset 2 is where good1 begins inside take1, which starts at 0 with no offset.
            Assert.Equal(Timecode.FromSeconds(2), host.Vegas.Project.Tracks[1].Events[0].ActiveTake.Offset);
            // The original events stay whole, so the copy leaves A1 untouched.
            Assert.Equal(new[] { "0-6 False", "6-10 False" }, Spans(take.Track));
            // The regions used for extraction are removed.
            Assert.Empty(host.Vegas.Project.Regions);
            host.Close();
        }

        /// <summary>
        /// With chkEGCKeepOrg off, the region's 2 to 5 s piece is cut out of A1 and placed on the
        /// new track.
        /// </summary>
        [Fact]
        public void ExtractGoodClipsFromRegionsMovesThePiecesUnlessTheOriginalIsKept()
        {
            var host = TestHost.Start();
            var take = host.Clip("A1", false, 0, 10);
            take.Track.Selected = true;
            host.Vegas.Project.Regions.Add(new Region(Timecode.FromSeconds(2), Timecode.FromSeconds(3), "good1"));
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbEGC").Checked = true;
            form.Find<CheckBox>("chkEGCKeepOrg").Checked = false;
            form.Find<Button>("btnEGC").PerformClick();
            Assert.Equal(new[] { "2-5 False" }, Spans(host.Vegas.Project.Tracks[1]));
            Assert.Equal(new[] { "0-2 False", "5-10 False" }, Spans(take.Track));
            host.Close();
        }

        /// <summary>
        /// A plain marker at 2 s and a command marker at 5 s bound the piece, with the cursor at 1
        /// s. The options make the piece a subclip, take it out of A1 and place it at the cursor.
        /// </summary>
        [Fact]
        public void ExtractGoodClipsFromMarkersCutsSubclipsOutOfTheTrack()
        {
            var host = TestHost.Start();
            var take = host.Clip("A1", false, 0, 10);
            take.Track.Selected = true;
            host.Vegas.Project.Markers.Add(new Marker(Timecode.FromSeconds(2), "in"));
            host.Vegas.Project.CommandMarkers.Add(new CommandMarker(Timecode.FromSeconds(5), MarkerCommandType.Text, "out"));
            host.Vegas.Transport.CursorPosition = Timecode.FromSeconds(1);
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbEGC").Checked = true;
            form.Find<CheckBox>("chkEGCKeepOrg").Checked = false;
            form.Find<CheckBox>("chkEGCMC").Checked = true;
            form.Find<CheckBox>("chkEGCSubClip").Checked = true;
            form.Find<CheckBox>("chkEGCCursor").Checked = true;
            form.Find<Button>("btnEGC").PerformClick();
            Assert.Equal(new[] { "0-2 False", "5-10 False" }, Spans(take.Track));
            TrackEvent clip = host.Vegas.Project.Tracks[1].Events.Single();
            // The 3 s piece, 5 minus 2, is laid at the cursor, from 1 to 4 s.
            Assert.Equal("1-4", Span(clip));
            Subclip sub = (Subclip)clip.ActiveTake.Media;
            Assert.Equal("in", sub.Name);
            // The subclip takes the first marker's label and starts where that marker was, at 2 s.
            Assert.Equal(Timecode.FromSeconds(2), sub.Start);
            Assert.Empty(host.Vegas.Project.Markers);
            // Both bounding markers are consumed.
            Assert.Empty(host.Vegas.Project.CommandMarkers);
            host.Close();
        }

        /// <summary>
        /// A zero interval must be refused with a message and no markers. A 3 s interval with
        /// chkSplit must then mark and cut the 10 s clip.
        /// </summary>
        [Fact]
        public void CreateMarkersMarksAnIntervalAndSplits()
        {
            var host = TestHost.Start();
            var ev = host.Clip("A1", false, 0, 10);
            ev.Track.Selected = true;
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbMarkerWiz").Checked = true;
            form.Find<TextBox>("MarkerIntBox").Text = "00:00:00:00";
            Assert.Equal(new[] { "The marker interval must be more than zero." }, TestHost.Messages(() => form.Find<Button>("btnMarkerWiz").PerformClick()));
            Assert.Empty(host.Vegas.Project.Markers);
            form.Find<TextBox>("MarkerIntBox").Text = "00:00:03:00";
            form.Find<CheckBox>("chkSplit").Checked = true;
            form.Find<Button>("btnMarkerWiz").PerformClick();
            Timecode step = new Timecode("00:00:03:00");
            // Markers fall at 0 and at each multiple of step up to 3 × step within the 10 s clip.
            Assert.Equal(new[] { new Timecode(0), step, step * 2, step * 3 }, host.Vegas.Project.Markers.Select(m => m.Position));
            // The clip is split at every marker, so its pieces start where the markers are.
            Assert.Equal(new[] { new Timecode(0), step, step * 2, step * 3 }, ev.Track.Events.Select(e => e.Start));
            host.Close();
        }

        /// <summary>
        /// Clips run from 0 to 4 and from 6 to 10. First four filling regions are made, then CD
        /// tracks per event.
        /// </summary>
        [Fact]
        public void CreateMarkersMakesRegionsOrCDTracks()
        {
            var host = TestHost.Start();
            var a = host.Clip("A1", false, 0, 4, "first");
            var b = host.Clip("A1", false, 6, 4, "second");
            a.Track.Selected = true;
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbMarkerWiz").Checked = true;
            form.Find<CheckBox>("chkRegions").Checked = true;
            form.Find<CheckBox>("chkMFill").Checked = true;
            form.Find<TextBox>("txtMFill").Text = "4";
            form.Find<Button>("btnMarkerWiz").PerformClick();
            // The span from 0 to 10 s, gap included, is divided into 4 equal regions of 2.5 s.
            Assert.Equal(new[] { "0-2.5", "2.5-5", "5-7.5", "7.5-10" }, host.Vegas.Project.Regions.Select(Span));
            form.Find<CheckBox>("chkCD").Checked = true;
            form.Find<CheckBox>("chkMarkEvents").Checked = true;
            form.Find<CheckBox>("chkTake").Checked = true;
            form.Find<Button>("btnMarkerWiz").PerformClick();
            // Each event gets a CD track over its own span, labelled with its take's file name,
            // which TestHost.Clip built as name plus ".wav".
            Assert.Equal(new[] { "0-4 first.wav", "6-10 second.wav" }, host.Vegas.Project.CDTracks.Select(r => Span(r) + " " + r.Label));
            host.Close();
        }

        /// <summary>
        /// Regions sit at 1, 3 and 5, CD tracks at 1 and 5, and a marker at 3, each 1 s long, with
        /// the selection from 2 to 6 s. Regions and CD tracks inside the selection are chosen for
        /// deletion; markers are not.
        /// </summary>
        [Fact]
        public void DeleteMarkersRemovesTheChosenKindsInTheSelection()
        {
            var host = TestHost.Start();
            Project p = host.Vegas.Project;
            foreach (int s in new[] { 1, 3, 5 }) p.Regions.Add(new Region(Timecode.FromSeconds(s), Timecode.FromSeconds(1)));
            foreach (int s in new[] { 1, 5 }) p.CDTracks.Add(new CDRegion(Timecode.FromSeconds(s), Timecode.FromSeconds(1)));
            p.Markers.Add(new Marker(Timecode.FromSeconds(3)));
            host.Vegas.Transport.LoopRegionStart = Timecode.FromSeconds(2);
            host.Vegas.Transport.LoopRegionLength = Timecode.FromSeconds(4);
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbDelMark").Checked = true;
            form.Find<CheckBox>("chkdmSel").Checked = true;
            form.Find<CheckBox>("chkdmMrk").Checked = false;
            form.Find<CheckBox>("chkdmReg").Checked = true;
            form.Find<CheckBox>("chkdmCD").Checked = true;
            form.Find<Button>("btnDelMark").PerformClick();
            // The 3 and 5 regions lie inside the selection and go; the 1 to 2 region starts before
            // it and stays.
            Assert.Equal(new[] { "1-2" }, p.Regions.Select(Span));
            Assert.Equal(new[] { "1-2" }, p.CDTracks.Select(Span));
            // The marker at 3 is inside the selection but survives, because chkdmMrk is off.
            Assert.Single(p.Markers);
            host.Close();
        }

        /// <summary>
        /// TestHost.Start deleted the settings file, so the menu command runs with the default
        /// settings. With the cursor at 3 s, the markers at 3 and 5 go and the region stays.
        /// </summary>
        [Fact]
        public void DeleteMarkersFromTheMenuUsesTheSavedSettings()
        {
            var host = TestHost.Start();
            foreach (int s in new[] { 1, 3, 5 }) host.Vegas.Project.Markers.Add(new Marker(Timecode.FromSeconds(s)));
            host.Vegas.Project.Regions.Add(new Region(Timecode.FromSeconds(4), Timecode.FromSeconds(1)));
            host.Vegas.Transport.CursorPosition = Timecode.FromSeconds(3);
            host.Menu("Excalibur 6", "Individual Tools", "Tml-Delete Markers");
            Assert.Equal(new[] { Timecode.FromSeconds(1) }, host.Vegas.Project.Markers.Select(m => m.Position));
            Assert.Single(host.Vegas.Project.Regions);
            host.Close();
        }

        /// <summary>
        /// Markers at 1 s ("a") and 4 s ("b") become regions. A second run with the same from and
        /// to index must be refused.
        /// </summary>
        [Fact]
        public void ConvertMarkersTurnsMarkersIntoRegions()
        {
            var host = TestHost.Start();
            host.Clip("A1", false, 0, 10);
            host.Vegas.Project.Markers.Add(new Marker(Timecode.FromSeconds(1), "a"));
            host.Vegas.Project.Markers.Add(new Marker(Timecode.FromSeconds(4), "b"));
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbConvMark").Checked = true;
            form.Find<ComboBox>("cmbConvFrom").SelectedIndex = 0;
            form.Find<ComboBox>("cmbConvTo").SelectedIndex = 1;
            form.Find<CheckBox>("chkDelOldMarkers").Checked = true;
            form.Find<CheckBox>("chkCopyText").Checked = true;
            form.Find<Button>("btnConvMark").PerformClick();
            // Each region runs from its marker to the next one, and the last runs to the clip end
            // at 10 s; labels are copied.
            Assert.Equal(new[] { "1-4 a", "4-10 b" }, host.Vegas.Project.Regions.Select(r => Span(r) + " " + r.Label));
            Assert.Empty(host.Vegas.Project.Markers);
            form.Find<ComboBox>("cmbConvFrom").SelectedIndex = 1;
            Assert.Equal(new[] { "You cannot convert from and to the same type of marker." },
                TestHost.Messages(() => form.Find<Button>("btnConvMark").PerformClick()));
            // The refused run changes nothing: still two regions.
            Assert.Equal(2, host.Vegas.Project.Regions.Count);
            host.Close();
        }

        /// <summary>
        /// The audio runs from 0 to 10 s with a volume envelope falling to 0 at 10 s. The video
        /// runs from 1 to 9 s. Both tracks are selected and the selection spans 2 to 6 s.
        /// </summary>
        [Fact]
        public void FourPointsHoldsTheEnvelopesAroundTheSelection()
        {
            var host = TestHost.Start();
            var audio = host.Clip("A1", false, 0, 10);
            var video = host.Clip("V1", true, 1, 8);
            audio.Track.Selected = video.Track.Selected = true;
            Envelope volume = new Envelope(EnvelopeType.Volume);
            volume.Points.Add(new EnvelopePoint(Timecode.FromSeconds(10), 0.0));
            audio.Track.Envelopes.Add(volume);
            host.Vegas.Transport.LoopRegionStart = Timecode.FromSeconds(2);
            host.Vegas.Transport.LoopRegionLength = Timecode.FromSeconds(4);
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbFourPts").Checked = true;
            form.Find<TextBox>("txtFPDist").Text = "00:00:01:00";
            form.Find<Button>("btnFourPts").PerformClick();
            // d is the parsed distance in seconds, so the expected times follow whatever the text
            // yields.
            double d = new Timecode("00:00:01:00").ToMilliseconds() / 1000;
            // All four new points hold 0.8, the value of the line from 1 at 0 s to 0 at 10 s taken
            // at the selection start of 2 s.
            Assert.Equal(new[] { "0=1", "2=0.8", (2 + d).ToString("0.###") + "=0.8", (6 - d).ToString("0.###") + "=0.8", "6=0.8", "10=0" }, Points(volume));
            // The video event had no envelopes, so Single shows exactly one velocity envelope was
            // added.
            Envelope velocity = ((VideoEvent)video).Envelopes.Single();
            Assert.Equal(EnvelopeType.Velocity, velocity.Type);
            // Velocity points use event time: the selection from 2 to 6 s minus the event start of
            // 1 s gives 1 to 5 s, all at 1.
            Assert.Equal(new[] { "0=1", "1=1", (1 + d).ToString("0.###") + "=1", (5 - d).ToString("0.###") + "=1", "5=1" }, Points(velocity));
            host.Close();
        }

        /// <summary>
        /// Options are saved with btnSaveDefaults and must reappear in a newly opened dock.
        /// </summary>
        [Fact]
        public void SaveDefaultsKeepsTheTabsSettingsForANewDock()
        {
            var host = TestHost.Start();
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<RadioButton>("rbGapWiz").Checked = true;
            form.Find<TextBox>("GWDefaultDissolveBox").Text = "00:00:02:00";
            form.Find<CheckBox>("chkMO").Checked = true;
            form.Find<Button>("btnSaveDefaults").PerformClick();
            host.Close();
            // A HostForm is built directly instead of through TestHost.Start, which would delete
            // the saved settings file.
            host = new HostForm(new Vegas(), new string[0]);
            host.Show();
            form = host.Tool<TimelineForm>("Timeline");
            Assert.True(form.Find<RadioButton>("rbGapWiz").Checked);
            Assert.True(form.Find<GroupBox>("grpGapWiz").Visible);
            Assert.Equal("00:00:02:00", form.Find<TextBox>("GWDefaultDissolveBox").Text);
            Assert.True(form.Find<CheckBox>("chkMO").Checked);
            host.Close();
        }

        /// <summary>
        /// Each of V1 and V2 has an unselected clip from 0 to 2 on a selected track and selected
        /// clips at 4 and 8. With chkGapSel on, both tracks must come out the same.
        /// </summary>
        [Fact]
        public void GapOverlapOnSelectedEventsWorksAlikeOnEachTrack()
        {
            var host = TestHost.Start();
            foreach (string name in new[] { "V1", "V2" })
            {
                host.Clip(name, true, 0, 2).Track.Selected = true;
                host.Clip(name, true, 4, 2).Selected = true;
                host.Clip(name, true, 8, 2).Selected = true;
            }
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<CheckBox>("chkGapSel").Checked = true;
            form.Find<TextBox>("GWDefaultDissolveBox").Text = "00:00:01:00";
            form.Find<Button>("btnGapWiz").PerformClick();
            foreach (Track track in host.Vegas.Project.Tracks)
                Assert.Equal(new[] { "0-2 False", "2.999-4.999 True", "3.998-5.998 True" }, Spans(track));
            host.Close();
        }

        static string Sec(Timecode t)
        {
            // Whole milliseconds divided by 1000 with trailing zeros dropped: 2500 ms gives "2.5"
            // and 4000 ms gives "4".
            return (t.ToMilliseconds() / 1000).ToString("0.###");
        }

        static string Span(TrackEvent e)
        {
            // For example, an event from 2 s to 5 s gives "2-5".
            return Sec(e.Start) + "-" + Sec(e.End);
        }

        static string Span(Region r)
        {
            // Used as a method group for both Regions and CDTracks, with Position as the start.
            return Sec(r.Position) + "-" + Sec(r.End);
        }

        static string[] Spans(Track track)
        {
            // One string per event in track order, for example "2-5 True" for a selected event.
            return track.Events.Select(e => Span(e) + " " + e.Selected).ToArray();
        }

        static string[] Points(Envelope env)
        {
            // X goes through Sec and Y keeps up to three decimals, for example "2=0.8".
            return env.Points.Select(p => Sec(p.X) + "=" + p.Y.ToString("0.###")).ToArray();
        }
    }
}
