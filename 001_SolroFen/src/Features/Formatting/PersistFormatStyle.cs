using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Microsoft.Win32;
using SolroFen.Services.ListItems;

namespace SolroFen.Features.Formatting
{
    /// <summary>
    /// The inherited serialization members are not called here because this type adds only FileName
    /// and a computed flag.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes", Justification = "Not needed.")]
    public class PersistFormatStyle: FormatStyle, IListItem<PersistFormatStyle>
    {
        public PersistFormatStyle()
        {
        }

        /// <summary>
        /// A copy of the style kept in the given file; an empty name makes a style not yet saved.
        /// </summary>
        public PersistFormatStyle(FormatStyle style, string fileName) : base(style)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }

        /// <summary>
        /// The repository names the style's file after it: FileName, which a style gets when it is
        /// first saved, so renaming a saved style keeps its file.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public string Id
        {
            get { return Stored ? FileName : (FileName = Guid.NewGuid().ToString("N")); }
            set { FileName = value; }
        }

        public PersistFormatStyle Copy()
        {
            return new PersistFormatStyle(this, FileName);
        }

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
