/*
 * Decides when two SQL Server connection descriptions, or two ordered lists of them, count as the
 * same. ConnectionEqualityComparer always compares server type, then each part whose
 * ConnectionCompareParts flag is set (server plus additional parameters, user, password,
 * database), stopping at the first mismatch. GetHashCode XORs in hashes of the same parts, so
 * equal connections hash alike. Shared instances for common flag sets are built in the static
 * constructor, and ConnectionGroupEqualityComparer applies one connection comparer element by
 * element.
 */
namespace SolroFen.Connections
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

    public class ConnectionEqualityComparer : IEqualityComparer<UIConnectionInfo>
    {
        public static ConnectionEqualityComparer Full;
        public static ConnectionEqualityComparer FullWithPassword;
        public static ConnectionEqualityComparer ServerUser;
        public static ConnectionEqualityComparer ServerUserWithPassword;
        public static ConnectionEqualityComparer Database;

        /// <summary>
        /// The comparer of a default instance: server, user and database.
        /// </summary>
        public static readonly ConnectionEqualityComparer Default = new ConnectionEqualityComparer();
        /// <summary>
        /// Bit set of the parts to compare; a part is used when its bit survives the AND, tested
        /// with "&gt; 0".
        /// </summary>
        private readonly ConnectionCompareParts _granularity;

        /// <summary>
        /// The default compares server, user and database, as Full does.
        /// </summary>
        public ConnectionEqualityComparer()
            : this(ConnectionCompareParts.Server | ConnectionCompareParts.User | ConnectionCompareParts.Database)
        {
        }

        public ConnectionEqualityComparer(ConnectionCompareParts granularity)
        {
            _granularity = granularity;
        }

        public bool Equals(UIConnectionInfo first, UIConnectionInfo second)
        {
            // Two nulls are equal; one null against a value is not.
            if (first == null || second == null)
                return first == null && second == null;

            // Server type is checked whatever the flags, so even the Database comparer treats
            // different server types as different.
            bool result = first.ServerType == second.ServerType;

            if (result && (_granularity & ConnectionCompareParts.Server) > 0)
            {
                // Null counts as empty and case is ignored, so null, "" and "" match. Additional
                // parameters are compared only once the names match.
                result = StringComparer.OrdinalIgnoreCase.Equals(first.ServerNameNoDot ?? string.Empty, second.ServerNameNoDot ?? string.Empty);
                if (result)
                    result = StringComparer.OrdinalIgnoreCase.Equals(first.GetAdditionalParameters() ?? string.Empty, second.GetAdditionalParameters() ?? string.Empty);
            }

            if (result && (_granularity & ConnectionCompareParts.User) > 0)
            {
                result = first.AuthenticationType == second.AuthenticationType;
                // Only first is asked about Windows authentication, after the authentication types
                // were found equal; user names matter only when it is not Windows authentication.
                if (result && !first.IsWindowsAuthentication())
                    result = StringComparer.OrdinalIgnoreCase.Equals(first.UserName ?? string.Empty, second.UserName ?? string.Empty);
            }

            if (result && (_granularity & ConnectionCompareParts.Password) > 0)
            {
                result = first.AuthenticationType == second.AuthenticationType;
                // Passwords compare case-sensitively, and only when ValidatePassword holds for
                // both; if either fails, the connections differ.
                if (result && !first.IsWindowsAuthentication())
                    result = first.ValidatePassword() && second.ValidatePassword()
                             && StringComparer.Ordinal.Equals(first.Password ?? string.Empty, second.Password ?? string.Empty);
            }

            if (result && (_granularity & ConnectionCompareParts.Database) > 0)
                result = StringComparer.OrdinalIgnoreCase.Equals(first.GetDatabaseName() ?? string.Empty, second.GetDatabaseName() ?? string.Empty);

            return result;
        }

        /// <summary>
        /// Skipping null or empty strings matches Equals treating null as empty, so equal items
        /// hash alike. With ServerUser the result is hash(ServerType) ^ hash(server name) ^
        /// hash(parameters) ^ hash(user).
        /// </summary>
        public int GetHashCode(UIConnectionInfo item)
        {
            Guid guid = item.ServerType;
            var result = guid.GetHashCode();

            if ((_granularity & ConnectionCompareParts.Server) > 0)
            {
                if (!string.IsNullOrEmpty(item.ServerNameNoDot))
                    result ^= StringComparer.OrdinalIgnoreCase.GetHashCode(item.ServerNameNoDot);

                string additionalParameters = item.GetAdditionalParameters();
                if (!string.IsNullOrEmpty(additionalParameters))
                    result ^= StringComparer.OrdinalIgnoreCase.GetHashCode(additionalParameters);
            }

            // AuthenticationType is not hashed; that only makes the hash coarser than Equals,
            // which still keeps equal items together.
            if ((_granularity & ConnectionCompareParts.User) > 0 && !item.IsWindowsAuthentication() && !string.IsNullOrEmpty(item.UserName))
                result ^= StringComparer.OrdinalIgnoreCase.GetHashCode(item.UserName);

            // Ordinal hashing matches the case-sensitive password comparison in Equals.
            if ((_granularity & ConnectionCompareParts.Password) > 0 && !item.IsWindowsAuthentication() && item.ValidatePassword() && !string.IsNullOrEmpty(item.Password))
                result ^= StringComparer.Ordinal.GetHashCode(item.Password);

            if ((_granularity & ConnectionCompareParts.Database) > 0)
            {
                string databaseName = item.GetDatabaseName();
                if (!string.IsNullOrEmpty(databaseName))
                    result ^= StringComparer.OrdinalIgnoreCase.GetHashCode(databaseName);
            }

            return result;
        }

        /// <summary>
        /// Default comes from its field initializer with the same flags as Full, but as a separate
        /// instance.
        /// </summary>
        static ConnectionEqualityComparer()
        {
            Full = new ConnectionEqualityComparer(ConnectionCompareParts.Server | ConnectionCompareParts.User | ConnectionCompareParts.Database);
            ServerUser = new ConnectionEqualityComparer(ConnectionCompareParts.Server | ConnectionCompareParts.User);
            ServerUserWithPassword = new ConnectionEqualityComparer(ConnectionCompareParts.Server | ConnectionCompareParts.User | ConnectionCompareParts.Password);
            FullWithPassword = new ConnectionEqualityComparer(ConnectionCompareParts.Server | ConnectionCompareParts.User | ConnectionCompareParts.Password | ConnectionCompareParts.Database);
            Database = new ConnectionEqualityComparer(ConnectionCompareParts.Database);
        }
    }

    public class ConnectionGroupEqualityComparer : IEqualityComparer<UIConnectionGroupInfo>
    {
        private readonly ConnectionEqualityComparer _equalityComparer;

        public ConnectionGroupEqualityComparer()
        {
            // The parameterless form shares the static Full comparer rather than creating one.
            _equalityComparer = ConnectionEqualityComparer.Full;
        }

        public ConnectionGroupEqualityComparer(ConnectionCompareParts granularity)
        {
            _equalityComparer = new ConnectionEqualityComparer(granularity);
        }
        public bool Equals(UIConnectionGroupInfo first, UIConnectionGroupInfo second)
        {
            // A null group is treated as empty, and groups must hold equal connections in the same
            // order and count.
            return (first ?? new UIConnectionGroupInfo()).SequenceEqual(second ?? new UIConnectionGroupInfo(), _equalityComparer);
        }

        public int GetHashCode(UIConnectionGroupInfo item)
        {
            // XOR ignores order, so [A, B] and [B, A] hash alike though Equals calls them
            // different; duplicates cancel, so [A, A] hashes to 0, as an empty group does.
            return item.Aggregate(0, (e, i) => e ^ _equalityComparer.GetHashCode(i));
        }
    }
}
