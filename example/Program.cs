/*
 * Loads the module class named in SubModule.xml, runs its non-public OnSubModuleLoad as the game
 * would, then prints each default skill effect so any changed values show.
 */
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using TaleWorlds.CampaignSystem;

// Makes any Trace output written during loading appear on the console.
Trace.Listeners.Add(new ConsoleTraceListener());
var module = new XmlDocument();
module.Load("Modules/SkillsMatter/SubModule.xml");
string Value(string name) => module.SelectSingleNode("//SubModule/" + name + "/@value").Value;
var main = Assembly.Load(Path.GetFileNameWithoutExtension(Value("DLLName"))).GetType(Value("SubModuleClassType"));
main.GetMethod("OnSubModuleLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(main), null);
foreach (var effect in new DefaultSkillEffects().Effects) Console.WriteLine(effect.Description + " " + effect.Value);
