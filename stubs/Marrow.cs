// Stand-in for the game's asset warehouse: only what the mod and the game call.
namespace Il2CppSystem.Collections.Generic
{
    public class List<T> : System.Collections.Generic.List<T> { }
}

namespace Il2CppSLZ.Marrow.Warehouse
{
    using Il2CppSystem.Collections.Generic;

    /// <summary>
    /// Barcode carries no ID in this stub, so barcodes match only by object identity, unlike the
    /// game's barcodes, which hold an ID string.
    /// </summary>
    public class Barcode { }

    public class Crate
    {
        public string Title;
        public Barcode Barcode = new();
    }

    public class AssetWarehouse
    {
        public static AssetWarehouse Instance = new();
        private static System.Action Ready;
        public System.Action<Barcode> OnCrateAdded;
        private readonly List<Crate> Crates = new();

        public static void OnReady(System.Action callback) => Ready += callback;

        public List<Crate> GetCrates() => Crates;

        public bool TryGetCrate(Barcode barcode, out Crate crate)
        {
            crate = Crates.Find(held => held.Barcode == barcode);
            return crate != null;
        }

        // The game's side.
        public void AddCrate(Crate crate)
        {
            Crates.Add(crate);
            OnCrateAdded?.Invoke(crate.Barcode);
        }

        public static void MarkReady() => Ready?.Invoke();
    }
}
