// Stand-in for MelonLoader, the mod loader: only what the mod calls.
using System.Collections.Generic;
using System.IO;

namespace MelonLoader;

public abstract class MelonMod
{
    public MelonLogger LoggerInstance = new();
    public virtual void OnInitializeMelon() { }
}

public class MelonLogger
{
    /// <summary>
    /// The text is printed bare here, while MelonLoader adds a timestamp and the mod's name.
    /// </summary>
    public void Msg(string text) => System.Console.WriteLine(text);
}

public static class MelonPreferences
{
    public static MelonPreferences_Category CreateCategory(string identifier) => new(identifier);
}

public class MelonPreferences_Category(string Identifier)
{
    private const string FilePath = "UserData/MelonPreferences.cfg";
    private readonly List<object> Entries = [];

    public MelonPreferences_Entry<T> CreateEntry<T>(string identifier, T defaultValue)
    {
        var entry = new MelonPreferences_Entry<T>(identifier) { Value = defaultValue };
        // This stub reads plain "key=value" lines across the whole file and ignores categories,
        // while MelonLoader parses the file as TOML.
        foreach (var line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : [])
        {
            var parts = line.Split('=');
            if (parts[0].Trim() == identifier)
            {
                entry.Value = (T)System.Convert.ChangeType(parts[1], typeof(T));
            }
        }
        Entries.Add(entry);
        return entry;
    }

    public void SaveToFile(bool printMessage)
    {
        Directory.CreateDirectory("UserData");
        // printMessage is ignored here.
        File.WriteAllText(FilePath, $"[{Identifier}]\n{string.Join("\n", Entries)}\n");
    }
}

public class MelonPreferences_Entry<T>(string Identifier)
{
    public T Value;
    public override string ToString() => $"{Identifier} = {Value.ToString().ToLower()}";
}
