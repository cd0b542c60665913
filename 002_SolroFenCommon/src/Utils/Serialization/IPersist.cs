/*
 * Lets a type load and save its own state through a BinaryReader and a BinaryWriter.
 */
using System.IO;

namespace SolroFen.Common.Utils.Serialization
{
    public interface IPersist
    {
        void Load(BinaryReader reader);
        void Save(BinaryWriter writer);
    }
}
