/*
 * A BepInEx plugin that applies every Harmony patch in its own assembly when it loads. Its one
 * patch runs before ItemCatalog.SetItemDefs and edits item definitions in the incoming array in
 * place, so the catalog stores the changed objects. For each of Incubator, WarCryOnCombat and
 * TempestOnKill, it finds the definition by internal name, replaces its tags and tier, and logs
 * whether the item was found. The last two also get new name and text tokens.
 */
using BepInEx;
using HarmonyLib;
using RoR2.Networking;
using R2API.Utils;
using System.Reflection;
using RoR2;
using System.Linq;
using UnityEngine;

namespace LaIncubadabraRevived
{
    [BepInPlugin("com.examplemodder.LaIncubadabraRevived", "LaIncubadabraRevived", "1.0")]
    [NetworkCompatibility(CompatibilityLevel.NoNeedForSync, VersionStrictness.EveryoneNeedSameModVersion)]
    public class LaIncubadabraRevived : BaseUnityPlugin
    {
        public void Awake()
        {
            // PatchAll scans this assembly for HarmonyPatch classes, which is how ItemCatalogPatch
            // gets applied.
            new Harmony("com.examplemodder.LaIncubadabraRevived").PatchAll(Assembly.GetExecutingAssembly());
        }
    }

    [HarmonyPatch(typeof(ItemCatalog))]
    class ItemCatalogPatch
    {
        /// <summary>
        /// A void prefix runs first, then lets the original SetItemDefs continue with the same
        /// array it has just edited.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch(nameof(ItemCatalog.SetItemDefs))]
        static void SetItemDefs(ItemDef[] newItemDefs)
        {
            // The log source is disposed when the block ends, so it exists only for this one call.
            using (var logger = BepInEx.Logging.Logger.CreateLogSource("LaIncubadabraRevived"))
            {
                // Incubator
                ItemDef incubator = newItemDefs.FirstOrDefault(i => i.name == "Incubator");
                // A Unity object converts to false when it is null, so a missing definition goes
                // to the else branch instead of throwing.
                if(incubator)
                {
                    // This assigns a new array, so it replaces all existing tags rather than
                    // adding to them.
                    incubator.tags = new ItemTag[] { ItemTag.Any, ItemTag.OnKillEffect, ItemTag.SprintRelated };
                    incubator.deprecatedTier = ItemTier.Tier2;
                    logger.LogMessage("Ancestral Incubator is now findable");
                }
                else
                {
                    logger.LogMessage("Could not locate Ancestral Incubator item");
                }

                // Leader of the Pack
                ItemDef warcry = newItemDefs.FirstOrDefault(i => i.name == "WarCryOnCombat");
                if(warcry)
                {
                    warcry.tags = new ItemTag[] { ItemTag.Any, ItemTag.OnKillEffect, ItemTag.Damage };
                    // These three tokens are overwritten with literal English text in place of the
                    // item's existing tokens.
                    warcry.nameToken = "Leader of the Pack";
                    warcry.pickupToken = "Entering combat with allies grants you power...";
                    warcry.descriptionToken = "Upon entering combat, the player gains an aura that applies the <style=cIsDamage>War Cry</style> buff for 6 <style=cStack>(+4 per stack)</style> seconds to all allies within 12 meters <style=cStack>(+4m per stack)</style>. Recharges after 30 seconds.";
                    warcry.deprecatedTier = ItemTier.Tier3;
                    logger.LogMessage("Leader of the Pack is now findable");
                }
                else
                {
                    logger.LogMessage("Could not locate WarCryOnCombat item");
                }

                // Fragment of Malachites
                ItemDef tempestfrag = newItemDefs.FirstOrDefault(i => i.name == "TempestOnKill");
                if(tempestfrag)
                {
                    tempestfrag.tags = new ItemTag[] { ItemTag.Any, ItemTag.OnKillEffect, ItemTag.SprintRelated };
                    tempestfrag.nameToken = "Fragment of Malachites";
                    tempestfrag.pickupToken = "Killing an enemy might leave behind a Malachite buff area";
                    tempestfrag.descriptionToken = "25% chance on kill to create a Malachite circle which lasts 8 seconds <style=cStack>(+6s per stack)</style> on the ground at the killed enemy’s location. Malachite circles continually grant all allies within 5 meters +100% attack speed for 2 seconds.";
                    tempestfrag.deprecatedTier = ItemTier.Tier3;
                    logger.LogMessage("Fragment of Malachites is now findable");
                }
                else
                {
                    logger.LogMessage("Could not locate TempestOnKill item");
                }
            }
        }
    }
}
