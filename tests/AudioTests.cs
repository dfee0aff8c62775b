using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Excalibur.Audio;
using VegasHost;
using Xunit;

namespace Excalibur.Tests
{
    // Timecode text is read at 29.97 fps: "00:00:01:00" is 30 frames, 1001 ms.
    public class AudioTests
    {
        /// <summary>
        /// Voice clips run 5–8 s and 20–22 s over 40 s of music. Each dip to 0.25 starts one
        /// timecode second (1001 ms) before a clip, at 3999, and returns to 1 the same amount after
        /// it, at 9001. With opposite narration on, the voice envelope mirrors the music.
        /// </summary>
        [Fact]
        public void VoiceOverDucksTheMusicAroundTheNarrationAndRaisesTheNarration()
        {
            var host = TestHost.Start();
            host.Clip("Voice", false, 5, 3, "v1");
            host.Clip("Voice", false, 20, 2, "v2");
            host.Clip("Music", false, 0, 40, "m");
            var form = host.Tool<AudioForm>("Audio");
            Assert.Equal("Voice", form.Find<ListBox>("txtVTrack").SelectedItem);
            Assert.Equal("Music", form.Find<ListBox>("txtMTrack").SelectedItem);
            form.Find<CheckBox>("chkOppNarr").Checked = true;
            // The ruler offset must not shift the envelope times, and the run must leave the
            // offset as it was.
            host.Vegas.Project.Ruler.StartTime = Timecode.FromSeconds(3600);
            form.Find<Button>("btnVO").PerformClick();
            Assert.Equal(Timecode.FromSeconds(3600), host.Vegas.Project.Ruler.StartTime);
            Track voice = host.Vegas.Project.Tracks[0], music = host.Vegas.Project.Tracks[1];
            Assert.Equal("0=1 3999=1 5000=0.25 8000=0.25 9001=1 18999=1 20000=0.25 22000=0.25 23001=1", Points(music));
            Assert.Equal("0=0.25 3999=0.25 5000=1 8000=1 9001=0.25 18999=0.25 20000=1 22000=1 23001=0.25", Points(voice));
            // Clips on the same track name share a track, so only Voice and Music exist.
            Assert.Equal(2, host.Vegas.Project.Tracks.Count);

            // Again on the loop region only: old points there go, those outside stay.
            host.Clip("Voice", false, 30, 2, "v3");
            host.Vegas.Transport.LoopRegionStart = Timecode.FromSeconds(25);
            host.Vegas.Transport.LoopRegionLength = Timecode.FromSeconds(10);
            // This point at 26 s lies inside the 25–35 s loop, so the second run must remove it.
            music.Envelopes[0].Points.Add(new EnvelopePoint(Timecode.FromSeconds(26), 0.5));
            form.Find<CheckBox>("chkOppNarr").Checked = false;
            form.Find<CheckBox>("chkVOSelOnly").Checked = true;
            form.Find<Button>("btnVO").PerformClick();
            // Only the new 30–32 s clip adds points. Everything before 25 s is unchanged.
            Assert.Equal("0=1 3999=1 5000=0.25 8000=0.25 9001=1 18999=1 20000=0.25 22000=0.25 23001=1 28999=1 30000=0.25 32000=0.25 33001=1", Points(music));
            host.Close();
        }

        /// <summary>
        /// Voice covers 5–15 s and Voice2 lies inside it at 6–8 s, so the merged narration gives
        /// one dip.
        /// </summary>
        [Fact]
        public void VoiceOverOnBusesWithCentredFadesCoversNestedNarration()
        {
            var host = TestHost.Start();
            host.Clip("Voice", false, 5, 10, "v1");
            host.Clip("Voice2", false, 6, 2, "v2");
            host.Clip("Music", false, 0, 40, "m");
            var form = host.Tool<AudioForm>("Audio");
            var narration = form.Find<ListBox>("txtVTrack");
            // This adds Voice2 to the narration selection, which already holds Voice.
            narration.SetSelected(1, true);
            form.Find<CheckBox>("chkCenterFade").Checked = true;
            form.Find<CheckBox>("chkVOBus").Checked = true;
            form.Find<CheckBox>("chkNBus").Checked = true;
            form.Find<TextBox>("txtNBus").Text = "Voice-Bus";
            form.Find<CheckBox>("chkOppNarr").Checked = true;
            form.Find<Button>("btnVO").PerformClick();
            var buses = host.Vegas.Project.BusTracks;
            Assert.Equal(new[] { "Music-Bus", "Voice-Bus" }, buses.Select(b => b.Description));
            Assert.Same(buses[0], host.Vegas.Project.Tracks[2].BusTrack);
            Assert.Same(buses[1], host.Vegas.Project.Tracks[0].BusTrack);
            Assert.Same(buses[1], host.Vegas.Project.Tracks[1].BusTrack);
            // With buses on, the ducking goes on the music bus, and the music track gets no
            // envelope.
            Assert.Empty(host.Vegas.Project.Tracks[2].Envelopes);
            // Centred fades split the 1001 ms ramp around each edge: 5000 − 500.5 = 4499.5 and
            // 5000 + 500.5 = 5500.5, and likewise 14499.5 and 15500.5 around 15 s.
            Assert.Equal("0=1 4499.5=1 5500.5=0.25 14499.5=0.25 15500.5=1", Points(buses[0].Envelopes[0]));
            Assert.Equal("0=0.25 4499.5=0.25 5500.5=1 14499.5=1 15500.5=0.25", Points(buses[1].Envelopes[0]));
            host.Close();
        }

        /// <summary>
        /// Only the selected clips a, c and d are used. b at 12 s is not selected and is skipped.
        /// </summary>
        [Fact]
        public void MultiAudioFadeAlternatesTheSelectedEventsWithOverlappingFades()
        {
            var host = TestHost.Start();
            host.Clip("Voice", false, 0, 10, "a").Selected = true;
            host.Clip("Voice", false, 12, 10, "b");
            host.Clip("Voice", false, 30, 10, "c").Selected = true;
            host.Clip("Voice", false, 45, 10, "d").Selected = true;
            var voice = host.Vegas.Project.Tracks[0];
            voice.Solo = true;
            var form = host.Tool<AudioForm>("Audio");
            form.Find<RadioButton>("rbRadFade").Checked = true;
            // "00:00:03:00" is 90 frames, that is 3003 ms, and 50 percent of it, 1501.5 ms, is the
            // overlap.
            form.Find<TextBox>("txtRFDur").Text = "00:00:03:00";
            form.Find<NumericUpDown>("numRFPct").Value = 50;
            form.Find<Button>("btnRadFade").PerformClick();
            Track a = host.Vegas.Project.Tracks[1], b = host.Vegas.Project.Tracks[2];
            Assert.Equal("RadioFade1", a.Name);
            Assert.Equal("RadioFade2", b.Name);
            // Each copy starts half the 3003 ms fade before the previous one ends.
            Assert.Equal(new[] { 0, 16997.0 }, a.Events.Select(e => Math.Round(e.Start.ToMilliseconds(), 1)));
            // a ends at 10000, so c goes on the second track at 10000 − 1501.5 = 8498.5. c ends at
            // 18498.5, so d goes back on the first track at 16997.
            Assert.Equal(new[] { 8498.5 }, b.Events.Select(e => Math.Round(e.Start.ToMilliseconds(), 1)));
            Assert.All(a.Events.Concat(b.Events), e => Assert.Equal(3003, Math.Round(e.FadeOut.Length.ToMilliseconds())));
            Assert.All(a.Events.Concat(b.Events), e => Assert.Equal(CurveType.Linear, e.FadeOut.Curve));
            // The source track is muted and unsoloed, leaving only the copies audible.
            Assert.True(voice.Mute);
            Assert.False(voice.Solo);
            host.Close();
        }

        /// <summary>
        /// The command is reached through the Tools menu path, as a user would reach it.
        /// </summary>
        [Fact]
        public void StereoSplitMenuCommandPutsTheRightChannelOnATrackUnderTheSelectedOne()
        {
            var host = TestHost.Start();
            host.Clip("Music", false, 0, 3, "m");
            var ev1 = host.Clip("Voice", false, 1, 2, "v1");
            var ev2 = host.Clip("Voice", false, 4, 2, "v2");
            host.Clip("Other", false, 0, 2, "o");
            host.Vegas.Project.Tracks[1].Selected = true;
            host.Menu("Excalibur 6", "Individual Tools", "Aud-Stereo Split");
            // The new track is inserted directly under the selected Voice track, ahead of Other,
            // which moves to index 3.
            var right = host.Vegas.Project.Tracks[2];
            Assert.Equal("Audio-Right", right.Name);
            Assert.Equal(new[] { ev1.Start, ev2.Start }, right.Events.Select(e => e.Start));
            Assert.All(right.Events, e => Assert.Equal(ChannelRemapping.Right, ((AudioEvent)e).Channels));
            Assert.Equal(ChannelRemapping.Left, ((AudioEvent)ev1).Channels);
            Assert.Equal(ChannelRemapping.Left, ((AudioEvent)ev2).Channels);
            Assert.Equal("Other", host.Vegas.Project.Tracks[3].Name);
            // Only the selected track is split, so exactly one track is added.
            Assert.Equal(4, host.Vegas.Project.Tracks.Count);
            host.Close();
        }

        /// <summary>
        /// Preset list entries have the form "plug-in|preset". Voice Chain and Blur entries are
        /// expected to be absent.
        /// </summary>
        [Fact]
        public void AudioTrackEffectsAddsAndRemovesTheListedEffectsOnSelectedTracks()
        {
            var host = TestHost.Start();
            host.Clip("Voice", false, 0, 3, "v").Track.Selected = true;
            var music = host.Clip("Music", false, 0, 3, "m").Track;
            var form = host.Tool<AudioForm>("Audio");
            form.Find<RadioButton>("rbApplyEffects").Checked = true;
            var presets = form.Find<ListBox>("cmbAEEffect");
            Assert.Contains("Track EQ|Bass Boost", presets.Items.Cast<string>());
            Assert.DoesNotContain(presets.Items.Cast<string>(), s => s.StartsWith("Voice Chain") || s.StartsWith("Blur"));
            presets.SetSelected(presets.Items.IndexOf("Track EQ|Bass Boost"), true);
            presets.SetSelected(presets.Items.IndexOf("Reverb|Small Room"), true);
            // Add copies the highlighted presets into the chosen list, which is then applied to
            // the selected tracks.
            form.Find<Button>("btnAdd").PerformClick();
            form.Find<RadioButton>("radAdd").Checked = true;
            form.Find<Button>("btnApplyEffects").PerformClick();
            var voice = host.Vegas.Project.Tracks[0];
            Assert.Equal(new[] { "Reverb:Small Room", "Track EQ:Bass Boost" }, voice.Effects.Select(e => e.PlugIn.Name + ":" + e.Preset));
            // Music was not selected, so it gets no effects.
            Assert.Empty(music.Effects);

            var chosen = form.Find<ListBox>("cmbAudEff");
            chosen.SetSelected(0, true);
            // The chosen list's first entry is the Track EQ preset, so removing it leaves only
            // Reverb on the track.
            form.Find<Button>("btnRemove").PerformClick();
            form.Find<RadioButton>("radRemove").Checked = true;
            form.Find<Button>("btnApplyEffects").PerformClick();
            Assert.Equal(new[] { "Reverb" }, voice.Effects.Select(e => e.PlugIn.Name));
            host.Close();
        }

        [Fact]
        public void AudioTrackEffectsWithAnEmptyListSaysSo()
        {
            var host = TestHost.Start();
            host.Clip("Voice", false, 0, 3, "v").Track.Selected = true;
            var form = host.Tool<AudioForm>("Audio");
            form.Find<RadioButton>("rbApplyEffects").Checked = true;
            var shown = TestHost.Messages(() => form.Find<Button>("btnApplyEffects").PerformClick());
            Assert.Equal(new[] { "No audio effects have been selected" }, shown);
            Assert.Empty(host.Vegas.Project.Tracks[0].Effects);
            host.Close();
        }

        /// <summary>
        /// The second save keeps the track choice and slider value from the first and adds the
        /// radio-fade settings and the shown group.
        /// </summary>
        [Fact]
        public void SavedDefaultsAndTheShownGroupComeBackInANewSession()
        {
            var host = TestHost.Start();
            host.Clip("Narr", false, 0, 3, "v");
            host.Clip("Bed", false, 0, 3, "m");
            var form = host.Tool<AudioForm>("Audio");
            form.Find<ListBox>("txtVTrack").ClearSelected();
            form.Find<ListBox>("txtVTrack").SelectedItem = "Bed";
            form.Find<TrackBar>("tbSoft").Value = 40;
            form.Find<Button>("btnSaveDefaults").PerformClick();
            form.Find<RadioButton>("rbRadFade").Checked = true;
            form.Find<TextBox>("txtRFDur").Text = "00:00:02:00";
            form.Find<Button>("btnSaveDefaults").PerformClick();
            host.Close();

            // A new host reinitializes the extension, so these values can only come from the saved
            // defaults. The same tracks are rebuilt so that "Bed" exists to be selected.
            var again = new HostForm(new Vegas(), new string[0]);
            again.Show();
            again.Clip("Narr", false, 0, 3, "v");
            again.Clip("Bed", false, 0, 3, "m");
            form = again.Tool<AudioForm>("Audio");
            Assert.True(form.Find<RadioButton>("rbRadFade").Checked);
            Assert.True(form.Find<GroupBox>("grpRadFade").Visible);
            Assert.Equal("00:00:02:00", form.Find<TextBox>("txtRFDur").Text);
            Assert.Equal("Bed", form.Find<ListBox>("txtVTrack").SelectedItem);
            Assert.Equal(40, form.Find<TrackBar>("tbSoft").Value);
            // The label shows the slider value of 40 converted to "-7.96".
            Assert.Equal("-7.96", form.Find<Label>("txtSoft").Text);
            // The log file sits beside the script file with a .log extension.
            Assert.Contains("Effect presets loaded", File.ReadAllText(Path.ChangeExtension(SharedVars.ScriptFile, ".log")));
            again.Close();
        }

        /// <summary>
        /// These are the Common helpers used by the Audio tools, tested directly.
        /// </summary>
        [Fact]
        public void CommonFindsBusesAndEnvelopesAndMergesTracksInStartOrder()
        {
            var host = TestHost.Start();
            var common = new Common(host.Vegas);
            host.Clip("A", false, 5, 1, "a");
            host.Clip("B", false, 2, 1, "b");
            var merged = new AudioTrack();
            host.Vegas.Project.Tracks.Add(merged);
            common.CopyTrack(common.FindTrack("A"), merged, false, -26m);
            common.CopyTrack(common.FindTrack("B"), merged, true, -26m);
            // The second copy merges into the track, and events end up ordered by start: B at 2 s
            // before A at 5 s.
            Assert.Equal(new[] { 2000.0, 5000.0 }, merged.Events.Select(e => e.Start.ToMilliseconds()));
            Assert.Null(common.FindBusTrack("Music-Bus"));
            var bus = new AudioBusTrack();
            host.Vegas.Project.BusTracks.Add(bus);
            // The description is set after the bus is added, so the lookup by description happens
            // at call time, not when the bus is added.
            bus.Description = "Music-Bus";
            Assert.Same(bus, common.FindBusTrack("Music-Bus"));
            Assert.Null(common.FindBusEnvelope(bus, EnvelopeType.Volume));
            var env = new Envelope(EnvelopeType.Volume);
            bus.Envelopes.Add(env);
            Assert.Same(env, common.FindBusEnvelope(bus, EnvelopeType.Volume));
            // The merged track has no volume envelope, so FindEnvelope gives null.
            Assert.Null(common.FindEnvelope(merged, EnvelopeType.Volume));
            host.Close();
        }

        static string Points(Track t) { return Points(t.Envelopes.FindByType(EnvelopeType.Volume)); }

        /// <summary>
        /// The invariant culture keeps "." as the decimal mark, so expected strings such as 4499.5
        /// match on any locale.
        /// </summary>
        static string Points(Envelope e)
        {
            return string.Join(" ", e.Points.Select(p => Math.Round(p.X.ToMilliseconds(), 1).ToString(System.Globalization.CultureInfo.InvariantCulture) + "=" + p.Y.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
