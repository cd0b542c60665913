/*
 * Stores one string per integer key as a file in the current user's assembly-scoped isolated
 * storage, through a single shared instance. Bury writes the string length-prefixed with
 * BinaryWriter, overwriting any earlier file for that key, and DigUp reads it back with
 * BinaryReader. Each call opens and disposes the store itself, and both methods swallow every
 * exception.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;

namespace SolroFen.Treasures
{
    public class IsolatedStorageTreasureService : ITreasureService
    {
        public static readonly IsolatedStorageTreasureService Instance = new IsolatedStorageTreasureService();

        private IsolatedStorageTreasureService() {}

        public string DigUp(int key)
        {
            // Stays empty when the file is missing or any step below throws, so callers get an
            // empty string instead of an exception.
            var retVal = string.Empty;

            try
            {
                using (var isoStore = IsolatedStorageFile.GetUserStoreForAssembly())
                {
                    // The file name has no wildcards, so any match means the file exists.
                    if (isoStore.GetFileNames(GetFileStringForKey(key)).Any())
                    {
                        using (var file = new IsolatedStorageFileStream(GetFileStringForKey(key), FileMode.Open, isoStore))
                            using (var reader = new BinaryReader(file))
                            {
                                retVal = reader.ReadString();
                            }
                        }
                }                
            }
            catch
            { }

            return retVal;
        }

        public void Bury(int key, string secret)
        {
            try
            {
                using (var isoStore = IsolatedStorageFile.GetUserStoreForAssembly())
                {
                    using (
                       var file = new IsolatedStorageFileStream(GetFileStringForKey(key), FileMode.Create, isoStore))
                    {
                        using (var writer = new BinaryWriter(file))
                        {
                            writer.Write(secret);
                        }
                    }
                }
            }
            catch
            { }
        }

        private static string GetFileStringForKey(int key)
        {
            // Key 7 gives "data.7", and key -3 gives "data.-3".
            return string.Format("{0}.{1}", "data", key);
        }
    }
}
