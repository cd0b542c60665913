using System;
using Microsoft.SqlServer.Management.Smo;
using System.ComponentModel;
using SolroFen.Data;

namespace SolroFen.Settings
{
    [Obsolete("Use ObjectTypeSetting")]
    public class SearchObjectType    
    {
        DatabaseObjectTypes mObjectType;
        ObjectTypeGroup mSearchGroup;

        /// <summary>
        /// A new instance starts as UserDefinedType in the basic group, so ToString on it gives
        /// "UserDefinedType - basic".
        /// </summary>
        public SearchObjectType()
        {
            ObjectType = DatabaseObjectTypes.UserDefinedType;
            SearchGroup = ObjectTypeGroup.basic;
        }

        /// <summary>
        /// The ComponentModel attributes shape how a property grid labels and groups this value;
        /// ReadOnly(true) blocks editing there only, while code can still assign through the
        /// setter.
        /// </summary>
        [DisplayName("Database Object Type")]
        [Category("Name")]
        [ReadOnly(true)]
        public DatabaseObjectTypes ObjectType
        {
            get { return this.mObjectType; }
            set { mObjectType = value; }
        }

        [Category("Options")]
        [DisplayName("Display Group")]
        [Description("SSBSBoost Search Preselection Group")]
        public ObjectTypeGroup SearchGroup
        {
            get { return this.mSearchGroup; }
            set { mSearchGroup = value; }
        }


        /// <summary>
        /// Joins both enum names with a dash, giving one readable label per type and group pair.
        /// </summary>
        public override string ToString()
        {
            return ObjectType.ToString() + " - " + SearchGroup.ToString();
        }

        public static SearchObjectType[] GetDefaults()
        { 
            return null;
        }
	
    }
}
