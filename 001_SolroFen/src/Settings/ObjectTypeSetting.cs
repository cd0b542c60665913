/*
 * Pairs one database object type with the display group it is preselected under in search. A new
 * setting takes its group from a fixed mapping of object types. GetDefaults builds one setting for
 * each type that ObjectTypesFactory returns, so each starts in its mapped group until the user
 * changes it.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.Smo;
using System.ComponentModel;
using SolroFen.Data;

namespace SolroFen.Settings
{
    public class ObjectTypeSetting
    {
        DatabaseObjectTypes objectType;
        ObjectTypeGroup objectTypeGroup;

        /// <summary>
        /// Without arguments, the setting is for Table, which maps to the basic group.
        /// </summary>
        public ObjectTypeSetting()
            : this(DatabaseObjectTypes.Table)
        {    
        }

        public ObjectTypeSetting(DatabaseObjectTypes objectType)
        {
            this.Group = GetDefaultGroup(objectType);
            this.ObjectType = objectType;
        }

        /// <summary>
        /// ReadOnly locks the field only in the property grid; the setter can still be used from
        /// code.
        /// </summary>
        [Category("Name")]
        [DisplayName("Database Object Type")]
        [ReadOnly(true)]
        public DatabaseObjectTypes ObjectType { get { return objectType; } set { objectType = value; } }

        [DisplayName("Display Group")]
        [Description("SSBSBoost Search Preselection Group")]
        [Category("Options")]
        public ObjectTypeGroup Group { get { return objectTypeGroup; } set { objectTypeGroup = value; } }

        static ObjectTypeGroup GetDefaultGroup(DatabaseObjectTypes type)
        {
            // Schemas, procedures, tables, views, user-defined functions and aggregates are basic;
            // roles, users, rules, defaults, partitioning objects and user-defined types are
            // extended.
            switch (type)
            {
                case DatabaseObjectTypes.Schema:
                case DatabaseObjectTypes.StoredProcedure:
                case DatabaseObjectTypes.Table:
                case DatabaseObjectTypes.UserDefinedAggregate:
                case DatabaseObjectTypes.UserDefinedFunction:
                case DatabaseObjectTypes.View:
                    return ObjectTypeGroup.basic;
                case DatabaseObjectTypes.Default:
                case DatabaseObjectTypes.ExtendedStoredProcedure:
                case DatabaseObjectTypes.PartitionFunction:
                case DatabaseObjectTypes.PartitionScheme:
                case DatabaseObjectTypes.DatabaseRole:
                case DatabaseObjectTypes.Rule:
                case DatabaseObjectTypes.User:
                case DatabaseObjectTypes.UserDefinedDataType:
                case DatabaseObjectTypes.UserDefinedType:
                case DatabaseObjectTypes.UserDefinedTableTypes:
                    return ObjectTypeGroup.extended;
                // Every type not named in the two case lists above falls into advanced.
                default:
                    return ObjectTypeGroup.advanced;
            }
        }

        public override string ToString()
        {
            // Gives labels such as "Table/basic".
            return ObjectType.ToString() + "/" + Group.ToString();
        }

        public static ObjectTypeSetting[] GetDefaults()
        {
            return ObjectTypesFactory.GetObjectTypes().Select(e => new ObjectTypeSetting(e)).ToArray();
        }
    }
}
