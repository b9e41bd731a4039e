/*
 * Removes anything shaped like a markup tag from crate titles in the asset warehouse. Once the
 * warehouse is ready, the crates already present are cleaned, then a handler is attached so crates
 * added later are cleaned too. A saved preference decides whether each change is logged.
 */
using MelonLoader;
using Il2CppSLZ.Marrow.Warehouse;

using System.Text.RegularExpressions;
using Il2CppSLZ.Marrow;
using Il2CppSystem.Collections.Generic;

namespace NoRichText
{
    public class Core : MelonMod
    {
        private MelonPreferences_Category Category;
        private MelonPreferences_Entry<bool> LogOnClean;
        public override void OnInitializeMelon()
        {
            Category = MelonPreferences.CreateCategory("NoRichText");
            LogOnClean = Category.CreateEntry("LogOnClean", false);
            Category.SaveToFile(false);
            AssetWarehouse.OnReady((System.Action)OnWarehouseReady);
        }

        private void OnWarehouseReady()
        {
            var instance = AssetWarehouse.Instance;

            foreach (var crate in instance.GetCrates())
            {
                CleanCrate(crate);
            }

            // Subscribing after the loop means later crates are caught by the handler rather than
            // the loop.
            instance.OnCrateAdded += (System.Action<Barcode>)OnCrateAdded;
        }

        private void OnCrateAdded(Barcode barcode)
        {
            // A barcode that does not resolve to a crate is skipped.
            if (AssetWarehouse.Instance.TryGetCrate(barcode, out Crate crate))
            {
                CleanCrate(crate);
            }
        }

        private void CleanCrate(Crate crate)
        {
            var title = crate.Title;

            // Titles with no tag are left untouched and never reassigned.
            if (string.IsNullOrEmpty(title) || !RichTextRegex.IsMatch(title))
            {
                return;
            }

            // For example, "<b>Gun</b> " becomes "Gun" once the tags are removed and the ends are
            // trimmed.
            string cleanedTitle = RichTextRegex.Replace(title, string.Empty).Trim();

            crate.Title = cleanedTitle;

            if (LogOnClean.Value)
            {
                LoggerInstance.Msg($"'{title}' -> '{cleanedTitle}'");
            }
        }

        /// <summary>
        /// A match runs from "&lt;" to the next "&gt;", so a "&lt;" with no closing "&gt;" is kept.
        /// </summary>
        private static readonly Regex RichTextRegex = new Regex(@"<[^>]*>", RegexOptions.Compiled);
    }
}
