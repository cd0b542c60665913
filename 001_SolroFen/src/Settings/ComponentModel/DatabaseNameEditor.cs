/*
 * Supplies the property grid with a fixed drop-down of database names for a connection setting.
 * When the edited object is a ConnectionSetting whose core connection is a SqlConnectionInfo, the
 * server's databases are listed after a leading empty entry, which lets the user pick no database.
 */
using System.Linq;
using System.ComponentModel;
using SolroFen.Settings.Connections;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Data;
using SolroFen.Connections;

namespace SolroFen.Settings.ComponentModel
{
    public class DatabaseNameEditor : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the user can choose only from the list and cannot type a free name.
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] ret = null;
            var setting = context.Instance as ConnectionSetting;

            // For any other instance or connection kind, ret stays null and is passed on as it is.
            if (setting != null && setting.ConnectionInfo != null)
            {
                var info = setting.ConnectionInfo.ObtainCoreConnection() as SqlConnectionInfo;
                if (info != null)
                    ret = (new string[] { string.Empty }).Concat(new ServerInfo(setting.ConnectionInfo).GetDatabases().Select(t => t.Name)).ToArray();
            }

            return new TypeConverter.StandardValuesCollection(ret);
        }
    }
}
