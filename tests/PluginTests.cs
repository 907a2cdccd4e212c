/*
 * Checks what the plug-in changes when the game builds its item catalog. The static constructor
 * runs Awake once, so every test shares a single patch on SetItemDefs. Each test calls Build,
 * which captures standard output to collect the plug-in's log messages and gives the catalog fresh
 * items made from names. Item then finds an edited item by name.
 */
using System;
using System.IO;
using System.Linq;
using HarmonyLib;
using RoR2;
using Xunit;

public class PluginTests
{
    // As the loader does: the plug-in is created and Awake called once.
    static PluginTests() => new LaIncubadabraRevived.LaIncubadabraRevived().Awake();

    // As the game does: builds the catalog from one item a name, and returns what the plug-in logged.
    static string Build(params string[] names)
    {
        var log = new StringWriter();
        // Output is redirected before SetItemDefs because the patch logs through ManualLogSource,
        // which writes to the console. It stays redirected after Build returns.
        Console.SetOut(log);
        ItemCatalog.SetItemDefs(names.Select(name => new ItemDef { name = name }).ToArray());
        return log.ToString();
    }

    /// <summary>
    /// Single throws if the name is absent or given twice, so each Build should list a name only
    /// once.
    /// </summary>
    static ItemDef Item(string name) => ItemCatalog.itemDefs.Single(i => i.name == name);

    [Fact]
    public void AwakeAppliesThePrefix()
    {
        // Single fails unless exactly one prefix is registered on SetItemDefs.
        var prefix = Harmony.GetPatchInfo(AccessTools.Method(typeof(ItemCatalog), nameof(ItemCatalog.SetItemDefs))).Prefixes.Single();
        Assert.Equal("ItemCatalogPatch", prefix.PatchMethod.DeclaringType.Name);
    }

    [Fact]
    public void IncubatorBecomesGreen()
    {
        Assert.Contains("Ancestral Incubator is now findable", Build("Incubator"));
        Assert.Equal([ItemTag.Any, ItemTag.OnKillEffect, ItemTag.SprintRelated], Item("Incubator").tags);
        Assert.Equal(ItemTier.Tier2, Item("Incubator").deprecatedTier);
    }

    [Fact]
    public void LeaderOfThePackBecomesRed()
    {
        Assert.Contains("Leader of the Pack is now findable", Build("WarCryOnCombat"));
        var warcry = Item("WarCryOnCombat");
        Assert.Equal([ItemTag.Any, ItemTag.OnKillEffect, ItemTag.Damage], warcry.tags);
        Assert.Equal(ItemTier.Tier3, warcry.deprecatedTier);
        Assert.Equal("Leader of the Pack", warcry.nameToken);
        Assert.Equal("Entering combat with allies grants you power...", warcry.pickupToken);
        Assert.StartsWith("Upon entering combat", warcry.descriptionToken);
    }

    [Fact]
    public void FragmentOfMalachitesBecomesRed()
    {
        Assert.Contains("Fragment of Malachites is now findable", Build("TempestOnKill"));
        var tempestfrag = Item("TempestOnKill");
        Assert.Equal([ItemTag.Any, ItemTag.OnKillEffect, ItemTag.SprintRelated], tempestfrag.tags);
        Assert.Equal(ItemTier.Tier3, tempestfrag.deprecatedTier);
        Assert.Equal("Fragment of Malachites", tempestfrag.nameToken);
        Assert.Equal("Killing an enemy might leave behind a Malachite buff area", tempestfrag.pickupToken);
        Assert.StartsWith("25% chance on kill", tempestfrag.descriptionToken);
    }

    [Fact]
    public void MissingItemsAreLoggedAndTheRestStillEdited()
    {
        // Syringe is not an item the plug-in edits, so it keeps its built state: null tags and
        // tokens, and NoTier because that is the enum's first value. Incubator is left out, so its
        // miss is logged.
        var log = Build("WarCryOnCombat", "TempestOnKill", "Syringe");
        Assert.Contains("Could not locate Ancestral Incubator item", log);
        Assert.Equal(ItemTier.Tier3, Item("WarCryOnCombat").deprecatedTier);
        Assert.Equal(ItemTier.Tier3, Item("TempestOnKill").deprecatedTier);
        var syringe = Item("Syringe");
        Assert.True(syringe.tags == null && syringe.nameToken == null && syringe.deprecatedTier == ItemTier.NoTier);

        // This catalog lacks both other items, so each is reported in its own message.
        log = Build("Incubator");
        Assert.Contains("Could not locate WarCryOnCombat item", log);
        Assert.Contains("Could not locate TempestOnKill item", log);
    }
}
