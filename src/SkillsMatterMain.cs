/*
 * Reads name/value pairs from a skill-values XML file into the shared static map, then applies the
 * assembly's Harmony patches, whose transpiler reads that map. The DEBUG define keeps the
 * Debug.Print calls in the build, and a failed file load returns before any patching.
 */
#define DEBUG
using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Library;
using HarmonyLib;
using System.Reflection.Emit;
using TaleWorlds.MountAndBlade;
using Debug = System.Diagnostics.Debug;

namespace SkillsMatter
{
    public class SkillsMatterMain : MBSubModuleBase
    { 
        /// <summary>
        /// Keyed by each entry's first child text, with its second child's text parsed as the
        /// value.
        /// </summary>
        public static Dictionary<string, float> map = new Dictionary<string, float>();
        protected override void OnSubModuleLoad()
        {
            base.OnSubModuleLoad();
            XmlDocument setup = new XmlDocument();
            Debug.Print("I AM HERE AND ALIVE");
            try
            {
                setup.Load(BasePath.Name + "Modules/SkillsMatter/ModuleData/SkillValues.config.xml");
                Debug.Print("It has WORKED!!!");
            }
            catch (Exception e)
            {
                Debug.Print(e.ToString());
                return;
            }
            foreach(XmlNode node in setup.DocumentElement)
            {
                // Nodes without exactly two children are skipped.
                if (node.ChildNodes.Count != 2) continue;
                // A duplicate key or unparsable number throws here uncaught, so patching never
                // runs.
                SkillsMatterMain.map.Add(node.ChildNodes[0].InnerText, float.Parse(node.ChildNodes[1].InnerText, CultureInfo.InvariantCulture));
            }
            // Patching comes after filling the map because the transpiler reads it while patching.
            try
            {
                var harmony = new Harmony("mod.bannerlord.prirato.statsmatter");
                harmony.PatchAll();
            }
            catch (Exception e)
            {
                // The inner exception's message is logged, or without one the exception's own.
                Debug.Print("ERROR:" + (e.InnerException?.Message ?? e.Message));
            }
            
        }
    }
}
