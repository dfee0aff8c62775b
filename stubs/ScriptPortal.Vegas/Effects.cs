// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScriptPortal.Vegas
{
    // A node of a plug-in catalogue (VideoFX, AudioFX, Transitions, Generators): a plug-in, a package, or a folder.
    public class PlugInNode : ItemList<PlugInNode>
    {
        internal PlugInNode(string name, Guid classId, string uniqueId, bool isAudio, bool isContainer, bool isPackage, bool isGenerator, bool isTransition)
        {
            Name = name; ClassID = classId; UniqueID = uniqueId; IsAudio = isAudio;
            IsContainer = isContainer; IsPackage = isPackage; IsGenerator = isGenerator; IsTransition = isTransition;
            Presets = new EffectPresets();
        }

        public string Name { get; private set; }
        public Guid ClassID { get; private set; }
        public string UniqueID { get; private set; }
        public bool IsAudio { get; private set; }
        public bool IsVideo { get { return !IsAudio; } }
        public bool IsContainer { get; private set; }
        public bool IsPackage { get; private set; }
        public bool IsGenerator { get; private set; }
        public bool IsTransition { get; private set; }
        public bool IsOFX { get { return UniqueID != null && UniqueID.StartsWith("{Svfx:"); } }
        public PlugInNode Parent { get; private set; }
        public EffectPresets Presets { get; private set; }

        // Parameter layout of OFX plug-ins: name -> default value (string, OFXColor, OFXDouble2D, double, bool).
        internal readonly List<KeyValuePair<string, object>> ofxParams = new List<KeyValuePair<string, object>>();

        internal PlugInNode AddChild(PlugInNode n) { n.Parent = this; items.Add(n); return n; }
        internal PlugInNode Preset(string name, params KeyValuePair<string, object>[] values) { Presets.Add(new EffectPreset(name, values)); return this; }
        internal PlugInNode Param(string name, object defaultValue) { ofxParams.Add(new KeyValuePair<string, object>(name, defaultValue)); return this; }

        IEnumerable<PlugInNode> Descendants()
        {
            foreach (PlugInNode n in items)
            {
                yield return n;
                foreach (PlugInNode d in n.Descendants()) yield return d;
            }
        }

        public PlugInNode GetChildByName(string name) { return Descendants().FirstOrDefault(n => n.Name == name); }
        public PlugInNode GetChildByClassID(Guid classId) { return Descendants().FirstOrDefault(n => !n.IsContainer && n.ClassID == classId); }
        public PlugInNode GetChildByUniqueID(string uniqueId) { return Descendants().FirstOrDefault(n => string.Equals(n.UniqueID, uniqueId, StringComparison.OrdinalIgnoreCase)); }
        public override string ToString() { return Name; }
    }

    public class EffectPreset
    {
        internal readonly KeyValuePair<string, object>[] values;
        internal EffectPreset(string name, KeyValuePair<string, object>[] values) { Name = name; this.values = values ?? new KeyValuePair<string, object>[0]; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    public class EffectPresets : ItemList<EffectPreset>
    {
        internal EffectPresets() { }
        internal void Add(EffectPreset p) { items.Add(p); }
        public EffectPreset GetPresetByName(string name) { return items.FirstOrDefault(p => p.Name == name); }
    }

    public class Effect
    {
        string preset;

        public Effect(PlugInNode plugIn)
        {
            if (plugIn == null) throw new ArgumentNullException("plugIn");
            if (plugIn.IsContainer) throw new ArgumentException("A plug-in folder is not an effect: " + plugIn.Name);
            PlugIn = plugIn;
            if (plugIn.IsOFX) OFXEffect = new OFXEffect(plugIn);
        }

        public PlugInNode PlugIn { get; private set; }
        public EffectPresets Presets { get { return PlugIn.Presets; } }
        public bool Bypass { get; set; }
        public bool ApplyBeforePanCrop { get; set; }
        public bool IsOFX { get { return OFXEffect != null; } }
        public OFXEffect OFXEffect { get; private set; }
        public string Description { get { return PlugIn.Name; } }

        // The preset name; a name the plug-in doesn't have is refused.
        public string Preset
        {
            get { return preset; }
            set
            {
                EffectPreset p = Presets.GetPresetByName(value);
                if (p == null) throw new ArgumentException("The plug-in '" + PlugIn.Name + "' has no preset named '" + value + "'.");
                preset = p.Name;
                if (OFXEffect != null) OFXEffect.Apply(p);
            }
        }

        internal Effect Clone()
        {
            var e = new Effect(PlugIn) { Bypass = Bypass, ApplyBeforePanCrop = ApplyBeforePanCrop };
            e.preset = preset;
            if (OFXEffect != null) e.OFXEffect.CopyFrom(OFXEffect);
            return e;
        }
    }

    public class Effects : ItemList<Effect>
    {
        internal Effects() { }
        public void Add(Effect e)
        {
            if (e == null) throw new ArgumentNullException("effect");
            if (!items.Contains(e)) items.Add(e);
        }
        public Effect AddEffect(PlugInNode plugIn) { var e = new Effect(plugIn); Add(e); return e; }
        public void Remove(Effect e) { items.Remove(e); }
        public void Clear() { items.Clear(); }
    }

    // OFX parameters of an effect or generator.
    public class OFXEffect
    {
        readonly List<OFXParameter> parameters = new List<OFXParameter>();
        /// <summary>
        /// The parameters come from the table registered on this stub's plug-in node, each seeded
        /// with its default value. In Vegas they are the ones the OFX plug-in itself describes.
        /// </summary>
        internal OFXEffect(PlugInNode p)
        {
            foreach (var kv in p.ofxParams) parameters.Add(OFXParameter.Create(kv.Key, kv.Value));
        }
        public IList<OFXParameter> Parameters { get { return parameters.AsReadOnly(); } }
        public OFXParameter FindParameterByName(string name) { return parameters.FirstOrDefault(x => x.Name == name); }
        internal void Apply(EffectPreset p)
        {
            foreach (var kv in p.values) { var prm = FindParameterByName(kv.Key); if (prm != null) prm.Set(kv.Value); }
        }
        internal void CopyFrom(OFXEffect o)
        {
            foreach (OFXParameter src in o.parameters) { var dst = FindParameterByName(src.Name); if (dst != null) dst.Set(src.Get()); }
        }
    }

    public struct OFXColor
    {
        public OFXColor(double r, double g, double b, double a) { R = r; G = g; B = b; A = a; }
        public double R, G, B, A;
    }

    public struct OFXDouble2D
    {
        public double X, Y;
    }

    public abstract class OFXParameter
    {
        /// <summary>
        /// Label is simply set to Name here. In OFX a parameter's label is a separate display
        /// string from its name and can differ.
        /// </summary>
        protected OFXParameter(string name) { Name = name; Label = name; }
        public string Name { get; private set; }
        public string Label { get; private set; }
        internal abstract object Get();
        internal abstract void Set(object v);
        internal static OFXParameter Create(string name, object v)
        {
            OFXParameter p;
            if (v is string) p = new OFXStringParameter(name);
            else if (v is OFXColor) p = new OFXRGBAParameter(name);
            else if (v is OFXDouble2D) p = new OFXDouble2DParameter(name);
            else if (v is bool) p = new OFXBooleanParameter(name);
            else p = new OFXDoubleParameter(name);
            p.Set(v);
            return p;
        }
    }

    public class OFXStringParameter : OFXParameter
    {
        internal OFXStringParameter(string name) : base(name) { }
        public string Value { get; set; }
        internal override object Get() { return Value; }
        internal override void Set(object v) { Value = (string)v; }
    }

    public class OFXRGBAParameter : OFXParameter
    {
        internal OFXRGBAParameter(string name) : base(name) { }
        public OFXColor Value { get; set; }
        internal override object Get() { return Value; }
        internal override void Set(object v) { Value = (OFXColor)v; }
    }

    public class OFXDouble2DParameter : OFXParameter
    {
        internal OFXDouble2DParameter(string name) : base(name) { }
        public OFXDouble2D Value { get; set; }
        internal override object Get() { return Value; }
        internal override void Set(object v) { Value = (OFXDouble2D)v; }
    }

    public class OFXDoubleParameter : OFXParameter
    {
        internal OFXDoubleParameter(string name) : base(name) { }
        public double Value { get; set; }
        internal override object Get() { return Value; }
        internal override void Set(object v) { Value = Convert.ToDouble(v); }
    }

    public class OFXBooleanParameter : OFXParameter
    {
        internal OFXBooleanParameter(string name) : base(name) { }
        public bool Value { get; set; }
        internal override object Get() { return Value; }
        internal override void Set(object v) { Value = (bool)v; }
    }
}
