/*
 * Applies picture-in-picture style layouts (grids, twirls, three-panel splits and tilts) to the
 * video events and tracks selected in the open VEGAS project. Each public method walks
 * Vegas.Project.Tracks, acts on what is selected, and passes the per-keyframe size, angle and
 * position math to a Common helper built on the same Vegas object. The only state shared between
 * calls is the Vegas field set by the constructor, so the methods can run in any order. Several
 * methods create helper tracks by name the first time they need them and reuse them after that.
 * Most methods end with Vegas.UpdateUI so the timeline reflects all edits at once.
 */
using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.PipTwirl {
    /// <summary>
    /// Wraps one VEGAS application object and offers one public method per layout tool. Each method
    /// reads the current selection itself, and takes its settings as strings or flags.
    /// </summary>
    public class PipTwirl {
        /// <summary>
        /// Host application set by the constructor; every method reaches the project, the video
        /// effect list and the transport through it.
        /// </summary>
        ScriptPortal.Vegas.Vegas Vegas;

        public PipTwirl(ScriptPortal.Vegas.Vegas vegas) {
            this.Vegas = vegas;
        }


        /// <summary>
        /// Arranges selected events into a Wide by Tall grid, or whole video tracks when
        /// dotrackmotion is set, filling one cell at a time until the grid is full. vwborder picks
        /// an optional border preset, and MM switches to the positioning call that also takes the
        /// media pixel size. KeepTrackSame gives each track one cell instead of one cell per
        /// keyframe. DoTally drops a one-second tally clip for each selected track onto the
        /// MasterTally2 track.
        /// </summary>
        public void MakeWall(string svwWidth, string svwHeight, bool vwGoDown, int vwborder, bool ISA, bool KeepTrackSame, bool DoTally, string ScriptFile, string TColor, bool MM, bool dotrackmotion) {
            // A fresh helper wraps the same Vegas object; the grid placement math is done through
            // its calls.
            Common Common = new Common(Vegas);

            // Becomes true when the cursor steps past the last cell; once set, the per-event loop
            // skips any further selected events.
            bool bMaxed = false;
            // row and column form the grid cursor shared by all tracks in this call, starting at
            // the top-left cell (0,0).
            int row = 0;
            int column = 0;
            Track MasterTally = null;

            // Any nonzero vwborder adds a border effect; 0 adds none.
            bool isBorder = (vwborder != 0);
            string BorderName = "VEGAS Border";
            string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
            string theBorderPreset = "Soft Edge";


            // thePreset is a 1-based position in the plug-in's preset list: vwborder 1 keeps 2, 2
            // gives 3, 3 gives 4 and 4 gives 1. The effect gets whichever preset sits at that
            // position; the name strings are never assigned to it.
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


            // All four range checks run so every problem is shown, then the work is skipped if any
            // failed; each side must be from 1 to 20.
            Boolean inputOk = true;

            // Text that is not a whole number makes Convert.ToInt32 throw a FormatException.
            int Wide = Convert.ToInt32(svwWidth);
            int Tall = Convert.ToInt32(svwHeight);

            if (Tall < 1) {
                MessageBox.Show("The height cannot be less than 1");
                inputOk = false;
            }

            if (Wide < 1) {
                MessageBox.Show("The width cannot be less than 1");
                inputOk = false;
            }


            if (Tall > 20) {
                MessageBox.Show("The height cannot be more than 20");
                inputOk = false;
            }

            if (Wide > 20) {
                MessageBox.Show("The width cannot be more than 20");
                inputOk = false;
            }


            try {
                if (inputOk == true) {
                    // The border plug-in is looked up by class ID before any work, even when no
                    // border is wanted; if it is missing, the thrown exception ends the run
                    // through the catch below.
                    PlugInNode borderPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
                    if (null == borderPlugIn) {
                        throw new ArgumentException("could not find a plug-in", BorderName);
                    }





                    //Find tally track
                    foreach (Track track in Vegas.Project.Tracks) {
                        // If several tracks carry this name, the last one in track order is kept.
                        if (track.Name == "MasterTally2") {
                            MasterTally = track;
                        }

                    }


                    //we need to loop thru the tracks first
                    foreach (Track track in Vegas.Project.Tracks) {
                        // Only video tracks take part; audio tracks neither get a cell nor move
                        // the cursor.
                        if (track.IsVideo()) {



                            // we need to find the tally track so we can add the extra clip then we need to move everything


                            if (DoTally && track.Selected) {
                                // The tally clip goes at the project midpoint, e.g. 30000 ms for a
                                // 60 s project. If the tally track already runs past that point,
                                // the clip is placed at the track's end instead, so successive
                                // tally clips follow one another.
                                Timecode tallyStart = new Timecode((Vegas.Project.Length.ToMilliseconds() / 2));
                                // The tally media is the file named by TColor, first looked for in
                                // Excalibur\Tally next to the script file.
                                string AdminFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ScriptFile), "Excalibur");
                                string tallyFolder = System.IO.Path.Combine(AdminFolder, "Tally");
                                string TallyFile = System.IO.Path.Combine(tallyFolder, TColor);
                                if (!System.IO.File.Exists(TallyFile)) {
                                    // Fallback: two parent steps plus one more GetDirectoryName,
                                    // then a Tally subfolder. For a script at a\b\c\s.cs this
                                    // gives a\Tally.
                                    AdminFolder = System.IO.Path.GetDirectoryName(ScriptFile);
                                    AdminFolder = System.IO.Path.GetDirectoryName(AdminFolder);
                                    AdminFolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(AdminFolder), "Tally");
                                    TallyFile = System.IO.Path.Combine(AdminFolder, TColor);
                                }

                                // The media is opened from the file path, and its first stream
                                // supplies the take.
                                Media myMediaX = new Media(TallyFile);
                                MediaStream myMediaStreamX = myMediaX.Streams[0];






                                if (MasterTally.Length > tallyStart) {
                                    tallyStart = MasterTally.Length;
                                }

                                // Each tally clip lasts one second and is named after the selected
                                // track it stands for.
                                VideoEvent newEvent = new VideoEvent(tallyStart, Timecode.FromSeconds(1));
                                MasterTally.Events.Add(newEvent);
                                // Aspect locking is turned off on the new event before its
                                // keyframe is reshaped below.
                                newEvent.MaintainAspectRatio = false;
                                Take take = new Take(myMediaStreamX);
                                newEvent.Takes.Add(take);
                                newEvent.Name = track.Name;


                                VideoStream videoStream = Common.GetActiveMediaStream(newEvent) as VideoStream;
                                int mediaWidth = videoStream.Width;
                                int mediaHeight = videoStream.Height;
                                double clippixelratioNC = videoStream.PixelAspectRatio;

                                float outputWidthNC = Vegas.Project.Video.Width;
                                float outputHeightNC = Vegas.Project.Video.Height;
                                // The output ratio folds pixel aspect into the frame shape. For
                                // example, 1920 by 1080 with square pixels gives 1.0*1920/1080 ≈
                                // 1.778, while the clip value passed alongside is its bare pixel
                                // aspect.
                                double outputpixelRatioNC = (Vegas.Project.Video.PixelAspectRatio * outputWidthNC) / outputHeightNC;







                                // Only the first keyframe of the new tally event is adjusted.
                                VideoMotionKeyframe tallyKeyframe = newEvent.VideoMotion.Keyframes[0];
                                Common.MatchOutputAspect(tallyKeyframe, clippixelratioNC, outputpixelRatioNC);



                                // The tally clip takes the cell the current track is about to
                                // fill. The cursor is not advanced here; that happens in the
                                // track-motion or event branch that follows for the same track.
                                if (MM) {
                                    Common.PositionKeyframe2(tallyKeyframe, column, row, Wide, Tall, ISA, mediaWidth, mediaHeight);
                                } else {



                                    Common.PositionKeyframe(tallyKeyframe, column, row, Wide, Tall, ISA);
                                }


                            }




                            // In track-motion mode, each video track other than the tally track is
                            // placed as a whole through its first track-motion keyframe, and the
                            // cursor advances once per track.
                            if (dotrackmotion) {
                                // Do the track motion thing


                                if (track.Name != "MasterTally2") {


                                    VideoTrack vidTrack = track as VideoTrack;
                                    TrackMotionKeyframe keyframe = vidTrack.TrackMotion.MotionKeyframes[0];
                                    Common.PositionKeyframeTM(keyframe, column, row, Wide, Tall, ISA);


                                    // vwGoDown fills a column top to bottom before moving right;
                                    // otherwise the grid fills left to right, then down. With Wide
                                    // 3 and Tall 2 going across, the order is
                                    // (0,0),(1,0),(2,0),(0,1),(1,1),(2,1), after which row reaches
                                    // 2 and bMaxed is set.
                                    if (vwGoDown) {
                                        row = row + 1;
                                        if (row == Tall) {
                                            row = 0;
                                            column = column + 1;
                                            if (column == Wide) {
                                                bMaxed = true;
                                            }
                                        }
                                    } else {
                                        column = column + 1;
                                        if (column == Wide) {
                                            column = 0;
                                            row = row + 1;
                                            if (row == Tall) {
                                                bMaxed = true;
                                            }
                                        }
                                    }
                                }
                            } else {

                                // normal motionkeyframe stuff

                                foreach (TrackEvent videoEvent in track.Events) {
                                    // Selected events are placed only while the grid still has a
                                    // free cell.
                                    if (videoEvent.Selected && bMaxed == false) {
                                        VideoEvent VEvent = (VideoEvent)videoEvent;



                                        VideoMotionKeyframes KeyList = VEvent.VideoMotion.Keyframes;
                                        // The media pixel size is used only by the MM positioning
                                        // call.
                                        VideoStream videoStream = Common.GetActiveMediaStream(videoEvent) as VideoStream;
                                        int mediaWidth = videoStream.Width;
                                        int mediaHeight = videoStream.Height;


                                        // A new border effect is added on every run rather than
                                        // reusing an existing one on the event.
                                        if (isBorder) {
                                            Effect borderEffect = new Effect(borderPlugIn);
                                            VEvent.Effects.Add(borderEffect);


                                            if (theBorderPreset != null) {
                                                int Count = 0;
                                                // Counts presets from 1 and applies the one at
                                                // position thePreset; if the list is shorter, no
                                                // preset is assigned.
                                                foreach (EffectPreset preset in borderEffect.Presets) {
                                                    Count++;
                                                    if (Count == thePreset) {
                                                        borderEffect.Preset = preset.Name;
                                                        break;
                                                    }
                                                }
                                                // The border is applied before pan/crop, so it is
                                                // drawn on the source picture before that picture is
                                                // sized into its cell.
                                                borderEffect.ApplyBeforePanCrop = true;
                                            }
                                        }



                                        // Every keyframe of the event is placed. With
                                        // KeepTrackSame off, each keyframe takes the next cell, so
                                        // an event with three keyframes spreads over three cells.
                                        for (int i = 0; i < KeyList.Count; i++) {
                                            VideoMotionKeyframe keyframe = KeyList[i];

                                            if (MM) {
                                                Common.PositionKeyframe2(keyframe, column, row, Wide, Tall, ISA, mediaWidth, mediaHeight);
                                            } else {
                                                Common.PositionKeyframe(keyframe, column, row, Wide, Tall, ISA);
                                            }

                                            // The per-keyframe advance uses the same fill order as
                                            // the track-motion branch.
                                            if (KeepTrackSame != true) {
                                                if (vwGoDown) {
                                                    row = row + 1;
                                                    if (row == Tall) {
                                                        row = 0;
                                                        column = column + 1;
                                                        if (column == Wide) {
                                                            bMaxed = true;
                                                        }
                                                    }
                                                } else {
                                                    column = column + 1;
                                                    if (column == Wide) {
                                                        column = 0;
                                                        row = row + 1;
                                                        if (row == Tall) {
                                                            bMaxed = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // With KeepTrackSame on, the cursor steps once per video track
                                // after all its events, so selected events on one track share a
                                // cell. A video track with no selected events still uses up a
                                // cell.
                                if (KeepTrackSame == true) {
                                    if (vwGoDown) {
                                        row = row + 1;
                                        if (row == Tall) {
                                            row = 0;
                                            column = column + 1;
                                            if (column == Wide) {
                                                bMaxed = true;
                                            }
                                        }
                                    } else {
                                        column = column + 1;
                                        if (column == Wide) {
                                            column = 0;
                                            row = row + 1;
                                            if (row == Tall) {
                                                bMaxed = true;
                                            }
                                        }
                                    }
                                }
                            }


                        }
                    }
                    // Refreshes the VEGAS display once, after all edits.
                    Vegas.UpdateUI();
                }
            } catch (Exception e) {
                // Any exception ends the run with its message shown; changes already applied stay
                // in the project.
                MessageBox.Show(e.Message);
            }
        }



        /// <summary>
        /// For each selected video event, animates size and rotation from a start size and angle to
        /// an end size and angle over the event's length. It also puts a copy on a BG track with
        /// optional black-and-white and blur effects. When the border value is 0 or more, it adds a
        /// white solid-colour clip on a Border track that follows the same motion slightly larger.
        /// </summary>
        public void RP(string trpSize, string trpESize, string trpBorder, string trpBAngle, string trpEAngle, bool rpBW, bool rpBlur) {
            Common Common = new Common(Vegas);

            // Convert.ToSingle reads the strings using the current culture's number format.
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
                            // The helper tracks are looked up by name for each selected event and
                            // created only when missing, with index 99. After adding, the lookup
                            // runs again so later code uses the track as found in the project.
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

                            // Clips already on the helper tracks are refused, because the tool
                            // copies onto those tracks itself.
                            if (videoEvent.Track.Name == rpBorder.Name || videoEvent.Track.Name == rpBG.Name) {
                                MessageBox.Show("You cannot apply this effect to a clip on the 'Background' or 'Border' track. Please move this clip to a higher track.");

                            } else {


                                // Copy clip to BG and un-select it 
                                TrackEvent BG = Common.CopyEvent(videoEvent, rpBG);
                                // The copy is deselected so it is not treated as a selected source
                                // when the outer loop reaches the BG track.
                                BG.Selected = false;
                                VideoEvent VEvent = (VideoEvent)BG;



                                // Add Blank Black and White effects
                                string effectClassID = "e87674d5-e8f2-11d1-9aa9-00a0c99b12c5";
                                string presetName = "100% Black and White";
                                // The black-and-white preset is taken by position 5 in the
                                // plug-in's list; the blur below uses position 1.
                                int thePreset = 5;
                                int Count = 0;
                                PlugInNode effectPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(effectClassID));


                                if (rpBW) {
                                    Effect bwEffect = new Effect(effectPlugIn);
                                    VEvent.Effects.Add(bwEffect);

                                    if (presetName != null) {
                                        Count = 0;
                                        foreach (EffectPreset preset in bwEffect.Presets) {
                                            Count++;
                                            if (Count == thePreset) {
                                                bwEffect.Preset = preset.Name;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // End of Black and White stuff


                                // Add Blank Blur stuff
                                if (rpBlur) {
                                    effectClassID = "1485b954-eb62-11d1-9aa9-00a0c99b12c5";
                                    presetName = "Meduim Blur";
                                    thePreset = 1;
                                    effectPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(effectClassID));
                                    Effect blurEffect = new Effect(effectPlugIn);
                                    VEvent.Effects.Add(blurEffect);

                                    if (presetName != null) {
                                        Count = 0;
                                        foreach (EffectPreset preset in blurEffect.Presets) {
                                            Count++;
                                            if (Count == thePreset) {
                                                blurEffect.Preset = preset.Name;
                                                break;
                                            }
                                        }
                                    }
                                }



                                VEvent = (VideoEvent)videoEvent;
                                VideoMotionKeyframes KeyList = VEvent.VideoMotion.Keyframes;

                                // The new keyframe sits at the event's length, so KeyList[0]
                                // receives the start size and angle and KeyList[1] the end ones.
                                KeyList.Add(new VideoMotionKeyframe(videoEvent.Length));
                                VideoMotionKeyframe keyframe = KeyList[0];
                                Common.ScaleKeyframe(keyframe, trpSSize, trpBAngle2);
                                keyframe = KeyList[1];
                                Common.ScaleKeyframe(keyframe, trpESize2, trpEAngle2);



                                //Add Border.
                                if (trpBorder2 >= 0) {
                                    string whiteTrackClassID = "{Svfx:com.sonycreativesoftware:solidcolor}";
                                    // Generated solid-colour media named White; its first stream
                                    // becomes the take.
                                    MediaStream myMediaStream = Common.CreateGeneratedMedia(whiteTrackClassID, "White").Streams[0];
                                    VideoEvent newEvent = new VideoEvent(videoEvent.Start, videoEvent.Length);
                                    rpBorder.Events.Add(newEvent);
                                    Take take = new Take(myMediaStream);
                                    newEvent.Takes.Add(take);
                                    newEvent.VideoMotion.Keyframes.Add(new VideoMotionKeyframe(videoEvent.Length));
                                    VideoMotionKeyframes KeyListBorder = newEvent.VideoMotion.Keyframes;
                                    // The border keyframes add the border width to each size while
                                    // keeping the same angles. For example, start size 50 and
                                    // border 4 give 54, and end size 80 gives 84.
                                    float borderSize = trpSSize + trpBorder2;
                                    keyframe = KeyListBorder[0];
                                    Common.ScaleKeyframe(keyframe, borderSize, trpBAngle2);
                                    borderSize = trpESize2 + trpBorder2;
                                    keyframe = KeyListBorder[1];
                                    Common.ScaleKeyframe(keyframe, borderSize, trpEAngle2);



                                }
                            }
                        }
                    }
                }
            }
            // Redraws once after every selected event is done.
            Vegas.UpdateUI();
        }

        /// <summary>
        /// Shrinks each selected video event to pSize at placement pipLoc. This happens either
        /// across the whole event, with an optional border effect, or, when SelArea is set, only
        /// inside the loop region with a moveTime-long move in and move out.
        /// </summary>
        public void DoPIP(string pipSize, int pipLoc, int pipborder, bool SelArea, string SelTime) {
            Common Common = new Common(Vegas);
            float pSize = Convert.ToSingle(pipSize);

            // SelTime is parsed as a timecode string and gives the length of each transition.
            Timecode moveTime = new Timecode(SelTime);



            string BorderName = "VEGAS Border";
            string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
            string theBorderPreset = "Soft Edge";


            // Uses the same preset-position mapping as MakeWall; pipborder 0 adds no border.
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
            // A missing plug-in is reported, but the method stops only if a border was requested.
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
                                // The loop region must hold both transitions; one shorter than
                                // twice moveTime stops the method.
                                if (Vegas.Transport.LoopRegionLength < moveTime + moveTime) {
                                    MessageBox.Show("The current selection area is too small");
                                    return;
                                }



                                // Runs backwards so removing a keyframe does not shift entries not
                                // yet visited. It clears any keyframe lying exactly on one of the
                                // four positions about to be added. Positions are relative to the
                                // event start.
                                for (int ii = KeyList.Count - 1; ii >= 0; ii--) {
                                    VideoMotionKeyframe keyframe2 = KeyList[ii];
                                    if (keyframe2.Position == Vegas.Transport.LoopRegionStart - videoEvent.Start) {
                                        KeyList.Remove(keyframe2);
                                    }
                                    if (keyframe2.Position == Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - videoEvent.Start) {
                                        KeyList.Remove(keyframe2);
                                    }


                                    if (keyframe2.Position == Vegas.Transport.LoopRegionStart - videoEvent.Start + moveTime) {
                                        KeyList.Remove(keyframe2);
                                    }
                                    if (keyframe2.Position == Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - videoEvent.Start - moveTime) {
                                        KeyList.Remove(keyframe2);
                                    }
                                }

                                // Example: loop start 10 s, length 6 s, event start 4 s and
                                // moveTime 1 s give outer keys at 6 s and 12 s and inner keys at 7
                                // s and 11 s. The picture therefore moves into the PIP over the
                                // first second of the region and back out over the last.
                                VideoMotionKeyframe keyframe = new VideoMotionKeyframe(Vegas.Transport.LoopRegionStart - videoEvent.Start);
                                KeyList.Add(keyframe);
                                keyframe = new VideoMotionKeyframe(Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - videoEvent.Start);
                                KeyList.Add(keyframe);
                                keyframe = new VideoMotionKeyframe(Vegas.Transport.LoopRegionStart - videoEvent.Start + moveTime);
                                KeyList.Add(keyframe);
                                VideoMotionKeyframe keyframeIn = keyframe;
                                keyframe = new VideoMotionKeyframe(Vegas.Transport.LoopRegionStart + Vegas.Transport.LoopRegionLength - videoEvent.Start - moveTime);
                                KeyList.Add(keyframe);
                                // Only the two inner keys are scaled and moved; the outer keys are
                                // left as created.
                                Common.ScaleKeyframe(keyframeIn, pSize, 0);
                                Common.MoveKeyframe(keyframeIn, pipLoc, pSize);
                                Common.ScaleKeyframe(keyframe, pSize, 0);
                                Common.MoveKeyframe(keyframe, pipLoc, pSize);




                            } else {
                                // A border is added only in whole-event mode.
                                if (pipborder > 0) {
                                    Effect borderEffect = new Effect(borderPlugIn);
                                    VEvent.Effects.Add(borderEffect);

                                    if (theBorderPreset != null) {
                                        int Count = 0;
                                        foreach (EffectPreset preset in borderEffect.Presets) {
                                            Count++;
                                            if (Count == thePreset) {
                                                borderEffect.Preset = preset.Name;
                                                break;
                                            }
                                        }
                                        borderEffect.ApplyBeforePanCrop = true;
                                    }
                                }




                                // Whole-event mode gives every existing keyframe the same size and
                                // placement, so earlier motion on the event becomes one fixed
                                // placement.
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





        /// <summary>
        /// Builds a three-panel layout from each selected video event. It places a black-and-white
        /// copy on wBG, bordered copies on wLeft and wRight offset sideways, and the bordered
        /// original in the middle. Layouts 0 and 2 size all three panels at 23; layout 1 uses 23,
        /// 60 and 40. Layout 2 animates the side copies, while layouts 0 and 1 stagger the three
        /// start times.
        /// </summary>
        public void MultiPIP(int layout) {
            Common Common = new Common(Vegas);

            // The output width sets the sideways offsets of the side copies.
            float outputWidth = Vegas.Project.Video.Width;
            float outputHeight = Vegas.Project.Video.Height;

            // leftEvent and rightEvent outlive the placement blocks so the timing step can retime
            // the copies made for the same event.
            VideoMotionKeyframes KeyList = null;
            VideoMotionKeyframe keyframe = null;
            TrackEvent leftEvent = null;
            TrackEvent rightEvent = null;


            //we need to loop thru the tracks first
            foreach (Track track in Vegas.Project.Tracks) {
                if (track.IsVideo()) {
                    foreach (TrackEvent videoEvent in track.Events) {
                        if (videoEvent.Selected) {
                            // Each helper track is created once with index 99 if missing, then
                            // looked up again by name.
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


                            Track bgTrack = Common.FindTrack("wBG");
                            if (null == bgTrack) {
                                bgTrack = new VideoTrack(99, "wBG");
                                Vegas.Project.Tracks.Add(bgTrack);
                                bgTrack = Common.FindTrack("wBG");
                            }





                            // Sources already on a helper track are refused, since the copies land
                            // on those tracks.
                            if (videoEvent.Track.Name == WLeft.Name || videoEvent.Track.Name == WRight.Name || videoEvent.Track.Name == bgTrack.Name) {
                                MessageBox.Show("You cannot apply this effect to a clip on the 'Background', 'Left', or 'Right' tracks. Please move this clip to a higher track.");

                            } else {
                                // Copy clip to bgTrack choice and un-select it
                                TrackEvent bgEvent = Common.CopyEvent(videoEvent, bgTrack);
                                // The background copy is deselected so the outer loop does not
                                // treat it as a new source on wBG.
                                bgEvent.Selected = false;
                                VideoEvent VEvent = (VideoEvent)bgEvent;


                                // Add Blank Black and White effects
                                string BWeffectClassID = "e87674d5-e8f2-11d1-9aa9-00a0c99b12c5";
                                string BWPreset = "100% Black and White";
                                // The black-and-white preset is chosen by position 5 in the
                                // plug-in's preset list.
                                int thePreset = 5;
                                int Count = 0;
                                PlugInNode bwPlugIn = Vegas.VideoFX.GetChildByClassID(new Guid(BWeffectClassID));
                                Effect bwEffect = new Effect(bwPlugIn);
                                VEvent.Effects.Add(bwEffect);




                                if (BWPreset != null) {
                                    Count = 0;
                                    foreach (EffectPreset preset in bwEffect.Presets) {
                                        Count++;
                                        if (Count == thePreset) {
                                            bwEffect.Preset = preset.Name;
                                            break;
                                        }
                                    }
                                }
                                // End of Black and White stuff
                                float sideShift = outputWidth + (outputWidth / 5);


                                // For layouts outside 0 to 2, only the background copy is made.
                                // The single | is a non-short-circuit or, which gives the same
                                // result for these comparisons.
                                if (layout == 0 | layout == 1 | layout == 2) {
                                    // Copy clip to wLeft track
                                    leftEvent = Common.CopyEvent(videoEvent, WLeft);
                                    leftEvent.Selected = false;
                                    VEvent = (VideoEvent)leftEvent;

                                    // Add border effect
                                    string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
                                    string BorderPresetName = "Solid White Border";
                                    // The border preset is chosen by position 4 in the list, as
                                    // for the right copy and the original below.
                                    int borderPreset = 4;

                                    PlugInNode BorderPlugin = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
                                    Effect BorderPluginEffect = new Effect(BorderPlugin);
                                    VEvent.Effects.Add(BorderPluginEffect);

                                    if (BorderPresetName != null) {
                                        Count = 0;
                                        foreach (EffectPreset preset in BorderPluginEffect.Presets) {
                                            Count++;
                                            if (Count == borderPreset) {
                                                BorderPluginEffect.Preset = preset.Name;
                                                break;
                                            }
                                        }
                                        BorderPluginEffect.ApplyBeforePanCrop = true;
                                    }




                                    //Movement stuff
                                    KeyList = VEvent.VideoMotion.Keyframes;

                                    keyframe = KeyList[0];
                                    // The left copy is scaled on its first keyframe, which in
                                    // layout 2 remains the start state.
                                    Common.ScaleKeyframe(keyframe, 23, 0);




                                    // sideShift is the output width plus a fifth, e.g. 1920 gives
                                    // 2304, which is more than one frame width.
                                    float Xpos = sideShift;
                                    float Ypos = 0;
                                    {
                                        VideoMotionVertex delta = new VideoMotionVertex(Xpos, Ypos);

                                        // Layout 2 adds a keyframe at the event's length and
                                        // shifts only that one, so the offset builds up over the
                                        // event. Other layouts shift the first keyframe and hold
                                        // the offset throughout.
                                        if (layout == 2) {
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



                                if (layout == 0 | layout == 1 | layout == 2) {
                                    // Copy clip to wRight track
                                    rightEvent = Common.CopyEvent(videoEvent, WRight);
                                    rightEvent.Selected = false;
                                    VEvent = (VideoEvent)rightEvent;

                                    // Add border effect
                                    string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
                                    string BorderPresetName = "Solid White Border";
                                    int borderPreset = 4;

                                    PlugInNode BorderPlugin = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
                                    Effect BorderPluginEffect = new Effect(BorderPlugin);
                                    VEvent.Effects.Add(BorderPluginEffect);

                                    if (BorderPresetName != null) {
                                        Count = 0;
                                        foreach (EffectPreset preset in BorderPluginEffect.Presets) {
                                            Count++;
                                            if (Count == borderPreset) {
                                                BorderPluginEffect.Preset = preset.Name;
                                                break;
                                            }
                                        }
                                        BorderPluginEffect.ApplyBeforePanCrop = true;
                                    }


                                    KeyList = VEvent.VideoMotion.Keyframes;

                                    // The right copy matches the left at 23, except in layout 1
                                    // where it is scaled to 60.
                                    if (layout == 0 || layout == 2) {
                                        keyframe = KeyList[0];
                                        Common.ScaleKeyframe(keyframe, 23, 0);
                                    } else {
                                        keyframe = KeyList[0];
                                        Common.ScaleKeyframe(keyframe, 60, 0);
                                    }

                                    {
                                        // The right copy shifts the opposite way; layout 1 uses a
                                        // fifth of the shift, e.g. 2304/5 = 460.8.
                                        float Xpos = -sideShift;
                                        if (layout == 1) {
                                            Xpos = -(sideShift / 5);
                                        }


                                        float Ypos = 0;
                                        {
                                            VideoMotionVertex delta = new VideoMotionVertex(Xpos, Ypos);
                                            if (layout == 2) {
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


                                if (layout == 0 | layout == 1 | layout == 2) {
                                    VEvent = (VideoEvent)videoEvent;


                                    string BorderClassID = "7f6b9fb2-61d8-4d24-999b-405396b27769";
                                    string BorderPresetName = "Solid White Border";
                                    int borderPreset = 4;

                                    PlugInNode BorderPlugin = Vegas.VideoFX.GetChildByClassID(new Guid(BorderClassID));
                                    Effect BorderPluginEffect = new Effect(BorderPlugin);
                                    VEvent.Effects.Add(BorderPluginEffect);

                                    if (BorderPresetName != null) {
                                        Count = 0;
                                        foreach (EffectPreset preset in BorderPluginEffect.Presets) {
                                            Count++;
                                            if (Count == borderPreset) {
                                                BorderPluginEffect.Preset = preset.Name;
                                                break;
                                            }
                                        }
                                        BorderPluginEffect.ApplyBeforePanCrop = true;
                                    }


                                    KeyList = VEvent.VideoMotion.Keyframes;

                                    // The original stays unshifted in the middle, at 23 for
                                    // layouts 0 and 2 and at 40 for layout 1.
                                    if (layout == 0 || layout == 2) {
                                        keyframe = KeyList[0];
                                        Common.ScaleKeyframe(keyframe, 23, 0);

                                    } else {
                                        keyframe = KeyList[0];
                                        Common.ScaleKeyframe(keyframe, 40, 0);
                                    }
                                }

                                //end of all the physical palcement ready to begin timing

                                if (layout == 0 | layout == 1) {
                                    // Timing: with tenth as a tenth of the clip length, the left
                                    // copy starts one tenth late, the original two tenths and the
                                    // right copy three tenths.
                                    Timecode clipStart = videoEvent.Start;
                                    Timecode clipLength = videoEvent.Length;
                                    double startMs = clipStart.ToMilliseconds();
                                    double lengthMs = clipLength.ToMilliseconds();
                                    // Example: a 10000 ms clip gives tenthMs = 1000.
                                    double tenthMs = new Timecode(lengthMs / 10).ToMilliseconds();
                                    double newStartMs = startMs + tenthMs;
                                    double newLengthMs = lengthMs - tenthMs - tenthMs - tenthMs - tenthMs;


                                    // The first call moves the start with adjustTakes false; the
                                    // second keeps that start and sets the final length with
                                    // adjustTakes true.
                                    leftEvent.AdjustStartLength(new Timecode(newStartMs), new Timecode(lengthMs), false);
                                    // Layout 0 gives each panel six tenths, so a 10000 ms clip
                                    // yields spans of 1000–7000, 2000–8000 and 3000–9000 from the
                                    // clip start. Layout 1 gives 9, 8 and 7 tenths, so all three
                                    // panels end at the clip's original end.
                                    if (layout == 0) {
                                        leftEvent.AdjustStartLength(leftEvent.Start, new Timecode(newLengthMs), true);
                                    } else {
                                        newLengthMs = lengthMs - tenthMs;
                                        leftEvent.AdjustStartLength(leftEvent.Start, new Timecode(newLengthMs), true);
                                    }

                                    // The original is retimed the same way, two tenths after the
                                    // clip start.
                                    newStartMs = startMs + tenthMs + tenthMs;
                                    newLengthMs = lengthMs - tenthMs - tenthMs - tenthMs - tenthMs;


                                    videoEvent.AdjustStartLength(new Timecode(newStartMs), new Timecode(lengthMs), false);
                                    if (layout == 0) {
                                        videoEvent.AdjustStartLength(videoEvent.Start, new Timecode(newLengthMs), true);
                                    } else {
                                        newLengthMs = lengthMs - tenthMs - tenthMs;
                                        videoEvent.AdjustStartLength(videoEvent.Start, new Timecode(newLengthMs), true);
                                    }


                                    // The right copy is retimed last, three tenths after the clip
                                    // start.
                                    newStartMs = startMs + tenthMs + tenthMs + tenthMs;
                                    newLengthMs = lengthMs - tenthMs - tenthMs - tenthMs - tenthMs;


                                    rightEvent.AdjustStartLength(new Timecode(newStartMs), new Timecode(lengthMs), false);
                                    if (layout == 0) {
                                        rightEvent.AdjustStartLength(rightEvent.Start, new Timecode(newLengthMs), true);
                                    } else {
                                        newLengthMs = lengthMs - tenthMs - tenthMs - tenthMs;
                                        rightEvent.AdjustStartLength(rightEvent.Start, new Timecode(newLengthMs), true);
                                    }
                                }

                            }


                        }
                    }
                }
            }
            // Redraws once after all selected events are handled.
            Vegas.UpdateUI();
        }

        /// <summary>
        /// For each selected video event, adds a keyframe where the spin ends. The first keyframe
        /// gets the begin size with 360 degrees per spin, and the added keyframe gets the end size
        /// at angle 0, so the last tNoSpin percent of the event has no keyframe change.
        /// </summary>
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
                            // Example: a 10000 ms event with tNoSpin 20 puts the key at 10000 −
                            // 2000 = 8000 ms.
                            VideoMotionKeyframe keyframe = new VideoMotionKeyframe(new Timecode(videoEvent.Length.ToMilliseconds() - (videoEvent.Length.ToMilliseconds() * (tNSpin / 100d))));
                            KeyList.Add(keyframe);
                            keyframe = KeyList[0];
                            // tntNSpins 3 gives 1080 degrees on the first key, which turns back to
                            // 0 by the second key.
                            Common.ScaleKeyframe(keyframe, tntBSize, 360 * tntNSpins);
                            // KeyList[1] is read as the key just added.
                            keyframe = KeyList[1];
                            Common.ScaleKeyframe(keyframe, tntESize, 0);
                        }

                    }
                }
            }
            Vegas.UpdateUI();
        }

        /// <summary>
        /// Sets every keyframe of each selected video event to size 100 at the given angle,
        /// replacing earlier size and rotation values. It checks IsVideo on each event across all
        /// tracks rather than on the track.
        /// </summary>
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
