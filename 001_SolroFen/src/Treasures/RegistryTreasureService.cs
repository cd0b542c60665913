/*
 * Keeps one string per integer key as a value under the current user's SolroFen registry key,
 * through a single shared instance.
 */
using Microsoft.Win32;

namespace SolroFen.Treasures
{
    public class RegistryTreasureService: ITreasureService
    {
        public static readonly RegistryTreasureService Instance = new RegistryTreasureService();

        private RegistryTreasureService() {}

        public string DigUp(int key)
        {
            // GetValue returns the empty default when the value is absent, but null when the
            // SolroFen key itself does not exist.
            return (string)Registry.GetValue(GetRegistryString(), GetRegistryStringForKey(key), string.Empty);
        }

        public void Bury(int key, string secret)
        {
            Registry.SetValue(GetRegistryString(), GetRegistryStringForKey(key), secret);
        }

        private static string GetRegistryString()
        {
            return @"HKEY_CURRENT_USER\SOFTWARE\SolroFen";
        }

        private static string GetRegistryStringForKey(int key)
        {
            // Key 7 gives the value name "File\7".
            return string.Format(@"{0}\{1}", @"File", key);
        }
    }
}
