/*
 * Creates a "Quick Labels" video track at index 0 and fills it through AddLabel, either with one
 * label per project region or with a counted sequence running from a start timecode to an end
 * timecode. Every label in one run shares the same time-stamped prefix and gets a running index.
 * If either input check fails, the new track is removed again before returning. SetColor converts
 * a System.Drawing color into an OFX RGBA parameter value.
 */
using System;
using ScriptPortal.Vegas;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


namespace Excalibur.QL
{
    public partial class QL
    {
        Vegas Vegas;
        string sepchar;
        public QL(Vegas vegas)
        {
            Vegas = vegas;
        }
        /// <summary>
        /// CStart, CEnd and CInc are timecode strings. CInc sets both the step between counted
        /// values and each label's length. fillSelection starts at the loop region instead of the
        /// cursor, and doRegDown makes the count run downward.
        /// </summary>
        public void QckL(float xPos, float yPos, bool DoRegions, string QLDir, Font QLFont, Color QLFontColor, Color QLBGColor, bool CKBG, bool doCount, string CStart, string CEnd, string CInc, bool fillSelection, bool doRegDown, string mysepchar)
        {
            Common CC = new Common(Vegas);
            string QLPrefix = "QL";
            DateTime d = System.DateTime.Now;
            sepchar = mysepchar;
            // The date and time parts are appended as plain numbers, with no padding or
            // separators.
            QLPrefix = QLPrefix + d.Year;
            QLPrefix = QLPrefix + d.Month;
            QLPrefix = QLPrefix + d.Day;
            QLPrefix = QLPrefix + d.Hour;
            QLPrefix = QLPrefix + d.Minute;
            QLPrefix = QLPrefix + d.Second;
            // Running label index for AddLabel. When both modes are on, it carries on from the
            // region labels into the counted labels.
            int FObjectCount = 0;
            // The track is added before any check, so each early return below has to remove it.
            VideoTrack vtLabels = new VideoTrack(0, "Quick Labels");
            Vegas.Project.Tracks.Add(vtLabels);
            CC.DeselectAllEvents();
            if (DoRegions)
            {
                if (Vegas.Project.Regions.Count < 1)
                {
                    MessageBox.Show("There are no regions on the timeline.");
                    Vegas.Project.Tracks.Remove(vtLabels);
                    return;
                }
                foreach (ScriptPortal.Vegas.Region vr in Vegas.Project.Regions)
                {
                    AddLabel(xPos, yPos, vtLabels, vr.Label, vr.Position, vr.Length, QLDir, QLPrefix, FObjectCount, QLFont, QLFontColor, QLBGColor, CKBG);
                    FObjectCount++;
                }
            }
            if (doCount)
            {
                Timecode myTime = Vegas.Transport.CursorPosition;
                Timecode mylen = new Timecode(CInc);
                Timecode myCount = new Timecode(CStart);
                Timecode mybreak = new Timecode(CEnd);
                Timecode myincrement = new Timecode(CInc);
                if (fillSelection)
                {
                    myTime = Vegas.Transport.LoopRegionStart;
                    // With fillSelection, the end value becomes the start count plus the loop
                    // length, or minus it with doRegDown. For example, start 0 with a 10-second
                    // loop counts up to 10 seconds.
                    mybreak = myCount + Vegas.Transport.LoopRegionLength;
                    if (doRegDown)
                    {
                        mybreak = myCount - Vegas.Transport.LoopRegionLength;
                    }
                }
                if(myincrement == new Timecode(0)){
                    MessageBox.Show("The change value cannot be zero");
                    Vegas.Project.Tracks.Remove(vtLabels);
                    return;
                }
                if (mylen < new Timecode(0))
                {
                    mylen = new Timecode(0) - mylen;
                }
                // The step sign is settled in order: negated when the end is not above the start,
                // negated for doRegDown, then forced positive whenever the end is above the start.
                // The last rule overrides doRegDown. For example, start 10, end 0 and step 2 gives
                // -2.
                if (mybreak <= myCount && myincrement > new Timecode(0))
                {
                    myincrement = new Timecode(0) - myincrement;
                }
                if (doRegDown && myincrement > new Timecode(0))
                {
                    myincrement = new Timecode(0) - myincrement;
                }
                if (mybreak > myCount && myincrement < new Timecode(0))
                {
                    myincrement = new Timecode(0) - myincrement;
                }
                // Both loops are do-while, so at least one label is made even when start equals
                // end. Labels sit back to back, each one step long. For example, start 0, end 2
                // and step 1 gives labels 0, 1 and 2 at t, t+1 and t+2.
                if (myCount < mybreak)
                {
                    do
                    {
                        AddLabel(xPos, yPos, vtLabels, myCount.ToString(), myTime, mylen, QLDir, QLPrefix, FObjectCount, QLFont, QLFontColor, QLBGColor, CKBG);
                        myTime = myTime + mylen;
                        myCount = myCount + myincrement;
                        FObjectCount++;
                    } while (myCount <= mybreak);
                }
                else
                {
                    do
                    {
                        AddLabel(xPos, yPos, vtLabels, myCount.ToString(), myTime, mylen, QLDir, QLPrefix, FObjectCount, QLFont, QLFontColor, QLBGColor, CKBG);
                        myTime = myTime + mylen;
                        myCount = myCount + myincrement;
                        FObjectCount++;
                    } while (myCount >= mybreak);
                }
            }
            return;
        }

        /// <summary>
        /// Scales each 0-255 channel, alpha included, to the 0-1 range; for example, 255 becomes
        /// 1.0 and 128 about 0.502.
        /// </summary>
        private void SetColor(OFXRGBAParameter oc, Color color)
        {
                OFXColor ocol = new OFXColor();
                ocol.R = (double)color.R / 255;
                ocol.G = (double)color.G / 255;
                ocol.B = (double)color.B / 255;
                ocol.A = (double)color.A / 255;
                oc.Value = ocol;
        }
    }
}
