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
        public void QckL(float xPos, float yPos, bool DoRegions, string QLDir, Font QLFont, Color QLFontColor, Color QLBGColor, bool CKBG, bool doCount, string CStart, string CEnd, string CInc, bool doRegion, bool doRegDown, string mysepchar)
        {
            Common CC = new Common(Vegas);
            string QLPrefix = "QL";
            DateTime d = System.DateTime.Now;
            sepchar = mysepchar;
            QLPrefix = QLPrefix + d.Year;
            QLPrefix = QLPrefix + d.Month;
            QLPrefix = QLPrefix + d.Day;
            QLPrefix = QLPrefix + d.Hour;
            QLPrefix = QLPrefix + d.Minute;
            QLPrefix = QLPrefix + d.Second;
            int FObjectCount = 0;
            VideoTrack vtPhotos = new VideoTrack(0, "Quick Labels");
            Vegas.Project.Tracks.Add(vtPhotos);
            CC.DeselectAllEvents();
            if (DoRegions)
            {
                if (Vegas.Project.Regions.Count < 1)
                {
                    MessageBox.Show("There are no regions on the timeline.");
                    Vegas.Project.Tracks.Remove(vtPhotos);
                    return;
                }
                foreach (ScriptPortal.Vegas.Region vr in Vegas.Project.Regions)
                {
                    SetImage(xPos, yPos, vtPhotos, vr.Label, vr.Position, vr.Length, QLDir, QLPrefix, FObjectCount, QLFont, QLFontColor, QLBGColor, CKBG);
                    FObjectCount++;
                }
            }
            if (doCount)
            {
                Timecode myTime = Vegas.Transport.CursorPosition;
                Timecode mylen = new Timecode(CInc);
                Timecode myvar = new Timecode(CStart);
                Timecode mybreak = new Timecode(CEnd);
                Timecode myincrement = new Timecode(CInc);
                if (doRegion)
                {
                    myTime = Vegas.Transport.LoopRegionStart;
                    mybreak = myvar + Vegas.Transport.LoopRegionLength;
                    if (doRegDown)
                    {
                        mybreak = myvar - Vegas.Transport.LoopRegionLength;
                    }
                }
                if(myincrement == new Timecode(0)){
                    MessageBox.Show("The change value cannot be zero");
                    Vegas.Project.Tracks.Remove(vtPhotos);
                    return;
                }
                if (mylen < new Timecode(0))
                {
                    mylen = new Timecode(0) - mylen;
                }
                if (mybreak <= myvar && myincrement > new Timecode(0))
                {
                    myincrement = new Timecode(0) - myincrement;
                }
                if (doRegDown && myincrement > new Timecode(0))
                {
                    myincrement = new Timecode(0) - myincrement;
                }
                if (mybreak > myvar && myincrement < new Timecode(0))
                {
                    myincrement = new Timecode(0) - myincrement;
                }
                if (myvar < mybreak)
                {
                    do
                    {
                        SetImage(xPos, yPos, vtPhotos, myvar.ToString(), myTime, mylen, QLDir, QLPrefix, FObjectCount, QLFont, QLFontColor, QLBGColor, CKBG);
                        myTime = myTime + mylen;
                        myvar = myvar + myincrement;
                        FObjectCount++;
                    } while (myvar <= mybreak);
                }
                else
                {
                    do
                    {
                        SetImage(xPos, yPos, vtPhotos, myvar.ToString(), myTime, mylen, QLDir, QLPrefix, FObjectCount, QLFont, QLFontColor, QLBGColor, CKBG);
                        myTime = myTime + mylen;
                        myvar = myvar + myincrement;
                        FObjectCount++;
                    } while (myvar >= mybreak);
                }
            }
            return;
        }

        private void SetFontColor(OFXRGBAParameter oc, Color fcolor)
        {
                OFXColor ocol = new OFXColor();
                ocol.R = (double)fcolor.R / 255;
                ocol.G = (double)fcolor.G / 255;
                ocol.B = (double)fcolor.B / 255;
                ocol.A = (double)fcolor.A / 255;
                oc.Value = ocol;
        }
    }
}
