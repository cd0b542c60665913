using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace SolroFen.Features.Formatting
{
    /// <summary>
    /// The inherited serialization members are not called here because this type adds only FileName
    /// and a computed flag.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "Not needed.")]
    public class PersistFormatStyle: FormatStyle
    {
        public string FileName { get; set; }

        /// <summary>
        /// Derived from FileName, so it is excluded from both data-contract and XML serialization
        /// to avoid a redundant, possibly stale value.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public bool Stored
        {
            get
            {
                // A style counts as stored once it has a non-empty file name; null and "" both
                // mean not saved.
                return !String.IsNullOrEmpty(FileName);
            }
        }
    }
}
