// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;

namespace ScriptPortal.Vegas
{
    public class Marker
    {
        Timecode position;
        internal IMarkerOwner owner;

        public Marker(Timecode position) : this(position, "") { }
        public Marker(Timecode position, string label) { this.position = position.Copy(); Label = label ?? ""; }

        public Timecode Position
        {
            get { return position.Copy(); }
            set { position = value.Copy(); if (owner != null) owner.Resort(); }
        }
        public string Label { get; set; }
        public int Index { get { return owner == null ? -1 : owner.IndexOf(this); } }
    }

    public class Region : Marker
    {
        Timecode length;
        public Region(Timecode position) : this(position, new Timecode(0), "") { }
        public Region(Timecode position, Timecode length) : this(position, length, "") { }
        public Region(Timecode position, Timecode length, string label) : base(position, label) { this.length = length.Copy(); }
        public Timecode Length { get { return length.Copy(); } set { length = value.Copy(); } }
        public Timecode End { get { return Position + length; } set { length = value - Position; } }
    }

    public class CDRegion : Region
    {
        public CDRegion(Timecode position, Timecode length) : base(position, length, "") { }
        public CDRegion(Timecode position, Timecode length, string label) : base(position, length, label) { }
    }

    public class CommandMarker : Marker
    {
        public CommandMarker(Timecode position, MarkerCommandType type, string parameter) : this(position, type, parameter, "") { }
        public CommandMarker(Timecode position, MarkerCommandType type, string parameter, string comment) : base(position, comment)
        {
            CommandType = type; CommandParameter = parameter ?? "";
        }
        public MarkerCommandType CommandType { get; set; }
        public string CommandParameter { get; set; }
    }

    internal interface IMarkerOwner { void Resort(); int IndexOf(Marker m); }

    // Marker lists stay sorted by position.
    public abstract class BaseMarkerList<T> : ItemList<T>, IMarkerOwner where T : Marker
    {
        public void Add(T marker)
        {
            if (marker == null) throw new ArgumentNullException("marker");
            if (marker.owner != null) throw new InvalidOperationException("The marker is already in a list.");
            items.Add(marker);
            marker.owner = this;
            SortBy(m => m.Position);
        }
        public void Remove(Marker marker)
        {
            T m = marker as T;
            if (m == null || !items.Remove(m)) return;
            m.owner = null;
        }
        public void Clear() { foreach (T m in this) Remove(m); }
        void IMarkerOwner.Resort() { SortBy(m => m.Position); }
        int IMarkerOwner.IndexOf(Marker m) { return items.IndexOf(m as T); }
    }

    public class MarkerList : BaseMarkerList<Marker> { internal MarkerList() { } }
    public class RegionList : BaseMarkerList<Region> { internal RegionList() { } }
    public class CommandMarkerList : BaseMarkerList<CommandMarker> { internal CommandMarkerList() { } }
    public class CDRegionList : BaseMarkerList<CDRegion> { internal CDRegionList() { } }
}
