// Stand-in for the game's TaleWorlds.CampaignSystem assembly: four skill effects (one without an id), each set up from its description and value.
using System.Collections.Generic;

namespace TaleWorlds.CampaignSystem
{
    public class DefaultSkillEffects
    {
        public readonly List<(string Description, float Value)> Effects = new List<(string, float)>();

        public DefaultSkillEffects()
        {
            InitializeAll();
        }

        private void InitializeAll()
        {
            Effects.Add(("{=OneHandedSpeed}One handed weapon speed: +{a0}%", 0.07f));
            Effects.Add(("{=TwoHandedDamage}Two handed weapon damage: +{a0}%", 0.15f));
            Effects.Add(("{=RidingSpeed}Riding speed: +{a0}%", 0.2f));
            Effects.Add(("Throwing damage: +{a0}%", 0.1f));
        }
    }
}
