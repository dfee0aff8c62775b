using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.PipTwirl {
    public class PipTwirl {
        ScriptPortal.Vegas.Vegas Vegas;

        public PipTwirl(ScriptPortal.Vegas.Vegas vegas) {
            this.Vegas = vegas;
        }


        public void MakeWall(string svwWidth, string svwHeight, bool vwGoDown, int vwborder, bool ISA, bool KeepTrackSame, bool DoTally, string ScriptFile, string TColor, bool MM, bool dotrackmotion) {
            Common Common = new Common(Vegas);

            bool bMaxed = false;
            int CWidth = 0;
            int CHeight = 0;
            Track MasterTally = null;

            bool isBorder = (vwborder != 0);
            string BorderName = "VEGAS Border";
            string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
            string theBorderPreset = "Soft Edge";


            int thePreset = 2;
            if (vwborder == 2) {
                theBorderPreset = "Bevel";
                thePreset = 3;
            }
            if (vwborder == 3) {
                theBorderPreset = "Solid White Border";
                thePreset = 4;
            }

            //Never non from menu - used for other tools
            if (vwborder == 4) {
                theBorderPreset = "Reset to None";
                thePreset = 1;
            }


            Boolean err = true;

            int Wide = Convert.ToInt32(svwWidth);
            int Tall = Convert.ToInt32(svwHeight);

            if (Tall < 1) {
                MessageBox.Show("The height cannot be less than 1");
                err = false;
            }

            if (Wide < 1) {
                MessageBox.Show("The width cannot be less than 1");
                err = false;
            }


            if (Tall > 20) {
                MessageBox.Show("The height cannot be more than 20");
                err = false;
            }

            if (Wide > 20) {
                MessageBox.Show("The width cannot be more than 20");
                err = false;
            }


            try {
                if (err == true) {
                    PlugInNode borderPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
                    if (null == borderPlugIn) {
                        throw new ArgumentException("could not find a plug-in", BorderName);
                    }





                    //Find tally track
                    foreach (Track track in Vegas.Project.Tracks) {
                        if (track.Name == "MasterTally2") {
                            MasterTally = track;
                        }

                    }


                    //we need to loop thru the tracks first
                    foreach (Track track in Vegas.Project.Tracks) {
                        if (track.IsVideo()) {



                            // we need to find the tally track so we can add the extra clip then we need to move everything


                            if (DoTally && track.Selected) {
                                Timecode NTCount = new Timecode((Vegas.Project.Length.ToMilliseconds() / 2));
                                string AdminFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ScriptFile), "Excalibur");
                                string pp = System.IO.Path.Combine(AdminFolder, "Tally");
                                string TallyFile = System.IO.Path.Combine(pp, TColor);
                                if (!System.IO.File.Exists(TallyFile)) {
                                    AdminFolder = System.IO.Path.GetDirectoryName(ScriptFile);
                                    AdminFolder = System.IO.Path.GetDirectoryName(AdminFolder);
                                    AdminFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(AdminFolder), "Tally");
                                    TallyFile = System.IO.Path.Combine(AdminFolder, TColor);
                                }

                                Media myMediaX = new Media(TallyFile);
                                MediaStream myMediaStreamX = myMediaX.Streams[0];






                                if (MasterTally.Length > NTCount) {
                                    NTCount = MasterTally.Length;
                                }

                                VideoEvent newEvent = new VideoEvent(NTCount, Timecode.FromSeconds(1));
                                MasterTally.Events.Add(newEvent);
                                newEvent.MaintainAspectRatio = false;
                                Take take = new Take(myMediaStreamX);
                                newEvent.Takes.Add(take);
                                newEvent.Name = track.Name;


                                VideoStream videoStream = Common.GetActiveMediaStream(newEvent) as VideoStream;
                                int CWidthNC = videoStream.Width;
                                int CHeightNC = videoStream.Height;
                                double clippixelratioNC = videoStream.PixelAspectRatio;

                                float outputWidthNC = Vegas.Project.Video.Width;
                                float outputHeightNC = Vegas.Project.Video.Height;
                                double outputpixelRatioNC = (Vegas.Project.Video.PixelAspectRatio * outputWidthNC) / outputHeightNC;







                                VideoMotionKeyframe keyframe3 = newEvent.VideoMotion.Keyframes[0];
                                Common.MatchOutputAspect(keyframe3, clippixelratioNC, outputpixelRatioNC);



                                if (MM) {
                                    Common.PositionKeyframe2(keyframe3, CHeight, CWidth, Wide, Tall, ISA, CWidthNC, CHeightNC);
                                } else {



                                    Common.PositionKeyframe(keyframe3, CHeight, CWidth, Wide, Tall, ISA);
                                }


                            }




                            if (dotrackmotion) {
                                // Do the track motion thing


                                if (track.Name != "MasterTally2") {


                                    VideoTrack vidTrack = track as VideoTrack;
                                    TrackMotionKeyframe keyframe = vidTrack.TrackMotion.MotionKeyframes[0];
                                    Common.PositionKeyframeTM(keyframe, CHeight, CWidth, Wide, Tall, ISA);


                                    if (vwGoDown) {
                                        CWidth = CWidth + 1;
                                        if (CWidth == Tall) {
                                            CWidth = 0;
                                            CHeight = CHeight + 1;
                                            if (CHeight == Wide) {
                                                bMaxed = true;
                                            }
                                        }
                                    } else {
                                        CHeight = CHeight + 1;
                                        if (CHeight == Wide) {
                                            CHeight = 0;
                                            CWidth = CWidth + 1;
                                            if (CWidth == Tall) {
                                                bMaxed = true;
                                            }
                                        }
                                    }
                                }
                            } else {

                                // normal motionkeyframe stuff

                                foreach (TrackEvent videoEvent in track.Events) {
                                    if (videoEvent.Selected && bMaxed == false) {
                                        VideoEvent VEvent = (VideoEvent)videoEvent;



                                        VideoMotionKeyframes KeyList = VEvent.VideoMotion.Keyframes;
                                        VideoStream videoStream = Common.GetActiveMediaStream(videoEvent) as VideoStream;
                                        int CWidth2 = videoStream.Width;
                                        int CHeight2 = videoStream.Height;


                                        if (isBorder) {
                                            Effect borderEffect = new Effect(borderPlugIn);
                                            VEvent.Effects.Add(borderEffect);


                                            if (theBorderPreset != null) {
                                                int Count = 0;
                                                foreach (EffectPreset Select in borderEffect.Presets) {
                                                    Count++;
                                                    if (Count == thePreset) {
                                                        borderEffect.Preset = Select.Name;
                                                        break;
                                                    }
                                                }
                                                borderEffect.ApplyBeforePanCrop = true;
                                            }
                                        }



                                        for (int i = 0; i < KeyList.Count; i++) {
                                            VideoMotionKeyframe keyframe = KeyList[i];

                                            if (MM) {
                                                Common.PositionKeyframe2(keyframe, CHeight, CWidth, Wide, Tall, ISA, CWidth2, CHeight2);
                                            } else {
                                                Common.PositionKeyframe(keyframe, CHeight, CWidth, Wide, Tall, ISA);
                                            }

                                            if (KeepTrackSame != true) {
                                                if (vwGoDown) {
                                                    CWidth = CWidth + 1;
                                                    if (CWidth == Tall) {
                                                        CWidth = 0;
                                                        CHeight = CHeight + 1;
                                                        if (CHeight == Wide) {
                                                            bMaxed = true;
                                                        }
                                                    }
                                                } else {
                                                    CHeight = CHeight + 1;
                                                    if (CHeight == Wide) {
                                                        CHeight = 0;
                                                        CWidth = CWidth + 1;
                                                        if (CWidth == Tall) {
                                                            bMaxed = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (KeepTrackSame == true) {
                                    if (vwGoDown) {
                                        CWidth = CWidth + 1;
                                        if (CWidth == Tall) {
                                            CWidth = 0;
                                            CHeight = CHeight + 1;
                                            if (CHeight == Wide) {
                                                bMaxed = true;
                                            }
                                        }
                                    } else {
                                        CHeight = CHeight + 1;
                                        if (CHeight == Wide) {
                                            CHeight = 0;
                                            CWidth = CWidth + 1;
                                            if (CWidth == Tall) {
                                                bMaxed = true;
                                            }
                                        }
                                    }
                                }
                            }


                        }
                    }
                    Vegas.UpdateUI();
                }
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
        }



        public void RP(string trpSize, string trpESize, string trpBorder, string trpBAngle, string trpEAngle, bool rpBW, bool rpBlur) {
            Common Common = new Common(Vegas);

            float trpSSize = Convert.ToSingle(trpSize);
            float trpESize2 = Convert.ToSingle(trpESize);
            float trpBorder2 = Convert.ToSingle(trpBorder);
            float trpBAngle2 = Convert.ToSingle(trpBAngle);
            float trpEAngle2 = Convert.ToSingle(trpEAngle);
            Track rpBorder = null;
            Track rpBG = null;


            //we need to loop thru the tracks first
            foreach (Track track in Vegas.Project.Tracks) {
                if (track.IsVideo()) {
                    foreach (TrackEvent videoEvent in track.Events) {
                        if (videoEvent.Selected) {
                            rpBorder = Common.FindTrack("Border");
                            if (null == rpBorder) {
                                rpBorder = new VideoTrack(99, "Border");
                                Vegas.Project.Tracks.Add(rpBorder);
                                rpBorder = Common.FindTrack("Border");
                            }

                            rpBG = Common.FindTrack("BG");
                            if (null == rpBG) {
                                rpBG = new VideoTrack(99, "BG");
                                Vegas.Project.Tracks.Add(rpBG);
                                rpBG = Common.FindTrack("BG");
                            }

                            if (videoEvent.Track.Name == rpBorder.Name || videoEvent.Track.Name == rpBG.Name) {
                                MessageBox.Show("You cannot apply this effect to a clip on the 'Background' or 'Border' track. Please move this clip to a higher track.");

                            } else {


                                // Copy clip to BG and un-select it 
                                TrackEvent BG = Common.CopyEvent(videoEvent, rpBG);
                                BG.Selected = false;
                                VideoEvent VEvent = (VideoEvent)BG;



                                // Add Blank Black and White effects
                                string BWeffectClassID = "e87674d5-e8f2-11d1-9aa9-00a0c99b12c5";
                                string BWPreset = "100% Black and White";
                                int thePreset = 5;
                                int Count = 0;
                                PlugInNode BWborderPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(BWeffectClassID));


                                if (rpBW) {
                                    Effect BWborderEffect = new Effect(BWborderPlugIn);
                                    VEvent.Effects.Add(BWborderEffect);

                                    if (BWPreset != null) {
                                        Count = 0;
                                        foreach (EffectPreset Select in BWborderEffect.Presets) {
                                            Count++;
                                            if (Count == thePreset) {
                                                BWborderEffect.Preset = Select.Name;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // End of Black and White stuff


                                // Add Blank Blur stuff
                                if (rpBlur) {
                                    BWeffectClassID = "1485b954-eb62-11d1-9aa9-00a0c99b12c5";
                                    BWPreset = "Meduim Blur";
                                    thePreset = 1;
                                    BWborderPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(BWeffectClassID));
                                    Effect BWborderEffect2 = new Effect(BWborderPlugIn);
                                    VEvent.Effects.Add(BWborderEffect2);

                                    if (BWPreset != null) {
                                        Count = 0;
                                        foreach (EffectPreset Select in BWborderEffect2.Presets) {
                                            Count++;
                                            if (Count == thePreset) {
                                                BWborderEffect2.Preset = Select.Name;
                                                break;
                                            }
                                        }
                                    }
                                }



                                VEvent = (VideoEvent)videoEvent;
                                VideoMotionKeyframes KeyList = VEvent.VideoMotion.Keyframes;

                                KeyList.Add(new VideoMotionKeyframe(videoEvent.Length));
                                VideoMotionKeyframe keyframe = KeyList[0];
                                Common.ScaleKeyframe(keyframe, trpSSize, trpBAngle2);
                                keyframe = KeyList[1];
                                Common.ScaleKeyframe(keyframe, trpESize2, trpEAngle2);



                                //Add Border.
                                if (trpBorder2 >= 0) {
                                    string whiteTrackClassID = "{Svfx:com.sonycreativesoftware:solidcolor}";
                                    MediaStream myMediaStream = Common.CreateGeneratedMedia(whiteTrackClassID, "White").Streams[0];
                                    VideoEvent newEvent = new VideoEvent(videoEvent.Start, videoEvent.Length);
                                    rpBorder.Events.Add(newEvent);
                                    Take take = new Take(myMediaStream);
                                    newEvent.Takes.Add(take);
                                    newEvent.VideoMotion.Keyframes.Add(new VideoMotionKeyframe(videoEvent.Length));
                                    VideoMotionKeyframes KeyListBorder = newEvent.VideoMotion.Keyframes;
                                    float trpSSize2 = trpSSize + trpBorder2;
                                    keyframe = KeyListBorder[0];
                                    Common.ScaleKeyframe(keyframe, trpSSize2, trpBAngle2);
                                    trpSSize2 = trpESize2 + trpBorder2;
                                    keyframe = KeyListBorder[1];
                                    Common.ScaleKeyframe(keyframe, trpSSize2, trpEAngle2);



                                }
                            }
                        }
                    }
                }
            }
            Vegas.UpdateUI();
        }

        public void DoPIP(string pipSize, int pipLoc, int pipborder, bool SelArea, string SelTime) {
            Common Common = new Common(Vegas);
            float pSize = Convert.ToSingle(pipSize);

            Timecode SelTime2 = new Timecode(SelTime);



            string BorderName = "VEGAS Border";
            string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
            string theBorderPreset = "Soft Edge";


            int thePreset = 2;
            if (pipborder == 2) {
                theBorderPreset = "Bevel";
                thePreset = 3;
            }
            if (pipborder == 3) {
                theBorderPreset = "Solid White Border";
                thePreset = 4;
            }

            PlugInNode borderPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
            if (null == borderPlugIn) {
                MessageBox.Show("could not find a plug-in named: '" + BorderName + "'");
                if (pipborder > 0) return;
            }

            //we need to loop thru the tracks first
            foreach (Track track in Vegas.Project.Tracks) {
                if (track.IsVideo()) {
                    foreach (TrackEvent videoEvent in track.Events) {
                        if (videoEvent.Selected) {
                            VideoEvent VEvent = (VideoEvent)videoEvent;
                            VideoMotionKeyframes KeyList = VEvent.VideoMotion.Keyframes;





                            if (SelArea) {
                                if (Vegas.Transport.LoopRegionLength < SelTime2 + SelTime2) {
                                    MessageBox.Show("The current selection area is too small");
                                    return;
                                }



                                for (int ii = KeyList.Count - 1; ii >= 0; ii--) {
                                    VideoMotionKeyframe keyframe2 = KeyList[ii];
                                    if (keyframe2.Position == Vegas.Transport.LoopRegionStart - videoEvent.Start) {
                                        KeyList.Remove(keyframe2);
                                    }
                                    if (keyframe2.Position == Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - videoEvent.Start) {
                                        KeyList.Remove(keyframe2);
                                    }


                                    if (keyframe2.Position == Vegas.Transport.LoopRegionStart - videoEvent.Start + SelTime2) {
                                        KeyList.Remove(keyframe2);
                                    }
                                    if (keyframe2.Position == Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - videoEvent.Start - SelTime2) {
                                        KeyList.Remove(keyframe2);
                                    }
                                }

                                VideoMotionKeyframe keyframe = new VideoMotionKeyframe(Vegas.Transport.LoopRegionStart - videoEvent.Start);
                                KeyList.Add(keyframe);
                                keyframe = new VideoMotionKeyframe(Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - videoEvent.Start);
                                KeyList.Add(keyframe);
                                keyframe = new VideoMotionKeyframe(Vegas.Transport.LoopRegionStart - videoEvent.Start + SelTime2);
                                KeyList.Add(keyframe);
                                VideoMotionKeyframe keyframeIn = keyframe;
                                keyframe = new VideoMotionKeyframe(Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - videoEvent.Start - SelTime2);
                                KeyList.Add(keyframe);
                                Common.ScaleKeyframe(keyframeIn, pSize, 0);
                                Common.MoveKeyframe(keyframeIn, pipLoc, pSize);
                                Common.ScaleKeyframe(keyframe, pSize, 0);
                                Common.MoveKeyframe(keyframe, pipLoc, pSize);




                            } else {
                                if (pipborder > 0) {
                                    Effect borderEffect = new Effect(borderPlugIn);
                                    VEvent.Effects.Add(borderEffect);

                                    if (theBorderPreset != null) {
                                        int Count = 0;
                                        foreach (EffectPreset Select in borderEffect.Presets) {
                                            Count++;
                                            if (Count == thePreset) {
                                                borderEffect.Preset = Select.Name;
                                                break;
                                            }
                                        }
                                        borderEffect.ApplyBeforePanCrop = true;
                                    }
                                }




                                for (int i = 0; i < KeyList.Count; i++) {
                                    VideoMotionKeyframe keyframe = KeyList[i];
                                    Common.ScaleKeyframe(keyframe, pSize, 0);
                                    Common.MoveKeyframe(keyframe, pipLoc, pSize);
                                }
                            }
                        }
                    }
                }
            }
            Vegas.UpdateUI();
        }





        public void MultiPIP(int WS) {
            Common Common = new Common(Vegas);

            float outputWidth = Vegas.Project.Video.Width;
            float outputHeight = Vegas.Project.Video.Height;

            VideoMotionKeyframes KeyList = null;
            VideoMotionKeyframe keyframe = null;
            TrackEvent WEvent = null;
            TrackEvent NEVent = null;


            //we need to loop thru the tracks first
            foreach (Track track in Vegas.Project.Tracks) {
                if (track.IsVideo()) {
                    foreach (TrackEvent videoEvent in track.Events) {
                        if (videoEvent.Selected) {
                            Track WLeft = Common.FindTrack("wLeft");
                            if (null == WLeft) {
                                WLeft = new VideoTrack(99, "wLeft");
                                Vegas.Project.Tracks.Add(WLeft);
                                WLeft = Common.FindTrack("wLeft");
                            }

                            Track WRight = Common.FindTrack("wRight");
                            if (null == WRight) {
                                WRight = new VideoTrack(99, "wRight");
                                Vegas.Project.Tracks.Add(WRight);
                                WRight = Common.FindTrack("wRight");
                            }


                            Track WTrack = Common.FindTrack("wBG");
                            if (null == WTrack) {
                                WTrack = new VideoTrack(99, "wBG");
                                Vegas.Project.Tracks.Add(WTrack);
                                WTrack = Common.FindTrack("wBG");
                            }





                            if (videoEvent.Track.Name == WLeft.Name || videoEvent.Track.Name == WRight.Name || videoEvent.Track.Name == WTrack.Name) {
                                MessageBox.Show("You cannot apply this effect to a clip on the 'Background', 'Left', or 'Right' tracks. Please move this clip to a higher track.");

                            } else {
                                // Copy clip to WTrack choice and un-select it
                                TrackEvent NEvent = Common.CopyEvent(videoEvent, WTrack);
                                NEvent.Selected = false;
                                VideoEvent VEvent = (VideoEvent)NEvent;


                                // Add Blank Black and White effects
                                string BWeffectClassID = "e87674d5-e8f2-11d1-9aa9-00a0c99b12c5";
                                string BWPreset = "100% Black and White";
                                int thePreset = 5;
                                int Count = 0;
                                PlugInNode BWborderPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(BWeffectClassID));
                                Effect BWborderEffect = new Effect(BWborderPlugIn);
                                VEvent.Effects.Add(BWborderEffect);




                                if (BWPreset != null) {
                                    Count = 0;
                                    foreach (EffectPreset Select in BWborderEffect.Presets) {
                                        Count++;
                                        if (Count == thePreset) {
                                            BWborderEffect.Preset = Select.Name;
                                            break;
                                        }
                                    }
                                }
                                // End of Black and White stuff
                                float midSice = outputWidth + (outputWidth / 5);


                                if (WS == 0 | WS == 1 | WS == 2) {
                                    // Copy clip to wLeft track
                                    WEvent = Common.CopyEvent(videoEvent, WLeft);
                                    WEvent.Selected = false;
                                    VEvent = (VideoEvent)WEvent;

                                    // Add border effect
                                    string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
                                    string BorderPresetName = "Solid White Border";
                                    int borderPreset = 4;

                                    PlugInNode BorderPlugin = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
                                    Effect BorderPluginEffect = new Effect(BorderPlugin);
                                    VEvent.Effects.Add(BorderPluginEffect);

                                    if (BorderPresetName != null) {
                                        Count = 0;
                                        foreach (EffectPreset Select in BorderPluginEffect.Presets) {
                                            Count++;
                                            if (Count == borderPreset) {
                                                BorderPluginEffect.Preset = Select.Name;
                                                break;
                                            }
                                        }
                                        BorderPluginEffect.ApplyBeforePanCrop = true;
                                    }




                                    //Movement stuff
                                    KeyList = VEvent.VideoMotion.Keyframes;

                                    keyframe = KeyList[0];
                                    Common.ScaleKeyframe(keyframe, 23, 0);




                                    float Xpos = midSice;
                                    float Ypos = 0;
                                    {
                                        VideoMotionVertex delta = new VideoMotionVertex(Xpos, Ypos);

                                        if (WS == 2) {
                                            VideoMotionKeyframe keyframe2 = new VideoMotionKeyframe(videoEvent.Length);
                                            KeyList.Add(keyframe2);
                                            keyframe = KeyList[1];
                                            keyframe.MoveBy(delta);
                                        } else {
                                            keyframe = KeyList[0];
                                            keyframe.MoveBy(delta);
                                        }
                                    }
                                }



                                if (WS == 0 | WS == 1 | WS == 2) {
                                    // Copy clip to wRight track
                                    NEVent = Common.CopyEvent(videoEvent, WRight);
                                    NEVent.Selected = false;
                                    VEvent = (VideoEvent)NEVent;

                                    // Add border effect
                                    string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
                                    string BorderPresetName = "Solid White Border";
                                    int borderPreset = 4;

                                    PlugInNode BorderPlugin = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
                                    Effect BorderPluginEffect = new Effect(BorderPlugin);
                                    VEvent.Effects.Add(BorderPluginEffect);

                                    if (BorderPresetName != null) {
                                        Count = 0;
                                        foreach (EffectPreset Select in BorderPluginEffect.Presets) {
                                            Count++;
                                            if (Count == borderPreset) {
                                                BorderPluginEffect.Preset = Select.Name;
                                                break;
                                            }
                                        }
                                        BorderPluginEffect.ApplyBeforePanCrop = true;
                                    }


                                    KeyList = VEvent.VideoMotion.Keyframes;

                                    if (WS == 0 || WS == 2) {
                                        keyframe = KeyList[0];
                                        Common.ScaleKeyframe(keyframe, 23, 0);
                                    } else {
                                        keyframe = KeyList[0];
                                        Common.ScaleKeyframe(keyframe, 60, 0);
                                    }

                                    {
                                        float Xpos = -midSice;
                                        if (WS == 1) {
                                            Xpos = -(midSice / 5);
                                        }


                                        float Ypos = 0;
                                        {
                                            VideoMotionVertex delta = new VideoMotionVertex(Xpos, Ypos);
                                            if (WS == 2) {
                                                VideoMotionKeyframe keyframe2 = new VideoMotionKeyframe(videoEvent.Length);
                                                KeyList.Add(keyframe2);
                                                keyframe = KeyList[1];
                                                keyframe.MoveBy(delta);
                                            } else {
                                                keyframe = KeyList[0];
                                                keyframe.MoveBy(delta);
                                            }
                                        }
                                    }

                                }


                                if (WS == 0 | WS == 1 | WS == 2) {
                                    VEvent = (VideoEvent)videoEvent;


                                    string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
                                    string BorderPresetName = "Solid White Border";
                                    int borderPreset = 4;

                                    PlugInNode BorderPlugin = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
                                    Effect BorderPluginEffect = new Effect(BorderPlugin);
                                    VEvent.Effects.Add(BorderPluginEffect);

                                    if (BorderPresetName != null) {
                                        Count = 0;
                                        foreach (EffectPreset Select in BorderPluginEffect.Presets) {
                                            Count++;
                                            if (Count == borderPreset) {
                                                BorderPluginEffect.Preset = Select.Name;
                                                break;
                                            }
                                        }
                                        BorderPluginEffect.ApplyBeforePanCrop = true;
                                    }


                                    KeyList = VEvent.VideoMotion.Keyframes;

                                    if (WS == 0 || WS == 2) {
                                        keyframe = KeyList[0];
                                        Common.ScaleKeyframe(keyframe, 23, 0);

                                    } else {
                                        keyframe = KeyList[0];
                                        Common.ScaleKeyframe(keyframe, 40, 0);
                                    }
                                }

                                //end of all the physical palcement ready to begin timing

                                if (WS == 0 | WS == 1) {
                                    Timecode clipStart = videoEvent.Start;
                                    Timecode clipLength = videoEvent.Length;
                                    double ssc = clipStart.ToMilliseconds();
                                    double ssd = clipLength.ToMilliseconds();
                                    double ps10 = new Timecode(ssd / 10).ToMilliseconds();
                                    double ssf = ssc + ps10;
                                    double ssg = ssd - ps10 - ps10 - ps10 - ps10;


                                    WEvent.AdjustStartLength(new Timecode(ssf), new Timecode(ssd), false);
                                    if (WS == 0) {
                                        WEvent.AdjustStartLength(WEvent.Start, new Timecode(ssg), true);
                                    } else {
                                        ssg = ssd - ps10;
                                        WEvent.AdjustStartLength(WEvent.Start, new Timecode(ssg), true);
                                    }

                                    ssf = ssc + ps10 + ps10;
                                    ssg = ssd - ps10 - ps10 - ps10 - ps10;


                                    videoEvent.AdjustStartLength(new Timecode(ssf), new Timecode(ssd), false);
                                    if (WS == 0) {
                                        videoEvent.AdjustStartLength(videoEvent.Start, new Timecode(ssg), true);
                                    } else {
                                        ssg = ssd - ps10 - ps10;
                                        videoEvent.AdjustStartLength(videoEvent.Start, new Timecode(ssg), true);
                                    }


                                    ssf = ssc + ps10 + ps10 + ps10;
                                    ssg = ssd - ps10 - ps10 - ps10 - ps10;


                                    NEVent.AdjustStartLength(new Timecode(ssf), new Timecode(ssd), false);
                                    if (WS == 0) {
                                        NEVent.AdjustStartLength(NEVent.Start, new Timecode(ssg), true);
                                    } else {
                                        ssg = ssd - ps10 - ps10 - ps10;
                                        NEVent.AdjustStartLength(NEVent.Start, new Timecode(ssg), true);
                                    }
                                }

                            }


                        }
                    }
                }
            }
            Vegas.UpdateUI();
        }

        public void NewsTwirl(string tntBegSize, string tntEndSize, string tntNumSpins, string tNoSpin) {
            Common Common = new Common(Vegas);

            float tntBSize = Convert.ToSingle(tntBegSize);
            float tntESize = Convert.ToSingle(tntEndSize);
            float tntNSpins = Convert.ToSingle(tntNumSpins);
            float tNSpin = Convert.ToSingle(tNoSpin);

            //we need to loop thru the tracks first
            foreach (Track track in Vegas.Project.Tracks) {
                if (track.IsVideo()) {
                    foreach (TrackEvent videoEvent in track.Events) {
                        if (videoEvent.Selected) {
                            VideoMotionKeyframes KeyList = ((VideoEvent)videoEvent).VideoMotion.Keyframes;
                            VideoMotionKeyframe keyframe = new VideoMotionKeyframe(new Timecode(videoEvent.Length.ToMilliseconds() - (videoEvent.Length.ToMilliseconds() * (tNSpin / 100d))));
                            KeyList.Add(keyframe);
                            keyframe = KeyList[0];
                            Common.ScaleKeyframe(keyframe, tntBSize, 360 * tntNSpins);
                            keyframe = KeyList[1];
                            Common.ScaleKeyframe(keyframe, tntESize, 0);
                        }

                    }
                }
            }
            Vegas.UpdateUI();
        }

        public void Tilt(string tspAngle) {
            Common Common = new Common(Vegas);

            float tAngle = Convert.ToSingle(tspAngle);

            foreach (Track track in Vegas.Project.Tracks) {
                foreach (TrackEvent videoEvent in track.Events) {
                    if (videoEvent.Selected && videoEvent.IsVideo()) {
                        VideoMotionKeyframes KeyList = ((VideoEvent)videoEvent).VideoMotion.Keyframes;
                        for (int i = 0; i < KeyList.Count; i++) {
                            VideoMotionKeyframe keyframe = KeyList[i];
                            Common.ScaleKeyframe(keyframe, 100, tAngle);
                        }
                    }
                }
            }
        }
    }
}
