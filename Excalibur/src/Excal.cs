/*
 * Hosts the tool tabs as a dock view. The constructor stores the settings path and reads one
 * appSettings value per tool into SharedVars through Common.ReadParam. It then fills itself with
 * an ExcalForm. OnLoad later puts the host's Vegas object into SharedVars and calls ShowTool to
 * bump the selected tool.
 */
using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur
{
    // The dock view "etExcal" that ccPI loads: it holds the main control with one tab per tool.
    public class Excal : DockableControl
    {
        public ExcalForm myform;

        public Excal(string parmFile) : base("etExcal")
        {
            SharedVars.ScriptFile = parmFile;
            this.DisplayName = "Excalibur";
            Config cfg = new Config();
            cfg.cfgFile = parmFile;
            Common com = new Common(null);
            // Each lookup expands to an xpath such as //appSettings//add[@key='Timeline'], the
            // same form Config.SetValue writes.
            const string parent = "//appSettings//add[@key=";
            SharedVars.QuickLabel = com.ReadParam(cfg, parent + "'QuickLabel']", null);
            SharedVars.Multicam = com.ReadParam(cfg, parent + "'Multicam']", null);
            SharedVars.Audio = com.ReadParam(cfg, parent + "'Audio']", null);
            SharedVars.Timeline = com.ReadParam(cfg, parent + "'Timeline']", null);
            SharedVars.RepairMaint = com.ReadParam(cfg, parent + "'RepairMaint']", null);
            SharedVars.VideoEffects = com.ReadParam(cfg, parent + "'VideoEffects']", null);
            SharedVars.Asset = com.ReadParam(cfg, parent + "'Asset']", null);
            SharedVars.Eventtools = com.ReadParam(cfg, parent + "'Eventtools']", null);
            SharedVars.Properties = com.ReadParam(cfg, parent + "'Properties']", null);
            SharedVars.Velocity = com.ReadParam(cfg, parent + "'Velocity']", null);

            myform = new ExcalForm();
            myform.Dock = DockStyle.Fill;
            this.Controls.Add(myform);
        }

        protected override void OnLoad(EventArgs args)
        {
            // Stored before ShowTool runs, so the shared Vegas reference is already in place when
            // the selected tool is first notified.
            SharedVars.Vegas = myVegas;
            base.OnLoad(args);
            myform.ShowTool();
        }
    }
}
