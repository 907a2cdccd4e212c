// Does the host's part: the loader creates the plug-in and calls Awake, then the game builds its
// item catalog from one ItemDef for each name given on the command line.
#:project src/LaIncubadabraRevived.csproj
#:property PublishAot=false
using RoR2;

new LaIncubadabraRevived.LaIncubadabraRevived().Awake();
ItemCatalog.SetItemDefs(args.Select(name => new ItemDef { name = name }).ToArray());
foreach (var item in ItemCatalog.itemDefs)
{
    Console.WriteLine($"{item.name}: {item.deprecatedTier}, tags [{string.Join(", ", item.tags ?? [])}]");
    Console.WriteLine($"  {item.nameToken} | {item.pickupToken} | {item.descriptionToken}");
}
