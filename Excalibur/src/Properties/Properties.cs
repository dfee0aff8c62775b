/*
 * Applies caller-chosen settings to every selected event in the current project, with one pass for
 * video tracks and one for audio tracks. Each pass walks all tracks of its kind and, for each
 * selected event, sets mute, lock and loop, then event-specific properties. In the video pass,
 * most changes are gated by a Set or Change flag, and alpha, field order and pixel aspect are
 * written to the stream that Common.GetActiveMediaStream returns.
 */
using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.Properties
{
	public class Properties
	{
		private Vegas Vegas;

		public Properties(Vegas vegas)
		{
			Vegas = vegas;
		}

		public void SetVideo(
			bool VMute
			,bool VLock
			,bool VLoop
			,bool VAspect
			,bool VInterlace
			,bool ChangePB
			,string PBRate
			,bool ChangeUS
			,string USRate
			,bool SetAlpha
			,int AlphaType
			,bool SetResample
			,int ResampleType
			,bool SetFO
			,int FOType
			,bool SetPA
			,string PixelAspectString
		)
		{
			Common common = new Common(Vegas);
			// All three strings are parsed once, before any event is changed, even when their
			// flags are off, so text that cannot be parsed throws before anything is modified.
			float cPBRate = Convert.ToSingle(PBRate);
			float cUSRate = Convert.ToSingle(USRate);
			double cPixelAspect = Convert.ToDouble(PixelAspectString);
			foreach (Track track in Vegas.Project.Tracks)
			{
				if (track.IsVideo())
				{
					foreach (TrackEvent trackEvent in track.Events)
					{
						if (trackEvent.Selected == true)
						{
							// Mute, lock and loop are set on every selected event, whatever the
							// other flags say.
							trackEvent.Mute = VMute;
							trackEvent.Locked = VLock;
							trackEvent.Loop = VLoop;

							if (ChangePB)
							{
								common.SetPBRate(trackEvent, cPBRate);
							}

							VideoEvent videoEvent = (VideoEvent)trackEvent;
							videoEvent.MaintainAspectRatio = VAspect;
							videoEvent.ReduceInterlace = VInterlace;
							if (ChangeUS)
							{
								videoEvent.UnderSampleRate = (double)cUSRate;
							}

							if (SetAlpha)
							{
								// An AlphaType outside 0–3 leaves Undefined, and that value is
								// still written to the stream; for example, 4 gives Undefined.
								VideoAlphaType cVideoAlphaType = VideoAlphaType.Undefined;
								if (AlphaType == 0)
								{
									cVideoAlphaType = VideoAlphaType.None;
								}
								if (AlphaType == 1)
								{
									cVideoAlphaType = VideoAlphaType.Straight;
								}
								if (AlphaType == 2)
								{
									cVideoAlphaType = VideoAlphaType.Premultiplied;
								}
								if (AlphaType == 3)
								{
									cVideoAlphaType = VideoAlphaType.PremultipliedDirty;
								}
								VideoStream videoStream = (common.GetActiveMediaStream(trackEvent) as VideoStream);
								videoStream.AlphaChannel = cVideoAlphaType;										
							}

							if (SetResample)
							{
								// A ResampleType of 0, or any value other than 1 or 2, gives
								// Smart.
								VideoResampleMode cVideoResampleMode = VideoResampleMode.Smart;
								if (ResampleType == 1)
								{
									cVideoResampleMode = VideoResampleMode.Force;
								}
								if (ResampleType == 2)
								{
									cVideoResampleMode = VideoResampleMode.Disable;
								}
								videoEvent.ResampleMode = cVideoResampleMode;
							}

							if (SetFO)
							{
								// The mapping runs 0 to lower field first, 1 to upper field first
								// and 2 to progressive; any other value stays Undefined.
								VideoFieldOrder cVideoFieldOrder = VideoFieldOrder.Undefined;
								if (FOType == 2)
								{
									cVideoFieldOrder = VideoFieldOrder.ProgressiveScan;
								}
								if (FOType == 1)
								{
									cVideoFieldOrder = VideoFieldOrder.UpperFieldFirst;
								}
								if (FOType == 0)
								{
									cVideoFieldOrder = VideoFieldOrder.LowerFieldFirst;
								}
								VideoStream videoStream = (common.GetActiveMediaStream(trackEvent) as VideoStream);
								videoStream.FieldOrder = cVideoFieldOrder;
							}

							if (SetPA)
							{
								VideoStream videoStream = (common.GetActiveMediaStream(trackEvent) as VideoStream);
								videoStream.PixelAspectRatio = cPixelAspect;
							}
						}
					}
				}
			}
		}

		public void SetAudio(
			bool AMute
			,bool ALock
			,bool ALoop
			,bool AInvert
			,bool ANormal
		)
		{
			// Uses the same walk over selected events as SetVideo, but changes only event-level
			// properties and no stream.
			foreach (Track track in Vegas.Project.Tracks)
			{
				if (track.IsAudio())
				{
					foreach (TrackEvent trackEvent in track.Events)
					{
						if (trackEvent.Selected == true)
						{
							trackEvent.Mute = AMute;
							trackEvent.Locked = ALock;
							trackEvent.Loop = ALoop;
							AudioEvent audioEvent = (AudioEvent)trackEvent;
							audioEvent.InvertPhase = AInvert;
							audioEvent.Normalize = ANormal;
						}
					}
				}
			}
		}
	}
}
