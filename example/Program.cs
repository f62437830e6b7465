// Plays the engine's part for each of the project's jobs: builds the objects that a scene would hold,
// runs frames, presses buttons, and prints what comes back.
using System;
using System.IO;
using Moon;
using Moon.Core;
using Moon.EffectsFramework;
using Moon.Gui;
using Moon.InteractionGraph;
using Moon.Telemetria;
using Moon.Timeline;
using UnityEngine;

// Builds a prefab with an inactive child, spawns it with three variations through a revert handle,
// and prints its particle values as spawned, after the revert, and on the prefab itself.
Console.WriteLine("== Effects");
var prefab = new GameObject("Sparks");
// One burst of 30 particles at time 0, which the print shows as bursts [30].
prefab.AddComponent<ParticleSystem>().emission.SetBursts(new[] { new ParticleSystem.Burst(0f, 30f) });
var smoke = new GameObject("Smoke");
smoke.transform.parent = prefab.transform;
// Smoke is inactive, but PrintParticleSystems passes true to GetComponentsInChildren, so it is
// still listed.
smoke.SetActive(false);
smoke.AddComponent<ParticleSystem>();
var customModifier = new GameObject("Custom modifier").AddComponent<MoonEffectCustomModifier>();
// The modifier carries one timing, for a variation to register on the copy added to the spawned
// effect.
customModifier.Timings.Add(new EventTime());
// Override is left unset, so Prefab is the object that spawns.
var composition = new MoonEffectOverride { Prefab = prefab };
// All three variations share this one custom modifier.
composition.Variantions.Add(new MoonEffectVariantionInstance { Variation = new MoonEffectSizeModifier { Multiplier = 2f }, CustomModifier = customModifier });
composition.Variantions.Add(new MoonEffectVariantionInstance
{
    Variation = new MoonEffectSpeedModifier { VelocityMultiplier = 3f, SimulationSpeedMultiplier = 0.5f, GravityMultiplier = 1f, LifeTimeMultiplier = 2f },
    CustomModifier = customModifier
});
composition.Variantions.Add(new MoonEffectVariantionInstance
{
    Variation = new MoonEffectEmissionRateModifier { EmissionMultiplier = 2f, MaxParticlesMultipler = 0.5f },
    CustomModifier = customModifier
});
// The pool starts empty, so this call creates a new handle.
MoonEffectRevertHandle handle = MoonEffectPools.RevertHandle.GetInstance();
GameObject effect = MoonEffectsResolver.Resolve(null, composition, new Vector3(1f, 2f, 3f), Quaternion.identity, handle, true);
PrintParticleSystems("spawned", effect);
// The same handle given to Resolve is reverted here, so the "reverted" lines can be set against
// the "spawned" and "prefab" lines.
handle.Revert();
PrintParticleSystems("reverted", effect);
PrintParticleSystems("prefab", prefab);
// ReturnToPool resets the handle before pushing it, so the handle must not be used after this
// call.
MoonEffectPools.RevertHandle.ReturnToPool(handle);
// The handler is a MoonMonoSingleton, so this read creates it if nothing has created it yet.
Console.WriteLine($"recorded effects: {MoonEffectsHandler.Instance.RecordedEffects.Count}; custom modifier added: {effect.TryGetComponent(out MoonEffectCustomModifier added)}, timings registered: {added.RegisteredTimings.Count}");

// Three nodes under one graph: button A moves Start to Second, and Second moves to Third once the
// condition on secondFinished passes.
Console.WriteLine("== Interaction graph");
// The graph's GameObject has no parent, so its Start initialises and enters it, and its Update
// steps it each frame.
var graph = new GameObject("Graph").AddComponent<InteractionGraph>();
var start = AddNode<EmptyInteractionNode>(graph, "Start");
var second = AddNode<EmptyInteractionNode>(graph, "Second");
var third = AddNode<EmptyInteractionNode>(graph, "Third");
graph.StartNode = new MoonReference<IInteractionNode>(start);
var buttonTransition = start.gameObject.AddComponent<ButtonInteractionTransition>();
buttonTransition.InteractionButton = InteractionBidingButton.A;
buttonTransition.Destination = new MoonReference<IInteractionNode>(second);
// secondFinished sits on its own GameObject rather than on a node, so it is in no node's
// Transitions and serves only as the condition.
var secondFinished = new GameObject("Second finished").AddComponent<FinishedInteractionTransition>();
secondFinished.Destination = new MoonReference<IInteractionNode>(second);
var conditional = second.gameObject.AddComponent<ConditionalInteractionTransition>();
conditional.Condition = new MoonReference<ICondition>(secondFinished);
conditional.Destination = new MoonReference<IInteractionNode>(third);
for (int frame = 1; frame <= 4; frame++)
{
    // The button is pressed and the event raised before RunFrame, so the graph's step in that same
    // frame reads them.
    if (frame == 2)
    {
        Console.WriteLine("press A");
        Input.PressButton("A");
    }
    else if (frame == 3)
    {
        Console.WriteLine("raise Interrupt");
        // The graph hands queued events to the current node, Second, whose ReactToEvent calls
        // Finish for Interrupt before any transitions are checked.
        graph.GraphContext.Events.RaiseEvent(InteractionEvent.Interrupt);
    }

    Engine.RunFrame();
    // CurrentNode is an IInteractionNode, and the cast to Component reaches the GameObject name
    // because every node here is a component.
    Console.WriteLine($"frame {frame}: current node {((Component)graph.GraphContext.CurrentNode).gameObject.name}");
}

// Each timeline has two events of 0.5 each, while eight frames at 0.25 each cover 2.0 of time.
Console.WriteLine("== Timeline node");
var timelineGraph = new GameObject("Timeline graph").AddComponent<InteractionGraph>();
var timelineNode = AddNode<TimelineNode>(timelineGraph, "Timeline node");
var intro = new GameObject("Intro").AddComponent<MoonTimeline>();
intro.EventDurations.AddRange(new[] { 0.5f, 0.5f });
intro.EndEventIndex = -1;
var outro = new GameObject("Outro").AddComponent<MoonTimeline>();
outro.EventDurations.AddRange(new[] { 0.5f, 0.5f });
outro.EndEventIndex = 1;
timelineNode.Timelines = new() { new MoonReference<MoonTimeline>(intro), new MoonReference<MoonTimeline>(outro) };
timelineGraph.StartNode = new MoonReference<IInteractionNode>(timelineNode);
for (int frame = 1; frame <= 8; frame++)
{
    if (frame == 2)
    {
        Console.WriteLine("raise SkipToNext");
        // SkipToNext reaches the node through ReactToEvent, which calls the node's
        // OnSkipToNextEvent.
        timelineGraph.GraphContext.Events.RaiseEvent(InteractionEvent.SkipToNext);
    }

    Engine.RunFrame(0.25f);
    Console.WriteLine($"frame {frame}: intro {intro.TimelineStatus}, outro {outro.TimelineStatus}, node {timelineNode.InteractionNodeStatus}");
}

Console.WriteLine("== Telemetry");
CoreTelemetriaUtils.SetCharacterName("Aria");
CoreTelemetriaUtils.SetAccountName("aria@example.org");
CoreTelemetriaUtils.SetPlatform("Linux");
CoreTelemetriaUtils.SendGameLaunchData();
CoreTelemetriaUtils.SendLoginData();
CoreTelemetriaUtils.SendMatchResultData(4, true);
CoreTelemetriaUtils.SendGameCloseData();
// Telemetria appends one JSON line per flushed record, giving its type and fields, so the file can
// also hold lines from earlier runs.
Console.Write(File.ReadAllText(CoreTelemetriaUtils.Instance.OutputPath));

// The record is written to a file and read back through Instance, which reads the file only on its
// first access.
Console.WriteLine("== Build information");
var buildInformation = new RuntimeBuildInformation { Revision = "r1024", BuildId = 77, BuildConfiguration = "Release", FinalBuild = true, EngineVersion = "stand-in" };
// Fills SystemRAM, CPUInfo and Controller before the write, so those values come back through
// Instance.
buildInformation.CollectSystemInformation();
RuntimeBuildInformation.Write(buildInformation);
Console.WriteLine(RuntimeBuildInformation.Instance);
Console.WriteLine($"system: {RuntimeBuildInformation.Instance.CPUInfo}, {RuntimeBuildInformation.Instance.SystemRAM}");
// Stores the flag and reads the frame count once through the delegate.
InterceptorInitializer.Initialize(true, () => Time.frameCount);
Console.WriteLine($"interceptors full: {InterceptorInitializer.Full}");

// Nested color scopes print GUI.color inside them, between them and after them, showing what each
// dispose leaves.
Console.WriteLine("== GUI, ImGui and execution order");
using (new GuiChangeColor(new Color(1f, 0f, 0f)))
{
    using (new GuiBeginVertical())
    using (new GuiChangeColor(new Color(0f, 1f, 0f)))
    {
        Console.WriteLine($"inner GUI.color {GUI.color}");
    }

    Console.WriteLine($"outer GUI.color {GUI.color}");
}

Console.WriteLine($"after GUI.color {GUI.color}");
// The enabled flag is printed after a client registers and again after it unregisters.
var imGuiManager = new GameObject("ImGui").AddComponent<ImGuiManager>();
ImGuiManager.RegisterClient();
Console.WriteLine($"ImGui with a client: {imGuiManager.enabled}");
ImGuiManager.UnregisterClient();
Console.WriteLine($"ImGui with none: {imGuiManager.enabled}");
IMoonDriverExecutionOrderMap executionOrderMap = DefaultMoonDriverExecutionOrderMap.Get();
// EarlyDriver carries DefaultExecutionOrder(-100), and the map is asked for its order.
Console.WriteLine($"EarlyDriver has an order: {executionOrderMap.TryGetExecutionOrderFor(typeof(EarlyDriver), out int order)}, {order}");

// Prints each particle system under root, inactive ones included, with its main and emission
// values.
static void PrintParticleSystems(string when, GameObject root)
{
    foreach (ParticleSystem particleSystem in root.GetComponentsInChildren<ParticleSystem>(true))
    {
        ParticleSystem.MainModule main = particleSystem.main;
        ParticleSystem.EmissionModule emission = particleSystem.emission;
        // The array is sized to burstCount so that GetBursts fills every burst.
        var bursts = new ParticleSystem.Burst[emission.burstCount];
        emission.GetBursts(bursts);
        Console.WriteLine($"{when} {particleSystem.gameObject.name}: size {main.startSize}, speed {main.startSpeed}, simulation speed {main.simulationSpeed}, " +
            $"lifetime {main.startLifetime}, rate {emission.rateOverTime}, bursts [{string.Join(", ", Array.ConvertAll(bursts, burst => burst.count))}], max particles {main.maxParticles}");
    }
}

// Parents the node under the graph. A graph added this way finds a graph above it in Start, so it
// does not start itself and waits to be stepped as a node.
static T AddNode<T>(InteractionGraph graph, string name) where T : InteractionNode
{
    var node = new GameObject(name);
    node.transform.parent = graph.transform;
    return node.AddComponent<T>();
}

[DefaultExecutionOrder(-100)]
class EarlyDriver : MonoBehaviour
{
}
