using HarmonyLib;
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using TaleWorlds.CampaignSystem;


namespace SkillsMatter
{
    // this patches the InitializeAll method in the TaleWorlds.CampaignSystem.DefaultSkillEffects class
    [HarmonyPatch(typeof(DefaultSkillEffects), "InitializeAll")]
    public static class SkillsMatterSkillEffects
    {
        /// <summary>
        /// The transpiler takes instructions from file to generate the custom values for the skill effects
        /// </summary>

        private static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> instructions)
        {
            var instructionsList = new List<CodeInstruction>(instructions);



            Dictionary<string, float> map = SkillsMatterMain.map;

            for (int i = 0; i < instructionsList.Count; i++)
            {
                if (instructionsList[i].opcode != OpCodes.Ldstr)
                    continue;
                string pattern = (string)instructionsList[i].operand;
                // Without a "}" before "{a0}" this is -1, so the key starts at the beginning of the string.
                int indexStart = pattern.IndexOf("}");
                int indexEnd = pattern.IndexOf("{a0}");
                // Only description strings containing "{a0}" are treated as effect definitions.
                if (indexEnd < 0)
                    continue;
                if (indexStart > indexEnd) indexStart = -1;
                while (!Char.IsLetter(pattern[indexEnd])) indexEnd--;
                //find pattern
                pattern = pattern.Substring(indexStart+1, indexEnd - indexStart);
                
                //if pattern included in map
                if (map.ContainsKey(pattern))
                {
                    // Example: with "}" at index 5 and the last letter before "{a0}" at index 9,
                    // the key is the 4 characters at indices 6 to 9. Trailing spaces and
                    // punctuation are left out.
                    float value = map[pattern];
                    // The new value goes into the first ldc.r4 after the string, taken to be this
                    // effect's number.
                    int j = i;
                    while (instructionsList[j].opcode != OpCodes.Ldc_R4) j++;
                    //modify value
                    instructionsList[j].operand = value;
                }
            }

            return instructionsList;
        }


    }

}
