/*
 * Each test runs the module's load step in a new temporary folder with chosen settings, then reads
 * the skill effect values back from DefaultSkillEffects.
 */
using System.Reflection;
using HarmonyLib;
using SkillsMatter;
using TaleWorlds.CampaignSystem;
using Xunit;

public class SkillsMatterTests
{
    static readonly float[] Defaults = { 0.07f, 0.15f, 0.2f, 0.1f };

    static float[] Values() => new DefaultSkillEffects().Effects.Select(effect => effect.Value).ToArray();

    static void Load(string settings)
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        if (settings != null)
        {
            Directory.CreateDirectory("Modules/SkillsMatter/ModuleData");
            File.WriteAllText("Modules/SkillsMatter/ModuleData/SkillValues.config.xml", "<SkillValues>" + settings + "</SkillValues>");
        }
        // Clears the shared map and this Harmony id's patches so an earlier test's values do not
        // carry over.
        SkillsMatterMain.map.Clear();
        new Harmony("mod.bannerlord.prirato.statsmatter").UnpatchAll("mod.bannerlord.prirato.statsmatter");
        typeof(SkillsMatterMain).GetMethod("OnSubModuleLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new SkillsMatterMain(), null);
    }

    [Fact]
    public void ConfiguredEffectTakesItsValueAndTheOthersKeepTheirs()
    {
        Load("<Effect><Key>Riding speed</Key><Value>0.5</Value></Effect>"
            + "<Effect><Key>Two handed weapon damage</Key><Value>0.9</Value><Value>0.9</Value></Effect>"
            + "<Effect><Key>No such effect</Key><Value>0.3</Value></Effect>"
            + "<Effect><Key>Throwing damage</Key><Value>0.4</Value></Effect>");
        // Riding speed and Throwing damage take 0.5 and 0.4, while the unknown key changes nothing
        // and the effect with two Value elements keeps 0.15.
        Assert.Equal(new[] { 0.07f, 0.15f, 0.5f, 0.4f }, Values());
    }

    [Fact]
    public void WithoutSettingsFileNothingIsPatched()
    {
        Load(null);
        Assert.Equal(Defaults, Values());
    }

    [Fact]
    public void RepeatedKeyThrowsAndNothingIsPatched()
    {
        // Reflection's Invoke wraps the exception thrown inside OnSubModuleLoad.
        Assert.Throws<TargetInvocationException>(() => Load("<Effect><Key>Riding speed</Key><Value>0.5</Value></Effect>"
            + "<Effect><Key>Riding speed</Key><Value>0.6</Value></Effect>"));
        Assert.Equal(Defaults, Values());
    }
}
