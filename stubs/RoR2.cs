// Stand-in for the game's RoR2 code: the item catalog and item definitions the plug-in edits.
using UnityEngine;

namespace RoR2
{
    // NoTier comes first, so an item that no tier was given has none.
    public enum ItemTier { NoTier, Tier2, Tier3 }

    public enum ItemTag { Any, Damage, OnKillEffect, SprintRelated }

    public class ItemDef : ScriptableObject
    {
        public ItemTag[] tags;
        public ItemTier deprecatedTier;
        public string nameToken;
        public string pickupToken;
        public string descriptionToken;
    }

    public static class ItemCatalog
    {
        public static ItemDef[] itemDefs { get; private set; }

        // Stores the items as the catalog's own.
        public static void SetItemDefs(ItemDef[] newItemDefs)
        {
            itemDefs = newItemDefs;
        }
    }
}

// The plug-in names this namespace in a using; the game's networking code is not rebuilt.
namespace RoR2.Networking
{
    class NetworkingNamespace { }
}
