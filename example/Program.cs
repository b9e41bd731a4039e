// Plays the game's part: starts the mod and hands the warehouse its crates.
using Il2CppSLZ.Marrow.Warehouse;

new NoRichText.Core().OnInitializeMelon();
var warehouse = AssetWarehouse.Instance;
foreach (var title in args)
{
    warehouse.AddCrate(new Crate { Title = title });
}
AssetWarehouse.MarkReady();
string line;
while ((line = System.Console.ReadLine()) != null)
{
    warehouse.AddCrate(new Crate { Title = line });
}
foreach (var crate in warehouse.GetCrates())
{
    System.Console.WriteLine(crate.Title);
}
