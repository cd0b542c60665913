using System.Linq;

namespace SolroFen.Settings
{
    /// <summary>
    /// Abstraction layer for any settings save/load operation 
    /// </summary>
    public interface ISettingsManager
    {
        /// <summary>
        /// Reads key from settings storage as RAW string; <remarks>can return null if key wasn't found</remarks>
        /// </summary>
        T Take<T>(string key);

        /// <summary>
        /// Reads key from settings storage as RAW string; <remarks>can return default value if key wasn't found</remarks>
        /// </summary>
        T Take<T>(string key, T defaultValue );

        /// <summary>
        /// Write as RAW string
        /// </summary>
        void Put<T>(string key, T value);
    }
}
